/*
 * Passes the changed cell's value straight to BsCmnProc.InputByValue with fixed arguments for the
 * その他負債（財務） item, and returns that call's result unchanged.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    public class Comb033ChgAction : BaseChgAction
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
            //values setting for その他負債（財務）
            bool ret = bsProc.InputByValue(ctx, 108, "その他負債（財務）", 119, "");
            return ret;
        }
    }
}
