/*
 * Branches three ways on the changed cell's text. "0" calls RevoveryParamInputRow with 47 and
 * enables CheckBox45. "1" has SheetInputUtils enter a schedule for 99 under CheckBox46, then
 * returns the ScheduleGroup of that checkbox's parameter as groupName. Any other text writes "1"
 * through PlCmnProc with 47, 39, 60 and CheckBox45. Only that last path can return false.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    public class CbPL030ChgAction: BaseChgAction
    {
        #region execute
        /**
         * 実行
         */
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {            
            CellContent content = pageInfo.GetChangedCellContent(cellId);
            string context = content.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            bool rst = true;

            // The test is exact, so only the literal strings "0" and "1" pick the first two
            // branches.
            if (context.Equals("0"))
            {
                cmnUtils.RevoveryParamInputRow(47, "");
                cmnUtils.EnableParam("CheckBox45");
            }
            else if (context.Equals("1"))
            {
                //期中変動リンク
                SheetInputUtils sheetUtils = new SheetInputUtils(_pagesFrm);
                sheetUtils.InputScheduleBySheet(99, "固定資産評価/処分損益（非事業）", "固定資産評価/処分損益（非事業）を入力してください。", "CheckBox46");

                // The lookup runs after InputScheduleBySheet and uses the same CheckBox46 name
                // that was passed to that call. The "1" branch is the only path that leaves
                // groupName non-empty.
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox46");
                groupName = param.ScheduleGroup;
            }
            else
            {
                // This branch uses CheckBox45, the same name as the "0" branch, not the CheckBox46
                // used by the schedule branch.
                rst = plProc.InputByValue("1", 47, 39,"固定資産評価/処分損益（非事業）", 60, "CheckBox45");
            }
            return rst;           

        }
        #endregion

    }
}
