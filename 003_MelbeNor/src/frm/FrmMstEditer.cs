/*
 * Builds a tabbed editor for five master tables. The constructor adds each grid's columns in a
 * fixed order, attaches the combo handlers, registers the grids in one MstViewDgv holder and has
 * MstMtnApp fill them. Combo cells hold codes but show names: CellFormatting swaps the code for
 * the matching item's Name, EditingControlShowing preselects that item when editing starts, and
 * CellValueChanged writes the chosen item's Value back into the cell. All three handlers share the
 * lookup in FindComboItem. Save hands the same holder to SaveMstData, and delete removes the
 * selected rows from the grid on the current tab.
 */
using System;
using System.Windows.Forms;

using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.utils;
using SOLDEVIA.AppLogic;

namespace MelbeNor.frm
{
    /// <summary>
    /// マスタデータ編集画面に対応したクラスです。
    /// </summary>
    /// <remarks>
    /// コード名称対応表、決算書分類、標準科目、基礎分析科目、勘定科目の
    /// 各マスタを一覧で編集し、保存します。
    /// 表示列の並びは MstMtnApp.SaveMstData の insert 文の列の並びと一致させること。
    /// </remarks>
    public partial class FrmMstEditer : Form
    {
        /// <summary>
        /// Holds references to the five grids. The same instance is passed to the loader here and
        /// to the saver on each save.
        /// </summary>
        private MstViewDgv _mstDgv = new MstViewDgv();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmMstEditer()
        {
            InitializeComponent();

            //コード名称対応表マスタ
            AddTextCol(_dgvNameRef, "CD", "コード", true);
            AddTextCol(_dgvNameRef, "NAME", "コード名称", true);
            AddTextCol(_dgvNameRef, "CMT", "備考", true);

            //決算書分類マスタ
            AddTextCol(_dgvFsCode, "FINA_CD", "決算書分類コード", true);
            AddTextCol(_dgvFsCode, "FINA_NAME", "決算書分類名称", true);
            AddComboCol(_dgvFsCode, "ELE5", "基本五要素");

            //標準科目マスタ
            AddTextCol(_dgvStdItem, "STD_ITEM_CD", "標準科目コード", true);
            AddTextCol(_dgvStdItem, "STD_ITEM_NAME", "標準科目名称", true);
            AddComboCol(_dgvStdItem, "FINA_STAT_CD", "決算書分類");
            // Hidden, headerless column. It still takes a position in the column order, so moving
            // or removing it shifts every later column.
            AddTextCol(_dgvStdItem, "FINA_STAT_CD_BAK", "", false);
            AddComboCol(_dgvStdItem, "DTL_CLS_CD", "小分類");
            AddTextCol(_dgvStdItem, "OUTPUT_SEQ", "レポート出力順", true);

            //基礎分析科目マスタ
            AddTextCol(_dgvBasItem, "ANALY_ITEM_CD", "基礎分析科目コード", true);
            AddTextCol(_dgvBasItem, "ITEM_NAME", "基礎分析科目名称", true);
            AddComboCol(_dgvBasItem, "ELE5_CD", "基本五要素");
            AddComboCol(_dgvBasItem, "VAL_CLS_CD", "価値区分");
            AddComboCol(_dgvBasItem, "DEBIT_CREDIT_CD", "科目正残区分");
            AddTextCol(_dgvBasItem, "DEBIT_CREDIT_CD_BAK", "", false);

            //勘定科目マスタ
            AddTextCol(_dgvAccount, "ITEM_CD", "科目コード", true);
            AddTextCol(_dgvAccount, "SUBSID", "補助科目コード", true);
            AddTextCol(_dgvAccount, "ITEM_NM", "科目名称", true);
            AddComboCol(_dgvAccount, "BASIC_ITEM", "基礎分析科目");
            AddTextCol(_dgvAccount, "BASIC_ITEM_BAK", "", false);
            AddComboCol(_dgvAccount, "STD_ITEM", "標準科目");
            AddTextCol(_dgvAccount, "STD_ITEM_BAK", "", false);
            AddComboCol(_dgvAccount, "DBT_CDT", "科目正残区分");
            AddTextCol(_dgvAccount, "DBT_CDT_BAK", "", false);
            AddComboCol(_dgvAccount, "PL_BS", "PL/BS種別");
            AddTextCol(_dgvAccount, "PL_BS_BAK", "", false);
            AddComboCol(_dgvAccount, "VAR_FIX", "変動費／固定費区分");
            AddTextCol(_dgvAccount, "VAR_FIX_BAK", "", false);
            AddComboCol(_dgvAccount, "CF_TYPE", "CF区分（直接）");
            AddTextCol(_dgvAccount, "CF_TYPE_BAK", "", false);
            AddTextCol(_dgvAccount, "SORT_SEQ", "表示順", true);
            // 決算書分類名称は表示のみ（保存されない）
            AddTextCol(_dgvAccount, "FS_NAME", "決算書分類名称", true);
            // ReadOnly only stops the user from typing in the cell. The loader can still set its
            // value.
            _dgvAccount.Columns["FS_NAME"].ReadOnly = true;

            // Monoのコンボボックス列は列の DisplayMember/ValueMember を使わないため、名称の表示とコードの設定を画面で行う
            foreach (DataGridView dgv in new DataGridView[] { _dgvFsCode, _dgvStdItem, _dgvBasItem, _dgvAccount })
            {
                // Only the four grids that contain combo columns get these handlers, because the
                // code-name table has only text columns.
                dgv.CellFormatting += _dgvCombo_CellFormatting;
                dgv.EditingControlShowing += _dgvCombo_EditingControlShowing;
                dgv.CellValueChanged += _dgvCombo_CellValueChanged;
            }

            // The holder is filled before the load call below, so the loader receives grids whose
            // columns already exist.
            _mstDgv.NameRefMst = _dgvNameRef;
            _mstDgv.FsCodeMst = _dgvFsCode;
            _mstDgv.StdItemMst = _dgvStdItem;
            _mstDgv.BasItemMst = _dgvBasItem;
            _mstDgv.AccountMst = _dgvAccount;

            //マスタデータの読込
            MstMtnApp mtnApp = (MstMtnApp)AppLogicFactory.GetInstance("MelbeNor",
                                                            "MelbeNor.app.MstMtnApp");
            mtnApp.LoadMstToDgv(_mstDgv);
        }

