/*
 * Reacts to an edit of a cell whose text chooses how the depreciation total "減価償却費合計" is entered.
 * The text "1" opens sheet input for a schedule and reports that schedule's group. The text "0" or
 * any other text goes through PlCmnProc.InputByDeprciationRate.
 */
using System;
using System.Windows.Forms;
using MelbeNor.guiComp;
using MelbeNor.beans;
using MelbeNor.constant;
using Microsoft.Office.Interop.Excel;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    public class CbPL013ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent changedCell = pageInfo.GetChangedCellContent(cellId);
            string context = changedCell.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plCmnProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";

            // Stays true on the "1" path, where no call produces a result.
            bool ret = true;
            if (context.Equals("0"))
            {
                ret = plCmnProc.InputByDeprciationRate(context, 24, "減価償却費合計", 20, 19, "CheckBox22");
            }
            else if (context.Equals("1"))
            {
                //
                // 減価償却費合計を入力してもらう
                //
                SheetInputUtils sheetInputUtils = new SheetInputUtils(_pagesFrm);
                sheetInputUtils.InputScheduleBySheet(33, "減価償却費合計", "減価償却費合計を入力してください。", "CheckBox23");

                A6ParamSet as6ParamSet = _pagesFrm.GetA6ParamSet();
                A6Param a6Param = as6ParamSet.GetParamByCheckBoxName("CheckBox23");
                // Only this branch fills groupName, taking it from the A6Param registered under
                // CheckBox23, the same name passed to the sheet input above.
                groupName = a6Param.ScheduleGroup;
            }
            else
            {
                // Any text other than "0" or "1" takes the rate path, but "1" is passed in place
                // of the cell's own text.
                ret = plCmnProc.InputByDeprciationRate("1", 24, "減価償却費合計", 20, 19, "CheckBox22");
            }

            return ret;
        }
    }
}
