/*
 * Acts on a change of the special-loss combo box by its selected index. "0" restores row 32 and
 * enables CheckBox30. "1" opens a schedule entry on sheet row 145 tied to CheckBox29 and reports
 * that item's schedule group. Any other value asks for a value on row 31 with the B-column fixed
 * at "1", also tied to CheckBox29. Only the last branch can return false.
 */
using System;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 数値変更時、特別損失（減損）の控除前対象資産/減損程度に変更があった時のアクション
    /// </summary>
    public class CbPL018ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, guiComp.EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            // excelファイル上のコンポーネント（ComboBox）
            CellContent item = pageInfo.GetChangedCellContent(cellId);
            // コンポーネントから値を取得
            string selectedIndex = item.getContext();

    
            CmnUtils cmnProc = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc cmnProcIns = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            groupName = "";

            // 結果保持用
            Boolean canInput = true;
            if (selectedIndex.Equals("0"))
            {
                cmnProc.RevoveryParamInputRow(32, "");
                cmnProc.EnableParam("CheckBox30");
            }
            else if (selectedIndex.Equals("1"))
            {
                // チェックボックスのパラメータを使って編集ダイアログを表示し、入力値は指定したパラメータ入力行へ格納する
                SheetInputUtils inputManager = new SheetInputUtils(_pagesFrm);
                inputManager.InputScheduleBySheet(145, "法人税等合計", "法人税等合計を入力してください。", "CheckBox29");

                A6ParamSet a6set = _pagesFrm.GetA6ParamSet();
                A6Param param = a6set.GetParamByCheckBoxName("CheckBox29");
                // canInput is not set in this branch, so it keeps its initial true.
                groupName = param.ScheduleGroup;
            }
            else
            {
                canInput = cmnProcIns.InputByValue("1"/*項番B欄*/, 31/*行の指定*/, 25/*項目名欄の指定*/, "法人税等合計"/*P/Lパラメータ画面指定用*/
                                                      , 46/*入力列の指定*/, "CheckBox29");
            }
            return canInput;
        }
    }
}
