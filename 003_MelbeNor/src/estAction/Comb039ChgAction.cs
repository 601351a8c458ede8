/*
 * Picks one of three paths for 未払配当金 from the changed cell's value. "0" restores the CheckBox107
 * parameter row. "1" asks for a schedule on a sheet and returns the CheckBox108 parameter's group.
 * Any other value goes through BsCmnProc.InputByValue.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    public class Comb039ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent contentInfo = pageInfo.GetChangedCellContent(cellId);
            string ctx = contentInfo.getContext();
            CmnUtils procUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            bool ret = true;
            //values setting for 未払配当金
            //未払配当金

            if (ctx.Equals("0"))
            {
                //recovery param
                procUtil.RevoveryParamInputRow(120, "CheckBox107");
            }

            else if(ctx.Equals("1"))
            {
                //個別計画
                SheetInputUtils utils = new SheetInputUtils(_pagesFrm);
                utils.InputScheduleBySheet(55, "未払配当金", "未払配当金金額の個別計画スケジュールを入力してください。", "CheckBox108");

                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox108");
                groupName = param.ScheduleGroup;
            }
            else
            {
                // Every other value is passed on as the literal "1" rather than the cell's own
                // value, so all such values give the same input; only this path can return false.
                ret = bsProc.InputByValue("1", 120, "未払配当金", 126, "CheckBox107");
            }
            return ret;
        }
    }
}
