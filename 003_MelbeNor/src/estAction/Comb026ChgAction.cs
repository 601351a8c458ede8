/*
 * Branches two ways on the changed cell's text. "0" calls RevoveryParamInputRow with 138 and
 * CheckBox123. Every other value, not only "1", has SheetInputUtils enter a schedule for 190 under
 * CheckBox124 and returns that checkbox's ScheduleGroup as groupName. The result is always true.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    public class Comb026ChgAction: BaseChgAction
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

            // With no third branch, unexpected text such as "2" or an empty string still opens the
            // schedule input path.
            if (context.Equals("0"))
            {
                cmnUtils.RevoveryParamInputRow(138, "CheckBox123");
            }
            else
            {
                //チェック後に、期中変動リンクを入力
                //--正味繰延税金資産（非事業・繰欠）の期中変動
                SheetInputUtils sheetUtils = new SheetInputUtils(_pagesFrm);
                sheetUtils.InputScheduleBySheet(190, "正味繰延税金資産（非事業・繰欠）", "正味繰延税金資産（非事業・繰欠）金額の個別計画スケジュールを入力してください。", "CheckBox124");

                // groupName is filled only on the non-"0" path. It comes from CheckBox124, the
                // same name that was given to InputScheduleBySheet.
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox124");
                groupName = param.ScheduleGroup;

            }
            
            // Neither branch yields a status, so success is reported unconditionally.
            return true;           
        }

        #endregion

    }
}
