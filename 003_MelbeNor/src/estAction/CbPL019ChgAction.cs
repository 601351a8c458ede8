/*
 * Reacts to an edit of a cell by building a GenRateInfo for the ratio of "財務収益" to "有価証券" and
 * passing it, with the cell text, to PlCmnProc.InputByGenRate. The current numerator and
 * denominator are read from column 8, rows 48 and 116, of the SHEET_SIM_1P sheet. The denominator
 * row used for entry is row 46 of the SHEET_BS sheet.
 */
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.estAction.beans;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
    public class CbPL019ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent changedCell = pageInfo.GetChangedCellContent(cellId);
            string context = changedCell.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plCmnProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";

            GenRateInfo gri = new GenRateInfo();
            Worksheet deSht = xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);
            // Both cells must hold a value, because an empty cell gives a null Value and ToString
            // then throws before InputByGenRate is reached.
            gri.SetCurrentRate(deSht.Cells[48, 8].Value.ToString(), deSht.Cells[116, 8].Value.ToString());
            gri.currentDeno = deSht.Cells[116, 8].Value.ToString();
            gri.CurrentNume = deSht.Cells[48, 8].Value.ToString();

            gri.DenoName = "有価証券";
            gri.NumeName = "財務収益";

            Worksheet denoSht = xlsApp.GetSheet(SheetConst.SHEET_BS);
            gri.DenoSht = denoSht;
            gri.DenoRow = 46;
            bool ret = plCmnProc.InputByGenRate(context, 33, 
                             27, gri, "");

            return ret;
        }
    }
}
