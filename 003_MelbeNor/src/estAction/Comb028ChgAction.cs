/*
 * Placeholder change action. It accepts any cell and value, changes nothing, and reports success
 * with an empty group name.
 */
using MelbeNor.guiComp;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

using System.Windows.Forms;

namespace MelbeNor.estAction
{
    class Comb028ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName) 
        {
            groupName = "";
            return true;
        }
    }
}
