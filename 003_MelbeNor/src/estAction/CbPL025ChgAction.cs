/*
 * Responds to a change in a plan-sheet cell by passing the changed cell's text to
 * PlCmnProc.InputByValue and returning that call's result, while groupName is always left empty.
 */
using System.Windows.Forms;
using MelbeNor.beans;
using MelbeNor.exceptions;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;

namespace MelbeNor.estAction
{
    /// <summary>
    /// プラン作成シートの入余計変更以後のアクション
    /// </summary>
    public class CbPL025ChgAction : BaseChgAction
    {
        #region 抽象メソッドの実装

        /// <summary>
        /// 選択したセルIDのイベントを実行する。
        /// </summary>
        /// <param name="cellId">イベントが発生したセルID</param>
        /// <param name="pageInfo">EstTabPageのオブジェクト</param>
        /// <param name="xlsApp">ExcelAppのオブジェクト</param>        
        /// <param name="groupName">出力XMLに出力されたグループ名</param>
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent content = pageInfo.GetChangedCellContent(cellId);
            string value = content.getContext();
            CmnUtils utils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);
            PlCmnProc plCmnProc = new PlCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";

            // The numbers and the label are fixed for this cell; how each one is used, and what
            // true or false means, is decided inside PlCmnProc.InputByValue.
            bool result = plCmnProc.InputByValue(value, 42, 34, "営業外収益（非事業）", 55, "");

            return result;
        }

        #endregion // 抽象メソッドの実装
    }
}
