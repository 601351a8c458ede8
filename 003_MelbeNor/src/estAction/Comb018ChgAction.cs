/*
 * Handles a change to one cell by passing its text unchanged to BsCmnProc.InputByValue with fixed
 * literal arguments. It returns that call's result, with an empty group name.
 */
using MelbeNor.guiComp;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

using System.Windows.Forms;

namespace MelbeNor.estAction
{
    public class Comb018ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent targetContent = pageInfo.GetChangedCellContent(cellId);
            string value = targetContent.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsCmnProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            // groupName is an out parameter, so it must be assigned on every path; this action
            // never reports a schedule group.
            groupName = "";
            bool changeFlag = bsCmnProc.InputByValue(value, 81, "未払債務（投資）",
                                                 97,
                                                 "");



            return changeFlag;
        }
    }
}
