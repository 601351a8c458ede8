/*
 * Takes the changed cell's text as a rate and hands it to
 * BsCmnProc.InputBySalseRateUsingWorkCaptial. The call also gets fixed numbers, the item label, an
 * empty check-box name and JudgedWorkCaptial.ITEM_NAME_ACCOUNTS_RECEIVABLE. Its flag is returned,
 * and groupName is always empty.
 */
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using MelbeNor.beans;

namespace MelbeNor.estAction
{
    public class Comb003ChgAction : BaseChgAction
    {

        #region IPageChgAction メンバ

        public override bool execute(string cellId,
                                     EstTabPage pageInfo,
                                     ExcelApp xlsApp, out string groupName)
        {
            CellContent cell = pageInfo.GetChangedCellContent(cellId);
            string rate = cell.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            bool ret = bsProc.InputBySalseRateUsingWorkCaptial(rate, 60, "売上債権", 8, "",
                                                               JudgedWorkCaptial.ITEM_NAME_ACCOUNTS_RECEIVABLE);
            return ret;
        }
        #endregion

    }

}
