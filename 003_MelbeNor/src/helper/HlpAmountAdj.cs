/*
 * Keeps the in-memory list of adjustment rows behind the FrmAdj grid and moves edits between the
 * list and the grid. _adjItemList holds the rows by position, _deletedAdj collects the rows
 * removed or replaced so SaveData can hand them to AmountAdjApp.SaveData, and _bChanged marks
 * unsaved edits. SetItem and BatchSetItem look up the amount for a chosen item through
 * AmountAdjApp, reject any item whose ItemCd is already listed, and then append a row or replace
 * one. The Update*At and DeleteAt methods apply cell edits by row index. ShowPeriodItems reloads
 * from the database when no loaded row matches the period, offering to save pending changes first,
 * and then redraws the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Dto;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.frm;
using MelbeNor.utils;

namespace MelbeNor.helper
{
    /// <summary>
    /// 金額調整修正画面上の追加項目へ入力情報を反映する変換ロジックです。
    /// </summary>
    class HlpAmountAdj :IfHlpItemSetter
    {

        /// <summary>
        /// The form supplies both the grid and the selected period; every grid access in this class
        /// goes through it.
        /// </summary>
        private FrmAdj _frm = null;
        /// <summary>
        /// Set by each edit and reset only when ShowPeriodItems replaces the lists; SaveData leaves
        /// it set. ShowPeriodItems reads it to decide whether to offer a save.
        /// </summary>
        private bool _bChanged = false;
        /// <summary>
        /// Only stored by SetSqlId and returned by GetItemSelectSqlId.
        /// </summary>
        private string _sqlId = "";

        private string _pjName = "";
        /// <summary>
        /// List positions serve as the row numbers used by the row-based update, delete and SetItem
        /// methods.
        /// </summary>
        private List<ItemInfo> _adjItemList = new List<ItemInfo>();
        /// <summary>
        /// Receives rows removed by DeleteAt and rows replaced in SetItem, which are passed to
        /// SaveData as delete targets. It is emptied only in ShowPeriodItems.
        /// </summary>
        private List<ItemInfo> _deletedAdj = new List<ItemInfo>();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pjName">案件名</param>
        /// <param name="frm">金額調整修正フォーム</param>
        public HlpAmountAdj(string pjName, FrmAdj frm)
        {
            _pjName = pjName;
            _frm = frm;            
        }

        /// <summary>
        /// 調整追加情報をマージします。
        /// </summary>
        /// <param name="srcAdjInfo">調整追加情報</param>
        public void Merge(List<ItemInfo> srcAdjInfo)
        {
            // Each source item is checked against the list as it grows, so of two source items
            // sharing an ItemCd only the first is added. Merge does not mark the helper as
            // changed.
            for (int i = 0; i < srcAdjInfo.Count; i++)
            {
                if (!isDuplicate(srcAdjInfo[i]))
                {
                    this._adjItemList.Add(srcAdjInfo[i]);
                }

            }
        }
        
        /// <summary>
        /// 参照番号のみを更新します。
        /// </summary>
        /// <param name="rowNo">対象行位置</param>
        /// <param name="refNo">参照番号</param>
        public void UpdateRefNoAt(int rowNo, int refNo)
        {
            // Indexes at or past the end of the list are ignored without marking a change.
            if (rowNo >= this._adjItemList.Count) return;
            this._adjItemList[rowNo].RefNo = refNo;
            this._bChanged = true;
        }

        /// <summary>
        /// コメント１のみを更新します。
        /// </summary>
        /// <param name="rowNo">対象行位置</param>
        /// <param name="cmt">コメント１</param>
        public void UpdateComment1At(int rowNo, string cmt)
        {
            if (rowNo >= this._adjItemList.Count) return;
            this._adjItemList[rowNo].Comment = cmt;
            this._bChanged = true;
        }

        /// <summary>
        /// コメント２のみを更新します。
        /// </summary>
        /// <param name="rowNo">対象行位置</param>
        /// <param name="cmt">コメント２</param>
        public void UpdateComment2At(int rowNo, string cmt)
        {
            if (rowNo >= this._adjItemList.Count) return;
            this._adjItemList[rowNo].Comment2 = cmt;
            this._bChanged = true;
        }

        /// <summary>
        /// 調整金額のみを更新します。
        /// </summary>
        /// <param name="rowNo">対象行位置</param>
        /// <param name="amt">調整金額</param>
        public void UpdateAmountAt(int rowNo, double amt)
        {
            if (rowNo >= this._adjItemList.Count) return;
            this._adjItemList[rowNo].ItemValue = amt;
            this._bChanged = true;
        }


        #region IfHlpItemSetter Member
        
        /// <summary>
        /// 表示SQLのIDをセットします。
        /// </summary>
        /// <param name="id">SQLのID文字列</param>
        public void SetSqlId(string id)
        { 
            _sqlId = id; 
        }

        /// <summary>
        /// 入力された調整情報を保存します。
        /// </summary>
        /// <returns>処理結果（成功時 True）</returns>
        public bool SaveData()
        {
            //　入力チェック
            AmountAdjApp app = (AmountAdjApp)AppLogicFactory.GetInstance(
                "MelbeNor", "MelbeNor.app.AmountAdjApp");
            // Validation runs before the confirmation; it also fills blank comments in
            // _adjItemList with "-".
            string errMsg = app.CheckInputData(_adjItemList);
            if (errMsg.Length > 0)
            {
                MsgUtil.ShowMessage(errMsg, "エラー");
                return false;
            }

            // Answering No returns false with nothing written, the same result as a validation
            // failure.
            DialogResult dlgRet = 
                MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_017, "確認");
            if (dlgRet == DialogResult.No)
            {
                return false;
            }

            // On success the lists and _bChanged are left as they are.
            return app.SaveData(_pjName, _adjItemList, _deletedAdj);
        }
       
        /// <summary>
        /// 指定行の情報を削除ファイルに追加し、調整情報から削除を行います。
        /// </summary>
        /// <param name="rowNo">行位置</param>
        public void DeleteAt(int rowNo)
        {
            if (rowNo >= this._adjItemList.Count) return;
            // The row moves to _deletedAdj so the next save can delete it. Later rows shift up by
            // one, and the grid is not touched here.
            this._deletedAdj.Add(this._adjItemList[rowNo]);
            this._adjItemList.RemoveAt(rowNo);
            this._bChanged = true;
        }
        
        /// <summary>
        /// 指定項目情報をフォームに設定する。
        /// </summary>
        /// <param name="item">項目情報</param>
        /// <returns>フォームに設定を行えた場合はTrueを返却</returns>
        public bool SetItem(ItemInfo item)
        {
            // The target row is taken from the grid's selection, or from the current cell when no
            // row is selected.
            DataGridView gd = _frm.GetDataGrid();

            /* 現在行を取得 */
            int rowNo = gd.CurrentCell == null ? 0 : gd.CurrentCell.RowIndex;
            if (gd.SelectedRows.Count > 0)
            {
                // With several rows selected, only the first in SelectedRows is used; with none
                // selected (Mono selects no row when the empty new row is clicked), the current
                // row, or row 0 when there is none, is the target.
                rowNo = gd.SelectedRows[0].Index;
            }

            // _bChanged is set even when the overload returns false because of a duplicate.
            bool bRet = SetItem(rowNo, item);

            this._bChanged = true;

            return bRet;
        }

        /// <summary>
        /// グリッドから調整情報を取得し、金額調整情報に反映します。
        /// </summary>
        /// <param name="gd">グリッド</param>
        /// <param name="rowNo">行位置</param>
        /// <param name="item">金額調整情報</param>
        private void SetAdjGridInfo(DataGridView gd,int rowNo,ItemInfo item)
        {
            // Rows at or past the grid's last row are not read, so the values from GetAdjItemInfo
            // stay. With 3 grid rows, for example, rows 0 and 1 are read and row 2 is not.
            if (rowNo >= gd.Rows.Count - 1) return; 
            
            /* 参照番号の取得と情報の更新 */
            if (gd["refNo",rowNo].Value != null)
            {
                int tmp = 0;
                // A failed parse leaves 0 as the reference number.
                Int32.TryParse(gd["refNo", rowNo].Value.ToString(), out tmp);
                item.RefNo = tmp;
            }

            /* コメント1の取得と情報の更新*/
            if (gd["cmt1", rowNo].Value != null)
            {
                // Cell values overwrite what GetAdjItemInfo returned, so a reference number,
                // comments or amount already typed in the row survive choosing an item.
                item.Comment = gd["cmt1", rowNo].Value.ToString();
            }

            /* コメント2の取得と情報の更新*/
            if (gd["cmt2", rowNo].Value != null)
            {
                item.Comment2 = gd["cmt2", rowNo].Value.ToString();
            }    

            /*調整金額の取得と情報の更新*/
            if (gd["amount", rowNo].Value != null)
            {
                double tmp = 0;
                // Text that is not a number parses to 0, which CheckInputData later rejects.
                Double.TryParse(gd["amount", rowNo].Value.ToString(), out tmp);
                item.ItemValue = tmp;
            }
         }


        /// <summary>
        /// 指定行に指定項目情報を設定します。
        /// </summary>
        /// <param name="rowNo">行指定</param>
        /// <param name="item">項目情報</param>
        /// <returns>設定することができた場合True</returns>
        private bool SetItem(int rowNo, ItemInfo item)
        {
            string pjName = _pjName;
            // The amount lookup uses the period currently selected on the form.
            string period = _frm.GetSelectedPeriod();
            DataGridView gd = _frm.GetDataGrid();

            //調整金額情報を取得する。
            ItemInfo adj = GetAdjItemInfo(pjName, period, item);

            //重複行が存在する場合は処理不可
            bool bDup = isDuplicate(adj);
            // The fetched item is compared with every listed row, including the row about to be
            // replaced. Choosing the same item again on its own row is therefore rejected too.
            if (bDup)
            {
                /* 重複のため処理中止 */
                MsgUtil.ShowMessage(CommonConst.ERR_021, "エラー");
                return false;
            }

            /*項目数取得*/
            int max = this._adjItemList.Count;

            // An index at or past the end of the list appends the item at the list's end. For
            // example, a list of 2 with rowNo 2 stores the item at index 2.
            if (rowNo >= max)
            {
                /* Get and Set Information in Grid */
                SetAdjGridInfo(gd,rowNo, adj);

                /* Add Grid Row */
                if (rowNo >= gd.Rows.Count - 1)
                {
                    // A grid row is added only when rowNo reaches the grid's last row, so that
                    // ShowItemAt has a row at rowNo to write to.
                    DataGridViewRow row = new DataGridViewRow();
                    gd.Rows.Add(row);
                }

                /* 調整情報の格納 */
                this._adjItemList.Add(adj);

                /* グリッド表示 */
                ShowItemAt(rowNo, adj, gd);
            }
            else
            {
                /* 画面トラック（意味なし） */
                DataGridViewRow oldRow = gd.Rows[rowNo];
                
                /* 基準金額情報の取得 */
                ItemInfo oldItem = this._adjItemList[rowNo];

                /* 画面から参照番号、コメントの取得*/
                SetAdjGridInfo(gd,rowNo, adj);

                /* 削除情報の格納*/
                this._adjItemList[rowNo] = adj;
                // The replaced item is queued as a delete target, and the new item takes its place
                // in the list.
                this._deletedAdj.Add(oldItem);
                
                /* グリッド表示 */
                ShowItemAt(rowNo, adj, gd);
            }

            // Both branches report success; only a duplicate makes this method return false.
            return true;
        }
            
        /// <summary>
        /// 追加情報（調整金額）を取得します。
        /// </summary>
        /// <param name="pjName">案件名</param>
        /// <param name="period">調整基準期</param>
        /// <param name="item">項目情報</param>
        /// <returns></returns>
        private ItemInfo GetAdjItemInfo(string pjName, string period,
                    ItemInfo item)
        {
            // The app logic is obtained from AppLogicFactory by assembly and type name;
            // AmountAdjApp opens and closes its own transaction for the lookup.
            AmountAdjApp app = (AmountAdjApp)AppLogicFactory.GetInstance(
                "MelbeNor", "MelbeNor.app.AmountAdjApp");

            ItemInfo info = app.GetAdjItemInfo(pjName, period, item);
            
            return info;
        }


        /// <summary>
        /// 指定の項目情報リストをフォームに一括設定します。
        /// </summary>
        /// <param name="itemList">項目情報リスト</param>
        /// <returns>一度でも設定できた場合はTrueを返却</returns>
        public bool BatchSetItem(List<ItemInfo> itemList)
        {
            string dupItem = "";    //重複科目

            for (int i = 0; i < itemList.Count; i++)
            {
                
                ItemInfo item = itemList[i];
                bool bSetAuc;
                // The first item goes to the selected or current row through the public SetItem,
                // and each later item is appended at the end of the list. With 4 rows and row 1
                // selected, choosing 3 items replaces row 1 and then appends rows 4 and 5.
                if (i == 0)
                {
                    bSetAuc = SetItem(item);
                }
                else
                {
                    bSetAuc = SetItem(this._adjItemList.Count, item);
                    if (bSetAuc) this._bChanged = true;
                }

                if (!bSetAuc)
                {
                    // Rejected item names are collected into one summary shown after the loop.
                    // This is in addition to the ERR_021 message SetItem shows for each duplicate.
                    dupItem = dupItem +"    "+ itemList[i].ItemName + "\n";
                }
            }

            /*一度でも重複科目があった場合は表示 */
            if (dupItem.Length > 0)
            {
                MsgUtil.ShowMessage(
                   "下記の科目は重複設定のため除外されました。\n"
                    + dupItem, "情報");
            }

            // Returns true even when every item was rejected.
            return true;
        }

        /// <summary>
        /// 科目選択/金額調整画面での処理をキャンセルします。
        /// </summary>
        /// <returns>処理結果（成功:True / 失敗:False）</returns>
        public bool CancelSetting()
        {
            // Only ends item selection on the form; rows already applied by SetItem stay in the
            // list.
            _frm.EndItemSelect();
            return true;
        }

        /// <summary>
        /// 科目選択/金額調整画面での処理を確定させます。
        /// </summary>
        /// <param name="pjName">案件名</param>
        /// <returns>処理結果（成功:True / 失敗:False）</returns>
        public bool ConfirmSetting(string pjName)
        {
            // pjName is not used and nothing is saved here; saving is left to SaveData.
            _frm.EndItemSelect();
            return true;
        }

        /// <summary>
        /// 選択SQLのIDを取得します。
        /// </summary>
        /// <returns> 選択SQLのID</returns>
        public string GetItemSelectSqlId()
        {
            return _sqlId;
        }

        /// <summary>
        /// 科目選択SQLで使用する追加のパラメータを取得します。
        /// </summary>
        /// <param name="period">調整基準期</param>
        /// <returns>SQLパラメータリスト</returns>
        public List<SqlParam> GetAdditionalSqlParam(string period="")
        {
            // PERIOD_TO comes from the argument, or from the form's selected period when the
            // argument is null or empty. PROJ_NM always carries this helper's project name.
            List<SqlParam> lst = new List<SqlParam>();

            /*引数指定時上、引数指定なしは追加調整を選択している場合 */

            if (period == null || period.Length == 0)
            {
                lst.Add(new SqlParam(
                    "PERIOD_TO", _frm.GetSelectedPeriod(), "S", true));
            }
            else
            {
                lst.Add(new SqlParam(
                        "PERIOD_TO", period, "S", true));
            }

            lst.Add(new SqlParam("PROJ_NM", _pjName, "S", true));
            return lst;
        }
        
        #endregion

        /// <summary>
        /// 指定期の付加項目を表示します。
        /// </summary>
        /// <param name="period">調整基準期</param>
        public void ShowPeriodItems(string period)
        {
            // 追加金額が空の場合は、追加金額を生成する
            bool bHasData = HasPeriodData(period);

            // The database is queried only when no loaded row carries this period. If rows for a
            // period are already in the list, switching back to that period just redraws the grid.
            if (!bHasData)
            {
                DialogResult dlgRet;

                // Pending edits prompt a save; answering No discards them, because the lists are
                // replaced below.
                if (this._bChanged)
                {
                    dlgRet =
                        MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_017, "確認");

                    if (dlgRet == DialogResult.Yes)
                    {
                        // A failed or cancelled save keeps the unsaved rows and leaves the
                        // lists as they are.
                        if (!SaveData())
                        {
                            return;
                        }
                    }
                }

                // The lists are replaced wholesale, which drops rows of other periods and any
                // pending deletions.
                this._adjItemList = new List<ItemInfo>();
                this._deletedAdj = new List<ItemInfo>();
                this._bChanged = false;

                //データベースから取得
                AmountAdjApp app = (AmountAdjApp)AppLogicFactory.GetInstance(
                              "MelbeNor", "MelbeNor.app.AmountAdjApp");
                List<ItemInfo> lst =
                      app.GetProjectAdjItems(this._pjName, period);
                
                //データベースから取得したデータを調整情報に追加
                for (int i = 0; i < lst.Count; i++)
                {
                    this._adjItemList.Add(lst[i]);
                }
            }

            // The grid is redrawn on both paths, whether or not data was reloaded.
            ShowPeriodData(period, this._adjItemList, _frm.GetDataGrid());
        }

        /// <summary>
        /// グリッドの指定行に指定情報を表示します。
        /// </summary>
        /// <param name="rowNo">行位置</param>
        /// <param name="item">項目情報</param>
        /// <param name="gd">グリッド</param>
        public void ShowItemAt(int rowNo, ItemInfo item, DataGridView gd)
        {
            // Column names are case-sensitive keys; "refNo" here must match the grid's column
            // name.
            gd["refNo", rowNo].Value = item.RefNo;
            gd["cmt1", rowNo].Value = item.Comment;
            gd["cmt2", rowNo].Value = item.Comment2;
            // The analyItem, itemCls, itemName and dbtType columns are display-only.
            // SetAdjGridInfo reads back only refNo, cmt1, cmt2 and amount.
            gd["analyItem", rowNo].Value = item.AnalyItemClsName;
            gd["itemCls", rowNo].Value = item.ClsName;
            gd["itemName", rowNo].Value = item.ItemName;
            gd["dbtType", rowNo].Value = item.DebitCreditCdName;
            gd["amount", rowNo].Value = item.ItemValue;
        }
        /// <summary>
        /// 指定期の付加項目を表示します。
        /// </summary>
        /// <param name="period">調整基準期</param>
        /// <param name="itemList">調整情報</param>
        /// <param name="gd">グリッド</param>
        private void ShowPeriodData(string period,List<ItemInfo> itemList,
            DataGridView gd)
        {
            // The grid is rebuilt from scratch with one row per item whose PeriodTo exactly equals
            // period, using an ordinal string comparison.
            gd.Rows.Clear();
            for (int i = 0; i < itemList.Count; i++)
            {
                ItemInfo info = itemList[i];
                if (info.PeriodTo.Equals(period))
                {
                    gd.Rows.Add();
                    ShowItemAt(i, info, gd);
                }
            }
        }

        /// <summary>
        /// 指定期に対し付加調整情報が存在するかどうかを返却します。
        /// </summary>
        /// <param name="period">調整期</param>
        /// <returns>付加調整情報が存在する場合はTrue</returns>
        private bool HasPeriodData(string period)
        {
            bool bResult = false;
            // The loop stops at the first row whose PeriodTo matches.
            for (int i = 0; i < this._adjItemList.Count && !bResult; i++)
            {
                ItemInfo info = this._adjItemList[i];
                if (info.PeriodTo.Equals(period))
                {
                    bResult = true;
                }
            }
            return bResult;

        }


        /// <summary>
        /// 指定項目（調整金額込）が調整情報に登録済みかどうか
        /// 二重入力をチェックする
        /// </summary>
        /// <param name="adjItem">調整情報</param>
        /// <returns>指定項目が、既存項目の場合はTrue</returns>
        private bool isDuplicate(ItemInfo adjItem)
        {
            /* 格納数の取得 */
            int max = this._adjItemList.Count;
            // A duplicate means only the same ItemCd, compared case-sensitively; reference number,
            // amount and comments are not compared.
            bool result = false;

            for (int i = 0; i < max && !result; i++)
            {
                /* 格納情報と同じ科目ならTrue*/
                if (adjItem.ItemCd.Equals(this._adjItemList[i].ItemCd))
                {
                    result = true;
                }
            }

            return result;
        }

    }
}
