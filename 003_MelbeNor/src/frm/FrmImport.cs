/*
 * Lets the user pull outside data into the project list this form was given. The FQ button asks
 * for a folder, then runs the import while a progress display runs on its own thread. It then
 * refills the grid and shows the messages the import returned. The TSR and S&P buttons open modal
 * child forms that get the same grid.
 */
using MelbeNor.app;
using MelbeNor.utils;
using SOLDEVIA.AppLogic;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MelbeNor.frm
{
    /// <summary>
    /// ルートスクリーン “データの取り込” のコードビハインド
    /// </summary>
    public partial class FrmImport : Form
    {
        /// <summary>
        /// The grid belongs to the caller; this form refills it after an FQ import and passes it to
        /// each child import form.
        /// </summary>
        private DataGridView _gvProjList;

        public FrmImport(DataGridView gvProjList)
        {
            InitializeComponent();
            this._gvProjList = gvProjList;
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void _btnImportFq_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "取り込対象ファイルのフォルダを指定してください。";
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog.SelectedPath = System.IO.Path.GetPathRoot(System.IO.Directory.GetCurrentDirectory());
            folderBrowserDialog.ShowNewFolderButton = false;
            // Cancelling the folder dialog ends the handler before any progress display or import
            // starts.
            if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            InProcProgressUtil inProcProgressUtil = new InProcProgressUtil("データファイル取り込中です。");
            inProcProgressUtil.StartThread();
            inProcProgressUtil.SetProgress(0);
            string selectedPath = folderBrowserDialog.SelectedPath;
            BalanceShtImporterApp balanceShtImporterApp = (BalanceShtImporterApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.BalanceShtImporterApp");
            List<string> list = balanceShtImporterApp.ImportFqData(selectedPath, inProcProgressUtil);
            Cursor.Current = Cursors.Default;
            // The progress thread is stopped only after the import call returns.
            inProcProgressUtil.StopThread();
            ProjectApp projectApp = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            // Refill the caller's grid so it reflects the data after the import.
            projectApp.SetProjectList(this._gvProjList);
            Refresh();
            string text = "";
            // Each returned message becomes one line, so the messages "a" and "b" give "a\nb\n".
            for (int i = 0; i < list.Count; i++)
            {
                text = text + list[i] + "\n";
            }
            MsgUtil.ShowMessage(text, "情報", null);
        }

        private void _btnImportTsr_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so this form waits until the TSR import form closes.
            new FrmImportTsr(this._gvProjList).ShowDialog();
        }

        private void _btnImportLanvora_Click(object sender, EventArgs e)
        {
            new FrmImportLanvora(this._gvProjList).ShowDialog();
        }
    }
}
