using System;
using System.Windows.Forms;
using MelbeNor.estAction.cmnProc;

using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.guiComp;

using MelbeNor.estAction;

namespace MelbeNor.estAction {
    /**
	 * Pl007対象項目チェックボックスのチェック状態変更時の動作実装
	 */
    class CbPL007ChgAction  :  BaseChgAction {

		public override bool execute(string cellId,EstTabPage pageInfo,ExcelApp xlsApp, out string groupName) {

				CellContent cellContent = pageInfo.GetChangedCellContent(cellId);
				string value = cellContent.getContext();

				CmnUtils _util = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet());
				PlCmnProc prc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
                
				groupName = "";

				bool bResult = true;

				// Selector values are remapped for the shared routines: "0" passes as "0" and "2"
				// as "1" to InputBySalseRate.
				if( value.Equals("0") || value.Equals("2") ) {
                    //  試験研究費/売上高率 / 試験研究費/売上高率*売上原価

					if( value.Equals("2") ) {
						value = "1";
					}
                    bResult = prc.InputBySalseRate(value, 13, 15, "試験研究費", 13, 12, "CheckBox13");
                
				} else {
                    //  試験研究費/固定費     / 試験研究費

                    if (value.Equals("1")) {
                        // Here "1" becomes "0" and any other value, such as "3" or an unexpected
                        // one, becomes "1" for InputByValue.
                        value = "0";
                    } else {
                        value = "1";
                    }
                    bResult = prc.InputByValue(value, 20, 12, "試験研究費", 13, "CheckBox18");
                }

			return bResult;


		}
	}
}
