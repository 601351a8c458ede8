/*
 * Responds to a change in a plan-sheet cell by reading the changed cell's text. When the text is
 * "0", it resets parameter input row 37 and enables CheckBox35. For any other text,
 * SheetInputUtils moves input to a schedule sheet for the item tied to CheckBox36. That checkbox
 * parameter's schedule group is then returned through groupName.
 */
using System;
using System.Windows.Forms;
using MelbeNor.beans;
using MelbeNor.exceptions;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
    /// <summary>
    /// プラン作成シートの入余計変更以後のアクション
    /// </summary>
    class CbPL022ChgAction : BaseChgAction
    {
        #region 抽象メソッドの実装

        /// <summary>
        /// 選択したセルIDのイベントを実行する。
        /// </summary>
        /// <param name="cellId">イベントが発生したセルID</param>
        /// <param name="pageInfo">EstTabPageのオブジェクト</param>
        /// <param name="xlsApp">ExcelAppのオブジェクト</param>        
        /// <param name="groupName">出力XMLに出力されたグループ名</param>
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent content = pageInfo.GetChangedCellContent(cellId);
            string value = content.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plCmnProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";

            // Only the exact text "0" selects the reset branch; any other text, including an empty
            // one, takes the schedule branch.
            if (value.Equals("0"))
            {
                // 値が0の場合
                // パラメータのリセットを行い、CheckBox35を有効にする
                utils.RevoveryParamInputRow(37, "");
                utils.EnableParam("CheckBox35");
            }
            else
            {
                SheetInputUtils sheetInputUtils = new SheetInputUtils(_pagesFrm);
                // スケジュール別表に移動する。
                sheetInputUtils.InputScheduleBySheet(124, "法人税等（財務）", 
                    "法人税等（財務）を入力してください。",
                    "CheckBox36");

                // グループ名を取得する
                A6ParamSet a6ParamSet = _pagesFrm.GetA6ParamSet();
                // The group is looked up after the schedule input, from the same CheckBox36
                // parameter that was passed to InputScheduleBySheet.
                A6Param param = a6ParamSet.GetParamByCheckBoxName("CheckBox36");

                groupName = param.ScheduleGroup;
            }

            // Both branches return true, and groupName stays empty in the reset branch.
            return true;
        }

        #endregion // 抽象メソッドの実装
    }
}
