/*
 * A change action that ignores the changed cell: it always reports success with no schedule group
 * and touches no sheet.
 */
namespace MelbeNor.estAction
{
    using System.Windows.Forms;
    using MelbeNor.beans;
    using MelbeNor.guiComp;

    internal class Comb019ChgAction : BaseChgAction
    {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            groupName = "";
            return true;
        }
    }
}
