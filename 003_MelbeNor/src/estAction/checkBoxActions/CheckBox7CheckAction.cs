/*
 * Spreads a check box's parameter values over premium by turning each value into a ratio of a
 * premium that grows period by period. The starting premium comes from row 96 of the normal
 * earning sheet. Each result is written across the parameter's row in the parameter sheet,
 * starting at column 5.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.frm.mc;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox7CheckAction : BaseCheckAction
    {
        public override void Execute(string chkboxName)
        {
            //按保费比例分配
            Worksheet srcWorksheet = _xlsApp.GetSheet(SheetConst.SHEET_NORMAL_EARNING);
            int srcLastCol = GetLastPiCol(srcWorksheet, 4, 5);
            // Starting premium, taken from the last column GetLastPiCol finds.
            double pi = srcWorksheet.Cells[96, srcLastCol].Value;


            Worksheet orgSheet = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);
            int piRow = 5;
            A6Param selfA6 = _a6ParamSet.GetParamByCheckBoxName(chkboxName);
            var paramVals = GetParamValue(selfA6);
            int selfParamRow = GetRowNoByA6No(selfA6.A6No);
            for (int k = 0; k < paramVals.Count; k++)
            {
                // Growth is applied before the division, so even the first column divides by a
                // grown premium. Example: premium 100 and rate 0.1 in row 4 give 110, so a value
                // of 55 is written as 0.5.
                pi = pi * (1 + orgSheet.Cells[4, piRow].Value);
                // If the premium has reached zero, 0 is written in place of a division by zero.
                if (pi != 0.0)
                {
                    orgSheet.Cells[selfParamRow, piRow].Value = paramVals[k]/pi;
                }
                else
                {
                    orgSheet.Cells[selfParamRow, piRow].Value = 0;
                }
                // Moves to the next period column, which also has its own growth rate in row 4.
                piRow = piRow + 1;
            }

            

        }
    }
}
