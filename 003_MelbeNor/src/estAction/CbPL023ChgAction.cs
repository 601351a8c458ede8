/*
 * Handles a changed cell by reading its text. When the text is exactly "0", it calls
 * CmnUtils.RevoveryParamInputRow with 39 and enables CheckBox37. Any other text has PlCmnProc
 * write "1" with 39, 31, a label, 52 and CheckBox37. groupName always stays empty.
 */
using System;
using MelbeNor.beans;
using MelbeNor.guiComp;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    public class CbPL023ChgAction: BaseChgAction
    {
        #region execute
        /**
         * 実行
         */
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {            
            CellContent content = pageInfo.GetChangedCellContent(cellId);
            string context = content.getContext();            

            // The out parameter is set before branching so every path returns a value for it.
            groupName = "";
            bool rst = true;

            // The comparison is exact and case-sensitive, so text such as "00", " 0" or an empty
            // string takes the else branch.
            if (context.Equals("0"))
            {
                CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
                cmnUtils.RevoveryParamInputRow(39, "");
                cmnUtils.EnableParam("CheckBox37");
            }
            else
            {
                PlCmnProc plProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
                // Only this branch can return false, because the "0" branch leaves rst as true.
                rst = plProc.InputByValue("1", 39, 31, "少数株主持分損益", 52, "CheckBox37");
            }
            return rst;           

        }

        #endregion
    }
}
