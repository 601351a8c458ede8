/*
 * Takes the changed cell's text as a rate and passes it to BsCmnProc.InputByCostRate. The call
 * also gets fixed numbers, the item label, an empty check-box name and
 * JudgedWorkCaptial.ITEM_NAME_OTHER_LIABILITIES. Its flag is returned, and groupName is always
 * empty.
 */
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using MelbeNor.beans;

namespace MelbeNor.estAction
{
    public class Comb009ChgAction : BaseChgAction
    {

        #region インスタンス変数

        #endregion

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
            bool ret = bsProc.InputByCostRate(rate, 65, "その他負債", 15, "",
                                              JudgedWorkCaptial.ITEM_NAME_OTHER_LIABILITIES);
            return ret;
        }
        #endregion

    }

}
