/*
 * For 自己株式, "0" restores the CheckBox109 parameter row. Any other value is passed to
 * BsCmnProc.InputByValue as the literal "1", with the same check box.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    class Comb040ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent contentInfo = pageInfo.GetChangedCellContent(cellId);
            string ctx = contentInfo.getContext();
            CmnUtils procUtil = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(),false);
            BsCmnProc bsProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            // No schedule group is reported here, and only the InputByValue path can make the
            // result false.
            groupName = "";
            bool ret = true;
            //values setting for 自己株式
            //自己株式

            if (ctx.Equals("0"))
            {
                //recovery param
                procUtil.RevoveryParamInputRow(122, "CheckBox109");
            }
            else
            {
                ret = bsProc.InputByValue("1", 122, "自己株式", 127, "CheckBox109");
            }
            return ret;
        }
    }
}
