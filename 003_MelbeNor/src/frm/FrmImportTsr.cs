/*
 * Shows a dialog where the user picks a folder of source files and one of three import kinds, then
 * runs the import through logic objects obtained from AppLogicFactory. The execute button stays
 * disabled until a folder has been chosen. On execute, the selected radio button decides the path:
 * company information goes through a check for unregistered projects and then ImportFnlData, while
 * single or consolidated data goes to Import with a mapping CSV from the Models folder. Afterwards
 * the result strings are shown and the parent form's project grid, received in the constructor, is
 * reloaded through ProjectApp.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.Generic;
using SOLDEVIA.AppLogic;
using MelbeNor.app;

#endregion

namespace MelbeNor.frm
{
    /// <summary>
    /// フォルダブラウザーから取込対象ファイルのフォルダを選択する
    /// </summary>
    public partial class FrmImportTsr : System.Windows.Forms.Form
    {
        /// <summary>
        /// TSRコード変換ファイルのパス文字列配列（変換しないときは長さ0）
        /// </summary>
        private string[] _codeConvFilePathes;

        /// <summary>
        /// 親フォームのプロジェクト一覧
        /// </summary>
        private DataGridView _dgvProjList;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Controls created and wired to their event handlers by InitializeComponent in the
        /// designer part of this class.
        /// </summary>
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _lblDtatFolder;
        private System.Windows.Forms.Button _btnSelFld;
        private System.Windows.Forms.Button _btnExec;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox _chkClear;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton _rdbFnc;
        private System.Windows.Forms.RadioButton _rdbUnion;
        private System.Windows.Forms.RadioButton _rdbSingle;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmImportTsr(DataGridView projList)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // No folder is chosen yet, so execution is blocked until RefreshBtn finds a non-blank
            // folder label.
            _btnExec.Enabled = false;
            // The grid is kept so that SetProjectList can reload it in place after each import.
            _dgvProjList = projList;
        }

        /// <summary>
        /// 「参照」ボタンクリック時の処理
        /// </summary>
        private void _btnSelFld_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "取り込対象ファイルのフォルダを指定してください。";
            dialog.RootFolder = System.Environment.SpecialFolder.Desktop;
            // The browser always opens at the root of the current drive rather than at the last folder chosen.
            dialog.SelectedPath = Path.GetPathRoot(Directory.GetCurrentDirectory());
            dialog.ShowNewFolderButton = false;
            // On cancel the label keeps its earlier folder, so the button state is recalculated
            // from that unchanged text.
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                RefreshBtn();
                return;
            }

            // The label text is the only record of the chosen folder; _btnExec_Click reads it back
            // as the import source.
            _lblDtatFolder.Text = dialog.SelectedPath;

            RefreshBtn();
        }

        /// <summary>
        /// ボタンの活性非活性状態をセットする
        /// <br>Note       : ボタンの活性非活性状態をセットする</br>
        /// </summary>
        private void RefreshBtn()
        {
            bool flag = true;
            // Blank text counts as empty, so a label of "  " still leaves the execute button
            // disabled.
            if (_lblDtatFolder.Text.Trim().Length == 0)
            {
                flag = false;
            }
            _btnExec.Enabled = flag;
        }


        /// <summary>
        /// 「取込実行」ボタンクリック時の処理
        /// </summary>
        private void _btnExec_Click(object sender, System.EventArgs e)
        {
            TsrImportApl tsrImportApl
                   = (TsrImportApl)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.TsrImportApl");
            try
            {
                // 開いたフォーム上でのマウスカーソルを砂時計にする
                Cursor.Current = Cursors.WaitCursor;
                // The mapping sheets are found relative to the process's current directory, so
                // with D:\work current this gives D:\work\Models.
                string bfilePath = Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "Models";
                // Both stay empty for the company-information import, which passes neither of them
                // on.
                string mappingPath="";
                string dataType="";
                //企業情報取込みの場合
                if(_rdbFnc.Checked==true)  {
                    // 未登録のプロジェクトを取得
                    List<string> imporeted2 = tsrImportApl.FindUnImportedProject(this._lblDtatFolder.Text);
                    //未登録のプロジェクトがある場合にはメッセージを表示して終了
                    if (imporeted2.Count > 0) {
                        string msg2 = "";
                        // Entries are joined with no separator, so any line breaks in the message
                        // come from the entries themselves.
                        for (int i = 0; i < imporeted2.Count; i++) {
                            msg2 = msg2 + imporeted2[i];
                        }
                        MessageBox.Show(msg2);
                        // Leaving here means no import runs while any project is still
                        // unregistered.
                        return;
                    }
                }
                //単体データ取込みの場合（取り込みＣＳＶファイル名指定）
                else if (_rdbSingle.Checked == true){
                    mappingPath = (bfilePath + System.IO.Path.DirectorySeparatorChar + "TSRマッピングシート（単体）.csv");
                    dataType = TsrImportApl.TSR_DATA_TYPE_SINGLE;
                }
                //連結データ取込みの場合（取り込みＣＳＶファイル名指定）
                else if (_rdbUnion.Checked == true){
                    mappingPath = (bfilePath + System.IO.Path.DirectorySeparatorChar + "TSRマッピングシート（連結）.csv");
                    dataType = TsrImportApl.TSR_DATA_TYPE_UNION;
                }

                // プロジェクト一覧を取得
                List<string> imporeted = new List<string>();
                // The company-information import takes only the folder, so the clear checkbox and
                // the mapping sheet have no effect on it.
                if (_rdbFnc.Checked == true) {
                    imporeted = tsrImportApl.ImportFnlData(this._lblDtatFolder.Text);
                }
                else {
                    // The clear flag is passed through as-is for single and consolidated imports.
                    imporeted = tsrImportApl.Import(this._lblDtatFolder.Text, mappingPath, _chkClear.Checked, dataType);
                }

                Cursor.Current = Cursors.Default;

                // 処理済プロジェクトリストを画面上に表示
                string msg = "";
                // An empty result list shows the fixed "no CSV files to import" text instead of an
                // empty message box.
                if (imporeted.Count > 0) {
                    for (int i = 0; i < imporeted.Count; i++) {
                        msg = msg +  imporeted[i];
                    }
                }
                else {
                    msg = "取込対象のCSVファイルはありません。";
                }
                MessageBox.Show(msg);

                // プロジェクト一覧を扱うアプリケーションロジックを取得
                ProjectApp projectapp
                    = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");

                // プロジェクト一覧を最新化
                projectapp.SetProjectList(_dgvProjList);
            }
            catch (Exception ex)
            {
                // Any exception from the import, the factory lookup for ProjectApp or the grid
                // refresh is reported here with its message on a second line.
                string msg = "データの取込中に下記のエラーが発生しました。開発元へ連絡してください。" + "\n" + ex.Message;
                MessageBox.Show(msg);
            }
        }


        /// <summary>
        /// 「終了」ボタンクリック時の処理
        /// </summary>
        private void _btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 取込元データフィルタが変更されたとき、既存データのクリアができるかを設定する
        /// </summary>
        private void _rdbFnc_CheckedChanged(object sender, EventArgs e)
        {
            // Only _rdbFnc has this handler, but CheckedChanged fires both when it becomes checked
            // and when selecting another option unchecks it, so the checkbox is enabled again in
            // that case.
            _chkClear.Enabled = (_rdbFnc.Checked == true) ? false : true;
            if (_rdbFnc.Checked == true)
            {
                // Removing the tick means that switching back to another option starts with
                // clearing turned off.
                _chkClear.Checked = false;
            }
        }

    }
}
