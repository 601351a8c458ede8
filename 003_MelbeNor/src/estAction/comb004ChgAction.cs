/*
 * Passes the changed cell's value to BsCmnProc.InputByCostRate with fixed arguments 61, 9, an
 * empty check box name and the inventory item name, then returns its result unchanged; groupName
 * is always empty.
 */
using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.guiComp;

using MelbeNor.estAction.cmnProc;
using MelbeNor.estAction;

namespace MelbeNor.estAction {
	public class Comb004ChgAction : BaseChgAction {

		/**
		 *  execute real action
		 */
		public override bool execute(string cellId,EstTabPage pageInfo,ExcelApp xlsApp,out string groupName) {

			CellContent cellContent = pageInfo.GetChangedCellContent(cellId);
			string value = cellContent.getContext();

			// utility creation
			CmnUtils _util = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet());
			BsCmnProc prc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

			groupName = "";

			bool b = prc.InputByCostRate(value, 61, "棚卸資産", 9, "", JudgedWorkCaptial.ITEM_NAME_INVENTORY);

			return b;
		}
	}
}
