/*
 * Acts on a change of the fixed-asset valuation combo box by its selected index. "0" restores row
 * 27 and enables CheckBox25, and "1" opens a schedule entry on sheet row 41 tied to CheckBox26.
 * "2" computes row 27 from sales through CheckBox25. Any other value asks for a value with the
 * B-column fixed at "1". Only that last branch can return false, and only branch "1" fills
 * groupName.
 */
using System;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 数値変更時、固定資産評価(投資)の有無に変更があった時のアクション
    /// </summary>
    public class CbPL015ChgAction : BaseChgAction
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
                cmnProc.RevoveryParamInputRow(27, "");
                cmnProc.EnableParam("CheckBox25");
            }
            else if (selectedIndex.Equals("1"))
            {
                // チェックボックスのパラメータを使って編集ダイアログを表示し、入力値は指定したパラメータ入力行へ格納する
                SheetInputUtils inputManager = new SheetInputUtils(_pagesFrm);
                // Row 41 and CheckBox26 belong to this schedule path, separate from row 27 and
                // CheckBox25 used by the other branches.
                inputManager.InputScheduleBySheet(41, "固定資産評価/処分損益（投資）", "固定資産評価/処分損益（投資）を入力してください。", "CheckBox26");

                A6ParamSet a6set = _pagesFrm.GetA6ParamSet();
                A6Param param = a6set.GetParamByCheckBoxName("CheckBox26");
                // The schedule group of the CheckBox26 item is returned through groupName; every
                // other branch leaves it empty.
                groupName = param.ScheduleGroup;
                canInput = true;
            }
            else if (selectedIndex.Equals("2"))
            {
                cmnProc.AutoCalBySaleAmt(27, "CheckBox25");
            }
            else
            {
                canInput = cmnProcIns.InputByValue("1"/*項番B欄*/, 27/*行の指定*/, 21/*項目名欄の指定*/, "固定資産評価/処分損益（投資）"/*P/Lパラメータ画面指定用*/
                                     , 42/*入力列の指定*/, "CheckBox25");
            }

            return canInput;
        }
    }
}
