/*
 * Passes the changed cell's text, unchanged, to PlCmnProc.InputByValue along with 43, 35, a label,
 * 56 and an empty checkbox name. It returns that call's result, and groupName always stays empty.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    public class CbPL026ChgAction: BaseChgAction
    {
        #region execute
        /**
         * 実行
         */
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {            
            CellContent content = pageInfo.GetChangedCellContent(cellId);
            string context = content.getContext();

            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";
            bool rst = true;

            // There is no "0" test here, so every value, including "0", goes through InputByValue.
            // The empty last argument means no checkbox name is passed.
            rst = plProc.InputByValue(context, 43, 35, "営業外費用（非事業）", 56, "");
            return rst;           

        }
        #endregion

    }
}
