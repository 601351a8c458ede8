/*
 * Handles a change to its selection cell by passing a remapped copy of the cell text to PlCmnProc.
 * The values "0" and "2" lead to InputBySalseRate, and every other value leads to InputByValue,
 * each with its own fixed numbers and check-box name. The call's result is returned, and groupName
 * always stays empty.
 */
using System;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using MelbeNor.beans;

namespace MelbeNor.estAction
{
    public class CbPL006ChgAction : BaseChgAction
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
                // InputBySalseRate receives "0" as "0" and "2" as "1".
                if(newVal.Equals("2")) {
                    newVal = "1"; // 変化率指度ではないのでそのままは使用しない
                }
                ret = plProc.InputBySalseRate(newVal, 12, 14, "広告宣伝費", 12, 11, "CheckBox12");
            }
            else
            {
                // 数値入力の場合、恒等 or 分散/変化率のとき
                if(newVal.Equals("1")) {
                    // InputByValue receives "0" when the cell held "1", and "1" for any other
                    // value.
                    newVal = "0";
                } else {
                    newVal = "1";
                }
                ret = plProc.InputByValue(newVal, 19, 11, "広告宣伝費", 12, "CheckBox17");
            }
            return ret;

        }


        #endregion

    }
    
}
