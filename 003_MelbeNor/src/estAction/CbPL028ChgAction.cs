/*
 * Handles a change in a plan-sheet cell only by reporting success: groupName is set empty and true
 * is returned whatever cellId, page or Excel state are given.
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
    public class CbPL028ChgAction : BaseChgAction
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
            // outパラメータの初期化
            groupName = "";
            // The changed cell is never read, so its value is not checked here.
            return true;
        }

        #endregion // 抽象メソッドの実装
    }
}
