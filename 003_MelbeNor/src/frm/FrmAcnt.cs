/*
 * Shows accounts returned by the setter's SQL and hands the user's selected rows to that
 * IfHlpItemSetter, which decides whether the selection can be confirmed or cancelled. The grid is
 * filled once in the constructor, and SetReturnOnlyMode must be called before the form is shown to
 * switch the buttons. Closing is guarded by _isEnd: a successful confirm sets it so FormClosing
 * skips the cancel call, and any other close asks the setter to cancel and keeps the form open if
 * it refuses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.helper;

namespace MelbeNor.frm {
    /// <summary>
    /// 科目選択画面。
    /// 項目設定ヘルパーのSQLで科目一覧を表示し、選択した科目をヘルパーに渡す。
    /// 通常：「科目設定」で選択を渡し続け、「保存」でヘルパーの確定処理を行う（確定できなければ画面は閉じない）。
    /// 返却のみモード：「OK」で選択を渡して確定し、画面を閉じる。
    /// </summary>
    public partial class FrmAcnt : Form {
        private IfHlpItemSetter _setter;
        private String _pjName = "";
        private String _period = "";
        /// <summary>
        /// Set only by SetReturnOnlyMode. It makes OK and row double-click pass the selection and
        /// confirm in one step.
        /// </summary>
        private bool _isReturnOnly = false;
        /// <summary>
        /// 確定・キャンセル済み。FormClosingでキャンセル処理を行わない。
        /// </summary>
        private bool _isEnd = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setter">項目設定ヘルパー</param>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">会計期（終了年月）</param>
        /// <param name="isSingleSel">true:単一選択 / false:複数選択</param>
        public FrmAcnt(IfHlpItemSetter setter, String pjName, String period, bool isSingleSel) {
            InitializeComponent();
            _setter = setter;
            _pjName = pjName;
            _period = period;
            // Single-select sets MultiSelect to false, so at most one row can be selected and
            // SetSelectedItems can only end in SetItem.
            _gdItemList.MultiSelect = !isSingleSel;

            // The list is loaded during construction, so _setter and _period must already be
            // assigned above.
            ShowItems();
        }

        /// <summary>
        /// 選択した科目を返すだけのモードにする
        /// </summary>
        public void SetReturnOnlyMode() {
            _isReturnOnly = true;
            _btnSet.Visible = false;
            _btnOk.Text = "OK";
        }

        #region private method

        /// <summary>
        /// ヘルパーのSQLで科目一覧を表示する
        /// </summary>
        private void ShowItems() {
            ComboBoxCreaterApp app = (ComboBoxCreaterApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ComboBoxCreaterApp");
            // The setter supplies both the SQL id and the extra parameters built from the period,
            // so the rows shown depend entirely on it.
            DataTable dt = app.ExecSqlSelect(_setter.GetItemSelectSqlId(), _setter.GetAdditionalSqlParam(_period));

            _gdItemList.Rows.Clear();
            for (int i = 0; i < dt.Rows.Count; i++) {
                DataRow row = dt.Rows[i];
                _gdItemList.Rows.Add(row["ITEM_CD"].ToString(), row["SUB_CD"].ToString(), row["ITEM_NM"].ToString(),
                    row["ANALY_ITEM_NM"].ToString(), row["DEBIT_CREDIT_NM"].ToString());
            }
            // Clearing the grid's default first-row selection means that saving without clicking a
            // row passes no items.
            _gdItemList.ClearSelection();
        }

        /// <summary>
        /// 選択した科目をヘルパーに渡す。1件はSetItem、複数は画面の並び順でBatchSetItem。
        /// </summary>
        private void SetSelectedItems() {
            List<ItemInfo> items = new List<ItemInfo>();
            for (int i = 0; i < _gdItemList.Rows.Count; i++) {
                DataGridViewRow row = _gdItemList.Rows[i];
                if (!row.Selected) {
                    continue;
                }
                ItemInfo item = new ItemInfo();
                // Each cell holds a string because ShowItems added every value through ToString,
                // so these casts match.
                item.ItemCd = (String)row.Cells["itemCd"].Value;
                item.SubCd = (String)row.Cells["subCd"].Value;
                item.ItemName = (String)row.Cells["itemName"].Value;
                item.AnalyItemClsName = (String)row.Cells["analyItem"].Value;
                item.DebitCreditCdName = (String)row.Cells["dbtType"].Value;
                item.PeriodTo = _period;
                items.Add(item);
            }

            // With no selected rows, neither setter call is made.
            if (items.Count == 1) {
                _setter.SetItem(items[0]);
            } else if (items.Count > 1) {
                _setter.BatchSetItem(items);
            }
        }

        /// <summary>
        /// 確定処理。ヘルパーが確定できた場合のみ画面を閉じる。
        /// </summary>
        private void Confirm() {
            if (_setter.ConfirmSetting(_pjName)) {
                // _isEnd is set before Close so FormClosing does not call CancelSetting on a
                // setting that was just confirmed.
                _isEnd = true;
                this.Close();
            }
        }

        // 科目設定クリック時の処理
        private void _btnSet_Click(object sender, EventArgs e) {
            SetSelectedItems();
        }

        // 保存/OKクリック時の処理
        private void _btnOk_Click(object sender, EventArgs e) {
            if (_isReturnOnly) {
                SetSelectedItems();
            }
            Confirm();
        }

        // キャンセルクリック時の処理（キャンセル処理はFormClosingで行う）
        private void _btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        // 行ダブルクリック時の処理
        private void _gdItemList_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // A double-click on the header row has RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            if (_isReturnOnly) {
                _btnOk_Click(sender, e);
            } else {
                SetSelectedItems();
            }
        }

        /// <summary>
        /// 確定せずに閉じる場合はヘルパーのキャンセル処理を行い、キャンセルできなければ閉じない。
        /// </summary>
        private void FrmAcnt_FormClosing(object sender, FormClosingEventArgs e) {
            if (_isEnd) return;
            if (_setter.CancelSetting()) {
                _isEnd = true;
                return;
            }
            // A refused cancel keeps the form open, whether the close came from the cancel button
            // or the window's close box.
            e.Cancel = true;
        }

        #endregion
    }
}
