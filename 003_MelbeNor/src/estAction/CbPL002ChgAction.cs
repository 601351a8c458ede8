/*
 * Acts on a change of the cost-of-sales basis combo box by its selected index, read as text. "0"
 * and "1" switch which parameter rows of the A6 parameter set can be edited. "2" and "3" hand off
 * to PlCmnProc input routines and return their result. Any other value does nothing and returns
 * true, and groupName is always empty.
 */
using System;
using System.Windows.Forms;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 数値変更時、売上原価（変動費）の対象資産/売上高に変更があった時のアクション
    /// </summary>
    public class CbPL002ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, guiComp.EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            // excelファイル上のコンポーネント（ComboBox）
            CellContent item = pageInfo.GetChangedCellContent(cellId);
            // コンポーネントから値を取得
            string selectedIndex = item.getContext();

            CmnUtils cmnProc = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc cmnProcIns = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            // The out parameter must be assigned on every path, and no branch here reports a
            // schedule group.
            groupName = "";

            // 結果保持用
            Boolean canInput = true;

            // 売上原価（変動費）の対象資産/売上高のコンボボックスの値に応じて、処理を実行
            // コンボボックスの値がindex0、if文を読み込む
            if (selectedIndex.Equals("0"))
            {
                // 項番5の項目を編集不可に戻す
                cmnProc.RevoveryParamInputRow(5,"");
                // 項番7の項目を編集可にする
                cmnProc.RevoveryParamInputRow(7,"CheckBox5");
                // 項番9の項目を元の値に戻す。
                _pagesFrm.GetA6ParamSet().GetParamByRowNo(9).ResetValues();
                canInput = true;
            }
            // コンボボックスの値がindex1、if文を読み込む
            else if (selectedIndex.Equals("1"))
            {
                // 項番5の項目を編集不可に戻す
                cmnProc.RevoveryParamInputRow(5, "");
                // 項番9の項目を編集可にする
                cmnProc.RevoveryParamInputRow(9, "CheckBox7");
                canInput = true;
            }
            // コンボボックスの値がindex2、if文を読み込む
            else if (selectedIndex.Equals("2"))
            {
                // Only indexes "2" and "3" can return false, each taking the result of its
                // PlCmnProc routine.
                canInput = cmnProcIns.InputCostRate();
            }
            // コンボボックスの値がindex3、if文を読み込む
            else if (selectedIndex.Equals("3"))
            {
                canInput = cmnProcIns.InputFixCostAmt();
            }
            return canInput;
        }
    }
}
