/*
 * Lists the saved simplified simulation results of one project in a read-only, single-select grid,
 * whose hidden xlsPath column holds each result's file path. A new save checks that the trimmed
 * name is not empty and not already in the grid. In RECAL mode it first builds the report named A6
 * from the project's actuals and points _pjInfo.SheetsFilePath at that report, and then it inserts
 * the result through SimMngApp. Open builds a SimResult from the selected row and shows FrmEstMain
 * modally while this form is hidden. Open, new save and delete each end with RefreshList, which
 * also decides whether the new button is enabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    /// <summary>
    /// 簡易シミュレーション結果の選択画面
    /// </summary>
    public partial class FrmSimResultSel : Form
    {
        /// <summary>
        /// SAVE_NEW：作成直後の計算書を保存する / RECAL：保存済みの結果から選ぶ
        /// </summary>
        public enum MODE { SAVE_NEW, RECAL }

        /// <summary>
        /// This is the caller's object; CreateA6Book reassigns its SheetsFilePath.
        /// </summary>
        private PjInfo _pjInfo;

        /// <summary>
        /// Fixed at construction; it sets the new button's caption and enabled state, and whether a
        /// report is built before the insert.
        /// </summary>
        private MODE _mode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mode">画面モード</param>
        /// <param name="pjInfo">プロジェクト情報（SAVE_NEWではSheetsFilePathに保存する計算書）</param>
        public FrmSimResultSel(MODE mode, PjInfo pjInfo)
        {
            InitializeComponent();

            _pjInfo = pjInfo;
            _mode = mode;
            // RECALでは新規作成時に実績からプロジェクトフォルダへ計算書を作成して保存する
            if (mode == MODE.RECAL)
            {
                _btnNew.Text = "新規作成";
            }
            _lblPjName.Text = pjInfo.ProjectName;

            // Fills the grid and sets the new button's state before the form is first shown.
            RefreshList();
        }

        /// <summary>
        /// 保存済みのシミュレーション結果一覧を表示する
        /// </summary>
        private void RefreshList()
        {
            SimMngApp app = (SimMngApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.SimMngApp");
            List<SimResult> simRst = app.getSimResults(_pjInfo.ProjectName);

            // Clearing first keeps repeated refreshes from duplicating rows.
            _dgvSimList.Rows.Clear();
            for (int i = 0; i < simRst.Count; i++)
            {
                // The values follow the designer's column order: crtDt, rstName, fromDt, toDt,
                // cmt, xlsPath.
                _dgvSimList.Rows.Add(simRst[i].CreateDateTime, simRst[i].ResultName, simRst[i].FromDate,
                    simRst[i].ToDate, simRst[i].Comment, simRst[i].XlsFilePath);
            }

            // SAVE_NEWの新規保存は未保存の計算書がある時のみ
            _btnNew.Enabled = _mode == MODE.RECAL || File.Exists(_pjInfo.SheetsFilePath);
        }

        /// <summary>
        /// 選択行番号（未選択は-1）
        /// </summary>
        private int GetSelectedRowNo()
        {
            // The grid uses full-row selection with MultiSelect off, so at most one row is
            // selected.
            if (_dgvSimList.SelectedRows.Count == 0)
            {
                return -1;
            }
            return _dgvSimList.SelectedRows[0].Index;
        }

        /// <summary>
        /// 新規保存ボタン
        /// </summary>
        private void _btnNew_Click(object sender, EventArgs e)
        {
            // The trimmed name is both checked and stored, so " abc " is saved as "abc".
            string simName = _txtSimName.Text.Trim();
            if (simName.Length == 0)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_037, CommonConst.MSG_TITLE_ERR);
                return;
            }
            for (int i = 0; i < _dgvSimList.Rows.Count; i++)
            {
                // string.Equals(object) compares exact, case-sensitive text against each grid
                // name, so "abc" and "ABC" do not clash.
                if (simName.Equals(_dgvSimList["rstName", i].Value))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_038, CommonConst.MSG_TITLE_ERR);
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // When report creation returns false (fewer than two periods), nothing is
                // inserted.
                if (_mode == MODE.RECAL && !CreateA6Book())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                SimMngApp app = (SimMngApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.SimMngApp");
                // The success message is shown only when the insert returns true; false shows no
                // message.
                if (app.InsertSimResult(_pjInfo, simName, _txtSimCmt.Text.Trim()))
                {
                    Cursor.Current = Cursors.Default;
                    MsgUtil.ShowMessage(CommonConst.INF_028, CommonConst.MSG_TITLE_INF);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                // Any exception from building the report or from the insert ends here and is shown
                // with its message.
                MsgUtil.ShowMessage(CommonConst.ERR_800, CommonConst.MSG_TITLE_ERR, new string[] { ex.Message });
            }
            // Runs after every attempt that passed name validation, whether it failed or not.
            RefreshList();
        }

        /// <summary>
        /// 実績からプロジェクトの全期間で計算書（A6）を作成する
        /// </summary>
        private bool CreateA6Book()
        {
            ReptA6App appA6 = (ReptA6App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA6App");
            ReportInfo repInfo = new ReportInfo();
            repInfo.ReptName = "A6";
            repInfo.ProjName = _pjInfo.ProjectName;
            repInfo.ProjPath = _pjInfo.ProjectRootPath;
            repInfo.FromPeriod = _pjInfo.FromPeriod;
            repInfo.ToPeriod = _pjInfo.ToPeriod;
            repInfo.UnitValue = _pjInfo.UnitValue;
            repInfo.UnitName = _pjInfo.UnitName;
            repInfo.ReportFileName = CommonConst.REPORT_FILE_A6;
            repInfo.ReportSheets = CommonConst.getSheetsA6();
            // 保存すると SheetsFilePath は保存先に変わるため、作成のたびにプロジェクトフォルダの計算書を指す
            _pjInfo.SheetsFilePath = appA6.GetReportFilePath(repInfo);
            appA6.SetupReportInfo(ref repInfo);
            // At least two end periods are required; for example, a count of 1 shows the error and
            // returns false.
            if (repInfo.ToPeriodList.Count < 2)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_016, CommonConst.MSG_TITLE_ERR);
                return false;
            }
            InProcProgressUtil cProg = new InProcProgressUtil("");
            cProg.StartThread();
            try
            {
                appA6.CreateReport(repInfo, cProg);
            }
            finally
            {
                // The progress thread stops even if CreateReport throws, and the exception then
                // reaches the catch in _btnNew_Click.
                cProg.StopThread();
            }
            return true;
        }

        /// <summary>
        /// 表示ボタン：選択した結果の見積ページを開く
        /// </summary>
        private void _btnOpen_Click(object sender, EventArgs e)
        {
            int rowNo = GetSelectedRowNo();
            if (rowNo < 0)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_035, CommonConst.MSG_TITLE_ERR);
                return;
            }
            DataGridViewRow row = _dgvSimList.Rows[rowNo];
            // The constructor takes name, from, to, comment, path and then creation time, which is
            // not the grid's column order.
            SimResult sim = new SimResult((string)row.Cells["rstName"].Value, (string)row.Cells["fromDt"].Value,
                (string)row.Cells["toDt"].Value, (string)row.Cells["cmt"].Value, (string)row.Cells["xlsPath"].Value,
                (string)row.Cells["crtDt"].Value);

            Cursor.Current = Cursors.WaitCursor;
            FrmEstMain frm = new FrmEstMain(_pjInfo.ProjectName, sim);
            Cursor.Current = Cursors.Default;
            // The list is hidden while FrmEstMain runs modally and shown again once it closes.
            this.Visible = false;
            frm.ShowDialog();
            this.Visible = true;
            // 別名保存で結果が増えることがあるため
            RefreshList();
        }

        /// <summary>
        /// 名称変更ボタン
        /// </summary>
        private void _btnRename_Click(object sender, EventArgs e)
        {
            int rowNo = GetSelectedRowNo();
            if (rowNo < 0)
            {
                return;
            }
            // The result with the default name cannot be renamed.
            if (CommonConst.DFT_SIM_NAME.Equals(_dgvSimList["rstName", rowNo].Value))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_047, CommonConst.MSG_TITLE_ERR);
                return;
            }
            FrmSimNameEdit frm = new FrmSimNameEdit(_pjInfo.ProjectName, rowNo, _dgvSimList);
            // Unlike open and delete, no RefreshList follows this dialog.
            frm.ShowDialog();
        }

        /// <summary>
        /// 削除ボタン
        /// </summary>
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            int rowNo = GetSelectedRowNo();
            if (rowNo < 0)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_036, CommonConst.MSG_TITLE_ERR);
                return;
            }
            // Any answer other than Yes leaves the result untouched.
            if (MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_015, CommonConst.MSG_TITLE_WAN) != DialogResult.Yes)
            {
                return;
            }

            SimMngApp app = (SimMngApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.SimMngApp");
            // The result is identified by project name, result name and the file path from the
            // hidden column.
            app.DeleteSimResult(_pjInfo.ProjectName, (string)_dgvSimList["rstName", rowNo].Value,
                (string)_dgvSimList["xlsPath", rowNo].Value);
            RefreshList();
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
