/*
 * Handles a change to one input cell, using the changed cell's text. A value of "0" restores
 * parameter input row 50 and re-enables CheckBox48. Any other value asks for schedule input at row
 * 132 and returns the schedule group of the parameter tied to CheckBox49.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

using MelbeNor.beans;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
	public class CbPL032ChgAction : BaseChgAction
	{
		public override bool execute(String cellId, EstTabPage pageInfo, MelbeNor.beans.ExcelApp xlsApp, out string groupName) {
			CellContent fromCell = pageInfo.GetChangedCellContent(cellId);
			String context = fromCell.getContext();
			
			MelbeNor.estAction.cmnProc.CmnUtils bsCmnProc = new MelbeNor.estAction.cmnProc.CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
			MelbeNor.estAction.cmnProc.PlCmnProc plCmnProc = new MelbeNor.estAction.cmnProc.PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
			MelbeNor.estAction.cmnProc.SheetInputUtils input = new MelbeNor.estAction.cmnProc.SheetInputUtils(_pagesFrm);
			// Stays empty on the "0" path; only the other path assigns a group.
			groupName = "";

			if(context.Equals("0")) {
				bsCmnProc.RevoveryParamInputRow(50, "");
				bsCmnProc.EnableParam("CheckBox48");
			} else {
				input.InputScheduleBySheet(132, "法人税等（非事業）", "法人税等（非事業）を入力してください。", "CheckBox49");

                                A6ParamSet paramSetA6 = this._pagesFrm.GetA6ParamSet();
                                A6Param param4 = paramSetA6.GetParamByCheckBoxName("CheckBox49");
				// The group is read after InputScheduleBySheet, from the same A6ParamSet the form
				// returns.
				groupName = param4.ScheduleGroup;
			}
			// Both branches report success.
			return true;
		}
	}
}
