/*
 * Recalculates a change to the cell identified by cellId as a rate-based input. The new text is
 * passed to PlCmnProc.InputByGenRate with a GenRateInfo. That GenRateInfo carries the current
 * ratio from the simulation sheet and five denominators from the balance sheet.
 */
using System;
using MelbeNor.estAction;
using MelbeNor.guiComp;
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;
using MelbeNor.estAction.beans;
using System.Windows.Forms;
using MelbeNor.constant;

namespace MelbeNor.estAction
{
    public class CbPL027ChgAction : BaseChgAction
    {
        public override bool execute(String cellId, EstTabPage pageInfo, ExcelApp xlsApp,out String groupName)
        {
            CellContent newCont = pageInfo.GetChangedCellContent(cellId);
            String strVal = newCont.getContext();

            CmnUtils utls = new CmnUtils(xlsApp, this._pagesFrm.GetA6ParamSet(), false);
            PlCmnProc pcp = new PlCmnProc(xlsApp, this._pagesFrm.GetA6ParamSet());

            groupName = "";
            GenRateInfo gni = new GenRateInfo();

            Excel.Worksheet sht = xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);;
            // The current ratio uses row 57 of column 8 as numerator over the sum of rows 102, 103
            // and 107 of column 8.
            double deno = sht.Cells[102, 8].Value + sht.Cells[103, 8].Value + sht.Cells[107, 8].Value; 

            //sheetと、セルによる利用率算出
            gni.SetCurrentRate(sht.Cells[57, 8].Value.ToString(), deno.ToString());
            gni.currentDeno = deno.ToString();
            gni.CurrentNume = (sht.Cells[57, 8].Value).ToString();

            //分母、被除数情報はマスタで計算する
            gni.DenoName = "定期預金・貸付金・投資（非事業）";
            gni.NumeName = "財務収益（非事業）";
            gni.DenoSht = null;
            gni.DenoRow = -1;

            //分母値
            int ig = 0;
            double[] dv = new double[5];

            for (ig = 0; ig <= 4; ig++)
            {
                dv[ig] = 0;
            }

            //貸借項目
            Excel.Worksheet shtBS = xlsApp.GetSheet(SheetConst.SHEET_BS);;
            // Columns 9 to 13 fill dv[0] to dv[4]; for example, column 11 sets dv[2] to the sum of
            // rows 32, 33 and 37.
            for (ig = 9; ig <= 13; ig++)
            {
                dv[ig - 9] = (dv[ig - 9] + shtBS.Cells[32, ig].Value + shtBS.Cells[33, ig].Value + shtBS.Cells[37, ig].Value);
            }
            gni.DenoList = dv;

            //分母より、被除数をセット
            bool ret = pcp.InputByGenRate(strVal, 44, 36, gni, "");

            // The result of InputByGenRate is returned as is, and groupName stays empty.
            return ret;
        }

    }
}
