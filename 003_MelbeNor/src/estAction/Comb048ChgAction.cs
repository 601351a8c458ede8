/*
 * Reacts to a change of one combo box cell. It reads the cell's current value and passes it to
 * BsCmnProc.InputByValue with row 143, a heading label, 135 and an empty string, then returns that
 * call's result. groupName is always empty.
 */
using System.Windows.Forms;
using MelbeNor.constant;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.checkBoxActions;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction {
    /// <summary>
    /// Comb048の変更アクション
    /// </summary>
    public class Comb048ChgAction : BaseChgAction {

        /// <summary>
        /// コンボボックス変更時のアクション
        /// </summary>
        /// <param name="cellId">計画書セルID</param>
        /// <param name="pageInfo">チェック対象セル所属タブ情報</param>
        /// <param name="xlsApp">親Excel</param>
        /// <returns>true:成功 false:エラー終了</returns>
        public override bool execute(string cellId, EstTabPage pageInfo , ExcelApp xlsApp, out string groupName ) {

            // コンボボックスの値
            CellContent targContent = pageInfo.GetChangedCellContent(cellId);
            string strValue = targContent.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc proc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            // No schedule group is produced by this action.
            groupName = "";
            // 見出し
            bool rtVal = proc.InputByValue(strValue, 143, "為替換算調整勘定（余剰資金）", 135, "");
            // Success or failure comes entirely from InputByValue.
            return rtVal;
        }
    }
}
