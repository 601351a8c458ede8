/*
 * Handles a change to one combo cell on an estimate page by choosing how the row for "未払税務" is
 * entered. "0" restores the parameter input row linked to CheckBox61. "1" prompts for a separate
 * schedule on a sheet through CheckBox62 and reports that parameter's schedule group. Any other
 * value enters the row by value through BsCmnProc.
 */
namespace MelbeNor.estAction
{
    using System;
    using System.Windows.Forms;
    using MelbeNor.beans;
    using MelbeNor.estAction.cmnProc;
    using MelbeNor.guiComp;

    public class Comb010ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent changedCellContent = pageInfo.GetChangedCellContent(cellId);
            string context = changedCellContent.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, this._pagesFrm.GetA6ParamSet(), false);
            SheetInputUtils utils2 = new SheetInputUtils(this._pagesFrm);
            groupName = "";
            bool flag = true;
            // Only the "1" branch sets groupName; the others leave it as "".
            if (context.Equals("0"))
            {
                utils.RevoveryParamInputRow(0x42, "CheckBox61");
                return flag;
            }
            if (context.Equals("1"))
            {
                utils2.InputScheduleBySheet(0x93, "未払税務", "未払税務金額の個別計画スケジュールを入力してください。", "CheckBox62");
                A6ParamSet set = this._pagesFrm.GetA6ParamSet();
                A6Param paramByCheckBoxName = set.GetParamByCheckBoxName("CheckBox62");
                groupName = paramByCheckBoxName.ScheduleGroup;
                return flag;
            }
            // The result of InputByValue is returned directly, so only this branch can report
            // failure to the caller.
            BsCmnProc proc = new BsCmnProc(xlsApp, this._pagesFrm.GetA6ParamSet());
            return proc.InputByValue("1", 0x42, "未払税務", 0x56, "CheckBox61");
        }
    }
}
