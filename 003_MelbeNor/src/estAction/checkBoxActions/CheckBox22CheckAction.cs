/*
 * Empty subclass; its behaviour is exactly that of CheckBoxCopyParamAction.
 */
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox22CheckAction : CheckBoxCopyParamAction
    {
    }

}
