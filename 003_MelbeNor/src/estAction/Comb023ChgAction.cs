/*
 * Branches three ways on the changed cell's text. "0" calls RevoveryParamInputRow with 88 and
 * CheckBox79. "1" has SheetInputUtils enter a schedule for 77 under CheckBox85, then returns
 * CheckBox85's ScheduleGroup as groupName. Any other text has BsCmnProc write "1" with 88, 105 and
 * CheckBox79, and only that path can return false.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    public class Comb023ChgAction: BaseChgAction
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
            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            bool rst = true;

            // Only the exact strings "0" and "1" reach the first two branches, so for example "2"
            // or an empty string falls through to direct input.
            if (context.Equals("0"))
            {
                cmnUtils.RevoveryParamInputRow(88, "CheckBox79");
            }
            else if (context.Equals("1"))
            {
                //チェック後に、期中変動リンクを入力
                //--有形固定資産（非事業）の期中変動
                SheetInputUtils sheetUtils = new SheetInputUtils(_pagesFrm);
                sheetUtils.InputScheduleBySheet(77, "有形固定資産（非事業）", "有形固定資産（非事業）金額の個別計画スケジュールを入力してください。", "CheckBox85");

                // The schedule group is looked up only after InputScheduleBySheet has run for
                // CheckBox85, the name this lookup also uses.
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox85");
                groupName = param.ScheduleGroup;

            }
            else
            {
                rst = bsProc.InputByValue("1", 88, "有形固定資産（非事業）", 105, "CheckBox79");
            }
            return rst;           

        }
        #endregion

    }
}
