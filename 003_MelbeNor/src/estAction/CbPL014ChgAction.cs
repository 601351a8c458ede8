/*
 * Handles a change to one input cell by passing the cell's text content to PlCmnProc.InputByValue
 * with a fixed set of integers and a label. It reports the outcome and no schedule group.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;
using Microsoft.Office.Interop.Excel;
using MelbeNor.estAction.cmnProc;
using MelbeNor.constant;

namespace MelbeNor.estAction
{
    public class CbPL014ChgAction : BaseChgAction
    {
        public override bool execute(string cellId,EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent cellInfo = pageInfo.GetChangedCellContent(cellId);
            string context = (string)cellInfo.getContext();
            CmnUtils cmnUt = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(),false);
            PlCmnProc plUtil = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            // The out parameter is assigned before any call, so callers always get an empty group
            // name.
            groupName = "";
            
            bool result = plUtil.InputByValue(context, 
                26,
                20,
                "営業権償却",
                21,"");
            return result;
        }
    }
}
