/*
 * Handles a change to one input cell by passing the cell's text content to PlCmnProc.InputByValue
 * with fixed integers and its own label. It returns that call's result and an empty group name.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;
using Microsoft.Office.Interop.Excel;
using MelbeNor.estAction.cmnProc;
using MelbeNor.constant;

namespace MelbeNor.estAction
{
    public class CbPL021ChgAction : BaseChgAction
    {
        public override bool execute(string cellId,EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent cellInfo = pageInfo.GetChangedCellContent(cellId);
            string context = (string)cellInfo.getContext();
            CmnUtils cmnUt = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(),false);
            PlCmnProc plUtil = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            // Always empty here, because this action never opens a schedule group.
            groupName = "";
            
            bool result = plUtil.InputByValue(context, 
                36,
                29,
                "為替差損益",
                50,"");
            return result;
        }
    }
}
