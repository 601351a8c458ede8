/*
 * Empty subclass of CheckBoxCopyParamAction that the factory creates by the name CheckBox95.
 */
using MelbeNor.beans;
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.estAction;
using MelbeNor.constant;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox95CheckAction : CheckBoxCopyParamAction
    {
    }
}
