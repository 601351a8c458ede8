/*
 * Change handlers for combo cells: each execute reads the changed cell's context value, builds
 * helpers over the frame's A6ParamSet, and hands the value to a BsCmnProc input routine or opens a
 * schedule input sheet. groupName is an out parameter, so it is set to "" before branching and
 * filled from a parameter's ScheduleGroup only on the schedule branch. The returned bool is the
 * helper's result, or true on branches that produce none.
 */
using System;
using MelbeNor.guiComp;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    /// <summary>
    /// 投資+/-/cfg
    /// </summary>
    public class Comb015ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent elem = pageInfo.GetChangedCellContent(cellId);

            string context = elem.getContext();

            CmnUtils cUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);

            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            groupName = "";

            bool chgResult = true;

            // Three-way choice: "0" calls RevoveryParamInputRow, "1" opens the schedule input
            // sheet, and any other value goes through InputByValue.
            if (context.Equals("0"))
            {
                cUtil.RevoveryParamInputRow(76, "CheckBox69");
            }
            else if (context.Equals("1"))
            {
                SheetInputUtils inputUtil = new SheetInputUtils(_pagesFrm);

                inputUtil.InputScheduleBySheet(27, "投資", "投資金額の個別計画スケジュールを入力してください。", "CheckBox70");

                A6ParamSet ps = _pagesFrm.GetA6ParamSet();

                // The group is read after the sheet input, from the param tied to the same check
                // box name that was passed to InputScheduleBySheet.
                A6Param itemInf = ps.GetParamByCheckBoxName("CheckBox70");

                groupName = itemInf.ScheduleGroup;
            }
            else
            {
                // Passes the literal "1" instead of the context, so every value other than "0" and
                // "1" takes the same input path.
                chgResult = bsProc.InputByValue("1", 76, "投資", 93, "CheckBox69");
            }

            return chgResult;
        }
    }

    /// <summary>
    /// 有形固定資産（リース含む）+/-/cfg
    /// </summary>
    public class Comb012ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent elem = pageInfo.GetChangedCellContent(cellId);

            string context = elem.getContext();

            CmnUtils cUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);

            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            groupName = "";
            bool chgResult = true;
            // "0" and "1" are forwarded as the context to InputBySalseRate. Any other value opens
            // the schedule sheet, and on that branch chgResult stays true.
            if (context.Equals("0") || context.Equals("1"))
            {
                chgResult = bsProc.InputBySalseRate(context, 71, "有形固定資産", 90, 20, "CheckBox64");
            }
            else
            {
                SheetInputUtils inputUtil = new SheetInputUtils(_pagesFrm);

                inputUtil.InputScheduleBySheet(25, "有形固定資産", "有形固定資産金額の個別計画スケジュールを入力してください。", "CheckBox65");

                A6ParamSet ps = _pagesFrm.GetA6ParamSet();

                A6Param itemInf = ps.GetParamByCheckBoxName("CheckBox65");

                groupName = itemInf.ScheduleGroup;
            }

          

            return chgResult;
        }
    }

    /// <summary>
    /// 未払債務+/-/cfg
    /// </summary>
    public class Comb008ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent elem = pageInfo.GetChangedCellContent(cellId);

            string context = elem.getContext();

            CmnUtils cUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);

            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            groupName = "";

            // The context goes through unchecked, so how the value is read rests entirely on
            // InputByCostRate. There is no schedule branch, so groupName stays "".
            bool chgResult = bsProc.InputByCostRate(context, 64, "未払債務", 14, "", JudgedWorkCaptial.ITEM_NAME_ACCRUED_LIABILITY);

            return chgResult;
        }
    }

    /// <summary>
    /// その他流動資産+/-/cfg
    /// </summary>
    public class Comb005ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent elem = pageInfo.GetChangedCellContent(cellId);

            string context = elem.getContext();

            CmnUtils cUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);

            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            groupName = "";

            // Same pass-through as above, using the work-capital variant of the sales-rate input.
            bool chgResult = bsProc.InputBySalseRateUsingWorkCaptial(context, 62, "その他流動資産", 10, "", JudgedWorkCaptial.ITEM_NAME_OTHER_CURRENCY_ASSETS);

            return chgResult;
        }
    }

    /// <summary>
    /// 現金預金+/-/cfg
    /// </summary>
    public class Comb002ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent elem = pageInfo.GetChangedCellContent(cellId);

            string context = elem.getContext();

            CmnUtils cUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);

            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            groupName = "";

            // Unlike Comb012, the context goes straight to InputBySalseRate with an empty check
            // box name and no schedule branch.
            bool chgResult = bsProc.InputBySalseRate(context, 59, "現金預金(運転資金）", 77, 7, "");

            return chgResult;
        }
    }
}
