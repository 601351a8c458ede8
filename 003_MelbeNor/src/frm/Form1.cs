/*
 * Lists projects in a grid and runs the create, rename, delete and open actions on them, each step
 * getting ProjectApp or MainFrmApp from AppLogicFactory by name. The grid's current row is the
 * shared state: its PROJ_NM cell chooses the project, and its UNIT and period cells feed the edit
 * and open dialogs. Rename and delete refuse a project that another user has locked. Open only
 * asks for confirmation, then locks the project under the current login while the operation screen
 * runs and releases it afterwards. The load, new, rename, delete and master actions end by
 * reloading the grid through RefreshProjectList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    /// <summary>
    /// メイン画面（プロジェクト一覧）
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The grid starts empty from the designer. It is filled here on load and filled again
            // after each action that changes projects.
            RefreshProjectList();
        }

        /// <summary>
        /// プロジェクト一覧を再表示する
        /// </summary>
        private void RefreshProjectList()
        {
            // ProjectApp fills the grid directly, and this form keeps no project list of its own,
            // so the grid rows are what every handler reads back.
            ProjectApp app = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            app.SetProjectList(_gvProjList);
        }

        /// <summary>
        /// 選択中のプロジェクト名（未選択の場合は空文字）
        /// </summary>
        private string GetSelectedProjectName()
        {
            // Both checks are needed: CurrentRow is null when the grid has no rows, and a row can
            // exist with an empty name cell. Either case yields "", which callers treat as no
            // selection.
            if (_gvProjList.CurrentRow == null || _gvProjList.CurrentRow.Cells["PROJ_NM"].Value == null)
            {
                return "";
            }
            return _gvProjList.CurrentRow.Cells["PROJ_NM"].Value.ToString();
        }

        /// <summary>
        /// 他のユーザが編集中の場合はそのユーザを返す（編集中でなければ空文字）
        /// </summary>
        private string GetOtherLockUser(MainFrmApp app, string pjName)
        {
            string lockUser = app.GetLockUser(pjName);
            // Locks that should block nothing are folded into "": no lock (null or ""), the
            // "Unknown" value, and a lock held by the current login, so a user's own leftover lock
            // never stops them. Example: if GetLockUser returns the same string as
            // EnvUtils.GetLoginInfo(), this returns "" and the caller proceeds.
            if (lockUser == null || lockUser.Equals("") || lockUser.Equals("Unknown") || lockUser.Equals(EnvUtils.GetLoginInfo()))
            {
                return "";
            }
            return lockUser;
        }

        /// <summary>
        /// 変更・削除の対象として選択中のプロジェクト名を返す（未選択や他のユーザが編集中の場合はメッセージを出して空文字）
        /// </summary>
        private string GetProjectToEdit(MainFrmApp app, string procName)
        {
            string pjName = GetSelectedProjectName();
            if (pjName.Equals(""))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_009, "エラー");
                return "";
            }
            string lockUser = GetOtherLockUser(app, pjName);
            if (!lockUser.Equals(""))
            {
                // procName is passed as the third message argument, so the same check serves both
                // 変更 and 削除 and names the action in the text.
                MsgUtil.ShowMessage(CommonConst.INF_036, "情報", new string[] { pjName, lockUser, procName });
                return "";
            }
            return pjName;
        }

        /// <summary>
        /// 帳票操作画面で期間が入力された後、選択中のプロジェクトの期間を更新する
        /// </summary>
        public void UpdateCurrentProjInputedPeriod(string from, string to)
        {
            // With no current row there is nothing to update, so the call is ignored. Only the
            // grid cells change here; this method stores nothing.
            if (_gvProjList.CurrentRow == null)
            {
                return;
            }
            _gvProjList.CurrentRow.Cells["BEGIN_PERIOD"].Value = from;
            _gvProjList.CurrentRow.Cells["END_PERIOD"].Value = to;
        }

        private void _btnNew_Click(object sender, EventArgs e)
        {
            FrmUpdProj frm = new FrmUpdProj(null, null);
            frm.ShowDialog(this);
            if (!frm.IsOkClicked())
            {
                return;
            }
            // Trim runs before both the empty check and the duplicate check, so "  A " is checked
            // and stored as "A".
            string pjName = frm.GetProjectName().Trim();
            if (pjName.Equals(""))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_006, "エラー");
                return;
            }
            ProjectApp pjApp = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            if (pjApp.GetProjectList().Contains(pjName))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_007, "エラー");
                return;
            }
            // 帳票出力フォルダを作成する
            string ioPath = ProjectPathUtil.GetIoPath(pjName);
            // The output folder is created before the project record, so if the folder cannot be
            // created, CreateProject is never called.
            if (!ProjectPathUtil.CreateFolder(ioPath))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_008, "エラー");
                return;
            }
            PjInfo pjInfo = new PjInfo();
            pjInfo.ProjectName = pjName;
            // The sheets file path is built inside that folder from the trimmed name, so the
            // folder and the file name both follow it.
            pjInfo.SheetsFilePath = System.IO.Path.Combine(ioPath, ProjectPathUtil.GetInputFileName(pjName));
            pjInfo.UnitValue = (int)frm.GetUnitValue();
            pjInfo.UnitName = frm.GetUnitName();
            MainFrmApp app = (MainFrmApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.MainFrmApp");
            // A false result shows no message, but the list is still reloaded below.
            if (app.CreateProject(pjInfo))
            {
                MsgUtil.ShowMessage(CommonConst.INF_001, "情報");
            }
            RefreshProjectList();
        }

        private void _btnUpd_Click(object sender, EventArgs e)
        {
            MainFrmApp app = (MainFrmApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.MainFrmApp");
            string oldName = GetProjectToEdit(app, "変更");
            if (oldName.Equals(""))
            {
                return;
            }
            // The current row's UNIT cell seeds the dialog, so the user edits from the unit shown
            // in the list.
            FrmUpdProj frm = new FrmUpdProj(oldName, _gvProjList.CurrentRow.Cells["UNIT"].Value.ToString());
            frm.ShowDialog(this);
            if (!frm.IsOkClicked())
            {
                return;
            }
            string pjName = frm.GetProjectName().Trim();
            if (pjName.Equals(""))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_010, "エラー");
                return;
            }
            ProjectApp pjApp = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            // The duplicate check runs only when the name changed, so saving with the same name
            // but a new unit passes. Example: old "A" and new "A" skip the check; old "A" and new
            // "B", where "B" exists, shows ERR_011.
            if (!pjName.Equals(oldName) && pjApp.GetProjectList().Contains(pjName))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_011, "エラー", new string[] { pjName });
                return;
            }
            app.UpdateProject(oldName, pjName, frm.GetUnitValue(), frm.GetUnitName());
            MsgUtil.ShowMessage(CommonConst.INF_004, "情報");
            RefreshProjectList();
        }

        private void _btnDel_Click(object sender, EventArgs e)
        {
            MainFrmApp app = (MainFrmApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.MainFrmApp");
            string pjName = GetProjectToEdit(app, "削除");
            if (pjName.Equals(""))
            {
                return;
            }
            // Deletion needs an explicit Yes; any other answer leaves the project untouched.
            if (MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_002, "確認") != DialogResult.Yes)
            {
                return;
            }
            app.DeleteProject(pjName);
            MsgUtil.ShowMessage(CommonConst.INF_003, "情報");
            RefreshProjectList();
        }

        /// <summary>
        /// This handler is also wired to the grid's CellDoubleClick, so double-clicking a row opens
        /// it the same way.
        /// </summary>
        private void _btnOpen_Click(object sender, EventArgs e)
        {
            string pjName = GetSelectedProjectName();
            if (pjName.Equals(""))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_009, "エラー");
                return;
            }
            MainFrmApp app = (MainFrmApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.MainFrmApp");
            string lockUser = GetOtherLockUser(app, pjName);
            // A lock held by another user only prompts here. Choosing Yes opens the project
            // anyway, unlike rename and delete, which refuse outright.
            if (!lockUser.Equals("") &&
                MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_037, "確認", new string[] { pjName, lockUser, "帳票操作" }) != DialogResult.Yes)
            {
                return;
            }
            PjInfo pjInfo = app.GetProjectInfo(pjName);
            // The lock is taken under the current login just before the screen opens. The finally
            // block below releases it when ShowForm returns or throws.
            app.LockProject(pjName, EnvUtils.GetLoginInfo());
            try
            {
                // Root path and unit come from the stored PjInfo, but the periods come from the
                // grid's current-row cells.
                new FrmOpr(this).ShowForm(pjInfo.ProjectRootPath, pjName, pjInfo.UnitName, pjInfo.UnitValue,
                    _gvProjList.CurrentRow.Cells["BEGIN_PERIOD"].Value.ToString(), _gvProjList.CurrentRow.Cells["END_PERIOD"].Value.ToString());
            }
            finally
            {
                app.UnlockProject(pjName);
            }
        }

        private void _btnImport_Click(object sender, EventArgs e)
        {
            // The import dialog receives the project grid itself rather than a name, and no reload
            // follows here.
            new FrmImport(_gvProjList).ShowDialog(this);
        }

        private void _btnMst_Click(object sender, EventArgs e)
        {
            new FrmRefreshMst().ShowDialog(this);
            // The list is reloaded after the master dialog closes, whatever the dialog's result.
            RefreshProjectList();
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
