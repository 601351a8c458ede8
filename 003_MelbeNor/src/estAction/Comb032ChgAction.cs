/*
 * Passes the changed cell's text to BsCmnProc.InputByValue with a fixed row, label and second
 * number. The value that call returns is discarded. groupName stays empty.
 */
using System;
using Microsoft.Office.Interop.Excel;

using MelbeNor.beans;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
	public class Comb032ChgAction : BaseChgAction
	{
		public override bool execute(String cellId, EstTabPage pageInfo, MelbeNor.beans.ExcelApp xlsApp, out string groupName) {
			CellContent fromCell = pageInfo.GetChangedCellContent(cellId);
			String context = fromCell.getContext();
			
			MelbeNor.estAction.cmnProc.CmnUtils bsCmnProc = new MelbeNor.estAction.cmnProc.CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
			MelbeNor.estAction.cmnProc.BsCmnProc bs2CmnProc = new MelbeNor.estAction.cmnProc.BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
			groupName = "";
			bs2CmnProc.InputByValue(context, 107, "未払債務（財務）", 118, "");
			
			// Returns true whatever InputByValue did.
			return true;
		}
	}
}
