/*
 * Passes the changed cell's text to PlCmnProc.InputByValue with fixed row and column numbers and a
 * label. The result of that call is returned unchanged. groupName is always returned empty.
 */
using System;
using Microsoft.Office.Interop.Excel;

using MelbeNor.beans;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
	public class CbPL035ChgAction : BaseChgAction
	{
		public override bool execute(String cellId, EstTabPage pageInfo, MelbeNor.beans.ExcelApp xlsApp, out string groupName) {
			CellContent fromCell = pageInfo.GetChangedCellContent(cellId);
			String context = fromCell.getContext();
			
			MelbeNor.estAction.cmnProc.CmnUtils bsCmnProc = new MelbeNor.estAction.cmnProc.CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
			MelbeNor.estAction.cmnProc.PlCmnProc plCmnProc = new MelbeNor.estAction.cmnProc.PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
			groupName = "";
			
			// The cell's text is passed through as is, with no "0" check here.
			bool result = plCmnProc.InputByValue(context, 55, 46, "利益剰余金増減", 69, "");
			
			return result;
		}
	}
}
