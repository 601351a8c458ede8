/*
 * Branches on the changed cell's value. "0" restores the CheckBox101 parameter row through
 * CmnUtils. Any other value asks for a 未払税務（財務） schedule on a sheet and reports the CheckBox102
 * parameter's group. True is returned on both paths, so a failure can only show up as an
 * exception.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    public class Comb036ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent contentInfo = pageInfo.GetChangedCellContent(cellId);
            string ctx = contentInfo.getContext();
            CmnUtils procUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            //values setting for 未払税務（財務）
            if (ctx.Equals("0"))
            {
                //recovery param
                procUtil.RevoveryParamInputRow(112, "CheckBox101");
            }
            else
            {
                SheetInputUtils utils = new SheetInputUtils(_pagesFrm);
                utils.InputScheduleBySheet(126, "未払税務（財務）", "未払税務（財務）金額の個別計画スケジュールを入力してください。", "CheckBox102");
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox102");
                // The caller gets this group name through the out parameter.
                groupName = param.ScheduleGroup;
            }
            return true;
        }
    }
}
