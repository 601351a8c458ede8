/*
 * Passes the combo box's selected index unchanged to PlCmnProc.InputByValue for the non-operating
 * income row 12, with no linked check box, and returns its result; groupName is always empty.
 */
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 数値変更時、営業外収益の対象資産/売上高に変更があった時のアクション
    /// </summary>
    public class CbPL008ChgAction : BaseChgAction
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

            // Every index takes this one path with no remapping.
            bool canInput = cmnProcIns.InputByValue(selectedIndex/*項番B欄*/, 12/*行の指定*/, 13/*項目名欄の指定*/, "営業外収益"/*P/Lパラメータ画面指定用*/
                                                      , 14/*入力列の指定*/, "");

            return canInput;
        }
    }
}
