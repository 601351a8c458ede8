/*
 * Reacts to a change in the company-wide non-business intangible fixed asset selection cell. It
 * uses the same three-way branch on the context value as the loan action, with different rows and
 * checkboxes. "0" restores parameter row 89 together with CheckBox80. "1" opens per-sheet schedule
 * entry for row 78 with CheckBox86 and returns its ScheduleGroup. Any other value passes row 89,
 * the label and 106 to BsCmnProc.InputByValue.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.cmnProc;
using MelbeNor.constant;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 全社 非事業の無形固定資産
    /// </summary>
    public class Comb024ChgAction : BaseChgAction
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
                  // The checkbox name is passed as the second argument here rather than enabled
                  // through a separate EnableParam call.
                  utils.RevoveryParamInputRow(89, "CheckBox80");
              }else if(ctx.Equals("1")){
                    //個別入力スケジュールで入力
                    SheetInputUtils inputUtils = new SheetInputUtils(_pagesFrm);
                    inputUtils.InputScheduleBySheet(78
                                                  , "無形固定資産（非事業）"
                                                  , "無形固定資産（非事業）金額の個別計画スケジュールを入力してください。"
                                                  , "CheckBox86");
                    A6ParamSet set = _pagesFrm.GetA6ParamSet();
                    A6Param param = set.GetParamByCheckBoxName("CheckBox86");
                    // Read after the schedule input, so groupName is non-empty only on this path.
                    groupName = param.ScheduleGroup;

                }else {
                    ret = bsProc.InputByValue("1"
                                    , 89
                                    , "無形固定資産（非事業）"
                                    , 106
                                    , "CheckBox80");
                }

                return ret;
        }
    }
}
