/*
 * Handles a change to one selector cell and picks one of three input modes from its text. "0"
 * restores parameter row 40 and re-enables CheckBox38. "2" builds a rate setup from sheet values
 * and applies it through InputByGenRate. Any other value opens sheet-based schedule input for
 * CheckBox39 and returns that parameter's schedule group.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.beans;
using Microsoft.Office.Interop.Excel;
using MelbeNor.estAction.cmnProc;
using MelbeNor.constant;

namespace MelbeNor.estAction
{
    public class CbPL024ChgAction : BaseChgAction
    {
        public override bool execute(string cellId,EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent cellInfo = pageInfo.GetChangedCellContent(cellId);
            string context = (string)cellInfo.getContext();
            CmnUtils cmnUt = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(),false);
            PlCmnProc plUtil = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";

            // Stays true for the "0" branch and the schedule branch. Only the rate branch can
            // change it.
            bool result = true;
            if (((string)context).Equals("0"))
            {
                cmnUt.RevoveryParamInputRow(40, "");
                cmnUt.EnableParam("CheckBox38");
            }
            else if (((string)context).Equals("2"))
            {
                GenRateInfo genInfo = new GenRateInfo();
                Worksheet sht = xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);
                // The denominator is the sum of cells (105,8) and (106,8). For example, 100 and 50
                // give 150, which is passed on as the string "150".
                double currDeno = (double)(sht.Cells[105, 8].Value + sht.Cells[106, 8].Value);
                genInfo.SetCurrentRate(sht.Cells[54, 8].Value.ToString(), currDeno.ToString());
                genInfo.currentDeno = currDeno.ToString();
                genInfo.CurrentNume = (string)sht.Cells[54, 8].Value.ToString();
                genInfo.DenoName = "有形・無形固定資産（非事業）";
                genInfo.NumeName = "減価償却/償却費（非事業）";
                genInfo.DenoSht = null;
                genInfo.DenoRow = -1;
                genInfo.Title = "販売費一般管理費（減価償却/償却費・非事業）";

                int row,col;
                double[] numList = new double[5];
                Worksheet bsSht = xlsApp.GetSheet(SheetConst.SHEET_BS);
                // Columns 9 to 13 map to indexes 0 to 4. Each entry is the sum of rows 35 and 36
                // in its column, so column 9 fills numList[0].
                for (col = 9; col <= 13; col++)
                {
                    numList[col - 9] = 0;
                    for (row = 35; row <= 36; row++)
                    {
                        numList[col - 9] = (double)(numList[col - 9] + bsSht.Cells[row, col].Value);
                    }
                }
                genInfo.DenoList = numList;
                result = plUtil.InputByGenRate("1", 40, 33, genInfo, "CheckBox38");

            }
            else
            {
                SheetInputUtils shtUt = new SheetInputUtils(_pagesFrm);
                shtUt.InputScheduleBySheet(88, "販売費一般管理費（減価償却/償却費・非事業）",
                    "販売費一般管理費（減価償却/償却費・非事業）を入力してください。",
                    "CheckBox39");
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox39");
                // The group name comes from the parameter that InputScheduleBySheet has just set
                // up for CheckBox39.
                groupName = param.ScheduleGroup;
            }
            return result;
        }
    }
}
