/*
 * Acts on a change of the common-cost combo box for operating expenses by remapping its selected
 * index before calling a PlCmnProc input routine and returning that routine's result. "0" and "2"
 * go to the sales-rate input over row 14 with CheckBox14. "1" and every other value go to the
 * value input over row 21 with CheckBox19. groubName is always empty.
 */
using System;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 数値変更時、営業経費（販売費一般管理費）の共通費有無に変更があった時のアクション
    /// </summary>
    class CbPL005ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, guiComp.EstTabPage pageInfo, ExcelApp xlsApp, out string groubName)
        {
            // PL005sheetを入力する
            // excelファイル上のコンポーネント（ComboBox）
            CellContent item = pageInfo.GetChangedCellContent(cellId);
            // コンポーネントから値を取得
            string selectedIndex = item.getContext();

            CmnUtils cmnProc = new CmnUtils(xlsApp,
                            _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc cmnProcIns = new PlCmnProc(xlsApp, 
                            _pagesFrm.GetA6ParamSet());

            // 更新時代入用
            groubName = "";
            // 結果保持用
            bool canInput = true;

            // 共通費なし,共通費あり（一律増減）
            if (selectedIndex.Equals("0") || selectedIndex.Equals("2"))
            {

                // Traced: "0" stays "0" and "2" becomes "1", so InputBySalseRate sees only 0 or 1
                // in its B-column argument.
                if (selectedIndex.Equals("2"))
                {
                    // 選択値2の場合は1と同一の処理を行う
                    selectedIndex = "1";
                }

                // 対象列の設定
                canInput = cmnProcIns.InputBySalseRate(selectedIndex/*項番B欄*/, 14/*対象行の指定*/, 16/*P/Lパラメータ項目の項目列指定*/
                                    , "販売費一般管理費（その他投資関連）"/*P/Lパラメータ項目の画面表示用名称*/
                                    , 11/*P/Lパラメータ項目の項目列*/
                                    , 10/*P/Lパラメータ項目の項番B列*/, "CheckBox14");
            }
            else
            {
                // 共通費ありの場合、選択値は１（共通費あり）
                if (selectedIndex.Equals("1"))
                {
                    // 共通費ありは選択肢が1なので、inputValuesのindex値を逆にする
                    selectedIndex = "0";
                }
                else
                {
                    // 一律増減
                    selectedIndex = "1";
                }

                // Traced for this branch: "1" becomes "0" and any other value, such as "3",
                // becomes "1", so InputByValue also receives only 0 or 1.
                canInput = cmnProcIns.InputByValue(selectedIndex/*項番B欄*/, 21/*行の指定*/, 10/*項目名欄の指定*/, "販売費一般管理費（その他投資関連）"
                                                        , 11/*入力列の指定*/, "CheckBox19");
            }
            return canInput;
        }
    }
}