        private static void AddTextCol(DataGridView dgv, string name, string header, bool visible)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.HeaderText = header;
            col.Visible = visible;
            dgv.Columns.Add(col);
        }

        private static void AddComboCol(DataGridView dgv, string name, string header)
        {
            DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
            col.Name = name;
            col.HeaderText = header;
            // Combo columns get a fixed width of 160. Text columns keep the grid's default width.
            col.Width = 160;
            dgv.Columns.Add(col);
        }

        /// <summary>
        /// コンボボックス列のセルにはコードの名称を表示する
        /// </summary>
        private void _dgvCombo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Returns null for text columns and for codes not among the column's items. In that
            // case the cell shows its raw value unchanged.
            CodeNameParam item = FindComboItem((DataGridView)sender, e.ColumnIndex, e.Value);
            if (item != null)
            {
                e.Value = item.Name;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// 一覧には名称を表示し、セルのコードの候補を選択しておく
        /// </summary>
        private void _dgvCombo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            ComboBox cmb = e.Control as ComboBox;
            if (cmb != null)
            {
                // The column's DisplayMember is copied onto the editing combobox so that its
                // dropdown lists names rather than objects.
                cmb.DisplayMember = ((DataGridViewComboBoxColumn)dgv.CurrentCell.OwningColumn).DisplayMember;
                // Becomes null when the cell's code matches no item, which leaves the dropdown
                // with no selection.
                cmb.SelectedItem = FindComboItem(dgv, dgv.CurrentCell.ColumnIndex, dgv.CurrentCell.Value);
            }
        }

        /// <summary>
        /// 選択した候補のコードをセルの値にする（Monoは選択した候補の表示文字列を値にする）
        /// </summary>
        private void _dgvCombo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            ComboBox cmb = dgv.EditingControl as ComboBox;
            // EditingControl is null when the value changed without an open editor, for example
            // when set by code. Such changes are left as they are.
            CodeNameParam item = cmb == null ? null : cmb.SelectedItem as CodeNameParam;
            // The equality check ends the loop: writing item.Value raises CellValueChanged again,
            // the values now match, and nothing is written a second time.
            if (item != null && !item.Value.Equals(dgv[e.ColumnIndex, e.RowIndex].Value))
            {
                dgv[e.ColumnIndex, e.RowIndex].Value = item.Value;
            }
        }

        /// <summary>
        /// コンボボックス列の候補からコードの一致するものを探す（無ければ null）
        /// </summary>
        private static CodeNameParam FindComboItem(DataGridView dgv, int col, object code)
        {
            DataGridViewComboBoxColumn cmbCol = dgv.Columns[col] as DataGridViewComboBoxColumn;
            if (cmbCol != null)
            {
                foreach (object o in cmbCol.Items)
                {
                    CodeNameParam item = o as CodeNameParam;
                    // The comparison uses the item Value's Equals, so the types must match. For
                    // example, a string "01" does not match an int 1. A null code never matches.
                    if (item != null && item.Value.Equals(code))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// コンボボックス列の候補にないコードが設定されている場合のエラー表示を抑止する
        /// </summary>
        private void _dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses the exception only. The cell keeps its unmatched value, and the
            // formatting handler then shows that value as is.
            e.ThrowException = false;
        }

        /// <summary>
        /// 行削除ボタン
        /// </summary>
        private void _btnDelRow_Click(object sender, EventArgs e)
        {
            // Relies on the grid being the first control on every tab page, as it is on all five
            // pages.
            DataGridView dgv = (DataGridView)_tabMst.SelectedTab.Controls[0];
            // 新規入力行は削除できない
            if (dgv.SelectedRows.Count == 0 || (dgv.SelectedRows.Count == 1 && dgv.SelectedRows[0].IsNewRow))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_018, "エラー");
                return;
            }
            if (MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_015, "確認") != DialogResult.Yes)
            {
                return;
            }
            foreach (DataGridViewRow row in dgv.SelectedRows)
            {
                // The new-entry row may be part of a multi-row selection. It is skipped while the
                // other selected rows are removed.
                if (!row.IsNewRow)
                {
                    dgv.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// 保存ボタン
        /// </summary>
        private void _btnSave_Click(object sender, EventArgs e)
        {
            MstMtnApp mtnApp = (MstMtnApp)AppLogicFactory.GetInstance("MelbeNor",
                                                            "MelbeNor.app.MstMtnApp");
            // The wait cursor covers the whole save call and is restored once the call returns.
            Cursor.Current = Cursors.WaitCursor;
            // 未入力チェックのエラーは SaveMstData 内で表示される
            bool ret = mtnApp.SaveMstData(_mstDgv);
            Cursor.Current = Cursors.Default;
            // A false result, such as failed input checks, shows no success message here.
            if (ret)
            {
                MsgUtil.ShowMessage(CommonConst.INF_018, "情報");
            }
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            // Closes the form without saving. Any edits not yet saved are not written.
            this.Close();
        }
    }
}
