/*
 * Chooses how an item's schedule is entered from the changed cell's text. "0" restores a parameter
 * input row and enables CheckBox118. "1" asks for a schedule through the sheet and reports the
 * schedule group of the CheckBox119 parameter as groupName. Any other value sends a value entry
 * through BsCmnProc.
 */
using System;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using MelbeNor.beans;

namespace MelbeNor.estAction
{
    public class Comb006ChgAction : BaseChgAction
    {

        #region インスタンス変数

        #endregion

        #region IPageChgAction メンバ

        public override bool execute(string cellId,
                                     EstTabPage pageInfo,
                                     ExcelApp xlsApp, out string groupName)
        {
            CellContent cell = pageInfo.GetChangedCellContent(cellId);
            string newVal = cell.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            SheetInputUtils sheetUtils = new SheetInputUtils(_pagesFrm);

            groupName = "";
            bool ret = true;
            // ret stays true in the first two branches; only the last one can report failure.
            if (newVal.Equals("0")) {
                utils.RevoveryParamInputRow(131, "");
                utils.EnableParam("CheckBox118");
            }
            else if (newVal.Equals("1"))
            {
                sheetUtils.InputScheduleBySheet(187, "正味繰延税金資産", "正味繰延税金資産金額の個別計画スケジュールを入力してください。", "CheckBox119");
                // The group name is read only after InputScheduleBySheet returns, from the
                // parameter registered under CheckBox119.
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox119");
                groupName = param.ScheduleGroup;
            }
            else {
                BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
                // A fixed "1" is sent here, whatever other text the cell held.
                ret = bsProc.InputByValue("1", 131, "正味繰延税金資産", 81, "CheckBox118");
            }
            return ret;

        }


        #endregion

    }

}
