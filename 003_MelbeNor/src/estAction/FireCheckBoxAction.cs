/*
 * Finds the parameter bound to a checkbox name and copies five cell values from that parameter's
 * row on the parameter input sheet into the parameter's slots 0 to 4. It then enables the
 * checkbox's parameter through CmnUtils.
 */
using System.Windows.Forms;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using SOLDEVIA;

namespace MelbeNor.estAction
{
    public class FireCheckBoxAction
    {
        public void FireCheckBox(ExcelApp xlsApp, string chkName, A6ParamSet a6ParamSet)
        {
            CmnUtils cmnUtils = new CmnUtils(xlsApp, a6ParamSet, false);
            A6Param param = a6ParamSet.GetParamByCheckBoxName(chkName);
            Microsoft.Office.Interop.Excel.Worksheet xlsSheetParam = xlsApp.GetSheet(SheetConst.SHEET_PARAM_INP);

            int rowNo = param.RowNo;

            // Slot i reads column i + 7, so slot 0 reads column 7 and slot 4 reads column 11 on
            // the row held in param.RowNo.
            for (int i = 0; i < 5; i++)
            {
                //parametar value
                param.SetValueAt(i, xlsSheetParam.Cells[rowNo, i + 7].Value);
            }

            // Enabling runs after the values are loaded, so it sees the freshly copied slots.
            cmnUtils.EnableParam(chkName);
        }
    }
}
