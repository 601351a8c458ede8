/*
 * Edits the adjustment amounts of one project, one period at a time. The constructor fills the
 * period combo and creates the HlpAmountAdj helper, which then shows the items of the selected
 * period. Each grid edit or row deletion is passed to the helper by grid row index. OK asks the
 * helper to save. Copy and reuse merge rows picked in FrmAdjSel into the helper and redraw the
 * grid. Account selection runs FrmAcnt modelessly with most controls disabled. Closing without a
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
    public partial class FrmAdj : Form {
        /// <summary>
        /// Holds the period's rows. Methods here pass it grid row indexes, so its row order is kept
        /// in step with the grid's.
        /// </summary>
        private HlpAmountAdj _helper;
        private String _pjName = "";
        /// <summary>
        /// Stays true until the constructor ends. Setting the combo's DataSource and SelectedIndex
        /// raises SelectedIndexChanged before _helper exists, and this flag makes the handler
        /// ignore those events.
        /// </summary>
        private Boolean _isInInitProc = true;
        /// <summary>
        /// Becomes OK only after SaveData succeeds. Every other way of closing leaves Cancel for
        /// the caller to read through ConfirmStatus.
        /// </summary>
        private DialogResult _confirmStatus = DialogResult.Cancel;

        public FrmAdj(String pjName, String unitName) {
            this._pjName = pjName;
            InitializeComponent();
            this.Text = this.Text + "(" + pjName + ")";
            _lblUnitName.Text = unitName;
            // Must run before the helper is shown any items, because ShowPeriodItems below reads
            // the combo's SelectedValue.
            _lblPeriod.Text = InitPeriodCombox(pjName, _cmbPeriod);

            // Helper初期化
            this._helper = new HlpAmountAdj(pjName, this);
            // SelectedValue is the PeriodTo of row 0, which is the last period in the list, or
            // null when there are no periods.
            this._helper.ShowPeriodItems((String)_cmbPeriod.SelectedValue);

            this._isInInitProc = false;
        }

        /// <summary>
        /// Public so that code holding this form can fill or read the grid directly.
        /// </summary>
        public DataGridView GetDataGrid() {
            return _gdItemList;
        }

        /// <summary>
        /// Returns the selected row's ID, which is that period's PeriodTo string, or null when the
        /// combo is empty.
        /// </summary>
        public String GetSelectedPeriod() {
            return (String)_cmbPeriod.SelectedValue;
        }

        public DialogResult ConfirmStatus {
            get { return _confirmStatus; }
        }

        #region private method

        /// <summary>
        /// 調整処理ComboBoxを初期化する
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="cmb">ComboBox</param>
        /// <returns>期間文字列（XXXX.XX-YYYY.XX)</returns>
        private String InitPeriodCombox(String pjName, ComboBox cmb) {
            ProjectApp app = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            PeriodsData periods = app.GetPeriodList(pjName);

            /* 期間ComboBox */
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ID", typeof(String));
            tbl.Columns.Add("NAME");

            List<String> labels = periods.GetPeriodList();
            // Walks the labels backwards so the last period comes first. For labels [A, B, C] the
            // rows are C, B, A, and index 0 selects C.
            for (int i = labels.Count-1; i>=0 ; i--) {
                PeriodItems item = periods.GetPeriodItems(labels[i]);
                DataRow row = tbl.NewRow();
                // Only PeriodTo is used as the value. The displayed NAME joins From and To.
                row["ID"] = item.PeriodTo;
                row["NAME"] = item.PeriodFrom + "-" + item.PeriodTo;
                tbl.Rows.Add(row);
            }
            tbl.AcceptChanges();

            cmb.DataSource = tbl;
            cmb.DisplayMember = "NAME";
            cmb.ValueMember = "ID";
            // Skipped when there are no periods, since setting index 0 on an empty list would
            // fail.
            if (tbl.Rows.Count > 0) cmb.SelectedIndex = 0;

            // 期間ラベル
            String lblPeriod = "";
            // The label spans the whole project, from the first period's From to the last period's
            // To. With no periods it stays "".
            if (labels.Count > 0) {
                PeriodItems period = periods.GetPeriodItems(labels[0]);
                lblPeriod = period.PeriodFrom + " - ";
                period = periods.GetPeriodItems(labels[labels.Count - 1]);
                lblPeriod += period.PeriodTo;
            }
            return lblPeriod;
        }

        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        private void _bntOk_Click(object sender, EventArgs e) {
            // If SaveData returns false, the form stays open and the status is unchanged.
            Boolean rslt = _helper.SaveData();
            if (rslt){
                this._confirmStatus = DialogResult.OK;
                // Set before Close so that FrmAdj_FormClosing skips the confirmation prompt.
                _bOk = true;
                this.Close();
            }
        }

        private bool _bOk = false;

        // キャンセルボタンクリック時の処理
        private void _bntCancel_Click(object sender, EventArgs e) {
            // Close raises FrmAdj_FormClosing, which asks the user to confirm.
            this.Close();
        }

        // 期間選択変更時の処理
        private void _cmbPeriod_SelectedIndexChanged(object sender, EventArgs e) {
            if (this._isInInitProc) return; // 初期化中は以下の処理をスキップする
            this._helper.ShowPeriodItems((String)_cmbPeriod.SelectedValue);
        }

        // 科目選択クリック時の処理
        private void _bntSelItem_Click(object sender, EventArgs e) {
            // The helper's SQL id is set before the helper is handed to FrmAcnt.
            this._helper.SetSqlId("get_account_item");

            FrmAcnt winAcnt = new FrmAcnt( this._helper,_pjName, (String)_cmbPeriod.SelectedValue,false);
            winAcnt.SetReturnOnlyMode();
            // FrmAcnt is shown with Show, not ShowDialog, so this form stays active. These five
            // controls are disabled instead, while export, copy, reuse and the digit buttons stay
            // usable.
            this.DisableButtons();
            winAcnt.Show(this);
        }

        /// <summary>
        /// Public counterpart of DisableButtons; it re-enables the same five controls.
        /// </summary>
        public void EndItemSelect() {
            this._btnDel.Enabled = true;
            this._bntCancel.Enabled = true;
            this._bntOk.Enabled = true;
            this._bntSelItem.Enabled = true;
            this._cmbPeriod.Enabled = true;
        }

        private void DisableButtons() {
            this._btnDel.Enabled = false;
            this._bntCancel.Enabled = false;
            this._bntOk.Enabled = false;
            this._bntSelItem.Enabled = false;
            this._cmbPeriod.Enabled = false;
        }

        // 選択行削除クリック時の処理
        private void _btnDel_Click(object sender, EventArgs e) {
            // Only the first selected row is deleted, even when several rows are selected.
            if (this._gdItemList.SelectedRows.Count == 0) return;
            int iRow = this._gdItemList.SelectedRows[0].Index;
            if (iRow < 0) return;

            // The helper is updated before the grid row is removed, so both use the same index.
            this._helper.DeleteAt(iRow);
            this._gdItemList.Rows.RemoveAt(iRow); 
        }

        /// <summary>
        /// Converts the edited cell and pushes it to the helper for that row. Edits in any column
        /// other than refNo, cmt1, cmt2 and amount are ignored.
        /// </summary>
        private void _gdItemList_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            int iRow  = e.RowIndex;
            int iCol = e.ColumnIndex;
            String colId = _gdItemList.Columns[iCol].Name;
            Object val = _gdItemList[iCol,iRow].Value;

            if (colId.Equals("refNo")) {
                int valRefNo = 0;
                Boolean isNumeric = true;
                // When the value is null or not an integer, ERR_012 is shown and the helper is not
                // updated, while the grid keeps showing the typed text.
                if (val == null) {
                    isNumeric = false;
                } else {
                    isNumeric = int.TryParse(val.ToString(),out valRefNo);
                }

                if (isNumeric){
                    this._helper.UpdateRefNoAt(iRow, valRefNo);
                }
                else {
                    MsgUtil.ShowMessage(CommonConst.ERR_012, "エラー", null);
                }
            
            } else if (colId.Equals("cmt1")) {
                // A cleared comment is stored as an empty string, not null.
                if (val == null) {
                    this._helper.UpdateComment1At(iRow, "");
                } else {
                    this._helper.UpdateComment1At(iRow,val.ToString());
                }
            } else if (colId.Equals("cmt2")) {
                if (val == null) {
                    this._helper.UpdateComment2At(iRow, "");
                } else {
                    this._helper.UpdateComment2At(iRow, val.ToString());
                }
            } else if (colId.Equals("amount")) {
                // A null or unparseable value is stored as 0. The default double parse accepts
                // thousands separators, so "1,234" becomes 1234 under a culture that uses commas.
                double valAmount = 0;
                if (val != null) double.TryParse(val.ToString(),out valAmount);
                this._helper.UpdateAmountAt(iRow, valAmount);
            }
            // Repaints the form so the grid reflects the new values.
            this.Refresh();
            return;
        }

        /// <summary>
        /// 処理画面Close時イベント
        /// </summary>
        private void FrmAdj_FormClosing(object sender, FormClosingEventArgs e) {
            // After a successful save the form closes without a prompt.
            if (_bOk) return;

            DialogResult rslt = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_005, "確認", null);
            if (rslt == DialogResult.Yes) {
                // Yes lets the close go ahead and leaves the status as Cancel.
                _confirmStatus = DialogResult.Cancel;// メインは調整処理ボタンの状態を変更しない
                return ;
            }
            // Any answer other than Yes cancels the close and keeps the form open.
            e.Cancel = true;
        }

        #endregion

        private void _btnExport_Click(object sender, EventArgs e) {
            GridExporter.Export(this._gdItemList);
        }

        private void _btnDec_Click(object sender, EventArgs e) {
            // Lowers the number of decimal places shown, but never below 0. Only the amount
            // column's display format changes; the stored values stay the same.
            this._numberOfDigits--;
            if (_numberOfDigits < 0) {
                _numberOfDigits = 0;
            }
            String format = FormatUtil.GetAmountFormat(_numberOfDigits);
            this._gdItemList.Columns["amount"].DefaultCellStyle.Format = format;
        }

        private void _btnInc_Click(object sender, EventArgs e) {
            // Raises the number of decimal places shown, up to 8. Pressing Inc at 8 leaves it at
            // 8.
            this._numberOfDigits++;
            if (_numberOfDigits > 8) {
                _numberOfDigits = 8;
            }
            String format = FormatUtil.GetAmountFormat(_numberOfDigits);
            this._gdItemList.Columns["amount"].DefaultCellStyle.Format = format;
        }

        /// <summary>
        /// Shared by both digit buttons. It starts at 0, matching the designer's "N0" format.
        /// </summary>
        private int _numberOfDigits = 0; // 表示小数位

        /// <summary>
        /// Differs from reuse only in the FUNC passed to FrmAdjSel. The chosen data is fetched for
        /// the current period, merged into the helper, and the grid is rebuilt from the helper.
        /// </summary>
        private void _btnCopy_Click(object sender, EventArgs e) {
            FrmAdjSel winAdjSel = new FrmAdjSel(this._pjName,FrmAdjSel.FUNC.COPY);
            winAdjSel.ShowDialog();
            if (winAdjSel.IsOkClicked()) {
                String period = (String)_cmbPeriod.SelectedValue;
                List<ItemInfo> data = winAdjSel.GetSelectedAdjInfo(_pjName,period);
                this._helper.Merge(data);
                this._helper.ShowPeriodItems((String)_cmbPeriod.SelectedValue);
            }
        }

        private void _btnReuse_Click(object sender, EventArgs e) {
            FrmAdjSel winAdjSel = new FrmAdjSel(this._pjName, FrmAdjSel.FUNC.REUSE);
            winAdjSel.ShowDialog();
            if (winAdjSel.IsOkClicked()) {
                 String period = (String)_cmbPeriod.SelectedValue;
                 List<ItemInfo> data = winAdjSel.GetSelectedAdjInfo(_pjName,period);
                this._helper.Merge(data);
                this._helper.ShowPeriodItems((String)_cmbPeriod.SelectedValue);
            }
        }
    }
}
