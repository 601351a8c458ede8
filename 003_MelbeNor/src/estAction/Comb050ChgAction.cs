/*
 * Handles a combo-box change: the value "0" restores row 130 through
 * CmnUtils.RevoveryParamInputRow, tied to CheckBox117. Any other value calls
 * BsCmnProc.InputByValue with a fixed "1" instead of the combo text. Only that second branch can
 * return false; groupName is always empty.
 */
using System;

using Microsoft.Office.Interop.Excel;

using MelbeNor.guiComp;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.estAction.cmnProc;
using MelbeNor.eppxls;

namespace MelbeNor.estAction
{
    class Comb050ChgAction:BaseChgAction
    {

        /// <summary>
        /// コンボの変更に対応するAction処理を実行する
        /// </summary>
        /// <param name="cellId">変更されたセルのID</param>
        /// <param name="pageInfo">対象ページ</param>
        /// <param name="xlsApp">対象Excelアプリケーション</param>
        /// <param name="groupName">グループ名</param>
        /// <returns>処理成否</returns>
        override public bool execute(string cellId,EstTabPage pageInfo, ExcelApp xlsApp,out string groupName) {
            CellContent comb = pageInfo.GetChangedCellContent(cellId);
            string cmb = comb.getContext();
            CmnUtils util = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc cmnProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            groupName = "";
            bool ret = true;
            // Exact string comparison, so values such as " 0" or "00" take the input branch.
            if (cmb.Equals("0")) {
                util.RevoveryParamInputRow(130, "CheckBox117");
            }
            else {
                ret = cmnProc.InputByValue("1", 130, "少数株主持分", 137, "CheckBox117");
            }

            return ret;
        }
    }
}
