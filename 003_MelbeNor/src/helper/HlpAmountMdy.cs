/*
 * Backs an item-modification form by keeping debit and credit item pairs for each period in
 * _mdyInfo, collecting replaced or removed pairs in _deletedData, and mirroring the current
 * period's pairs into the form's grid. ShowPeriodItems loads a period from the database the first
 * time it is shown and then redraws the grid from the held pairs. SetItem and BatchSetItem resolve
 * a chosen item through AmountMdyApp, then either add a new pair or replace one side of an
 * existing pair, depending on _mode. The Update*At and DeleteAt methods edit or remove pairs by
 * row position within _currentPeriod. SaveData validates the held pairs, asks for confirmation,
 * and passes both collections to AmountMdyApp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Dto;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.frm;
using MelbeNor.utils;


namespace MelbeNor.helper {
    public class HlpAmountMdy : IfHlpItemSetter {

        #region 変数定義

        /// <summary>
        /// SetItem tests _mode only against this value, so any mode string other than "dbt" is
        /// handled as a credit-side setting.
        /// </summary>
        public const string MODE_SET_DEBET = "dbt";
        public const string MODE_SET_CREDIT = "crdt";

        /// <summary>
        /// Only stored by SetSqlId and returned by GetItemSelectSqlId; nothing else in this class
        /// reads it.
        /// </summary>
        private string _sqlId = "";
        private string _mode = MODE_SET_DEBET;

        private string _pjName = "";
        /// <summary>
        /// Every row-based edit, deletion and SQL parameter uses this period as its key, so it must
        /// name the period shown in the grid.
        /// </summary>
        private string _currentPeriod = "";

        /// <summary>
        /// Holds pairs for every period loaded so far, addressed either by period and position
        /// within that period, or directly by index across all periods.
        /// </summary>
        private AmountMdyInfo _mdyInfo = null;
        /// <summary>
        /// Receives pairs that were replaced or deleted, so that SaveData can pass them alongside
        /// the working pairs; hasPeriodData also reads it.
        /// </summary>
        private AmountMdyInfo _deletedData = null;
        private FrmItemModify _frm = null;

        public string CurrentPeriod {
            set { this._currentPeriod = value; }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HlpAmountMdy(string pjName, FrmItemModify frm, string period) {
            this._pjName = pjName;
            this._frm = frm;
            this._currentPeriod = period;

            // 入力情報が保持用領域の初期化
            this._mdyInfo = new AmountMdyInfo(pjName);

            // 削除用の入力情報が保持用領域の初期化
            this._deletedData = new AmountMdyInfo(pjName);
        }
        #endregion

        /// <summary>
        /// 変更情報をマージする
        /// </summary>
        /// <param name="srcMdyInfo"></param>
        public void Merge(AmountMdyInfo srcMdyInfo) {
            // Delegates to AmountMdyInfo.Merge, which folds the given pairs into the working set
            // and does not touch the grid.
            this._mdyInfo.Merge(srcMdyInfo);
        }

        /// <summary>
        /// 画面のグリッドに行を追加する
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="gd"></param>
        private void AppendRow(int rowNo, DataGridView gd) {

            // If the grid ends with its new-record row, Rows.Add inserts before that row, so the
            // added row lands at rowNo and the trailing row moves to rowNo + 1.
            DataGridViewRow newRow = new DataGridViewRow();
            gd.Rows.Add(newRow);

            int nextRowNo = rowNo + 1;

            // Moves every cell value from rowNo + 1 up to rowNo and blanks the source, so values
            // shown on the trailing row end up on the real row.
            for (int i = 0; i < gd.Columns.Count; i++) {
                gd.Rows[rowNo].Cells[i].Value = gd.Rows[nextRowNo].Cells[i].Value;
                gd.Rows[nextRowNo].Cells[i].Value = null;
            }
        }


        #region IfHlpItemSetter メンバ

        /// <summary>
        /// 項目の設定
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool SetItem(ItemInfo item) {
            if (this._frm == null) {
                return false;
            }

            DataGridView gd = this._frm.GetDataGrid();
            // With no selected row (Mono selects no row when the empty new row is clicked), the
            // item goes to the current row, or row 0 when there is none.
            int rowNo = gd.CurrentCell == null ? 0 : gd.CurrentCell.RowIndex;
            // A selected row takes precedence over the current cell: with the current cell on row
            // 3 and row 5 selected, the item goes to row 5.
            if (gd.SelectedRows.Count > 0) {
                rowNo = gd.SelectedRows[0].Index;
            }

            // この処理は変更金額の項目設定
            // 設定元と設定先を設定すればよい。デフォルト返還金額は設定する必要がない
            bool ret = this.SetItem(rowNo, item);

            // The private SetItem returns false only when there is no form, so this result reports
            // that case and not a failed update.
            return ret;
        }

        /// <summary>
        /// まとめて項目を設定する。
        /// ルール： まとめて設定する場合は借方のみ設定可能とする。
        /// 対象の項目が設定可能であること、と、該当する場所に項目があること、
        /// の二点がそろわないと正常に動作しないので、借方だけはまとめて設定することとする
        /// </summary>
        /// <param name="itemList"></param>
        public bool BatchSetItem(List<ItemInfo> itemList) {
            // Every row from the selected one onward gets one item from the list. With no
            // selection, filling starts at the empty new row, so each item becomes a new pair.
            if (this._frm == null) {
                return false;
            }

            DataGridView gd = this._frm.GetDataGrid();
            // The default is the last grid row, so with no selection each item is appended after
            // the existing rows.
            int rowNo = gd.Rows.Count - 1;
            if (gd.SelectedRows.Count > 0) {
                rowNo = gd.SelectedRows[0].Index;
            }

            bool ret = true;

            // 返還情報全部
            this._mdyInfo.GetPeriodAt(rowNo);
            // Row numbers advance by one per item, for example rows 2, 3 and 4 for three items
            // starting at row 2. Rows at or past the period's held count become new pairs, and the
            // loop stops at the first false result.
            for (int i = 0; i < itemList.Count && ret != false; i++) {
                ret = this.SetItem(rowNo, itemList[i]);
                rowNo++;
            }

            return ret;
        }

        /// <summary>
        /// 画面の入力内容を項目に設定する
        /// </summary>
        /// <param name="gd"></param>
        /// <param name="rowNo"></param>
        /// <param name="item"></param>
        private void SetMdyGridInfo(DataGridView gd, int rowNo, ItemInfo item) {

            // The last grid row is skipped, so with four grid rows only rows 0 to 2 are read. A
            // field is overwritten only when its cell is non-null, and an unparsable reference
            // number or amount becomes 0.
            if (rowNo >= gd.Rows.Count - 1) {
                return;
            }

            if (gd["refNo", rowNo].Value != null) {
                int refNo = 0;
                int.TryParse(gd["refNo", rowNo].Value.ToString(), out refNo);
                item.RefNo = refNo;
            }

            if (gd["cmt1", rowNo].Value != null) {
                item.Comment = gd["cmt1", rowNo].Value.ToString();
            }

            if (gd["cmt2", rowNo].Value != null) {
                item.Comment2 = gd["cmt2", rowNo].Value.ToString();
            }

            if (gd["mdyAmount", rowNo].Value != null) {
                double val = 0;
                double.TryParse(gd["mdyAmount", rowNo].Value.ToString(), out val);
                item.ItemValue = val;
            }
        }

        private bool SetItem(int rowNo, ItemInfo item) {

            if (this._frm == null) {
                return false;
            }

            string pjName = this._pjName;
            string period = this._currentPeriod;

            // 起案情報のグリッド
            DataGridView gd = this._frm.GetDataGrid();

            // この処理は変更金額の項目設定
            // 設定元と設定先を設定すればよい。デフォルト返還金額は設定する必要がない

            // 項目情報を加える
            int addedCount = this._mdyInfo.GetCount(period);

            // 必要に応じて、新規追加を行う。新規追加する場合はデフォルト返還金額を設定したものを作成する
            if (rowNo >= addedCount) {

                // 借方部分と貸方部分を作成して、組みにする
                ItemInfo debetItem = new ItemInfo();
                // The side that is not being set stays an empty ItemInfo. In credit mode, the
                // reference number, comments and amount still go onto the otherwise empty debit
                // item.
                ItemInfo creditItem = new ItemInfo();
                // Uses the same mode test as the update branch below; the new pair gets the
                // resolved item on one side only.
                if (this._mode.Equals(MODE_SET_DEBET)) {
                    // 借方項目の設定
                    debetItem = this.GetAmountItemInfo(pjName, period, item);
                }
                else {
                    // 貸方項目の設定
                    creditItem = this.GetAmountItemInfo(pjName, period, item);
                }

                // 共通の項目を設定
                // 参照番号
                try {
                    // A null cell value throws on ToString and a non-numeric text throws in
                    // int.Parse; both cases end in the catch and set 0.
                    debetItem.RefNo = int.Parse(gd["refNo", rowNo].Value.ToString());
                }
                catch (Exception) {
                    debetItem.RefNo = 0;
                }

                // 備考
                debetItem.Comment = (string)gd["cmt1", rowNo].Value;
                // The comment cells are cast directly, so they must hold a string or null for this
                // to succeed.
                debetItem.Comment2 = (string)gd["cmt2", rowNo].Value;

                // 金額
                try {
                    // Uses the same fallback as the reference number: a missing or unparsable
                    // amount is stored as 0.
                    debetItem.ItemValue = double.Parse(gd["mdyAmount", rowNo].Value.ToString());
                }
                catch (Exception) {
                    debetItem.ItemValue = 0;
                }

                // For rows above the last one, this re-reads the same cells with TryParse; for the
                // trailing row it does nothing, so the values read above remain.
                this.SetMdyGridInfo(gd, rowNo, debetItem);

                // 画面行調整の為、必要に応じて行追加
                if (rowNo >= gd.Rows.Count - 1) {
                    // When the item was dropped on the trailing row, a real row is made for it and
                    // then selected.
                    this.AppendRow(rowNo, gd);
                    // After AppendRow, Count - 2 is the last real row, so selecting it puts the
                    // next single SetItem on the pair just created.
                    int newRowNo = gd.Rows.Count - 2;
                    gd.CurrentCell = gd.Rows[newRowNo].Cells[0];
                    gd.CurrentRow.Selected = true;
                }

                // 対の情報として、登録しておく
                // ↓
                // 情報情報を追加する
                this._mdyInfo.AddRecombineInfo(period, debetItem, creditItem);

                // 画面表示を更新する。この処理は返還情報にしたがって、画面表示する
                this.ShowItemAt(gd, rowNo, debetItem, true);
                // Both sides are drawn, because a new pair has not been shown yet.
                this.ShowItemAt(gd, rowNo, creditItem, false);
            }
            else {
                DataGridViewRow row = gd.Rows[rowNo];

                // The replaced debit is read first so that it can be recorded in _deletedData
                // after UpdateSrcItem has overwritten it.
                if (this._mode.Equals(MODE_SET_DEBET)) {
                    // 現在レコードの情報が更新対象とする。
                    ItemInfo deletedDebetItem = this._mdyInfo.GetBebtItemAt(period, rowNo);

                    // 設定項目から、FromTo情報を取得する
                    ItemInfo debetItem = this.GetAmountItemInfo(pjName, period, item);
                    // Values already typed in the grid row (reference number, comments, amount)
                    // override those of the freshly resolved item.
                    this.SetMdyGridInfo(gd, rowNo, debetItem);

                    // 元情報としてDBから読み出して借方に設定した情報から更新する
                    this._mdyInfo.UpdateSrcItem(period, rowNo, debetItem);

                    //　更新データを保持
                    this._deletedData.AddRecombineInfo(period, deletedDebetItem, this._mdyInfo.GetCerditItemAt(period, rowNo));

                    // The debit is read back from _mdyInfo, so the grid shows what UpdateSrcItem
                    // actually stored.
                    debetItem = this._mdyInfo.GetBebtItemAt(period, rowNo);
                    this.ShowItemAt(gd, rowNo, debetItem, true);
                }
                else {
                    // 現在レコードの情報が更新対象とする。
                    ItemInfo debetItem = this._mdyInfo.GetBebtItemAt(period, rowNo);

                    // The previous credit is kept so that it can be recorded with its debit only
                    // if the update succeeds.
                    ItemInfo deletedCreditItem = this._mdyInfo.GetCerditItemAt(period, rowNo);

                    // 対象が貸方の場合は、借方の情報に上書きする
                    ItemInfo creditItem = this.GetAmountItemInfo(pjName, period, item);

                    // The credit carries the amount of the existing debit, so the two sides of a
                    // pair keep equal values.
                    creditItem.ItemValue = debetItem.ItemValue;

                    // If UpdateDestItem returns false, nothing is recorded in _deletedData and the
                    // grid keeps the old credit columns.
                    bool ret = this._mdyInfo.UpdateDestItem(period, rowNo, creditItem);
                    if (ret) {
                        //　更新データを保持
                        this._deletedData.AddRecombineInfo(period, debetItem, deletedCreditItem);
                        creditItem = this._mdyInfo.GetCerditItemAt(period, rowNo);
                        this.ShowItemAt(gd, rowNo, creditItem, false);
                    }
                    else {
                        MsgUtil.ShowMessage(CommonConst.ERR_023, "エラー");
                    }
                }
            }

            // Returns true whenever a form exists, including after the ERR_023 message has been
            // shown.
            return true;
        }

        /// <summary>
        /// 付加情報の取得
        /// </summary>
        /// <param name="period">対象期</param>
        /// <returns></returns>
        public List<SqlParam> GetAdditionalSqlParam(string period = "") {
            List<SqlParam> paramList = new List<SqlParam>();
            // The period argument is not used; the parameters always carry _currentPeriod and
            // _pjName.
            paramList.Add(new SqlParam("PERIOD_TO", this._currentPeriod, "S", true));
            paramList.Add(new SqlParam("PROJ_NM", this._pjName, "S", true));
            return paramList;
        }

        /// <summary>
        /// 項目選択モードを設定する
        /// </summary>
        /// <param name="mode"></param>
        public void SetOperationMode(string mode) {
            // Takes effect on the next SetItem; see MODE_SET_DEBET for how the value is tested.
            this._mode = mode;
        }

        /// <summary>
        /// SQLID を設定する
        /// </summary>
        /// <param name="sqlId"></param>
        public void SetSqlId(string sqlId) {
            this._sqlId = sqlId;
        }

        /// <summary>
        /// 項目選択SQLIDを取得する
        /// </summary>
        /// <returns></returns>
        public string GetItemSelectSqlId() {
            return _sqlId;
        }

        /// <summary>
        /// 項目指定をキャンセルする
        /// 対象の項目設定画面を閉じる
        /// </summary>
        public bool CancelSetting() {
            _frm.EndItemSelect();
            return true;
        }

        /// <summary>
        /// 項目設定を確定する
        /// 対象の項目設定画面を閉じる
        /// </summary>
        public bool ConfirmSetting(string pjName) {
            // Has the same effect as CancelSetting; the pjName argument is not used.
            _frm.EndItemSelect();
            return true;
        }

        /// <summary>
        /// 項目情報の一部を更新する
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="cmt"></param>
        /// <returns></returns>
        public bool UpdateComment1At(int rowNo, string cmt) {
            // The row number is a position within _currentPeriod, matching the grid rows built by
            // ShowPeriodData. The result comes from AmountMdyInfo.
            return this._mdyInfo.UpdateComment1At(this._currentPeriod, rowNo, cmt);
        }

        /// <summary>
        /// 項目情報の一部を更新する
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="cmt"></param>
        /// <returns></returns>
        public bool UpdateComment2At(int rowNo, string cmt) {
            return this._mdyInfo.UpdateComment2At(this._currentPeriod, rowNo, cmt);
        }

        /// <summary>
        /// 項目情報の一部を更新する
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool UpdateAmountAt(int rowNo, double val) {
            // The same row-position rule as UpdateComment1At applies; the result is passed through
            // unchanged.
            bool ret = this._mdyInfo.UpdateAmountAt(this._currentPeriod, rowNo, val);
            return ret;
        }

        /// <summary>
        /// 項目情報の一部を更新する
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool UpdateRefNoAt(int rowNo, int val) {
            // The same row-position rule applies; the result is passed through unchanged.
            bool ret = this._mdyInfo.UpdateRefNoAt(this._currentPeriod, rowNo, val);
            return ret;
        }


        /// <summary>
        /// 入力内容についてデータベースの更新を行う
        /// </summary>
        public bool SaveData() {

            // The application logic is created by assembly and type name through the factory and
            // then cast to AmountMdyApp.
            AmountMdyApp app = (AmountMdyApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.AmountMdyApp");

            // 入力情報の整合性チェック
            string errorMsg = app.CheckInputData(this._mdyInfo);

            // エラーメッセージがあれば、表示してエラー復帰を行う
            if (errorMsg.Length > 0) {
                // Any non-empty message from CheckInputData cancels the save before the user is
                // asked to confirm.
                MsgUtil.ShowMessage(errorMsg, "エラー");
                return false;
            }

            // データベース更新の確認メッセージ
            DialogResult dr = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_017, "確認");
            // Only an explicit No stops the save; the deleted pairs are written together with the
            // working pairs.
            if (dr == DialogResult.No) {
                return false;
            }

            // データベースの更新処理
            return app.SaveData(this._mdyInfo, this._deletedData);
        }

        /// <summary>
        /// 指定行の情報を削除する
        /// </summary>
        /// <param name="rowNo"></param>
        public void DeleteAt(int rowNo) {
            if (this._frm == null) {
                return;
            }

            ItemInfo debetItem = null;
            ItemInfo creditItem = null;
            // The pair is read before it is deleted, because it is needed afterwards both to
            // remove the grid row and to record the deletion.
            this._mdyInfo.GetRecombineInfo(this._currentPeriod, rowNo, out debetItem, out creditItem);
            this._mdyInfo.DeleteAt(this._currentPeriod, rowNo);

            // When no pair exists at this row, the grid and _deletedData are left unchanged.
            if (debetItem != null || creditItem != null) {
                // 表示している画面の行を削除する
                DataGridView grid = this._frm.GetDataGrid();
                // Removing at the same index assumes the grid rows line up with the period's
                // pairs, as ShowPeriodData builds them.
                grid.Rows.RemoveAt(rowNo);

                //　削除情報として、異なるリストに代入しておく
                //　これは、登録時に、削除用のクエリを発行するためである
                this._deletedData.AddSrcItem(this._currentPeriod, debetItem);

                // AddSrcItem appends, so the new entry is the last one across all periods. For
                // example, if _deletedData held 2 entries, the credit is attached at index 2.
                int cnt = this._deletedData.GetCountAll() - 1;
                this._deletedData.UpdateDestItemDirect(cnt, creditItem);
            }
        }

        /// <summary>
        /// 現在画面で表示している情報を更新する
        /// データベースから取得した情報について取得して表示する。
        /// </summary>
        /// <param name="pjName">プロジェクト名称</param>
        /// <param name="period">対象の期</param>
        /// <param name="gd">表示用グリッド</param>
        public void ShowPeriodItems(string pjName, string period, DataGridView gd) {

            // 画面初期表示時の情報のチェック。初期表示を行っていない期データの場合は
            // 初期表示の設定を行う
            bool hasPeriodItemData = this.hasPeriodData(period);

            // 期データのデータベースからの初期情報を取得が必要かを判定する
            if (!hasPeriodItemData) {
                // 対象の情報をデータベースから取得する
                AmountMdyApp app = (AmountMdyApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.AmountMdyApp");
                // Runs only when hasPeriodData finds neither held nor deleted pairs for the
                // period, so edits already made to a loaded period are not overwritten.
                AmountMdyInfo amountMdyInfo = app.GetAmountMdyItems(pjName, period);

                // 情報の取得をカウント
                int itemCnt = amountMdyInfo.GetCountAll();
                // Each pair is copied with its own stored period instead of the requested one.
                for (int i = 0; i < itemCnt; i++) {
                    string period2 = null;
                    ItemInfo debetItem = null;
                    ItemInfo creditItem = null;

                    amountMdyInfo.GetRecombineInfoDirect(i, out period2, out debetItem, out creditItem);
                    this._mdyInfo.AddRecombineInfo(period2, debetItem, creditItem);
                }
            }

            // 画面処理
            // 情報情報を画面に出力していく
            this.ShowPeriodData(period, this._mdyInfo, gd);
        }

        /// <summary>
        /// 現在の期において対象の情報を保持している場合はtrueを返す
        /// </summary>
        /// <returns></returns>
        private bool hasPeriodData(string period) {
            // Stops scanning at the first pair whose period matches. A period whose query returned
            // no rows stays unmarked, so it is queried again each time it is shown.
            bool hasPeriodItemData = false;

            // 対象期の情報のみを取得する
            for (int i = 0; i < this._mdyInfo.GetCountAll() && !hasPeriodItemData; i++) {
                if (period.Equals(this._mdyInfo.GetPeriodAt(i))) {
                    hasPeriodItemData = true;
                }
            }
            // 全行を削除した期も、削除情報を保持しているので取得済みとする
            if (this._deletedData.GetCount(period) > 0) {
                hasPeriodItemData = true;
            }

            return hasPeriodItemData;
        }

        /// <summary>
        /// 対象期の保持情報を画面に表示する
        /// </summary>
        /// <param name="period"></param>
        /// <param name="recomb"></param>
        /// <param name="gd"></param>
        public void ShowPeriodData(string period, AmountMdyInfo recomb, DataGridView gd) {
            // Rebuilds the grid from scratch, in the stored order of the pairs.
            gd.Rows.Clear();

            int cnt = recomb.GetCountAll();
            int rowNo = 0;
            // rowNo counts only the matching pairs, so a grid row equals the position within the
            // period. For example, entries with periods A, B and A produce grid rows 0 and 1 from
            // entries 0 and 2 when period A is shown.
            for (int i = 0; i < cnt; i++) {
                string p2 = recomb.GetPeriodAt(i);
                if (p2.Equals(period)) {
                    gd.Rows.Add();

                    ItemInfo dbtItem = recomb.GetBebtItemDirect(i);
                    ItemInfo crdtItem = recomb.GetCerditItemDirect(i);
                    this.ShowItemAt(gd, rowNo, dbtItem, true);
                    this.ShowItemAt(gd, rowNo, crdtItem, false);
                    rowNo++;
                }
            }
        }


        /// <summary>
        /// 指定行に情報を表示する
        /// </summary>
        /// <param name="gd"></param>
        /// <param name="rowNo"></param>
        /// <param name="item"></param>
        /// <param name="isDbtItem"></param>
        private void ShowItemAt(DataGridView gd, int rowNo, ItemInfo item, bool isDbtItem) {
            // The shared columns (reference number, comments, periods and amount) are filled only
            // from the debit item, so the same fields on the credit item are never displayed.
            if (isDbtItem) {
                gd["refNo", rowNo].Value = item.RefNo;

                gd["cmt1", rowNo].Value = item.Comment;
                gd["cmt2", rowNo].Value = item.Comment2;

                gd["periodFrom", rowNo].Value = item.PeriodFrom;
                gd["periodTo", rowNo].Value = item.PeriodTo;

                gd["dbtAnaly", rowNo].Value = item.AnalyItemClsName;
                gd["dbtCls", rowNo].Value = item.ClsName;
                gd["dbtItem", rowNo].Value = item.ItemName;
                gd["dbtType", rowNo].Value = item.DebitCreditCdName;
                gd["mdyAmount", rowNo].Value = item.ItemValue;
            }
            else {
                // Only the four credit columns are written, so the shared columns keep the values
                // set from the debit item.
                gd["crdtAnaly", rowNo].Value = item.AnalyItemClsName;
                gd["crdtCls", rowNo].Value = item.ClsName;
                gd["crdtItem", rowNo].Value = item.ItemName;
                gd["crdtType", rowNo].Value = item.DebitCreditCdName;
            }
        }

        /// <summary>
        /// 変更入力用の項目情報を返す
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private ItemInfo GetAmountItemInfo(string pjName, string period, ItemInfo item) {
            // The chosen item is resolved through AmountMdyApp for this project and period, and
            // the result is what gets stored in the pair.
            AmountMdyApp app = (AmountMdyApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.AmountMdyApp");
            ItemInfo amountItem = app.GetAmountMdyItemInfo(pjName, period, item);
            return amountItem;
        }

        #endregion
    }
}
