/*
 * Reacts to a change in the company-wide loan selection cell, branching on the cell's context
 * value. "0" restores balance-sheet parameter row 86 and passes CheckBox77 directly to
 * RevoveryParamInputRow instead of enabling it in a separate call. "1" opens per-sheet schedule
 * entry for row 75 with CheckBox83 and returns that parameter's ScheduleGroup. Any other value
 * passes row 86, the label and 103 to BsCmnProc.InputByValue.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.cmnProc;
using MelbeNor.constant;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 全社事業-貸付金
    /// </summary>
    public class Comb021ChgAction : BaseChgAction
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
            bool ret = true;
            if (ctx.Equals("0"))
            {
                utils.RevoveryParamInputRow(86, "CheckBox77");
            }else if(ctx.Equals("1")){
                    //個別入力スケジュールで入力
                    SheetInputUtils inputUtils = new SheetInputUtils(_pagesFrm);
                    inputUtils.InputScheduleBySheet(75
                                                  , "貸付金"
                                                  , "貸付金金額の個別計画スケジュールを入力してください。"
                                                  , "CheckBox83");
                    A6ParamSet set = _pagesFrm.GetA6ParamSet();
                    A6Param param = set.GetParamByCheckBoxName("CheckBox83");
                    // groupName is filled only on this path; the "0" path and the InputByValue
                    // path leave it empty.
                    groupName = param.ScheduleGroup;

                }else {
                    ret = bsProc.InputByValue("1"
                                    , 86
                                    , "貸付金"
                                    , 103
                                    , "CheckBox77");
                }

                // Returns false only when BsCmnProc.InputByValue reports failure.
                return ret;
        }
    }
}
