/*
 * Reacts to a change in the company-wide deferred tax asset (non-business, valuation) cell with
 * two paths instead of three. "0" restores parameter row 97 with CheckBox88. Every other value,
 * including "1", opens per-sheet schedule entry for row 189 with CheckBox90 and returns that
 * parameter's ScheduleGroup in groupName.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 全社繰延税金資産必要額（非事業・評価）
    /// </summary>
    public class Comb027ChgAction : BaseChgAction
    {
        public override bool execute(string cellId
                                    , EstTabPage pageInfo
                                    , ExcelApp xlsApp
                                    , out string groupName)
        {
            CellContent content = pageInfo.GetChangedCellContent(cellId);
            string ctx = content.getContext();

            //コマンドユーティリティ
            CmnUtils utils = new CmnUtils(xlsApp, base._pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsProc = new BsCmnProc(xlsApp, base._pagesFrm.GetA6ParamSet());

            groupName = "";
            if (ctx.Equals("0"))
            {
                utils.RevoveryParamInputRow(97, "CheckBox88");
            }
            else
            {
                SheetInputUtils inputUtils = new SheetInputUtils(_pagesFrm);
                inputUtils.InputScheduleBySheet(189
                                               , "正味繰延税金資産（非事業・評価）"
                                               , "正味繰延税金資産（非事業・評価）金額の個別計画スケジュールを入力してください。"
                                               , "CheckBox90");
                A6ParamSet set = _pagesFrm.GetA6ParamSet();
                A6Param param = set.GetParamByCheckBoxName("CheckBox90");
                // On the "0" path groupName stays empty.
                groupName = param.ScheduleGroup;

            }

            // No helper call's result feeds into the return value, so this always reports success.
            return true;
        }
    }
}
