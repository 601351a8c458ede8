/*
 * Applies the same three-way rule as the other combo actions to the investment item. "0" restores
 * its input row, and "1" opens the individual-plan sheet and reports the related checkbox's
 * schedule group. Any other text forces the value "1" through BsCmnProc. Only that last branch can
 * return false.
 */
using System;
using MelbeNor.guiComp;
using MelbeNor.frm;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

using System.Windows.Forms;

namespace MelbeNor.estAction
{
    public class Comb025ChgAction : BaseChgAction
    {
        public override  bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent targetContent = pageInfo.GetChangedCellContent(cellId);
            string value = targetContent.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            BsCmnProc bsCmnProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            bool changeFlag = true;

            if (value.Equals("0"))
            {
                cmnUtils.RevoveryParamInputRow(90, "CheckBox81");
            }
            else if (value.Equals("1"))
            {
                SheetInputUtils sheetInputUtils = new SheetInputUtils(_pagesFrm);
                sheetInputUtils.InputScheduleBySheet(79, "投資（非事業）",
                                                        "投資（非事業）金額の個別計画スケジュールを入力してください。",
                                                        "CheckBox87");

                // The parameter set is read from the form after the sheet jump, using the checkbox
                // name just passed to InputScheduleBySheet.
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox87");
                groupName = param.ScheduleGroup;
            }
            else
            {
                // The literal "1" is passed here rather than the cell's own text.
                changeFlag = bsCmnProc.InputByValue("1", 90, "投資（非事業）",
                                                         107, "CheckBox81");
            }

            return changeFlag;
        }
    }
}
