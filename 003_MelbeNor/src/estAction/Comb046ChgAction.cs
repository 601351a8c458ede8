/*
 * Passes the changed cell's value straight to BsCmnProc.InputByValue with fixed arguments for the
 * 為替換算調整勘定（非事業） item, and returns that call's result unchanged.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    public class Comb046ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent contentInfo = pageInfo.GetChangedCellContent(cellId);
            string ctx = contentInfo.getContext();
            CmnUtils procUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            // groupName is an out parameter, so it must be set before returning; this action
            // reports no schedule group.
            groupName = "";
            //values setting for 為替換算調整勘定（非事業）
            bool ret = bsProc.InputByValue(ctx, 141, "為替換算調整勘定（非事業）", 133, "");
            return ret;
        }
    }
}
