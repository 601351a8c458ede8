/*
 * Base class for cell-change actions. Subclasses implement execute, and setPageForm must be called
 * first, because execute uses _pagesFrm for parameters and paging.
 */
using MelbeNor.guiComp;
using MelbeNor.frm;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;

using System.Windows.Forms;

namespace MelbeNor.estAction
{
    public abstract class BaseChgAction : IfChangeAction
    {

        //ページ情報
        protected FrmEstMain _pagesFrm;

        public abstract bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName);

        public void setPageForm(FrmEstMain frm)
        {
            _pagesFrm = frm;
        }
    }
}
