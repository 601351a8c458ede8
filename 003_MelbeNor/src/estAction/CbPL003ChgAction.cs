/*
 * Reacts to a changed selection cell by reading its text, remapping it, and passing it to
 * PlCmnProc along with fixed position numbers, the item label and check-box names. The values "0"
 * and "2" go to InputBySalseRate, and anything else goes to InputByValue. The call's flag is
 * returned, and groupName is always empty.
 */
using System;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using MelbeNor.beans;

namespace MelbeNor.estAction
{
    public class CbPL003ChgAction : BaseChgAction
    {

        #region インスタンス変数

        #endregion

        #region IPageChgAction メンバ

        public override bool execute(string cellId,
                                     EstTabPage pageInfo,
                                     ExcelApp xlsApp, out string groupName)
        {
            CellContent cell = pageInfo.GetChangedCellContent(cellId);
            string newVal = cell.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            bool ret = true;
            if (newVal.Equals("0") || newVal.Equals("2"))
            {
                // "2" is sent as "1", while "0" passes through unchanged.
                if(newVal.Equals("2")) {
                    newVal = "1"; // 変化率指度ではないのでそのままは使用しない
                }
                ret = plProc.InputBySalseRate(newVal, 11, 13, "売上原価（その他投資関連）", 10, 8, "CheckBox11");
            }
            else
            {
                // 数値入力の場合、恒等 or 分散/変化率のとき
                if(newVal.Equals("1")) {
                    // Here "1" is sent as "0", and every other value, such as "3", is sent as "1".
                    newVal = "0";
                } else {
                    newVal = "1";
                }
                ret = plProc.InputByValue(newVal, 18, 8, "売上原価（その他投資関連）", 10, "CheckBox16");
            }
            return ret;
        }


        #endregion

    }

}
