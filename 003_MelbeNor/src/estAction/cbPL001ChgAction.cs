/*
 * Reacts to a changed cell by reading its value and choosing an input mode. Values "0" and "1"
 * restore parameter input row 3 or 4 and enable the matching check box, while "2" and "3" delegate
 * to PlCmnProc input routines with fixed row and check box arguments. Any other value changes
 * nothing and reports success.
 */
using System;
using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction {
    public class CbPL001ChgAction : BaseChgAction {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName) {


            CellContent cellContent = pageInfo.GetChangedCellContent(cellId);
            string value = cellContent.getContext();

            CmnUtils _util = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet());
            PlCmnProc prc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            // groupName is always returned empty.
            groupName = "";

            // Stays true for "0", "1" and unmatched values; only "2" and "3" can report failure.
            bool bResult = true;

            if( value.Equals("0") ) {
                // 売上高/売上高
                
                // 関連パラメータセット起動関連性確認チェック
                _util.RevoveryParamInputRow( 3, "" );
                _util.EnableParam("CheckBox1");

            } else if( value.Equals("1") ) {
                
                // 売上高/売上総利益
                // 関連パラメータセット起動関連性確認チェック
                _util.RevoveryParamInputRow( 4, "" );
                _util.EnableParam("CheckBox2");

            } else if (value.Equals("2")) {
                //  売上高 * 率
                bResult = prc.InputBySalseIncRate("1", 3, "売上高", 4, 6, "CheckBox1");

            } else if (value.Equals("3")) {
                //  売上総利益 - 固定値
                bResult = prc.InputByValue("1", 4, 6, "売上高", 4, "CheckBox2");
            }

            return bResult; 
        }
    }
}
