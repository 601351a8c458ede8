/*
 * Reacts to a changed cell by reading its value and choosing an input mode. Values "0" and "1"
 * restore parameter row 6 plus row 8 or 10 with a check box, and "2" and "3" hand over to
 * PlCmnProc rate or fixed amount routines. Any other value changes nothing and returns true, and
 * groupName is always empty.
 */
using System;

using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.guiComp;

using MelbeNor.estAction.cmnProc;
using MelbeNor.estAction;


namespace MelbeNor.estAction {
    public class CbPL004ChgAction : BaseChgAction {
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp,out string groupName) {
            
            CellContent cellContent = pageInfo.GetChangedCellContent(cellId);
            string value = cellContent.getContext();
            
            CmnUtils _util = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet());
            PlCmnProc prc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            bool bResult = true;
            
            groupName = "";

            if( value.Equals("0") ) {
                //  販管費 /売上高

                //関連パラメータセット起動関連性確認チェック
                _util.RevoveryParamInputRow( 6,"" );
                _util.RevoveryParamInputRow(8, "CheckBox6");

                // Choosing "0" also clears the stored values of row 10 in the shared parameter
                // set, which option "1" restores instead.
                _pagesFrm.GetA6ParamSet().GetParamByRowNo(10).ResetValues();
                bResult = true;

            } else if( value.Equals("1") ) {
                //  販管費 /売上総利益

                //関連パラメータセット起動関連性確認チェック
                _util.RevoveryParamInputRow(6, "");
                _util.RevoveryParamInputRow(10, "CheckBox8");
                bResult = true;

            } else if (value.Equals("2")) {
                //  販管費/売上高 * 率
                bResult = prc.InputAdminCostRate();

            } else if (value.Equals("3")) {
                //  販管費 /固定値

                bResult = prc.InputFixAdminCostAmt();
            }


            return bResult;
        }
    }
}
