/*
 * Shows one Excel template sheet as a grid inside a tab page and keeps the grid, the cell content
 * objects and the workbook in step. SetSheetInfo must run before the refresh, focus and lookup
 * methods: it stores the SheetContent, adds one grid column and row per sheet position, swaps in
 * text, checkbox and combo cells, and then pulls current values from the workbook through
 * RefreshFromExcel. Text edits are written back to the worksheet and re-read. Combo selections run
 * a per-cell action from ChangedActionFactory and can reach linked combos through the parent form.
 * Checkbox clicks only update the content. Every change is recorded in a dictionary keyed by
 * row/column, which backs IsDirty and ChangedCells until ClearChangedCells empties it; grid
 * indices are 0-based while contents and Excel cells are 1-based, so most calls shift by one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Office.Interop.Excel;
using Font = System.Drawing.Font;

using SOLDEVIA.QUANOBEXException;

using MelbeNor;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;

using MelbeNor.frm;

using MelbeNor.estAction;

namespace MelbeNor.guiComp {
    /// <summary>
    /// TABページ。
    /// </summary>
    public class EstTabPage : TabPage {

        // ページタイトル。
        private string _title;

        // シート情報。
        private EstTemplateSheetInfo _shtInfo;

        // テーブル描画用オブジェクト。
        private DataGridView _gd;

        // 現在テーブル上で操作対象になっているコンボボックス。
        private DataGridViewComboBoxEditingControl _currentCombEditingCtrl;

        // 処理対象となるExcelアプリケーション。
        private ExcelApp _xlsApp;

        // 画面データ。
        private SheetContent _shtContents;

        // ページデータ処理中フラグ。
        private bool _actionInProc = false;

        // 親フォーム
        private FrmEstMain _parentFrm;

        /// <summary>
        /// ページデータ状態のアクセサー(読み込み専用)。
        /// </summary>
        public bool IsDirty {

            // True once any cell has been registered through RegChangedContent or AddChangedCell,
            // and it stays true until ClearChangedCells runs.
            get {
                return _changedCells.Count > 0;
            }
        }

        /// <summary>
        /// 親フォームの設定
        /// </summary>
        public void SetParentForm(FrmEstMain f) {
            // Combo change actions, rollback, sync and the tax-rate update all dereference
            // _parentFrm, so this must be called before the user can trigger them.
            _parentFrm = f;
        }

        /// <summary>
        /// デストラクタ。
        /// </summary>
        ~EstTabPage()
        {
            _gd = null;
        }

        // 編集済みセル情報。
        private Dictionary<string, CellContent> _changedCells = new Dictionary<string, CellContent>();

        // 税率行のインデックス番号
        int _taxRateRowNo = -1;

        // コンボボックス位置とそれに対応するチェックボックス位置のマップ。
        private Dictionary<string, string> _comboToCheckboxIdx = new Dictionary<string, string>() {
                { "CbPL013" , "CheckBox23" },
                { "CbPL015" , "CheckBox26" },
                { "CbPL018" , "CheckBox29" },
                { "CbPL020" , "CheckBox33" },
                { "CbPL022" , "CheckBox36" },
                { "CbPL024" , "CheckBox39" },
                { "CbPL030" , "CheckBox46" },
                { "CbPL032" , "CheckBox49" },
                { "CbPL034" , "CheckBox52" },
                { "Comb006" , "CheckBox119" },
                { "Comb010" , "CheckBox62" },
                { "Comb012" , "CheckBox65" },
                { "Comb013" , "CheckBox67" },
                { "Comb015" , "CheckBox70" },
                { "Comb016" , "CheckBox121" },
                { "Comb017" , "CheckBox71" },
                { "Comb020" , "CheckBox82" },
                { "Comb021" , "CheckBox83" },
                { "Comb022" , "CheckBox84" },
                { "Comb023" , "CheckBox85" },
                { "Comb024" , "CheckBox86" },
                { "Comb025" , "CheckBox87" },
                { "Comb026" , "CheckBox124" },
                { "Comb027" , "CheckBox90" },
                { "Comb029" , "CheckBox92" },
                { "Comb031" , "CheckBox95" },
                { "Comb034" , "CheckBox99" },
                { "Comb036" , "CheckBox102" },
                { "Comb037" , "CheckBox103" },
                { "Comb039" , "CheckBox108" },
                { "Comb041" , "CheckBox111" },
                { "Comb042" , "CheckBox113" }
            };

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="title">ページ標題。</param>
        /// <param name="shtInfo">シート情報。</param>
        /// <param name="xlsApp">処理対象Excel。</param>
        public EstTabPage(string title, EstTemplateSheetInfo shtInfo, ExcelApp xlsApp)
          : base(shtInfo.SheetId) {

            // The title is kept separately because the base constructor gives the tab caption the
            // sheet id, not this title.
            _title = title;
            _shtInfo = shtInfo;
            _xlsApp = xlsApp;

            // 描画領域作成。
            _gd = new DataGridView();
            // This grid-wide AllCells sizing is overridden in SetSheetInfo, which sets each column
            // to None and resizes all columns once at the end.
            _gd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // 新規行なし（Monoでは後から追加した列のセルが新規行に無く、列追加・セル移動で例外）
            _gd.AllowUserToAddRows = false;
            _gd.AllowUserToResizeColumns = true;
            _gd.MultiSelect = false;
            // CellEndEdit writes text edits back to Excel and detaches the combo handler.
            // CellContentClick captures checkbox toggles, EditingControlShowing attaches the combo
            // handler, and CellPainting draws borders from the sheet content.
            _gd.CellEndEdit += new DataGridViewCellEventHandler(OnGridCellEdit);
            _gd.CellContentClick += new DataGridViewCellEventHandler(OnCellContentClicked);
            _gd.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(OnEditingControlShowing);
            _gd.CellPainting += new DataGridViewCellPaintingEventHandler(OnCellPainting);
            this.Controls.Add(_gd);
        }

        /// <summary>
        /// シート情報を取得
        /// </summary>
        public EstTemplateSheetInfo GetSheetInfo() {
            return _shtInfo;
        }

        /// <summary>
        /// タブシートのフォーカスを指定のセルに設定する
        /// </summary>
        /// <param name="row">セル行位置</param>
        /// <param name="col">セル列位置</param>
        public void SetFocus(int row, int col) {
            // Bounds compare 0-based grid indices against the sheet's 1-based maxima, so with
            // MaxRowNo 10 rows 0 to 9 are accepted and row 10 is ignored.
            if (row < _shtContents.MaxRowNo && col < _shtContents.MaxColNo) {
                this._gd.CurrentCell = _gd[col, row];
            }
        }

        /// <summary>
        /// シートのコンテンツを取得
        /// </summary>
        public SheetContent GetSheetContents() {
            return _shtContents;
        }

        /// <summary>
        /// 明細指定のコンボボックスのセル位置の一覧を取得
        /// </summary>
        /// <param name="groupCheckbox">コンボ位置とチェックボックス位置のマップ</param>
        /// <param name="comboboxIdList">明細指定コンボのセル位置一覧</param>
        public void GetGroupCombobox(Dictionary<string, string> groupCheckbox, List<string> comboboxIdList) {

            // 対象コンボボックス列位置を取得
            // ※指定のセル内容から取る(その時の列の並び順を維持)
            int targetRow = 7;
            // The combo column is the first column whose cell at grid row index 7 has the simple
            // type name ComboBoxCell; because only the name is compared, a subclass with another
            // name would not match.
            int combColNo = -1;
            for (int i = 0; i < this._gd.Columns.Count && combColNo < 0; i++) {
                Type t = _gd[i, targetRow].GetType();
                if (t.Name.Equals("ComboBoxCell")) {
                    combColNo = i;
                }
            }
            // Without a combo column nothing is appended, and comboboxIdList is returned
            // unchanged.
            if (combColNo < 0) {
                // コンボボックスが対象columnにないので終了
                return;
            }

            // 対象コンボボックスを一行ずつみていく
            for (int i = 0; i < this._gd.Rows.Count; i++) {

                Type t = _gd[combColNo, i].GetType();
                if (t.Name.Equals("ComboBoxCell")) {

                    ComboBoxCell combCell = (ComboBoxCell)_gd[combColNo, i];
                    CellContent comboCont = combCell.GetContent();
                    String cellId = comboCont.CellId;

                    // A combo qualifies only if its id is a key of _comboToCheckboxIdx and the
                    // mapped checkbox id is a key of groupCheckbox; the values of groupCheckbox
                    // are never read. Example: "Comb010" maps to "CheckBox62", so it is appended
                    // when groupCheckbox contains the key "CheckBox62".
                    if (_comboToCheckboxIdx.ContainsKey(cellId)) {
                        // ここのパターンでは必ずチェックボックスがある

                        String chkBoxPos = _comboToCheckboxIdx[cellId];

                        if (groupCheckbox.ContainsKey(chkBoxPos)) {
                            // 明細指定値とチェックボックスの設定あり
                            comboboxIdList.Add(cellId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 明細指定のような強制的にコンボボックスを変更したい場合の処理
        /// </summary>
        /// <param name="groupCheckbox">個別明細指定のグループ毎チェックボックスのセル位置のマップ</param>
        /// <param name="syncCellIdList">連動して変更すべきコンボボックスのセル位置一覧</param>
        /// <param name="syncCmdNoList">連動して変更すべきコンボボックスの設定値の一覧</param>
        public void SyncGroupCombobox(Dictionary<string, string> groupCheckbox, List<string> syncCellIdList, List<string> syncCmdNoList) {

            // 対象コンボボックス列位置を取得
            // ※指定のセル内容から取る(その時の列の並び順を維持)
            int targetRow = 7;
            // The column is found the same way as in GetGroupCombobox, and the row scan then
            // examines only the cells in that one column.
            int combColNo = -1;
            for (int i = 0; i < this._gd.Columns.Count && combColNo < 0; i++) {
                Type t = _gd[i, targetRow].GetType();
                if (t.Name.Equals("ComboBoxCell")) {
                    combColNo = i;
                }
            }
            if (combColNo < 0) {
                // コンボボックスが対象columnにないので終了
                return;
            }

            // 対象コンボボックスを一行ずつみていく
            for (int i = 0; i < this._gd.Rows.Count; i++) {

                Type t = _gd[combColNo, i].GetType();
                if (t.Name.Equals("ComboBoxCell")) {

                    ComboBoxCell combCell = (ComboBoxCell)_gd[combColNo, i];
                    CellContent comboCont = combCell.GetContent();
                    String cellId = comboCont.CellId;

                    if (_comboToCheckboxIdx.ContainsKey(cellId)) {
                        // ここのパターンでは必ずチェックボックスがある

                        String chkBoxPos = _comboToCheckboxIdx[cellId];

                        if (groupCheckbox.ContainsKey(chkBoxPos)) {
                            // 明細指定値とチェックボックスの設定あり

                            // チェックボックスに依存する明細指定値のイテムが一致する位置を選択
                            List<String> comboItemList = comboCont.GetDescription();
                            // An item matches when it contains the marker text after its first
                            // character, because IndexOf must be greater than 0. The loop does not
                            // stop at a match, so with several matches each one is recorded in
                            // both lists and the last one stays selected.
                            int targetIdx = 0;
                            for (targetIdx = 0; targetIdx < comboItemList.Count; targetIdx++) {
                                if (comboItemList[targetIdx].IndexOf("個別明細") > 0) {

                                    // The id and the index go into parallel lists at the same
                                    // position, so the caller can pair syncCellIdList[k] with
                                    // syncCmdNoList[k].
                                    combCell.SetSelectIndex(targetIdx);  // 変わりそうなので連動ですでに設定する。

                                    // 呼び出し元でChangedCellリストに追加できるようにしておく
                                    syncCellIdList.Add(cellId);
                                    syncCmdNoList.Add(targetIdx.ToString());

                                    comboCont.setContext(targetIdx.ToString());  // 変わったので値を更新しておく（この後呼び出しもとでChangeCellリストに追加される）
                                    // Registering here marks the combo as changed even though the
                                    // user did not edit it.
                                    RegChangedContent(comboCont);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス変更時の処理
        /// </summary>
        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            // The handler is attached each time the grid shows a combo editor and detached in
            // OnGridCellEdit. As a result, selection changes made in code outside an edit session
            // do not run change actions.
            if (e.Control is DataGridViewComboBoxEditingControl) {
                _currentCombEditingCtrl = (DataGridViewComboBoxEditingControl)e.Control;
                // アクションのセットは、ユーザーが操作したときのみにする
                _currentCombEditingCtrl.SelectedIndexChanged += new EventHandler(OnComboBoxSelectedIndexChanged);
            }
        }

        /// <summary>
        /// セル描画時の更新処理。
        /// </summary>
        /// <param name="sender">イベント発火者。</param>
        /// <param name="e">イベント情報。</param>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e) {

            // シート情報未設定ならなにもしない。
            if (_shtContents == null) {
                return;
            }
            // Grid indices are 0-based and sheet contents are 1-based, so grid cell [col 2, row 4]
            // reads content (row 5, col 3). Any border style other than Nodata is drawn as the
            // same OutsetDouble edge, and the Excel line style is not reproduced.
            CellContent content = _shtContents.GetCellContent(e.RowIndex + 1, e.ColumnIndex + 1);
            if (content != null) {
                if (content.BorderTop.Style != CellContent.CellBorderStyle.Nodata) {
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.OutsetDouble;
                }
                if (content.BorderBottom.Style != CellContent.CellBorderStyle.Nodata) {
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.OutsetDouble;
                }
                if (content.BorderLeft.Style != CellContent.CellBorderStyle.Nodata) {
                    e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.OutsetDouble;
                }
                if (content.BorderRight.Style != CellContent.CellBorderStyle.Nodata) {
                    e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.OutsetDouble;
                }
            }
        }

        /// <summary>
        /// コンボボックス選択変更時の更新処理。
        /// </summary>
        /// <param name="sender">イベント発火者。</param>
        /// <param name="e">イベント情報。</param>
        private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e) {

            // 既に処理進行中ならなにもしない
            if (_actionInProc) {
                // Setting combCtrl.SelectedIndex in the failure path raises SelectedIndexChanged
                // again, and this flag makes that nested call return at once.
                return;
            }

            _actionInProc = true;

            DataGridViewComboBoxEditingControl combCtrl = (DataGridViewComboBoxEditingControl)sender;
            // The cast holds because this handler is attached only while a combo editor is active
            // on the current cell.
            ComboBoxCell combCell = (ComboBoxCell)_gd.CurrentCell;

            // 選択した位置を設定
            int combSelectedIndex = combCtrl.SelectedIndex;

            CellContent cont = combCell.GetContent();
            // The context holds the selected index as a string, for example "2" for the third
            // item.
            cont.setContext(combSelectedIndex.ToString());
            RegChangedContent(cont); // 変更セルとしてリストに追加しておく(連動で書き変わりそうなので、先に更新)

            // シートアクションを持っている場合のみ変更動作を行う。
            IfChangeAction action = ChangedActionFactory.GetActionInstance(cont.CellId);
            // A null action means no change logic exists for this cell id. The error message is
            // shown, but the new selection stays in the content and in the changed list.
            if (action != null) {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                String comboSyncIdList = "";
                action.setPageForm(_parentFrm);
                // The action fills comboSyncIdList. A non-empty string means other combos must
                // follow, and the parent form turns it into parallel id and index lists that
                // SetComboboxSelecting writes to the workbook.
                bool success = action.execute(cont.CellId, this, _xlsApp, out comboSyncIdList);
                if (success) {
                    // 変更アクション成功時はセル連動。
                    // ※他のタブに跨る処理の対応のため なぜかしらexcel参照はマクロを使わないとできないらしいのでここで実施
                    estAction.cmnProc.SheetInputUtils syncProc = new estAction.cmnProc.SheetInputUtils(this._parentFrm);
                    String basecellValue = cont.getContext(); //選択した位置
                    if (comboSyncIdList.Length>0) {
                        // 連動して書き変えるべきコンボボックスがあった場合
                        List<String> cmdNoList = new List<String>();
                        List<String> cmbIdList = new List<String>();
                        this._parentFrm.SyncCombobox(comboSyncIdList, cmbIdList, cmdNoList);
                        // 変更
                        syncProc.SetComboboxSelecting(cmbIdList, cmdNoList, this._xlsApp);
                    } else {
                        //レアケースだが、明細指定に戻すコンボボックス操作した時に問題が起きるので
                        int basePreviousPos = int.Parse(cont.PerviousValue);
                        List<String> descList = cont.GetDescription();
                        String descVal = descList[basePreviousPos];
                        if (descVal.IndexOf("個別明細") < 0) {
                            // 以下の場合は個別明細に戻す仮想処理は特に必要ないので標準の処理をしておく
                            syncProc.SetComboboxSelecting(cont.CellId, basecellValue, this._xlsApp);
                        } else {
                            // 以下の場合は明細指定となったので連動しているコンボボックスを01地点に書き換える
                            string baseCellId = cont.CellId;
                            string baseChkboxId = _comboToCheckboxIdx[baseCellId];
                            _parentFrm.RollbackCombobox(baseCellId, baseChkboxId); // ひとまず巻き戻しておく
                        }
                    }
                    // 変更による影響の受ける部分の画面反映を実施
                    RefreshFromExcel();
                    _parentFrm.RefreshSubFrm();
                } else {
                    // 変更アクション失敗（エラー）時は変更を戻す
                    int previousPos = int.Parse(cont.PerviousValue);
                    combCtrl.SelectedIndex = previousPos;
                    cont.setContext(cont.PerviousValue);
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            } else {
                // プログラム不足として、エラーメッセージ表示。
                string msg = CommonConst.ERR_033;
                string title = "エラー";
                MsgUtil.ShowMessage(msg, title, new string[] { cont.CellId });
            }

            // The flag is cleared only here, so the whole action, including the nested sync and
            // rollback calls, runs under the guard.
            _actionInProc = false;
        }

        /// <summary>
        /// 指定したセル内容を指定したチェックボックスの入力に応じた値に戻す
        /// ※明細指定が行われたコンボの連動を酔って対応
        /// </summary>
        /// <param name="excludeCellId">巻き戻し除外セルID(明細指定操作をしたコンボのセルID)</param>
        /// <param name="chkboxMap">チェックの状態をチェックするためのチェックボックスとコンボボックスのセル位置のマップ</param>
        public void RollbackCombobox(string excludeCellId, Dictionary<string, string> chkboxMap) {

            // 対象コンボボックス列位置を取得
            // ※指定のセル内容から取る(その時の列の並び順を維持)
            int targetRow = 7;
            int combColNo = -1;
            for (int i = 0; i < this._gd.Columns.Count && combColNo < 0; i++) {
                Type t = _gd[i, targetRow].GetType();
                if (t.Name.Equals("ComboBoxCell")) {
                    combColNo = i;
                }
            }
            if (combColNo < 0) {
                // コンボボックスが対象columnにないので終了
                return;
            }

            // The candidates are the group combos whose checkboxes appear in chkboxMap, minus the
            // combo the user just operated.
            List<String> gpCombIdList = new List<String>();
            GetGroupCombobox(chkboxMap, gpCombIdList);
            // 明細指定でかつ明細指定操作を行ったものでないもの、が明細指定のコンボボックスの一覧
            int excposi = gpCombIdList.IndexOf(excludeCellId);
            if (excposi >= 0) {
                // 除外対象セルが見つかった場合 明細指定でかつ明細指定操作を行ったもので取り出す
                gpCombIdList.RemoveAt(excposi);
            }

            estAction.cmnProc.SheetInputUtils syncProc = new estAction.cmnProc.SheetInputUtils(this._parentFrm);

            // 対象コンボボックスを一行ずつみていく
            for (int i = 0; i < this._gd.Rows.Count; i++) {

                Type t = _gd[combColNo, i].GetType();
                if (t.Name.Equals("ComboBoxCell")) {
                    ComboBoxCell combCell = (ComboBoxCell)_gd[combColNo, i];
                    CellContent comboCont = combCell.GetContent();
                    String cellId = comboCont.CellId;
                    // Each remaining candidate is reset to index "0" in its content, registered as
                    // changed, and written to Excel with the same value. The displayed selection
                    // is not changed here; RefreshComoBox applies content contexts to the combos.
                    excposi = gpCombIdList.IndexOf(cellId);
                    if (excposi>=0) {
                        comboCont.setContext("0");
                        RegChangedContent(comboCont);

                        syncProc.SetComboboxSelecting(gpCombIdList[excposi], "0", this._xlsApp);
                    }
                }
            }
        }

        /// <summary>
        /// Excelシート上の最新値をまとめて取得
        /// </summary>
        private object[,] getLatestValue() {

            string sheetId = _shtInfo.SheetId;
            Worksheet sht = _xlsApp.GetSheet(sheetId);
            // The block starts at A1 and includes one extra row and column beyond the content
            // maxima; for example, MaxRowNo 50 and MaxColNo 10 read a 51 by 11 block. Value2 of a
            // multi-cell range returns a 1-based two-dimensional array, so callers index it with
            // Excel row and column numbers directly.
            Range rg = sht.Range[sht.Cells[1, 1], sht.Cells[_shtContents.MaxRowNo+1, _shtContents.MaxColNo+1]]; // +1は空白分込で取るから
            object[,] o = rg.Value2; //値をまとめて取得
            return o;
        }

        /// <summary>
        /// 指定のシートセル位置の値を取得
        /// </summary>
        /// <param name="rowNo">セル位置行</param>
        /// <param name="colNo">セル位置列</param>
        public string GetCellValueAt(int rowNo, int colNo) {
            // An empty string is returned for out-of-range positions and for cells that are
            // neither text nor combo cells. The type test looks for TEXTBOX or COMBOBOX anywhere
            // after position 0 of the upper-cased full type name.
            string latestValue = "";
            if (rowNo < _shtContents.MaxRowNo && colNo < _shtContents.MaxColNo) {
                String celType = _gd[colNo, rowNo].GetType().ToString().ToUpper();
                if (celType.IndexOf("TEXTBOX") > 0) {
                    latestValue = (string)_gd[colNo, rowNo].Value;
                } else if (celType.IndexOf("COMBOBOX") > 0) {
                    DataGridViewComboBoxCell combBox = (DataGridViewComboBoxCell)(_gd[colNo, rowNo]);
                    // A combo returns the position of its current value in Items as a string,
                    // which is "-1" when the value is not in the list.
                    latestValue = combBox.Items.IndexOf(_gd[colNo, rowNo].Value).ToString();
                }
            }
            return latestValue;
        }

        /// <summary>
        /// 画面のコンボボックスの最新化
        /// </summary>
        public void RefreshComoBox() {
            // For every combo content, the index stored in its context is applied to the grid
            // cell, so the display follows contents changed without the grid, for example by
            // RollbackCombobox. Each combo context must parse as an integer, or Int32.Parse
            // throws.
            for (int colNo = 1; colNo <= _shtInfo.MaxColNo; colNo++) {
                for (int rowNo = 1; rowNo <= _shtInfo.MaxRowNo; rowNo++) {

                    CellContent conbxContent = _shtContents.GetCellContent(rowNo, colNo);
                    if (conbxContent==null) {
                        continue;
                    }
                    String conbType = conbxContent.getContextType();
                    if (conbType.Equals(CellContent.TYPE_COMBBOX)) {
                        string ctxt = conbxContent.getContext();
                        ((ComboBoxCell)_gd[colNo - 1, rowNo - 1]).SetSelectIndex(Int32.Parse(ctxt));
                    }
                }
            }
        }

        /// <summary>
        /// 画面の最新化
        /// </summary>
        public void RefreshFromExcel() {

            // シート情報からカラム最大位置
            object[,] o = getLatestValue();

            for (int colNo = 1; colNo <= _shtInfo.MaxColNo; colNo++) {
                for (int rowNo = 1; rowNo <= _shtInfo.MaxRowNo; rowNo++) {

                    String celType = _gd[colNo- 1, rowNo- 1].GetType().ToString().ToUpper();
                    if (celType.IndexOf("TEXTBOX") > 0) {
                        CellContent textContent =_shtContents.GetCellContent(rowNo, colNo);
                        if (textContent != null) {
                            string currentValue = textContent.getContext();
                            string latestValue = "";
                            // A null Excel cell becomes an empty string, which fails TryParse and
                            // is displayed as empty.
                            if (o[rowNo, colNo] != null) {
                                latestValue = o[rowNo, colNo].ToString();
                            }
                            double val = 0;
                            bool numFlg = double.TryParse(latestValue, out val);
                            if (numFlg) {
                                _gd[colNo - 1, rowNo - 1].Value = val.ToString(textContent.Format);
                            } else {
                                _gd[colNo - 1, rowNo - 1].Value = latestValue;
                            }
                            // 値が変わっていればコンテンツも更新する
                            if (!currentValue.Equals(latestValue)) {
                                textContent.setContext(latestValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DataGridViewのCell編集終了時の処理
        /// </summary>
        /// <param name="sender">イベント発火者</param>
        /// <param name="arg">イベント情報</param>
        void OnGridCellEdit(object sender, DataGridViewCellEventArgs arg) {

            // This detach pairs with the attach in OnEditingControlShowing. The grid reuses its
            // editing control, so without it the handler would be added again for each edit and
            // run once per attachment. Removing with a new delegate works because delegates
            // compare equal by target and method.
            if (_currentCombEditingCtrl != null) {
                _currentCombEditingCtrl.SelectedIndexChanged -= new EventHandler(OnComboBoxSelectedIndexChanged);
                _currentCombEditingCtrl = null;
            }

            DataGridView absDataGrid = (DataGridView)sender;
            int rowNo = arg.RowIndex;
            int colNo = arg.ColumnIndex;

            // Only cells built by SetSheetInfo as an IfCellContent are handled. A plain cell
            // that was never replaced has no content and is skipped.
            IfCellContent textBox = absDataGrid[colNo, rowNo] as IfCellContent;
            // Cells never replaced in SetSheetInfo are plain grid cells with no content, and they
            // are skipped.
            if (textBox == null) {
                return;
            }
            CellContent cont= textBox.GetContent();
            String contType = cont.getContextType();

            // コンテンツの取得(変更内容反映)
            if (!contType.Equals(CellContent.TYPE_VALUE) && !contType.Equals(CellContent.TYPE_FORMULA)) {
                // Checkboxes and combos are skipped here; their own click and selection events
                // record them.
                return;
            }

            string contFormat = textBox.GetContent().Format;
            int len = contFormat.Length;

            // %の変換
            if (len > 0 && contFormat.Substring(len - 1).Equals("%")) {
                double v = 0.0;
                bool calcFlg = double.TryParse(absDataGrid[colNo, rowNo].Value.ToString(), out v);
                if (calcFlg) {
                    v = v / 100;
                    absDataGrid[colNo, rowNo].Value = v;
                }
            }

            // セル編集終了時に値をExcelに反映する処理は入力INP、機能別Sheetの項目にも反映させる!!
            if (contType.Equals(CellContent.TYPE_VALUE) || (contType.Equals(CellContent.TYPE_FORMULA) && _shtInfo.SheetType.Equals(EstTemplateSheetInfo.SHT_TYPE_PARAM_INPUT))) {

                // Value cells are written back on every sheet, but formula cells only on the
                // parameter input sheet. _taxRateRowNo is set only on the PL sheet when the tax
                // label is found; otherwise it stays -1 and never equals a grid row.
                if (rowNo == _taxRateRowNo) {
                    // 入力_INP上の税率の場合は、基本シートの入力パラメータ上の（共通部分）にも値を入れる。
                    double taxTate = 0.0;
                    bool taxTateClcFlg = double.TryParse(absDataGrid[colNo, rowNo].Value.ToString(), out taxTate);
                    if (taxTateClcFlg) {
                        // The parsed rate also goes to row 136 of the parameter input sheet, two
                        // columns right of the grid column, and into the A6 parameter at key-in
                        // index colNo - 5, flagged as keyed in. Example: grid column index 6
                        // writes Excel column 8 and key-in index 1.
                        Worksheet sht = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_INP); //simshtに保存
                        sht.Cells[136, colNo + 2].Value = taxTate; // 税率入力
                        // 入力値用のパラメータ更新
                        A6ParamSet paramSet = _parentFrm.GetA6ParamSet();
                        A6Param paramVal = paramSet.GetParamByRowNo(136);
                        paramVal.SetKeyInValueAt(colNo - 5, taxTate);
                        paramVal.IsKeyInputedValue = 1;
                    }
                }

                // 画面上のシートと異なる場合は入力シート（_INP)にフォーカスして、該当箇所のコンテンツを変更する。
                string sheetId = _shtInfo.SheetId;
                Worksheet currentSheet = _xlsApp.GetSheet(sheetId);
                // Grid indices are 0-based and Excel cells are 1-based, so grid cell [col 2, row
                // 4] is written to Cells[5, 3]. The value is sent as text, and the refresh that
                // follows replaces the display with the workbook's recalculated values.
                currentSheet.Cells[rowNo + 1, colNo + 1].Value = absDataGrid[colNo, rowNo].Value.ToString();

                // 最新の参照結果を画面に再度反映する。
                RefreshFromExcel();
            }
        }

        /// <summary>
        /// 変更セル管理用のキーを取得。
        /// </summary>
        /// <param name="content">対象のシートコンテンツ。</param>
        private string GetCellKey(CellContent content) {
            // The key is the 1-based row and column, so row 12, column 5 gives "12/5", and there
            // is one entry per position whatever the cell id.
            string result = content.getRowNo() + "/" + content.getColNo();
            return result;
        }

        /// <summary>
        /// 変更をリストへ登録。
        /// </summary>
        /// <param name="content">変更したシートコンテンツ。</param>
        private void RegChangedContent(CellContent content) {
            // Removing before adding replaces an earlier entry for the same position with the
            // latest content object instead of throwing on a duplicate key.
            string cellId = GetCellKey(content);
            if (_changedCells.ContainsKey(cellId)) {
                _changedCells.Remove(cellId);
            }
            _changedCells.Add(cellId, content);
        }

        /// <summary>
        /// チェックボックスがクリックされた時の処理。
        /// </summary>
        /// <param name="sender">イベント発火者</param>
        /// <param name="arg">イベント情報</param>
        void OnCellContentClicked(object sender, DataGridViewCellEventArgs arg) {

            // チェックボックスの場合は、テーブルの変更通知がないので Click イベントで値の更新を行う
            try {
                // The sender of CellContentClick is the grid, so the clicked cell is taken from it.
                DataGridView grid = (DataGridView)sender;
                // CellContentClick also fires for header clicks (row -1) and for cells that are
                // not IfCellContent. The exceptions these cause are swallowed by the catch below.
                IfCellContent baseCell = (IfCellContent)grid[arg.ColumnIndex, arg.RowIndex];
                CellContent cont = baseCell.GetContent();
                if (!cont.getContextType().Equals(CellContent.TYPE_CHECKBOX)) {
                    return;
                }
                CheckBoxCell chkBox = (CheckBoxCell)baseCell;
                // EditedFormattedValue is used because the checkbox value is not yet committed
                // when CellContentClick fires; its string form becomes the context.
                cont.setContext(chkBox.EditedFormattedValue.ToString());
                RegChangedContent(cont);
            } catch (System.Exception ) {
                // ここでエラーの場合は無視でよい
            }
        }

        #region "アクセサ"

        /// <summary>
        /// ページ標題のアクセサー(読み込み専用)。
        /// </summary>
        public string Title {
            get {
                return _title;
            }
        }

        /// <summary>
        /// シート種別のアクセサー(読み込み専用)
        /// </summary>
        public string SheetType {
            get {
                return _shtInfo.SheetType;
            }
        }

        /// <summary>
        /// テーブル描画コントロールのアクセサー(読み込み専用)。
        /// </summary>
        public DataGridView GridInstance {
            get {
                return _gd;
            }
        }

        public List<CellContent> ChangedCells {
            get {
                // A new list is built on each call, so callers can change it without affecting the
                // tracked entries.
                List<CellContent> contents = new List<CellContent>();
                foreach (var cell in _changedCells) {
                    contents.Add(cell.Value);
                }
                return contents;
            }
        }

        #endregion


        #region "公開メソッド"

        /// <summary>
        /// 変更済みセルリストをクリアします。
        /// </summary>
        public void ClearChangedCells() {
            // This resets IsDirty to false; the contents keep their current values.
            _changedCells.Clear();
        }

        /// <summary>
        /// 指定した値のセルの内容を取得
        /// ※取得できない場合はnull
        /// </summary>
        /// <param name="cellId">セル位置</param>
        /// <returns>見つかったセルのコンテンツ</returns>
        public CellContent GetChangedCellContent(string cellId) {
            // The search goes by CellId rather than by the row/column key and returns the first
            // match, or null if none is found.
            CellContent findContent = null;
            foreach (var cells in _changedCells) {
                if (cells.Value.CellId.Equals(cellId)) {
                    findContent = cells.Value;
                    break;
                }
            }
            return findContent;
        }

        /// <summary>
        /// 指定セルを変更セルとして再登録。
        /// </summary>
        /// <param name="cellContent">対象となるセル。</param>
        public void AddChangedCell(CellContent cellContent) {
            // The keying is the same as in RegChangedContent, which lets outside callers register
            // cells changed without this page's events.
            string cellId = cellContent.getRowNo() + "/" + cellContent.getColNo();
            if (_changedCells.ContainsKey(cellId)) {
                _changedCells.Remove(cellId);
            }
            _changedCells.Add(cellId, cellContent);
        }

        /// <summary>
        /// シート情報の設定。
        /// </summary>
        /// <param name="shtContent">シートコンテンツ。</param>
        public void SetSheetInfo(SheetContent shtContent) {

            if (_gd == null) {
                throw new UtilException("", null, null, "SetSheetInfo", null);
            }
            // _shtContents is stored first because OnCellPainting and the RefreshFromExcel call at
            // the end both read it.
            _shtContents = shtContent;
            int maxRow = shtContent.MaxRowNo;
            int maxCol = shtContent.MaxColNo;

            // コンボボックスが所属する列番号
            int combBoxColNo = -1;

            // カラム情報を設定
            for (int i = 0; i < maxCol; i++) {
                // Columns are added before rows so each new row gets a cell for every column.
                // Positions not replaced later stay as plain text box cells.
                this._gd.Columns.Add(new DataGridViewTextBoxColumn());

                /// 非表示制御
                if (shtContent.IsHiddenCol(i + 1)) {
                    this._gd.Columns[i].Visible = false;
                }

                // コラムのソートとサイズ変更の設定
                this._gd.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                this._gd.Columns[i].Resizable = DataGridViewTriState.True;  // コラムのリサイズを有効化
                this._gd.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;  // 自動サイズ調整機能（AllCellsは重いので使わない
            }

            // シートの描画用のGridCell情報を設定。
            for (int i = 0; i < maxRow; i++) {

                // シートの最大行と最大列を元にグリッドを広げる
                this._gd.Rows.Add(new DataGridViewRow());

                /// 非表示制御
                if (shtContent.IsHiddenRow(i + 1)) {
                    this._gd.Rows[i].Visible = false;
                }

            }

            // 値
            List<CellContent> contents = shtContent.GetContents();
            for (int i = 0; i < contents.Count; i++) {
                // Contents use 1-based sheet positions and the grid indexer is 0-based, so content
                // (3, 2) lands in grid [1, 2].
                int absRowNo = contents[i].getRowNo() - 1;
                int absColNo = contents[i].getColNo() - 1;

                string contType = contents[i].getContextType();

                if (contType.Equals(CellContent.TYPE_VALUE) || contType.Equals(CellContent.TYPE_FORMULA)) {
                    this._gd[absColNo, absRowNo] = new TextBoxCell(contents[i]);

                   //最大行の中に空白行も含まれるので、以下の判定が必要!!!
                    if (contents[i].Font.Name.Length > 0) {
                        // Bold keeps the grid's own font style and adds Bold, while italic and
                        // bold-italic set the style outright. Plain text uses the regular style.
                        float siz = (float)contents[i].Font.Size;
                        Font font = null;
                        //フォントスタイルの判定を行っておく
                        if (contents[i].Font.Bold == false && contents[i].Font.Italic == false) {
                            font = new Font(contents[i].Font.Name, siz);
                        } else if (contents[i].Font.Bold == true && contents[i].Font.Italic == false) {
                            font = new Font(contents[i].Font.Name, siz, this._gd.Font.Style | FontStyle.Bold);
                        } else if (contents[i].Font.Bold == false && contents[i].Font.Italic == true) {
                            font = new Font(contents[i].Font.Name, siz, FontStyle.Italic);
                        } else {
                            font = new Font(contents[i].Font.Name, siz, FontStyle.Bold | FontStyle.Italic);
                        }
                        DataGridViewCellStyle style = this._gd[absColNo, absRowNo].Style;
                        style.Font = font;
                        this._gd[absColNo, absRowNo].Style = style;
                    }

                    // Numeric contexts are displayed through the content's format, right-aligned,
                    // and red when negative. Except on the parameter input sheet, they are
                    // read-only on output sheets or when the content is not writable.
                    string context = contents[i].getContext();
                    double val = 0;
                    bool numFlg = double.TryParse(context, out val);
                    if (numFlg) {
                        this._gd[absColNo, absRowNo].Value = val.ToString(contents[i].Format);
                        if (!_shtInfo.SheetType.Equals(EstTemplateSheetInfo.SHT_TYPE_PARAM_INPUT)) {
                            // パラメータ画面以外はシート出力等は読み込み専用に制御する
                            if (_shtInfo.SheetType.Equals(EstTemplateSheetInfo.SHT_TYPE_OUTPUT) || contents[i].isWritable == false) {
                                this._gd[absColNo, absRowNo].ReadOnly = true;
                            }
                        }

                        if (val < 0) {
                            // 数値で負の場合は赤で表示
                            this._gd[absColNo, absRowNo].Style.ForeColor = Color.Red;
                        }
                        this._gd[absColNo, absRowNo].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    } else {
                        // Non-numeric text is always read-only and left-aligned, so labels cannot
                        // be edited on any sheet type.
                        this._gd[absColNo, absRowNo].Value = context;
                        this._gd[absColNo, absRowNo].ReadOnly = true;
                        this._gd[absColNo, absRowNo].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                        // 入力パラメータ以外は、税率を取り出しておく
                        if ((context != null) && (shtContent.SheetId.Equals(SheetConst.SHEET_NAME_PL) && context.Equals("実効税率"))) {
                            this._taxRateRowNo = absRowNo;
                        }
                    }
                } else if (contType.Equals(CellContent.TYPE_CHECKBOX)) {
                    this._gd[absColNo, absRowNo] = new CheckBoxCell(contents[i]);
                    if (contents[i].isWritable == false) {
                        this._gd[absColNo, absRowNo].ReadOnly = true;
                    }
                } else if (contType.Equals(CellContent.TYPE_COMBBOX)) {
                    this._gd[absColNo, absRowNo] = new ComboBoxCell(contents[i]);
                    // Only the last combo's column is remembered. A combo in column index 0 is
                    // excluded by the greater-than-zero test below.
                    combBoxColNo = absColNo;
                    if (contents[i].isWritable == false) {
                        this._gd[absColNo, absRowNo].ReadOnly = true;
                    }
                }
            }

            // コンボボックスの列のサイズをものによって、調整
            if (combBoxColNo > 0) {
                // Widening by 1.3 turns a 100-pixel column into 130 pixels, truncated by the int
                // cast.
                int orgWidth = _gd.Columns[combBoxColNo].Width;
                _gd.Columns[combBoxColNo].Width = (int)(orgWidth*1.3);
            }

            // The refresh replaces the displayed text-cell values with current workbook values.
            // The template contents loaded above still set the fonts, alignment and read-only
            // flags.
            RefreshFromExcel();

            _gd.Invalidate();
            _gd.AutoResizeColumns();
        }

        /// <summary>
        /// 指定セルが変更済みセルかどうか。
        /// </summary>
        /// <param name="cell">対象セル。</param>
        /// <returns>指定セルが変更済みセル:true / 非変更セル:false</returns>
        public bool IsCellChanged(CellContent cell) {
            // The check goes by the row/column key, so a different content object at the same
            // position also counts as changed.
            string cellId = GetCellKey(cell);
            bool result = _changedCells.ContainsKey(cellId);
            return result;
        }

        /// <summary>
        /// テーブルサイズの設定。
        /// </summary>
        /// <param name="w">幅。</param>
        /// <param name="h">高さ。</param>
        public void SetSize(int w, int h) {
            this.Width = w;
            this.Height = h;
            // The grid is sized to match the page rather than docked, so each page resize needs
            // another call.
            _gd.Width = w;
            _gd.Height = h;
        }

        #endregion
    }
}
