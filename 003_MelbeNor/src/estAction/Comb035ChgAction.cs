/*
 * Reacts to a changed cell: "0" restores input row 111 tied to CheckBox100, and any other text
 * writes input through BsCmnProc for the same row and check box. groupName is always returned
 * empty.
 */
using System;
using Microsoft.Office.Interop.Excel;

using MelbeNor.beans;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
	internal class Comb035ChgAction : BaseChgAction
	{
		public override bool execute(String cellId, EstTabPage pageInfo, MelbeNor.beans.ExcelApp xlsApp, out string groupName) {
			CellContent fromCell = pageInfo.GetChangedCellContent(cellId);
			String context = fromCell.getContext();
			
			MelbeNor.estAction.cmnProc.CmnUtils bsCmnProc = new MelbeNor.estAction.cmnProc.CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
			MelbeNor.estAction.cmnProc.BsCmnProc bs2CmnProc = new MelbeNor.estAction.cmnProc.BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
			groupName = "";
			
			// Stays true on the "0" path, which has no result to report.
			bool result = true;
			
			if(context.Equals("0")) {
				bsCmnProc.RevoveryParamInputRow(111, "CheckBox100");
			} else {
				// The literal "1" is passed instead of context, so every non-"0" value, say "5",
				// is treated the same.
				result = bs2CmnProc.InputByValue( "1", 111, "退職債務", 121, "CheckBox100");
			}
			return result;
		}
	}
}
