/*
 * Reacts to an edit of one cell on an estimate tab page by passing the cell's text, fixed numeric
 * arguments and the label "特別損益" to PlCmnProc.InputByValue, and returns that call's result.
 */
using System.Windows.Forms;
using MelbeNor.guiComp;
using MelbeNor.beans;
using MelbeNor.constant;
using Microsoft.Office.Interop.Excel;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    public class CbPL010ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent changedCell = pageInfo.GetChangedCellContent(cellId);
            string context = changedCell.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plCmnProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            // No schedule group applies here, but the out parameter must be set before returning.
            groupName = "";

            bool ret = plCmnProc.InputByValue(context, 23, 15, "特別損益", 16, "");

            return ret;
        }
    }
}
