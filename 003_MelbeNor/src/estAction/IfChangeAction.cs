/*
 * Declares an action run with a cell ID, page and Excel app; it returns a bool and gives a group
 * name through an out parameter.
 */
using MelbeNor.beans;
using MelbeNor.frm;
using MelbeNor.guiComp;

namespace MelbeNor.estAction {
    public interface IfChangeAction {
        /// <summary>
        /// 実行
        /// </summary>
        bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName);
        /// <summary>
        /// 親画面を指定する。
        /// </summary>
        void setPageForm(FrmEstMain frm);
    }
}
