/*
 * Reacts to a changed estimate cell by reading its text: "0" restores parameter input row 49 and
 * enables CheckBox47, while any other value passes row 49 and fixed arguments to
 * PlCmnProc.InputByValue, whose result is returned.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.cmnProc;
using MelbeNor.constant;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 非事業損益
    /// </summary>
    public class CbPL031ChgAction : BaseChgAction
    {

        public override bool execute(string cellId
                                    , EstTabPage pageInfo
                                    , ExcelApp xlsApp
                                    , out string groupName)
        {
            CellContent content = pageInfo.GetChangedCellContent(cellId);
            string ctx = content.getContext();

            // Every path leaves groupName empty, so callers get no group name from this handler.
            groupName = "";
            // Stays true on the "0" branch, because only InputByValue can report failure.
            bool ret = true;
            if (ctx.Equals("0"))
            {
                CmnUtils utils = new CmnUtils(xlsApp, base._pagesFrm.GetA6ParamSet(), false);
                utils.RevoveryParamInputRow(49, "");
                utils.EnableParam("CheckBox47");
                //特別損益（非事業）
            }else {
                PlCmnProc plProc = new PlCmnProc(xlsApp, base._pagesFrm.GetA6ParamSet());
                ret = plProc.InputByValue("1"
                                            , 49 
                                            , 40
                                            , "特別損益（非事業）"
                                            , 61
                                            , "CheckBox47");
            }
            return ret;
        }
    }

}
