/*
 * A change action with no effect: execute always returns true with an empty groupName.
 */
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
	class Comb038ChgAction : BaseChgAction
	{
		public Comb038ChgAction()
		{
		}
		
		public override bool execute(string cellId, EstTabPage pageInfo, MelbeNor.beans.ExcelApp xlsApp, out string groupName) {
			groupName = "";
			return true;
		}
	}
}
