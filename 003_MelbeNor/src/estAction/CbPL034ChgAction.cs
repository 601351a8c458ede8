/*
 * Reacts to a change in the dividend-payment selection cell with three paths keyed on the cell's
 * context value. "0" restores parameter row 53 and re-enables CheckBox51. "1" opens per-sheet
 * schedule entry for row 56 tied to CheckBox52 and returns that parameter's schedule group through
 * groupName. Any other value passes row 53 to PlCmnProc.InputByValue. Both helpers are built from
 * the same A6ParamSet before the branch is chosen.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.cmnProc;
using MelbeNor.constant;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 配当金支払
    /// </summary>
    public class CbPL034ChgAction : BaseChgAction
    {

        public override bool execute(string cellId
                                    , EstTabPage pageInfo
                                    , ExcelApp xlsApp
                                    , out string groupName)
        {
            CellContent content = pageInfo.GetChangedCellContent(cellId);
            string ctx = content.getContext();

            CmnUtils utils = new CmnUtils(xlsApp, base._pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plProc = new PlCmnProc(xlsApp, base._pagesFrm.GetA6ParamSet());
            groupName = "";
            bool ret = true;
            if (ctx.Equals("0"))
            {
                utils.RevoveryParamInputRow(53, "");
                utils.EnableParam("CheckBox51");
                //配当金支払
            }else if(ctx.Equals("1")){
                    //個別入力スケジュールで入力
                    SheetInputUtils inputUtils = new SheetInputUtils(_pagesFrm);
                    inputUtils.InputScheduleBySheet(56
                            , "利益剰余金（配当金）"
                            , "利益剰余金（配当金）を入力してください。"
                            , "CheckBox52");
                    // The group is looked up after the sheet input call, and this is the only path
                    // that returns a non-empty groupName.
                    A6ParamSet set = _pagesFrm.GetA6ParamSet();
                    A6Param param = set.GetParamByCheckBoxName("CheckBox52");
                    groupName = param.ScheduleGroup;

                }else{
                    ret = plProc.InputByValue("1"
                                                , 53 
                                                , 45
                                                , "利益剰余金（配当金）"
                                                , 68
                                                , "CheckBox51");
                }

                // ret stays true unless InputByValue in the last branch returns false.
                return ret;
        }
    }
}
