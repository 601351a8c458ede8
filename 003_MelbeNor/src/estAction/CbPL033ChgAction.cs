/*
 * Does nothing with the changed cell: groupName is left empty and true is always returned.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
    public class CbPL033ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            groupName = "";
            return true;
        }

     }
}
