/*
 * Handles a combo-box change by reading the changed cell's text and passing it unchanged to
 * BsCmnProc.InputByValue with fixed row numbers, a fixed label and no checkbox name. The result of
 * that call becomes the return value, and groupName is always empty.
 */
using Microsoft.Office.Interop.Excel;

using MelbeNor.guiComp;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.estAction.cmnProc;
using MelbeNor.eppxls;

namespace MelbeNor.estAction
{
    public class Comb049ChgAction:BaseChgAction
    {

        /// <summary>
        /// コンボの変更に対応するAction処理を実行する
        /// </summary>
        /// <param name="cellId">変更されたセルのID</param>
        /// <param name="pageInfo">対象ページ</param>
        /// <param name="xlsApp">対象Excelアプリケーション</param>
        /// <param name="groupName">グループ名</param>
        /// <returns>処理成否</returns>
        override public bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName) {
            CellContent comb = pageInfo.GetChangedCellContent(cellId);
            string cmb = comb.getContext();
            CmnUtils util = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc cmnProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            // An out parameter must be assigned on every path; no group is reported for this
            // combo.
            groupName = "";
            bool ret = true;
            ret = cmnProc.InputByValue(cmb, 129, "新株予約権", 136, "");

            return ret;
        }
    }
}
