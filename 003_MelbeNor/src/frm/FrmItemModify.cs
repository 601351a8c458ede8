/*
 * Edits a project's amount modifications, each a debit/credit pair with a reference number, two
 * comments and an amount, for one selected period. The constructor fills the period combo, creates
 * the HlpAmountMdy helper for this form and the chosen period, and has the helper fill the grid.
 * Selecting a grid row copies its cells into the edit boxes through SetGridToEdit. Typing in those
 * boxes writes the value back to the grid cell, and UpdateItem then passes it to the helper. The
 * _isInInitProc flag makes the event handlers ignore changes the code itself triggers, and _bOk
 * lets a successful save close the form without the confirmation prompt.
 */
using SOLDEVIA.AppLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.helper;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    public partial class FrmItemModify : Form
    {
        /// <summary>
        /// Project name; it is passed to the helper, to the sub-forms and to every grid reload.
        /// </summary>
        private string _pjName = "";
        /// <summary>
        /// Holds the modification data; every edit, delete, merge and save goes through it.
        /// </summary>
        private HlpAmountMdy _helper;
        /// <summary>
        /// Stays Cancel unless SaveData succeeds; callers read it through ConfirmStatus after the
        /// form closes.
        /// </summary>
        private DialogResult _confirmStatus = DialogResult.Cancel;
        /// <summary>
        /// Set only after a successful save, so FrmItemModify_FormClosing skips the discard prompt.
        /// </summary>
        private bool _bOk = false;
        /// <summary>
        /// Guard flag that is true during construction and while some handlers run, so
        /// SelectedIndexChanged, SelectionChanged and TextChanged events raised by code are
        /// ignored.
        /// </summary>
        private bool _isInInitProc = true;
        /// <summary>
        /// Decimal places for the amount column format; starts at 0 and the Dec/Inc buttons keep it
        /// between 0 and 8.
        /// </summary>
        private int _numberOfDigits;

        public FrmItemModify(string pjName, string unitName)
        {
            InitializeComponent();

            //表示項目情報初期化
            this._pjName = pjName;

            //単位名取得
            _lblUnitName.Text = unitName;

            //期間リスト
            _lblPeriod.Text = InitPeriodCombox(pjName, _cmbPeriod);

            //ヘルパー初期化
            this.Text = this.Text + "(" + pjName + ")";
            // The combo must already be filled, because the helper is created with its selected
            // value as the current period.
            _helper = new HlpAmountMdy(pjName, this, (String)_cmbPeriod.SelectedValue);

            //グリッドの初期選択
            _gdDbtCrdtList.Rows[0].Selected = true;

            //期間アイテム描画
            ShowPeriodItems(_pjName, (String)_cmbPeriod.SelectedValue);

            // The flag is cleared only here, so TextChanged events raised while ShowPeriodItems
            // fills the edit boxes do not write back to the grid.
            this._isInInitProc = false;

        }

        /// <summary>
        /// Read by the caller after the form closes; it is OK only when SaveData returned true.
        /// </summary>
        public DialogResult ConfirmStatus
        {
            get { return _confirmStatus; }
        }

        /// <summary>
        /// 指定期間のアイテムリストをを表示する。
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="period"></param>
        private void ShowPeriodItems(String pjName, String period)
        {
            //指定期間のアイテムリストを取得
            _helper.ShowPeriodItems(_pjName, (String)_cmbPeriod.SelectedValue, this._gdDbtCrdtList);
            // After the helper reloads the grid, the edit area is refreshed from the selected row.
            SetGridToEdit();
        }

        /// <summary>
        /// Fills the combo from the project's period list and returns the overall range as text.
        /// Each row's ID is PeriodTo, which becomes the SelectedValue, and its NAME is "From-To".
        /// Keys are added in reverse, so for keys [A, B, C] the combo lists C, B, A and selects C,
        /// and the returned text is A's PeriodFrom + " - " + C's PeriodTo.
        /// </summary>
        private String InitPeriodCombox(String pjName, ComboBox cmb)
        {
            ProjectApp app = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", typeof(ProjectApp).FullName);
            PeriodsData peridList = app.GetPeriodList(pjName);

            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(String));
            table.Columns.Add("NAME", typeof(String));

            List<String> keys = peridList.GetPeriodList();
            // Walks the keys from last to first, so the last key becomes the default selection at
            // index 0.
            for (int i = keys.Count - 1; i >= 0; i--)
            {
                PeriodItems item = peridList.GetPeriodItems(keys[i]);
                DataRow row = table.NewRow();
                row["ID"] = item.PeriodTo;
                row["NAME"] = item.PeriodFrom + "-" + item.PeriodTo;
                table.Rows.Add(row);
            }

            table.AcceptChanges();
            cmb.DataSource = table;
            cmb.DisplayMember = "NAME";
            cmb.ValueMember = "ID";
            if (table.Rows.Count > 0)
            {
                // This fires SelectedIndexChanged during construction, before _helper exists; the
                // _isInInitProc guard makes that handler return early.
                cmb.SelectedIndex = 0;
            }

            // Stays empty when the project has no periods.
            String retVal = "";
            if (keys.Count > 0)
            {
                PeriodItems item = peridList.GetPeriodItems(keys[0]);
                retVal = item.PeriodFrom + " - ";
                item = peridList.GetPeriodItems(keys[keys.Count - 1]);
                retVal += item.PeriodTo;
            }
            return retVal;
        }

        private void _cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made while the form is loading or refreshing.
            if (_isInInitProc) return;
            // Setting the flag stops the grid reload and the edit-box refresh from firing
            // SelectionChanged or TextChanged writes back into the helper.
            _isInInitProc = true;

            //修正ヘルパーに選択された期間を現在期間として設定
            _helper.CurrentPeriod = (String)_cmbPeriod.SelectedValue;

            // コンボボックスの選択内容が変わったら指定期間のアイテムリストをを表示する。
            // 先にComboBoxの選択内容が変わっているので再取得が必要。
            _helper.ShowPeriodItems(_pjName, (String)_cmbPeriod.SelectedValue, this._gdDbtCrdtList);
            SetGridToEdit();

            _isInInitProc = false;
        }


        /// <summary>
        /// Puts the shared helper into debit mode with the all-items query before FrmAcnt is built,
        /// since that form receives the helper. FrmAcnt is shown modeless, so the buttons are
        /// disabled until EndItemSelect re-enables them.
        /// </summary>
        private void _btnSelDbtItem_Click(object sender, EventArgs e)
        {
            //借方科目選択モードを設定
            this._helper.SetOperationMode("dbt");
            //SQLは全科目用を選択する
            _helper.SetSqlId("get_account_item");

            //科目選択（複数選択）画面を表示する
            FrmAcnt frm = new FrmAcnt(_helper, _pjName, (String)_cmbPeriod.SelectedValue, false);
            frm.SetReturnOnlyMode();

            DisableButtons();
            frm.Show(this);
        }

        private void _btnSelCrdtItem_Click(object sender, EventArgs e)
        {
            // Credit-side version of the debit selection; it uses the same query and the same
            // disable-then-EndItemSelect sequence.
            this._helper.SetOperationMode("crdt");
            _helper.SetSqlId("get_account_item");

            //科目選択（複数選択）画面を表示する
            FrmAcnt frm = new FrmAcnt(_helper, _pjName, (String)_cmbPeriod.SelectedValue, false);

            frm.SetReturnOnlyMode();

            DisableButtons();
            frm.Show(this);
        }

        /// <summary>
        /// Exposes the grid to code outside this form.
        /// </summary>
        public DataGridView GetDataGrid()
        {
            return _gdDbtCrdtList;
        }

        /// <summary>
        /// Re-enables exactly the five buttons that DisableButtons turned off, then reloads the
        /// edit area from the selected row.
        /// </summary>
        public void EndItemSelect()
        {
            _btnCancel.Enabled = true;
            _btnDel.Enabled = true;
            _btnOk.Enabled = true;
            _btnSelCrdtItem.Enabled = true;
            _btnSelDbtItem.Enabled = true;

            this.SetGridToEdit();
        }

        /// <summary>
        /// Export, copy, reuse, digit buttons and the period combo stay enabled while an item
        /// selection is open.
        /// </summary>
        private void DisableButtons()
        {
            _btnCancel.Enabled = false;
            _btnDel.Enabled = false;
            _btnOk.Enabled = false;
            _btnSelCrdtItem.Enabled = false;
            _btnSelDbtItem.Enabled = false;
        }

        /// <summary>
        /// FullRowSelect makes the selection whole rows; the first selected row's index is the
        /// position deleted in the helper.
        /// </summary>
        private void _btnDel_Click(object sender, EventArgs e)
        {
            if (_gdDbtCrdtList.SelectedRows.Count > 0)
            {
                int rowNo = _gdDbtCrdtList.SelectedRows[0].Index;
                _helper.DeleteAt(rowNo);
            }
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            //保存ボタン押下時の処理
            bool saveResult = _helper.SaveData();

            // When SaveData returns false the form stays open with its edits intact.
            if (saveResult)
            {
                _confirmStatus = DialogResult.OK;
                _bOk = true;

                Close();
            }

        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Goes through FrmItemModify_FormClosing, which asks before discarding.
            Close();
        }

        /// <summary>
        /// データグリッドの編集が終了した場合に、修正データを更新する。
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="colNo"></param>
        private void UpdateItem(int rowNo, int colNo)
        {
            //データグリッドのフィールド名を取得
            String fieldName = _gdDbtCrdtList.Columns[colNo].Name;
            // The column is looked up by name, so the branches below match the designer column
            // names.
            Object wkVal = _gdDbtCrdtList[colNo, rowNo].Value;

            //参照番号
            if (fieldName.Equals("refNo"))
            {
                int wkRef = 0;
                bool formatOk = true;
                if (wkVal == null)
                {
                    formatOk = false;
                }
                else
                {
                    int.TryParse(wkVal.ToString(), out wkRef);
                }

                if (!formatOk)
                {
                    MsgUtil.ShowMessage(CommonConst.INF_004, "エラー");
                }
                else
                {
                    _helper.UpdateRefNoAt(rowNo, wkRef);
                }
            }
            //修正説明１
            else if (fieldName.Equals("cmt1"))
            {
                // A cleared comment is stored as an empty string rather than null.
                if (wkVal == null)
                {
                    _helper.UpdateComment1At(rowNo, "");
                }
                else
                {
                    _helper.UpdateComment1At(rowNo, wkVal.ToString());
                }
            }
            //修正説明２
            else if (fieldName.Equals("cmt2"))
            {
                if (wkVal == null)
                {
                    _helper.UpdateComment2At(rowNo, "");
                }
                else
                {
                    _helper.UpdateComment2At(rowNo, wkVal.ToString());
                }
            }
            //修正金額
            else if (fieldName.Equals("mdyAmount"))
            {
                double amount = 0;
                bool ret = true;

                if (wkVal == null)
                {
                    ret = false;
                }
                else
                {
                    ret = double.TryParse(wkVal.ToString(), out amount);
                }
                // Only a parsed amount above zero reaches the helper. For "0" or "-5" the error is
                // shown only when the row has a debit analysis value; otherwise the helper keeps
                // its previous amount without a message.
                if (ret && amount > 0)
                {
                    _helper.UpdateAmountAt(rowNo, amount);
                }
                else if (_gdDbtCrdtList["dbtAnaly", rowNo].Value != null && _gdDbtCrdtList["dbtAnaly", rowNo].Value.ToString().Length > 0)
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_013, "エラー");
                } 
            }
            this.Refresh();
        }

        private void _gdDbtCrdtList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int rowNo = e.RowIndex;
            // A negative index means a header cell, which has no data to update.
            if (rowNo < 0)
            {
                return;
            }
            int colNo = e.ColumnIndex;
            if (colNo < 0)
            {
                return;
            }
            UpdateItem(rowNo, colNo);
        }

        private void FrmItemModify_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After a successful save the form closes with no prompt.
            if (_bOk)
            {
                return;
            }
            // Any other close, including the window's close button, asks first; answering No
            // cancels the close.
            DialogResult result = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_005, "確認");
            if (result == DialogResult.Yes)
            {
                _confirmStatus = DialogResult.Cancel;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Copies one grid row into the edit controls, using the first selected cell's row or row
        /// 0. The unboxing casts need the refNo cell to hold an int and mdyAmount a double, which
        /// the TextChanged handlers store. When the grid has no rows, the edit area is cleared
        /// instead.
        /// </summary>
        private void SetGridToEdit()
        {
            int rowNo = 0;
            if (_gdDbtCrdtList.SelectedCells.Count > 0)
            {
                rowNo = _gdDbtCrdtList.SelectedCells[0].RowIndex;
            }

            // With an empty grid, rowNo 0 equals Rows.Count, so indexing would fail.
            if (rowNo >= _gdDbtCrdtList.Rows.Count)
            {
                ClearEdit();
                return;
            }

            //編集部品にデータグリッドの値を転記する
            if (_gdDbtCrdtList["refNo", rowNo].Value == null)
            {
                _txtRefNo.Text = "";
            }
            else
            {
                _txtRefNo.Text = ((int)_gdDbtCrdtList["refNo", rowNo].Value).ToString();
            }

            _txtCmt1.Text = (String)_gdDbtCrdtList["cmt1", rowNo].Value;
            _txtCmt2.Text = (String)_gdDbtCrdtList["cmt2", rowNo].Value;

            _lblDbtAnaly.Text = (String)_gdDbtCrdtList["dbtAnaly", rowNo].Value;
            _lblDbtCls.Text = (String)_gdDbtCrdtList["dbtCls", rowNo].Value;
            _lblDbtItem.Text = (String)_gdDbtCrdtList["dbtItem", rowNo].Value;

            if (_gdDbtCrdtList["mdyAmount", rowNo].Value != null)
            {
                _txtAmount.Text = ((double)_gdDbtCrdtList["mdyAmount", rowNo].Value).ToString();
            }
            else
            {
                _txtAmount.Text = "0";
            }

            _lblCrdtAnaly.Text = (String)_gdDbtCrdtList["crdtAnaly", rowNo].Value;
            _lblCrdtCls.Text = (String)_gdDbtCrdtList["crdtCls", rowNo].Value;
            _lblCrdtItem.Text = (String)_gdDbtCrdtList["crdtItem", rowNo].Value;

            // The credit side shows the same amount as the debit side.
            _lblAmount.Text = _txtAmount.Text;
        }

        private void ClearEdit()
        {
            _txtRefNo.Text = "";
            _txtCmt1.Text = "";
            _txtCmt2.Text = "";

            _lblDbtAnaly.Text = "";
            _lblDbtCls.Text = "";
            _lblDbtItem.Text = "";

            _txtAmount.Text = "";

            _lblCrdtAnaly.Text = "";
            _lblCrdtCls.Text = "";
            _lblCrdtItem.Text = "";

            _lblAmount.Text = "";
        }

        private void _gdDbtCrdtList_SelectionChanged(object sender, EventArgs e)
        {
            // Skips refreshes caused by code-driven selection changes, such as a grid reload.
            if (_isInInitProc) return;
            _isInInitProc = true;

            SetGridToEdit();

            _isInInitProc = false;
        }

        /// <summary>
        /// Each keystroke is parsed as an int. Text like "12" is stored as 12 and sent to the
        /// helper, while "" or "1a" throws and is swallowed, leaving the grid cell unchanged.
        /// </summary>
        private void _txtRefNo_TextChanged(object sender, EventArgs e)
        {
            if (_isInInitProc) return;

            //数値チェック
            try
            {
                int rowNo = 0;
                if (_gdDbtCrdtList.SelectedCells.Count > 0)
                {
                    rowNo = _gdDbtCrdtList.SelectedCells[0].RowIndex;
                }

                int refNo = int.Parse(_txtRefNo.Text);
                _gdDbtCrdtList["refNo", rowNo].Value = refNo;

                // The column index is taken from the cell so UpdateItem gets the same coordinates
                // a grid edit would give.
                int colNo = _gdDbtCrdtList["refNo", rowNo].ColumnIndex;
                UpdateItem(rowNo, colNo);
            }
            catch (Exception)
            {
                //NOP
            }
        }

        /// <summary>
        /// Each keystroke is written to the cell and passed straight to the helper, with no
        /// validation.
        /// </summary>
        private void _txtCmt1_TextChanged(object sender, EventArgs e)
        {
            if (_isInInitProc) return;

            int rowNo = 0;
            if (_gdDbtCrdtList.SelectedCells.Count > 0)
            {
                rowNo = _gdDbtCrdtList.SelectedCells[0].RowIndex;
            }

            _gdDbtCrdtList["cmt1", rowNo].Value = _txtCmt1.Text;

            int colNo = _gdDbtCrdtList["cmt1", rowNo].ColumnIndex;
            UpdateItem(rowNo, colNo);
        }

        private void _txtCmt2_TextChanged(object sender, EventArgs e)
        {
            if (_isInInitProc) return;

            int rowNo = 0;
            if (_gdDbtCrdtList.SelectedCells.Count > 0)
            {
                rowNo = _gdDbtCrdtList.SelectedCells[0].RowIndex;
            }
            _gdDbtCrdtList["cmt2", rowNo].Value = _txtCmt2.Text;

            int colNo = _gdDbtCrdtList["cmt2", rowNo].ColumnIndex;
            UpdateItem(rowNo, colNo);
        }

        /// <summary>
        /// Parses the amount as a double, stores it in the grid and mirrors the raw text to the
        /// credit label. For "1500" the cell holds 1500.0 and displays with the column format (N0
        /// at first). Unparsable text is ignored, and UpdateItem rejects values of zero or less.
        /// </summary>
        private void _txtAmount_TextChanged(object sender, EventArgs e)
        {
            if (_isInInitProc) return;

            //数値チェック
            try
            {
                int rowNo = 0;
                if (_gdDbtCrdtList.SelectedCells.Count > 0)
                {
                    rowNo = _gdDbtCrdtList.SelectedCells[0].RowIndex;
                }

                double amount = double.Parse(_txtAmount.Text);
                _gdDbtCrdtList["mdyAmount", rowNo].Value = amount;

                _lblAmount.Text = _txtAmount.Text;


                int colNo = _gdDbtCrdtList["mdyAmount", rowNo].ColumnIndex;
                UpdateItem(rowNo, colNo);
            }
            catch (Exception)
            {
                //NOP
            }
        }

        /// <summary>
        /// Exports the grid, including its hidden columns.
        /// </summary>
        private void _btnExport_Click(object sender, EventArgs e)
        {
            //データグリッドのエクスポート
            GridExporter.Export(_gdDbtCrdtList);
        }

        /// <summary>
        /// Only the display format changes; the stored values stay the same.
        /// </summary>
        private void _btnDec_Click(object sender, EventArgs e)
        {
            //桁下げ
            _numberOfDigits--;
            if (_numberOfDigits < 0)
            {
                _numberOfDigits = 0;
            }
            String formatSt = FormatUtil.GetAmountFormat(_numberOfDigits);

            _gdDbtCrdtList.Columns["mdyAmount"].DefaultCellStyle.Format = formatSt;
        }

        /// <summary>
        /// Same as decrementing, but raises the decimal places and caps them at 8.
        /// </summary>
        private void _btnInc_Click(object sender, EventArgs e)
        {
            //桁上げ
            _numberOfDigits++;
            if (_numberOfDigits > 8)
            {
                _numberOfDigits = 8;
            }
            String formatSt = FormatUtil.GetAmountFormat(_numberOfDigits);

            _gdDbtCrdtList.Columns["mdyAmount"].DefaultCellStyle.Format = formatSt;

        }

        /// <summary>
        /// Opens the modification picker modally in COPY mode. On OK it merges the selection,
        /// combined for the current period, into the helper and reloads the grid. The difference
        /// from reuse lies only in the mode passed to FrmMdySel.
        /// </summary>
        private void _btnCopy_Click(object sender, EventArgs e)
        {
            //修正選択画面起動

            FrmMdySel frmMdySel = new FrmMdySel(_pjName, FrmMdySel.FUNC.COPY);
            frmMdySel.ShowDialog();

            if (frmMdySel.IsOkClicked())
            {
                String wkPeriod = (String)_cmbPeriod.SelectedValue;
                AmountMdyInfo selectMdyInfo = frmMdySel.GetSelectedCombineInfo(_pjName, wkPeriod);

                _helper.Merge(selectMdyInfo);

                //グリッドの再描画
                ShowPeriodItems(_pjName, wkPeriod);
            }
        }

        /// <summary>
        /// Same flow as copy, with FrmMdySel in REUSE mode; the selection is merged into the
        /// current period and the grid is reloaded.
        /// </summary>
        private void _btnReuse_Click(object sender, EventArgs e)
        {
            //修正選択画面起動
            FrmMdySel frmMdySel = new FrmMdySel(_pjName, FrmMdySel.FUNC.REUSE);
            frmMdySel.ShowDialog();
            if (frmMdySel.IsOkClicked())
            {
                String wkPeriod = (String)_cmbPeriod.SelectedValue;
                AmountMdyInfo selectMdyInfo = frmMdySel.GetSelectedCombineInfo(_pjName, wkPeriod);

                _helper.Merge(selectMdyInfo);

                //グリッドの再描画
                ShowPeriodItems(_pjName, wkPeriod);
            }

        }
    }
}
