/*
 * Branches on the changed cell's text. "0" restores an input row tied to a checkbox. "1" sends the
 * user to the individual-plan input sheet to enter a schedule and returns the schedule group of
 * the checkbox queued there. Any other value writes the fixed value "1" through BsCmnProc and
 * returns InputByValue's result; the first two branches always return true.
 */
using System;
using MelbeNor.guiComp;
using MelbeNor.frm;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

using System.Windows.Forms;

namespace MelbeNor.estAction
{
    public class Comb022ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName) 
        {
            CellContent targetContent = pageInfo.GetChangedCellContent(cellId);
            string value = targetContent.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsCmnProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            bool changeFlag = true;

            if (value.Equals("0"))
            {
                cmnUtils.RevoveryParamInputRow(87, "CheckBox78");
            }
            else if (value.Equals("1"))
            {
                SheetInputUtils sheetInputUtils = new SheetInputUtils(_pagesFrm);
                sheetInputUtils.InputScheduleBySheet(76, "その他流動資産（非事業）",
                                                        "その他流動資産（非事業）金額の個別計画スケジュールを入力してください。",
                                                        "CheckBox84");
                // The group comes from the parameter registered under the same checkbox name that
                // InputScheduleBySheet just queued, so the two names must match.
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();

                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox84");
                groupName = param.ScheduleGroup;

            }
            else
            {
                changeFlag = bsCmnProc.InputByValue("1", 87, 
                                       "その他流動資産（非事業）", 104, 
                                       "CheckBox78");

            }

            return changeFlag;
        }
    }
}
