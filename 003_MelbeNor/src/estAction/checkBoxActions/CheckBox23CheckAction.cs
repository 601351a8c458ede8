/*
 * Takes each value of the checkbox's A6 parameter and divides it by the sum of rows 35 and 36 of
 * the schedule sheet in the matching column. The quotient is written into that parameter's row on
 * the parameter sheet. Value i reads schedule column 7+i and writes parameter column 5+i.
 */
using System.Collections.Generic;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.estAction;

namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// AOB(要員数):人(見込数を記入)に入力があった場合
    /// 上期に設定された予算値/(1+予算値の伸び率)をAOB(要員数):人の
    /// 実績値の末期の入力行に設定する。
    /// </summary>
    public class CheckBox23CheckAction : BaseCheckAction
    {
        public CheckBox23CheckAction()
        {
        }

        public override void Execute(string chkboxName)
        {
            MelbeNor.beans.A6Param param = _a6ParamSet.GetParamByCheckBoxName(chkboxName);

            int outputRow = GetRowNoByA6No(param.A6No);
            int logCol = 5;
            int rate = 7;

            Microsoft.Office.Interop.Excel.Worksheet proSheet = _xlsApp.GetSheet(SheetConst.SHEET_SCHEDULE);
            Microsoft.Office.Interop.Excel.Worksheet paramSheet = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);

            List<double> paramValues = GetParamValue(param);
            for (int i = 0; i < paramValues.Count; i++)
            {
                // Example: paramValues[0]=120, with row 35 = 1 and row 36 = 0.2 in column 7, gives
                // figure 1.2, so 100 is written at column 5.
                double figure = proSheet.Cells[35, rate].Value + proSheet.Cells[36, rate].Value;
                // A sum of zero or below writes 0 instead of dividing.
                if (figure > 0)
                {
                    paramSheet.Cells[outputRow, logCol].Value = paramValues[i] / figure;
                }
                else
                {
                    paramSheet.Cells[outputRow, logCol].Value = 0;
                }
                logCol++;
                rate++;
            }
        }

    }
}
