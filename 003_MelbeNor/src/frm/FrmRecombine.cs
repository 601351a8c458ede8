/*
 * Shows and edits the item transfer rows of one project for one period, in either the recombine
 * mode or the fixed/variable mode. The grid's contents belong to the HlpItemExchg helper, and
 * every edit, delete and save is passed to it along with the selected period and the row index.
 * The period combo lists the newest period first, and changing it reloads the grid through the
 * helper. Choosing a source or destination item opens FrmAcnt as a modeless window and disables
 * this form's controls until EndItemSelect turns them back on. Closing the form without a
 * successful save asks for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.helper;
using MelbeNor.utils;

namespace MelbeNor.frm {
    /// <summary>
    /// 組替処理／固変処理画面。グリッドの内容はヘルパー（HlpItemExchg）が管理する。
    /// </summary>
    public partial class FrmRecombine : Form {
        private HlpItemExchg _helper;
        private String _pjName = "";
        /// <summary>
        /// Stays true until the constructor ends, because binding the combo and setting
        /// SelectedIndex raise SelectedIndexChanged before _helper is assigned.
        /// </summary>
        private Boolean _isInInitProc = true;
        /// <summary>
        /// Stays Cancel unless SaveData succeeds; the caller reads it through ConfirmStatus once
        /// the form is closed.
        /// </summary>
        private DialogResult _confirmStatus = DialogResult.Cancel;
        /// <summary>
        /// Set only after a successful save, so that FormClosing lets the form close without the
        /// discard prompt.
        /// </summary>
        private bool _bOk = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="helper">組替または固変のヘルパー</param>
        /// <param name="isFixVar">true:固変処理 / false:組替処理</param>
        /// <param name="unitName">金額単位</param>
        public FrmRecombine(String pjName, HlpItemExchg helper, bool isFixVar, String unitName) {
            this._pjName = pjName;
            InitializeComponent();
            this.Text = this.Text + "(" + pjName + ")";
            _lblUnitName.Text = unitName;
            if (isFixVar) {
                // In recombine mode the amount column keeps the header set by the designer.
                this.destAmount.HeaderText = "固変振替金額";
            }
            // ヘルパー生成前のSelectedIndexChangedは_isInInitProcでスキップする
            _lblPeriod.Text = InitPeriodCombox(pjName, _cmbPeriod);

            // Helper初期化
            this._helper = helper;
            // The helper gets the form before it fills anything, and then it shows the rows of the
            // period selected at start, which is the newest one.
            this._helper.SetForm(this);
            this._helper.ShowPeriodItems(pjName, GetSelectedPeriod());

            // From here on, every period change reloads the grid.
            this._isInInitProc = false;
        }

        public DataGridView GetRecombineGridView() {
            return _gdItemList;
        }

        public String GetSelectedPeriod() {
            // The value comes from the table's ID column, which holds the period's PeriodTo and
            // not the "from-to" text shown in the combo.
            return (String)_cmbPeriod.SelectedValue;
        }

        public String GetProjectName() {
            return _pjName;
        }

        public DialogResult ConfirmStatus {
            get { return _confirmStatus; }
        }

        /// <summary>
        /// 科目選択画面の終了時にボタンを戻す
        /// </summary>
        public void EndItemSelect() {
            this._btnDel.Enabled = true;
            this._bntCancel.Enabled = true;
            this._bntOk.Enabled = true;
            this._btnSelSrc.Enabled = true;
            this._btnSelDest.Enabled = true;
            this._cmbPeriod.Enabled = true;
        }

        #region private method

        /// <summary>
        /// These are the same six controls that EndItemSelect turns back on; FrmAcnt is modeless,
        /// so they have to be disabled by hand.
        /// </summary>
        private void DisableButtons() {
            this._btnDel.Enabled = false;
            this._bntCancel.Enabled = false;
            this._bntOk.Enabled = false;
            this._btnSelSrc.Enabled = false;
            this._btnSelDest.Enabled = false;
            this._cmbPeriod.Enabled = false;
        }

        /// <summary>
        /// 期間ComboBoxを初期化する
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="cmb">ComboBox</param>
        /// <returns>期間文字列（XXXX.XX-YYYY.XX)</returns>
        private String InitPeriodCombox(String pjName, ComboBox cmb) {
            ProjectApp app = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            PeriodsData periods = app.GetPeriodList(pjName);

            DataTable tbl = new DataTable();
            tbl.Columns.Add("ID", typeof(String));
            tbl.Columns.Add("NAME");

            List<String> labels = periods.GetPeriodList();
            // 新しい期を先頭にする
            for (int i = labels.Count - 1; i >= 0; i--) {
                PeriodItems item = periods.GetPeriodItems(labels[i]);
                DataRow row = tbl.NewRow();
                row["ID"] = item.PeriodTo;
                row["NAME"] = item.PeriodFrom + "-" + item.PeriodTo;
                tbl.Rows.Add(row);
            }
            tbl.AcceptChanges();

            cmb.DataSource = tbl;
            cmb.DisplayMember = "NAME";
            cmb.ValueMember = "ID";
            // This raises SelectedIndexChanged, which the handler ignores because _isInInitProc is
            // still true.
            cmb.SelectedIndex = 0;

            String lblPeriod = "";
            // The label covers the whole project, from labels[0].PeriodFrom to the last label's
            // PeriodTo, as "From - To"; with no labels it stays "".
            if (labels.Count > 0) {
                PeriodItems period = periods.GetPeriodItems(labels[0]);
                lblPeriod = period.PeriodFrom + " - ";
                period = periods.GetPeriodItems(labels[labels.Count - 1]);
                lblPeriod += period.PeriodTo;
            }
            return lblPeriod;
        }

        /// <summary>
        /// 科目選択画面を開く（閉じるまでボタンは無効）
        /// </summary>
        /// <param name="mode">振替元／振替先</param>
        /// <param name="sqlId">科目一覧のSQLID</param>
        private void OpenItemSelect(String mode, String sqlId) {
            // Both values are set on the helper before FrmAcnt is created, because the same helper
            // instance is passed to that window.
            this._helper.SetOperationMode(mode);
            this._helper.SetSqlId(sqlId);

            FrmAcnt winAcnt = new FrmAcnt(this._helper, _pjName, GetSelectedPeriod(), false);
            winAcnt.SetReturnOnlyMode();
            this.DisableButtons();
            // The owned window is shown without blocking, so this method returns at once while the
            // buttons stay disabled.
            winAcnt.Show(this);
        }

        // 振替元科目選択（期に計上のある科目）
        private void _btnSelSrc_Click(object sender, EventArgs e) {
            OpenItemSelect(HlpItemExchg.MODE_SET_COMBINE_SRC, "get_project_account_item");
        }

        // 振替先科目選択（全科目）
        private void _btnSelDest_Click(object sender, EventArgs e) {
            OpenItemSelect(HlpItemExchg.MODE_SET_COMBINE_DEST, "get_account_item");
        }

        // 保存ボタンクリック時の処理
        private void _bntOk_Click(object sender, EventArgs e) {
            // When SaveData returns false, the form stays open and _confirmStatus keeps Cancel.
            Boolean rslt = _helper.SaveData();
            if (rslt) {
                this._confirmStatus = DialogResult.OK;
                // This must be set before Close so that FormClosing returns without prompting.
                _bOk = true;
                this.Close();
            }
        }

        // 戻るボタンクリック時の処理（確認はFormClosingで行う）
        private void _bntCancel_Click(object sender, EventArgs e) {
            // Close goes through FormClosing, which asks the user and may cancel the close.
            this.Close();
        }

        // 期間選択変更時の処理
        private void _cmbPeriod_SelectedIndexChanged(object sender, EventArgs e) {
            if (this._isInInitProc) return;
            this._helper.ShowPeriodItems(_pjName, GetSelectedPeriod());
        }

        // 選択行削除クリック時の処理
        private void _btnDel_Click(object sender, EventArgs e) {
            if (this._gdItemList.SelectedRows.Count == 0) return;
            // Only the first selected row is deleted.
            DataGridViewRow row = this._gdItemList.SelectedRows[0];
            // 新規入力行は削除できない
            if (row.Index < 0 || row.IsNewRow) return;

            // ヘルパーがグリッドの行も削除する
            this._helper.DeleteAt(GetSelectedPeriod(), row.Index);
        }

        private void _gdItemList_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            int iRow = e.RowIndex;
            int iCol = e.ColumnIndex;
            // A negative index means a header cell, which holds no row data.
            if (iRow < 0 || iCol < 0) return;
            String colId = _gdItemList.Columns[iCol].Name;
            Object val = _gdItemList[iCol, iRow].Value;
            String period = GetSelectedPeriod();

            if (colId.Equals("destAmount")) {
                double valAmount = 0;
                // 数値でない入力は0とする（保存時のチェックで0はエラー）
                if (val != null) double.TryParse(val.ToString(), out valAmount);
                this._helper.UpdateAmountAt(period, iRow, valAmount);
            } else if (colId.Equals("cmt")) {
                if (val == null) {
                    // A cleared comment cell is stored as an empty string, never as null.
                    this._helper.UpdateCommentAt(period, iRow, "");
                } else {
                    this._helper.UpdateCommentAt(period, iRow, val.ToString());
                }
            }
            // Repaints the form so the grid shows any values the helper wrote back.
            this.Refresh();
        }

        /// <summary>
        /// 処理画面Close時イベント
        /// </summary>
        private void FrmRecombine_FormClosing(object sender, FormClosingEventArgs e) {
            if (_bOk) return;

            // Closing by any route, including the title bar, comes here; only Yes lets the form
            // close, and any other answer sets e.Cancel.
            DialogResult rslt = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_005, "確認", null);
            if (rslt == DialogResult.Yes) {
                _confirmStatus = DialogResult.Cancel;
                return;
            }
            e.Cancel = true;
        }

        #endregion
    }
}
