/*
 * Writes each sales figure as a ratio to a projected sales base on the parameter sheet. It takes
 * the previous period's sales as the starting base. Then, for each value of the check box's
 * parameter, starting at column 5, it grows the base by the rate in row 4 of that column. It
 * writes the value divided by that base into the parameter's row.
 */
using System;
using System.Collections.Generic;

using Excel = Microsoft.Office.Interop.Excel;

using MelbeNor.estAction;
using MelbeNor.constant;
using MelbeNor.beans;


namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBoxSalesFigIncRateAction : BaseCheckAction
    {
        public override void Execute(String chkboxName)
        {
            /*===============================
             * 
             * 売上増加率集計関連の結果を表計算に反映する
             * 
             *===============================*/
            //前期売上高を取得
            double pastSaleFig = getLastSalseFig();

            //売上増加率を算出
            A6Param a6Param = _a6ParamSet.GetParamByCheckBoxName(chkboxName);
            int colomnNo = 5;

            List<double> lstSaleInc = GetParamValue(a6Param);

            Excel.Worksheet paramOrgSht = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);
            int rowNo = GetRowNoByA6No(a6Param.A6No);

            for ( var cnt =0 ; cnt < lstSaleInc.Count; cnt++ )
            {
                // The base compounds from column to column. For example, a base of 100 with a rate
                // of 0.1 gives 110, and a value of 22 is then written as 0.2.
                pastSaleFig = pastSaleFig * (1 + paramOrgSht.Cells[4, colomnNo].Value);
                if (pastSaleFig != 0)
                {
                    paramOrgSht.Cells[rowNo, colomnNo].Value = ((double)lstSaleInc[cnt]) / pastSaleFig;
                }
                else
                {
                    // A zero base writes 0 instead of dividing.
                    paramOrgSht.Cells[rowNo, colomnNo].Value = 0;
                }
                colomnNo++;
            }
        }

    }
}
