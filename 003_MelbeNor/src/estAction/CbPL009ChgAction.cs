/*
 * Forwards the changed cell's text, unmapped, to PlCmnProc.InputByValue with fixed position
 * numbers, the item label and an empty check-box name, and returns that call's flag. groupName is
 * always empty.
 */
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using MelbeNor.beans;

namespace MelbeNor.estAction
{
    public class CbPL009ChgAction : BaseChgAction
    {

        #region インスタンス変数

        #endregion

        #region IPageChgAction メンバ

        public override bool execute(string cellId,
                                     EstTabPage pageInfo,
                                     ExcelApp xlsApp, out string groupName)
        {
            CellContent cell = pageInfo.GetChangedCellContent(cellId);
            string newVal = cell.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            // Whatever text the cell holds reaches InputByValue as is.
            bool ret = plProc.InputByValue(newVal, 11, 14, "営業外費用", 15, "");
            return ret;
        }
        #endregion

    }

}
