/*
 * Branches three ways on the changed cell's text, using BsCmnProc for direct input. "0" calls
 * RevoveryParamInputRow with 85 and CheckBox76. "1" has SheetInputUtils enter a schedule for 74
 * under CheckBox82, then returns that parameter's ScheduleGroup as groupName. Any other text
 * writes "1" with 85, 102 and CheckBox76. Only that last path can return false.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    public class Comb020ChgAction: BaseChgAction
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

            if (context.Equals("0"))
            {
                // The checkbox name goes straight into the recovery call, and unlike the PL
                // handlers there is no separate EnableParam call.
                cmnUtils.RevoveryParamInputRow(85, "CheckBox76");
            }
            else if (context.Equals("1"))
            {
                //チェック後に、期中変動リンクを入力
                //--定期預金の期中変動
                SheetInputUtils sheetUtils = new SheetInputUtils(_pagesFrm);
                sheetUtils.InputScheduleBySheet(74, "定期預金", "定期預金金額の個別計画スケジュールを入力してください。", "CheckBox82");

                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox82");
                // groupName is read from CheckBox82, the name used in the schedule call just
                // above, and not from CheckBox76.
                groupName = param.ScheduleGroup;
            }
            else
            {
                // BsCmnProc.InputByValue takes one fewer number than the PlCmnProc version: value,
                // 85, label, 102 and checkbox.
                rst = bsProc.InputByValue("1", 85, "定期預金", 102, "CheckBox76");
            }
            return rst;           

        }
        #endregion

    }
}
