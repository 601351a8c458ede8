/*
 * Branches two ways on the changed cell's text. "0" calls RevoveryParamInputRow with 100 and
 * CheckBox91. Any other text has SheetInputUtils enter a schedule for 134 under CheckBox92 and
 * then returns that parameter's ScheduleGroup as groupName. The method always returns true.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    public class Comb029ChgAction: BaseChgAction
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


            // Only the exact string "0" takes the recovery path, so every other value, including
            // empty text, goes to schedule input.
            if (context.Equals("0"))
            {
                cmnUtils.RevoveryParamInputRow(100, "CheckBox91");
            }
            else
            {
                //チェック後に、期中変動リンクを入力
                //--未払税務（非事業）の期中変動

                SheetInputUtils sheetUtils = new SheetInputUtils(_pagesFrm);
                sheetUtils.InputScheduleBySheet(134, "未払税務（非事業）", "未払税務（非事業）金額の個別計画スケジュールを入力してください。", "CheckBox92");

                // The lookup follows the schedule call and uses the same CheckBox92 name. On the
                // "0" path, groupName stays empty.
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox92");
                groupName = param.ScheduleGroup;

            }
            
            // A fixed true is returned because neither branch reports a status.
            return true;           
        }
        #endregion

    }
}
