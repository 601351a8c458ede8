/*
 * Lets the user pick a master table from a fixed list, choose an Excel workbook, and load the
 * worksheet named after that table into the database through MstMtnApp.RefreshMstData. Batch
 * refresh does the same for every table in the list. After a successful load, RegisterVerInfo
 * writes a version row into the workbook's M_VERSION_INFO sheet and loads that sheet too, then
 * GetVerInfo reloads the version label. The combo box's DataTable is shared state: the single
 * refresh reads its selected ID, and the batch refresh walks all of its rows. Export writes the
 * stored master data to a temporary workbook and opens it in Excel.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MelbeNor.constant;
using SOLDEVIA.AppLogic;
using MelbeNor.beans;
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.utils;
using MelbeNor.app;
using System.IO;

namespace MelbeNor.frm
{
    /// <summary>
    /// マスタ更新画面に対応したクラスです。
    /// </summary>
    /// <remarks>
    /// マスタ更新機能を提供します。
    /// </remarks>
    /// <history>
    /// 2012/10/16 新規作成
    /// 2013/02/21 現在のバージョン表示処理追加
    /// </history>
    public partial class FrmRefreshMst : Form
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <history>
        /// 2012/10/16 新規作成
        /// 2013/02/21 現在のバージョン表示処理追加
        /// </history>
        public FrmRefreshMst()
        {
            //画面部分の初期表示.デザイナにより自動作成される
            InitializeComponent();

            //コンボボックスの初期化
            this.InitComb();

            //バージョン情報取得処理
            this.GetVerInfo();
        }

        /// <summary>
        /// 更新対象テーブルコンボボックスの初期化処理
        /// </summary>
        /// <history>
        /// 2012/10/16 新規作成
        /// 2013/02/21 科目変換テーブル追加
        /// </history>
        private void InitComb()
        {
            
            // Each row's ID is used both as the table name given to RefreshMstData and as the
            // exact worksheet name searched for, so a row added here must match a sheet name and
            // is also picked up by the batch refresh.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ID",typeof(string));
            tbl.Columns.Add("NAME", typeof(string));

            DataRow newRow = null;
            newRow = tbl.NewRow();
            newRow["ID"] = "M_STD_ITEM";
            newRow["NAME"] = "標準科目マスタ";
            tbl.Rows.Add(newRow);

            newRow = tbl.NewRow();
            newRow["ID"] = "M_ACCOUNT_TITLE";
            newRow["NAME"] = "勘定科目マスタ";
            tbl.Rows.Add(newRow);

            newRow = tbl.NewRow();
            newRow["ID"] = "M_BASIC_ANALY_ITEM";
            newRow["NAME"] = "基礎分析科目マスタ";
            tbl.Rows.Add(newRow);

            newRow = tbl.NewRow();
            newRow["ID"] = "M_VALUE_CLASS";
            newRow["NAME"] = "価値関連区分マスタ";
            tbl.Rows.Add(newRow);

            newRow = tbl.NewRow();
            newRow["ID"] = "M_FINA_STATE_ITEM";
            newRow["NAME"] = "決算書分類マスタ";
            tbl.Rows.Add(newRow);

            newRow = tbl.NewRow();
            newRow["ID"] = "M_FIVE_ELE";
            newRow["NAME"] = "基本五要素マスタ";
            tbl.Rows.Add(newRow);

            newRow = tbl.NewRow();
            newRow["ID"] = "M_CD_NAME_REF";
            newRow["NAME"] = "コード名称対応表マスタ";
            tbl.Rows.Add(newRow);

            newRow = tbl.NewRow();
            newRow["ID"] = "M_FQ_CD_CONVERT";
            newRow["NAME"] = "Financial Questの科目変換表";
            tbl.Rows.Add(newRow);

            // ValueMember is ID, so SelectedValue yields the ID string that _btnOk_Click casts to
            // string. Index 0 makes the first of the eight entries selected when the form opens.
            this._cmbTables.DataSource = tbl;
            this._cmbTables.DisplayMember = "NAME";
            this._cmbTables.ValueMember = "ID";
            this._cmbTables.SelectedIndex = 0;

        }

        /// <summary>
        /// アプリケーション終了ボタンのクリックイベント
        /// </summary>
        ///  <remarks>
        ///  ウィンドウをクローズします。
        ///　</remarks>
        /// <history>
        /// 2012/10/16 新規作成
        /// </history>
        private void _btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, whose handler does nothing.
            Close();
        }


        /// <summary>
        /// ウィンドウが閉じられる前の処理
        /// </summary>
        /// <history>
        /// 2012/10/16 新規作成
        /// </history>
        private void FrmRefreshMst_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// ファイル選択ダイアログの表示
        /// </summary>
        ///  <remarks>
        ///  ファイル選択ダイアログを表示します。
        ///  ユーザにマスタデータファイルの選択を行ってもらいます。
        ///　</remarks>
        /// <history>
        /// 2012/10/16 新規作成
        /// </history>
        private void _btnSelXls_Click(object sender, EventArgs e)
        {
            //ファイル選択ダイアログの表示
            OpenFileDialog openFile = new OpenFileDialog();

            //ファイルの種類としてExcelファイルを選択出来るようにする
            openFile.Filter =
                "Excelファイル(*.xlsx;*.xls)|*.xlsx;*.xls";

            //はじめに「Excelファイル」が選択されているようにする
            openFile.FilterIndex = 1;

            //タイトル
            openFile.Title = "マスタデータファイルを選択してください";

            //ダイアログを表示する
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // The path is only replaced when the dialog returns OK; cancelling keeps the
                // previous text. The file's existence is not checked here.
                this._txtXlsPath.Text = openFile.FileName;
            }
        }

        /// <summary>
        /// マスタ更新
        /// </summary>
        ///  <remarks>
        ///  ユーザに指定されたマスタデータファイルの指定されたシートのマスタ情報から
        ///  データベースのマスタテーブルを更新する
        ///　</remarks>
        /// <history>
        /// 2012/10/16 新規作成
        /// </history>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            //エクセルファイル入力チェック
            if (this._txtXlsPath.Text.Trim().Length == 0)
            {
                // A path of only spaces counts as empty because it is trimmed, and the method
                // returns before Excel is opened.
                MsgUtil.ShowMessage(CommonConst.ERR_019, "エラー", null);
                return;
            }

            //Excelアクセスユーティリティクラス
            ExcelApp xlsApp = new ExcelApp(this._txtXlsPath.Text.Trim(),false);

            //Excel Book
            Excel.Workbook book = xlsApp.GetActiveBook();

            //更新対象テーブル名
            string strTableName = (string)this._cmbTables.SelectedValue;

            //Excel Sheet
            Excel.Worksheet sheet = null;

            //更新対象テーブル名と同名のシートを取得する
            for (int i = 1; i <= book.Sheets.Count && sheet == null; i++)
            {
                // Excel sheet indexes start at 1, and the loop condition stops at the first sheet
                // whose name equals the table ID exactly (case-sensitive). If none matches, sheet
                // is still null when passed to RefreshMstData.
                Excel.Worksheet currentSheet = book.Sheets[i];
                if (currentSheet.Name.Equals(strTableName))
                {
                    sheet = currentSheet;
                }
            }

            //マスタ更新アプリケーションの取得
            MstMtnApp mtnApp = (MstMtnApp)AppLogicFactory.GetInstance("MelbeNor",
                                                            "MelbeNor.app.MstMtnApp");


            // A return value of 0 means success; any other value is treated as an error code and
            // shown in ERR_020 together with the table name.
            Cursor.Current = Cursors.WaitCursor;
            int ret = mtnApp.RefreshMstData(strTableName, sheet);

            // The version cells are written before Save so they are stored in the workbook. Save
            // and Quit run whether the refresh succeeded or failed.
            if (ret == 0)
            {
                //正常終了の場合バージョン情報登録
                RegisterVerInfo(xlsApp);
            }
            xlsApp.Save();
            xlsApp.Quit();

            Cursor.Current = Cursors.Default;
            //マスタ更新結果
            if (ret == 0)
            {
                //バージョン情報取得処理
                this.GetVerInfo();

                // GetVerInfo runs after Excel has been closed, so the label shows the version read
                // back after M_VERSION_INFO was refreshed.
                MsgUtil.ShowMessage(CommonConst.INF_016, "情報", null);
            }
            else
            {
                MsgUtil.ShowMessage(CommonConst.ERR_020,"エラー",strTableName,ret.ToString());
            }

        }

        /// <summary>
        /// バージョン情報取得処理
        /// </summary>
        ///  <remarks>
        ///  バージョン情報からバージョンを取得して
        ///  画面に設定する
        ///　</remarks>
        /// <history>
        /// 2013/2/21 新規作成
        /// </history>
        private void GetVerInfo()
        {
            // Each call gets an instance from the factory and shows whatever GetCurrentVersion
            // returns.
            MstMtnApp mtnApp = (MstMtnApp)AppLogicFactory.GetInstance("MelbeNor",
                                                "MelbeNor.app.MstMtnApp");

            this._lblCurrentVer.Text = mtnApp.GetCurrentVersion();
        }

        /// <summary>
        /// バージョン情報登録処理
        /// </summary>
        ///  <remarks>
        ///  バージョン情報登録Excelにバージョン情報を書き込んだうえで
        ///  データベースを更新する
        ///　</remarks>
        /// <history>
        /// 2013/2/16 新規作成
        /// </history>
        private void RegisterVerInfo(ExcelApp xlsApp)
        {
            //マスタバージョンアプリケーションの取得
            DbUpdateApp updApp = (DbUpdateApp)AppLogicFactory.GetInstance("MelbeNor",
                                                "MelbeNor.app.DbUpdateApp");
            // The version text written to the sheet comes from DbUpdateApp, not from the workbook.
            string strVer = updApp.GetDbVer();

            //Excel Sheet
            Excel.Worksheet sheet = xlsApp.GetSheet("M_VERSION_INFO");

            //更新者		
            sheet.Cells[4, 2].Value = "Administrator";	
            //更新日時		
            DateTime dtUpdDate = DateTime.Now;
            // Row 4 holds the updater in column 2, the timestamp in column 3 and the version in
            // column 4. Setting the text format "@" before assigning keeps Excel from converting
            // the date string, which uses the current culture's format, into a date value.
            sheet.Cells[4, 3].NumberFormat = "@";
            sheet.Cells[4, 3].NumberFormat = "@";
            //セルに値を代入
            sheet.Cells[4, 3].Value = dtUpdDate.ToString();
            //バージョン
            sheet.Cells[4,4].NumberFormat = "@";
            // The version is formatted as text for the same reason, so it is stored exactly as
            // returned.
            sheet.Cells[4, 4].NumberFormat = "@";
            //セルに値を代入
            sheet.Cells[4, 4].Value = strVer;


            //マスタバージョンアプリケーションの取得
            MstMtnApp mtnApp = (MstMtnApp)AppLogicFactory.GetInstance("MelbeNor",
                                                            "MelbeNor.app.MstMtnApp");
            // This loads the edited version sheet into the M_VERSION_INFO table; its return code
            // is not checked.
            mtnApp.RefreshMstData("M_VERSION_INFO", sheet);
        }

        /// <summary>
        /// 一括更新
        /// </summary>
        ///  <remarks>
        ///  ユーザに指定されたマスタデータファイルに入っている各マスタシートの情報から
        ///  データベースのマスタテーブルを更新する
        ///　</remarks>
        /// <history>
        /// 2013/2/16 新規作成
        /// </history>
        private void _btnBatchRefresh_Click(object sender, EventArgs e)
        {
            //エクセルファイル入力チェック
            if (this._txtXlsPath.Text.Trim().Length == 0)
            {
                // Same empty-path check as the single refresh; nothing is opened when it fails.
                MsgUtil.ShowMessage(CommonConst.ERR_019, "エラー", null);
                return;
            }

            //Excelアクセスユーティリティクラス
            ExcelApp xlsApp = new ExcelApp(this._txtXlsPath.Text.Trim(), false);

            //Excel Book
            Excel.Workbook book = xlsApp.GetActiveBook();


            //マスタ更新アプリケーションの取得
            MstMtnApp mtnApp = (MstMtnApp)AppLogicFactory.GetInstance("MelbeNor",
                                                            "MelbeNor.app.MstMtnApp");

            //Excel Sheet
            Excel.Worksheet sheet = null;
            // The wait cursor covers the whole loop and the version registration.
            Cursor.Current = Cursors.WaitCursor;

            // Becomes true once any one table loads successfully, so the version is registered
            // even if other tables failed.
            bool updSuccess = false;

            //各取込対象テーブルごとに処理を実行する
            DataTable targetTables = (DataTable)this._cmbTables.DataSource;
            // Iterates the combo box's own DataTable, so all eight tables are processed whatever
            // is selected.
            for (int i = 0; i < targetTables.Rows.Count; i++)
            {
                DataRow dr = targetTables.Rows[i];

                string strTableName = (string)dr["ID"];

                //取込対象テーブル名と同名のシートを取得する
                sheet = null;
                // sheet is reset to null before each search so a match from the previous table is
                // not reused.
                for (int j = 1; j <= book.Sheets.Count && sheet == null; j++)
                {
                    Excel.Worksheet currentSheet = book.Sheets[j];
                    if (currentSheet.Name.Equals(strTableName))
                    {
                        sheet = currentSheet;
                    }
                }

                int ret = mtnApp.RefreshMstData(strTableName, sheet);

                if (ret != 0)
                {
                    // A failure shows its own error message and the loop continues with the next
                    // table instead of stopping.
                    MsgUtil.ShowMessage(CommonConst.ERR_020, "エラー", strTableName,ret.ToString());
                    continue;
                }
                else 
                {
                    updSuccess = true;
                }
            }

            // Example: if five tables succeed and three fail, three error messages appear, the
            // version is still registered and the label is reloaded.
            if (updSuccess)
            {
                //正常終了の場合バージョン情報登録
                RegisterVerInfo(xlsApp);

                //バージョン情報取得処理
                this.GetVerInfo();
            }

            xlsApp.Save();
            xlsApp.Quit();

            // The completion message INF_016 is shown even when every table failed.
            Cursor.Current = Cursors.Default;


            //マスタ更新処理終了のメッセージ
            MsgUtil.ShowMessage(CommonConst.INF_016, "情報", null);
        }

        /// <summary>
        /// マスタデータの編集画面表示
        /// </summary>
        /// <history>
        /// 2013/02/17 新規作成
        /// </history>
        private void _btnEdit_Click(object sender, EventArgs e)
        {
            // The editor is modal; the version label here is not reloaded after it closes.
            FrmMstEditer editer = new FrmMstEditer();

            editer.ShowDialog();
        }

        /// <summary>
        /// マスタデータの出力ボタンクリック時処理
        /// </summary>
        ///<remarks>
        ///システムに登録されているマスタデータをExcelにエクスポートする処理を
        ///行います。エクスポートしたExcelは「一括更新」ボタンから更新に利用できます。
        ///</remarks>
        /// <history>
        /// 2013/03/12 新規作成
        /// </history>
        private void _btnExport_Click(object sender, EventArgs e)
        {
            //エクスポート先パス
            string strExFileName = "MelbenorMaster.xls";
            string strTempPath = System.IO.Path.GetTempPath();
            // The fixed file name in the temp folder means each export first deletes the previous
            // one; File.Delete does not throw when the file is absent.
            string strPath = strTempPath + System.IO.Path.DirectorySeparatorChar + strExFileName;

            //同名ファイルは削除しておく
            File.Delete(strPath);
            //マスタアプリ取得
            MstMtnApp mtnApp = (MstMtnApp)AppLogicFactory.GetInstance("MelbeNor",
                                                            "MelbeNor.app.MstMtnApp");

            // ExportMst reports success as a bool; on false nothing is shown to the user.
            bool success = mtnApp.ExportMst(strPath);

            if (success)
            {
                MsgUtil.ShowMessage("マスタデータのエクスポートは完了しました。" +
                                    "表示されるExcelファイルを別名保存してください", "情報", null);

                // The exported workbook is opened in Excel so the user can save it elsewhere,
                // since the next export deletes this path. The resulting file can then be loaded
                // with the batch refresh.
                ExcelApp exlApp = new ExcelApp(strPath, false);

                exlApp.ShowExcel();
            }

        }
    }
}
