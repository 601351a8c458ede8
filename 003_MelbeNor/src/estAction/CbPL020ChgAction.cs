/*
 * Reacts to a change in a cell by reading its text. For "2", it asks the user to enter the
 * finance-cost schedule on a sheet and reports the schedule group tied to CheckBox33. For any
 * other value, it builds rate information from two cells on the SIM_1P sheet, points its
 * denominator at row 50 of the BS sheet, and passes everything to InputByGenRate. That call's
 * result is what this method returns.
 */
using System;
using Microsoft.Office.Interop.Excel;
using MelbeNor.constant;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.cmnProc;
using MelbeNor.estAction.beans;

namespace MelbeNor.estAction {
    public class CbPL020ChgAction : BaseChgAction {
        public override bool execute(string cellId,EstTabPage pageInfo, ExcelApp xlsApp, out string groupName) {
            CellContent cellContent = pageInfo.GetChangedCellContent(cellId);
            string Button = cellContent.getContext();
            new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plCmnUtils = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            bool setFlag = true;
            // Only the "2" branch assigns a group name, so every other value returns an empty one.
            groupName = "";

            // The "2" branch always leaves setFlag true.
            if (Button.Equals("2")) {
                //2.手動設定
                SheetInputUtils sheetUtils = new SheetInputUtils(_pagesFrm);
                sheetUtils.InputScheduleBySheet(51, "財務費用",
                     "財務費用を入力してください。", "CheckBox33");
                A6ParamSet aSet = _pagesFrm.GetA6ParamSet();
                A6Param param = aSet.GetParamByCheckBoxName("CheckBox33");
                groupName = param.ScheduleGroup;
            } else {
                //1.比率参照方式
                GenRateInfo gen = new GenRateInfo();
                Worksheet sht31 = xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);

                // Row 49, column 8 is the numerator and row 120, column 8 is the denominator. If
                // either cell is empty, Value is null and the ToString call throws.
                gen.SetCurrentRate(sht31.Cells[49, 8].Value.ToString(), sht31.Cells[120, 8].Value.ToString());
                gen.currentDeno = sht31.Cells[120, 8].Value.ToString();
                gen.CurrentNume = sht31.Cells[49, 8].Value.ToString();
                gen.DenoName = "有利子負債";
                gen.NumeName = "財務費用";
                Worksheet sht2 = xlsApp.GetSheet(SheetConst.SHEET_BS);
                gen.DenoSht = sht2;
                gen.DenoRow = 50;
                // The cell text is passed on unchanged, so InputByGenRate receives whatever value
                // was not "2".
                setFlag = plCmnUtils.InputByGenRate(Button, 34, 28, gen, "CheckBox32");

            }
            return setFlag;
        }
    }
}
