/*
 * Adds no members; all of its behavior comes from CheckBoxCopyParamAction.
 */
using System.Windows.Forms;
using MelbeNor.beans;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;
using MelbeNor.constant;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox91CheckAction : CheckBoxCopyParamAction
    {
    }

}
