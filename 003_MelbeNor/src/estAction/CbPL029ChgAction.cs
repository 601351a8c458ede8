/*
 * Reacts to a cell change by doing nothing: it ignores every argument, sets groupName to empty and
 * reports success.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;
using SOLDEVIA;
using MelbeNor.estAction.cmnProc;


namespace MelbeNor.estAction
{
    public class CbPL029ChgAction: BaseChgAction
    {
        #region execute
        /**
         * 実行
         */
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {            
            groupName = "";
            return true;           

        }
        #endregion

    }
}
