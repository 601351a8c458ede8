/*
 * Reacts to a change of one combo box cell on a plan page. The value "0" calls
 * CmnUtils.RevoveryParamInputRow for row 125 with CheckBox112 and leaves groupName empty. Any
 * other value calls SheetInputUtils.InputScheduleBySheet for row 86 with a heading and a prompt
 * tied to CheckBox113, then returns the schedule group of the A6Param bound to CheckBox113 through
 * groupName. The method returns true on both paths.
 */
using System;
using System.Windows.Forms;
using MelbeNor.constant;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.checkBoxActions;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction {
    /// <summary>
    /// Comb042の変更アクション
    /// </summary>
    public class Comb042ChgAction : BaseChgAction {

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
            BsCmnProc proc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet() );

            // Assigned before branching so the out parameter has a value on every path.
            groupName = "";
            // An exact string comparison, so only the literal "0" takes the first branch.
            if (strValue.Equals("0")) {
                // 計上しないの場合、経常外収益・経常外費用の計上しないチェックボックスを解除する
                cmnUtils.RevoveryParamInputRow(125, "CheckBox112");
            } else {
                SheetInputUtils utils = new SheetInputUtils(_pagesFrm);
                utils.InputScheduleBySheet(86, "評価差額（非事業）",
                        "評価差額（非事業）金額の個別計画スケジュールを入力してください。", "CheckBox113");
                A6ParamSet set = _pagesFrm.GetA6ParamSet();
                // The parameter is looked up by its checkbox name, the same name passed to
                // InputScheduleBySheet above.
                A6Param a6 = set.GetParamByCheckBoxName("CheckBox113");
                groupName = a6.ScheduleGroup;
            }
            return true;
        }
    }
}
