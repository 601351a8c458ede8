/*
 * Passes the changed cell's value straight to BsCmnProc.InputByValue with fixed arguments for the
 * 有価証券 item, and returns that call's result unchanged.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    public class Comb030ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp , out string groupName)
        {
            CellContent contentInfo = pageInfo.GetChangedCellContent(cellId);
            string ctx = contentInfo.getContext();
            CmnUtils procUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            // groupName is an out parameter, so it must be set before returning; this action
            // reports no schedule group.
            groupName = "";
            //values setting for 有価証券
            bool ret = bsProc.InputByValue(ctx, 104, "有価証券", 116,"");
            return ret;
        }
    }
}
