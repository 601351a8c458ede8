/*
 * Drives one import run from the UI: the user picks a source folder, the run button is enabled
 * only once a folder is shown, and running it picks a mapping CSV and import type from the radio
 * buttons, calls the import logic, shows its messages, then reloads the project grid handed in by
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

// 追加
using SOLDEVIA.AppLogic;
using System.IO;
using MelbeNor.app;

namespace MelbeNor.frm
{
    public partial class FrmImportLanvora : Form
    {
        //取込対象ファイルパス
        private string[] _codeConvFilePathes;
        /// <summary>
        /// Grid owned by the calling form; it is refilled here after each import so the caller sees
        /// the new data.
        /// </summary>
        private DataGridView _dgvProjList;

        public FrmImportLanvora(DataGridView projList)
        {
            InitializeComponent();
            // Stays disabled until RefreshBtn sees a non-blank folder label.
            this._btnExec.Enabled = false;
            this._dgvProjList = projList;
        }

        /// <summary>
        /// ファイル選択ボタンのクリックイベント
        /// 取込データのフォルダを選択するためのビューワを出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnSelFld_Click(object sender, EventArgs e)
        {
            //フォルダ選択ダイアログの作成
            FolderBrowserDialog fbd = new FolderBrowserDialog();

            // ダイアログの説明を表示
            fbd.Description = "取り込対象ファイルのフォルダを指定してください。";
            // 起点になるドキュメントのパスを指定できる
            fbd.RootFolder = Environment.SpecialFolder.Desktop;
            // デフォルトのパスを指定できる
            fbd.SelectedPath = Path.GetPathRoot(Directory.GetCurrentDirectory());
            // ディレクトリを作成ボタンを有効，無効かを設定する
            fbd.ShowNewFolderButton = false;

            //ダイアログのビューワを起動
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                //選択したフォルダのパスをラベルに表示
                this._lblDtatFolder.Text = fbd.SelectedPath;
                this.RefreshBtn();
            }
            else
            {
                // A cancelled dialog keeps the previous label text, so the button keeps its
                // earlier state.
                this.RefreshBtn();
            }
        }

        /// <summary>
        /// ボタンの活性制御
        /// 取込元フォルダが入力された場合実行ボタンを活性化
        /// </summary>
        private void RefreshBtn()
        {
            // Whitespace-only text counts as empty because of the Trim.
            bool result = true;

            //取込元フォルダ未入力
            if (this._lblDtatFolder.Text.Trim().Length == 0)
            {
                result = false;
            }

            this._btnExec.Enabled = result;
        }

        /// <summary>
        /// 終了ボタンのクリックイベント
        /// フォーム終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 実行ボタンのクリックイベント
        /// CSVファイルのデータの取込
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnExec_Click(object sender, EventArgs e)
        {
            // This lookup and cast come before the try, so a failure here is not caught by the
            // message box below.
            LanvoraImportApl imp =
                    (LanvoraImportApl)AppLogicFactory.GetInstance("MelbeNor", typeof(LanvoraImportApl).ToString());
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // For example, with current directory C:\App this gives C:\App\Models, and the CIQ
                // Auto branch then yields C:\App\Models\AIGマッピングシート(CIQ_Auto).csv.
                string path = System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "Models";
                string mapPath = @"";
                string importType = @"";
                // Both radio buttons sit in groupBox1, so checking one unchecks the other; CIQ
                // Auto starts checked.
                if(this._rdbSingle.Checked)
                { 
                    mapPath = path + System.IO.Path.DirectorySeparatorChar + "AIGマッピングシート(CIQ_Auto).csv";
                    importType = LanvoraImportApl.TSR_DATA_TYPE_CIQ_AUTO;
                }
                else if(this._rdbUnion.Checked)
                {
                    mapPath = path + System.IO.Path.DirectorySeparatorChar + "AIGマッピングシート(Manual).csv";
                    importType = LanvoraImportApl.TSR_DATA_TYPE_MANUAL;
                }

                List<string> importResult = new List<string>();
                importResult = imp.Import(this._lblDtatFolder.Text,
                                                                mapPath,
                                                                this._chkClear.Checked,
                                                                importType);
                // The wait cursor is reset only on this success path.
                Cursor.Current = Cursors.Default;
                string mes = "";
                if (importResult.Count > 0)
                {
                    for (int i = 0; i < importResult.Count; i++)
                    {
                        // Result strings are joined in order with no separator added, so any line
                        // breaks must come from the strings themselves.
                        mes += importResult[i];
                    }
                }
                else
                {
                    // An empty result list is reported as no CSV files to import.
                    mes = "取込対象のCSVファイルはありません。";
                }

                System.Windows.Forms.MessageBox.Show(mes);
                // Runs after the message box is closed, so the grid refresh waits for the user to
                // dismiss it.
                ProjectApp projApp =
                        (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", typeof(ProjectApp).ToString());
                // プロジェクトリスト情報の取得
                projApp.SetProjectList(this._dgvProjList);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the grid is not refreshed on failure.
                string mes = @"データの取込中に下記のエラーが発生しました。開発元へ連絡してください。" + "\n" + ex.Message;
                System.Windows.Forms.MessageBox.Show(mes);
            }
        }
    }
}
