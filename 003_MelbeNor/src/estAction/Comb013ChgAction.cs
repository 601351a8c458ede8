/*
 * Handles a change to one combo cell for "無形固定資産". Values "0" and "1" are passed straight to
 * BsCmnProc.InputBySalseRate, whose result is returned. Any other value prompts for a separate
 * schedule on a sheet through CheckBox67, returns true, and reports that parameter's schedule
 * group.
 */
namespace MelbeNor.estAction
{
    using System;
    using System.Windows.Forms;
    using MelbeNor.beans;
    using MelbeNor.estAction.cmnProc;
    using MelbeNor.guiComp;

    public class Comb013ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent changedCellContent = pageInfo.GetChangedCellContent(cellId);
            string context = changedCellContent.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, this._pagesFrm.GetA6ParamSet(), false);
            BsCmnProc proc = new BsCmnProc(xlsApp, this._pagesFrm.GetA6ParamSet());
            groupName = "";
            // The context itself is passed on, so BsCmnProc decides how "0" and "1" differ.
            if (context.Equals("0") || context.Equals("1"))
            {
                return proc.InputBySalseRate(context, 0x49, "無形固定資産", 0x5b, 0x15, "CheckBox66");
            }
            SheetInputUtils utils2 = new SheetInputUtils(this._pagesFrm);
            utils2.InputScheduleBySheet(0x1a, "無形固定資産", "無形固定資産金額の個別計画スケジュールを入力してください。", "CheckBox67");
            A6ParamSet set = this._pagesFrm.GetA6ParamSet();
            A6Param paramByCheckBoxName = set.GetParamByCheckBoxName("CheckBox67");
            groupName = paramByCheckBoxName.ScheduleGroup;
            return true;
        }
    }
}
