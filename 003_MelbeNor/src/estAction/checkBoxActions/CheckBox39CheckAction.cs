/*
 * Writes each of a check-box parameter's values, divided by the sum of two other parameter rows,
 * into that parameter's row of the parameter sheet.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using MelbeNor.constant;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox39CheckAction : BaseCheckAction
    {
        public override void Execute(string chkboxName)
        {
            A6Param targParam = _a6ParamSet.GetParamByCheckBoxName(chkboxName);
            // 6NoからRow値を取得
            int rowNo = GetRowNoByA6No(targParam.A6No);
            // コピー元情報を取得
            List<double> copyFromList = GetParamValue(
                _a6ParamSet.GetParamByRowNo(SettingDetailConst.AR_ADD_SALESNO));

            // 複写元
            List<double> aaaM = GetParamValue(
                _a6ParamSet.GetParamByRowNo(SettingDetailConst.FA_ADD_SALESNO));

            // 複写先配分比
            List<double> haibunTarget = GetParamValue(targParam);


            Worksheet sheet =
                _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);


            int colBeginRow = 5;
            for (int i = 0; i < haibunTarget.Count; i++)
            {
                // Column i divides the target by the sum of the same column in both source rows,
                // e.g. 30 / (40 + 20) = 0.5, starting at sheet column 5. A zero sum writes 0
                // instead of dividing. Both source lists need at least as many entries as
                // haibunTarget.
                double plusTotal = copyFromList[i] + aaaM[i];

                if (plusTotal == 0)
                {
                    // 代入先を0に
                    sheet.Cells[rowNo, colBeginRow] = 0;
                }
                else
                {
                    sheet.Cells[rowNo, colBeginRow] =
                        haibunTarget[i] / plusTotal;
                }
                colBeginRow++;
            }

        }
    }
}
