/*
 * Does nothing with the changed cell: groupName stays empty and the action always reports success.
 */
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction
{
    public class Comb043ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            groupName = "";
            return true;
        }

      }
}
