/*
 * Empty subclass of CheckBoxCopyParamAction that the factory creates by the name CheckBox109.
 */
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.estAction;
using MelbeNor.constant;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox109CheckAction : CheckBoxCopyParamAction
    {

    }
}
