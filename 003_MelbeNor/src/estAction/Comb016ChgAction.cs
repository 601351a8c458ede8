/*
 * Handles a change to one combo cell for "正味繰延税金資産（投資）". "0" restores the parameter input row
 * linked to CheckBox120. Any other value prompts for a separate schedule on a sheet through
 * CheckBox121 and reports its schedule group. It returns true in both cases.
 */
namespace MelbeNor.estAction
{
    using System;
    using System.Windows.Forms;
    using MelbeNor.beans;
    using MelbeNor.estAction.cmnProc;
    using MelbeNor.guiComp;

    public class Comb016ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent changedCellContent = pageInfo.GetChangedCellContent(cellId);
            string context = changedCellContent.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, this._pagesFrm.GetA6ParamSet(), false);
            BsCmnProc proc = new BsCmnProc(xlsApp, this._pagesFrm.GetA6ParamSet());
            SheetInputUtils utils2 = new SheetInputUtils(this._pagesFrm);
            groupName = "";
            if (context.Equals("0"))
            {
                utils.RevoveryParamInputRow(0x85, "CheckBox120");
            }
            else
            {
                // Every value other than "0" reaches this branch, including empty text.
                utils2.InputScheduleBySheet(0xbc, "正味繰延税金資産（投資）", "正味繰延税金資産（投資）金額の個別計画スケジュールを入力してください。", "CheckBox121");
                A6ParamSet set = this._pagesFrm.GetA6ParamSet();
                A6Param paramByCheckBoxName = set.GetParamByCheckBoxName("CheckBox121");
                groupName = paramByCheckBoxName.ScheduleGroup;
            }
            return true;
        }
    }
}
