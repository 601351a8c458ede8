/*
 * Keeps an in-memory list of source-to-destination item pairs, grouped by period, for a recombine
 * form. It mirrors those pairs into the form's grid and records every pair it replaces or removes
 * in a second list, and both lists go to the save call. ShowPeriodItems loads a period from the
 * application layer unless that period is already held, then rebuilds the grid. SetItem and
 * BatchSetItem either append a source row or replace one side of an existing row, depending on the
 * operation mode. SetForm must be called before any method that touches the grid, and subclasses
 * supply the item lookups.
 */
using System;
using System.Collections.Generic;
using SOLDEVIA.Dao;
using System.Windows.Forms;
using SOLDEVIA.Dto;
using SOLDEVIA.AppLogic;
using MelbeNor.frm;
using MelbeNor.beans;
using MelbeNor.app;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.helper {
    public abstract class HlpItemExchg : IfHlpItemSetter {
        public const String MODE_SET_COMBINE_SRC = "src";
        public const String MODE_SET_COMBINE_DEST = "dest";

        protected FrmRecombine _recombineFrm;
        /// <summary>
        /// Current pairs across all periods; the n-th pair of a period is shown on grid row n.
        /// </summary>
        private ItemRecombineInfo _recombineInfo;
        /// <summary>
        /// Pairs displaced by replacement or deletion, passed to the save call together with the
        /// current pairs.
        /// </summary>
        private ItemRecombineInfo _deletedInfo;
        private String _sqlId = "";
        /// <summary>
        /// Compared with Equals, so any value other than MODE_SET_COMBINE_SRC makes SetItem work on
        /// the destination side.
        /// </summary>
        private String _mode = MODE_SET_COMBINE_SRC;
        /// <summary>
        /// When true, replacing a destination carries the source amount over to the new
        /// destination.
        /// </summary>
        protected bool _isRecombineOpr = false;

        protected HlpItemExchg(String pjName) {
            _recombineInfo = new ItemRecombineInfo(pjName);
            _deletedInfo = new ItemRecombineInfo(pjName);
        }

        public void Merge(ItemRecombineInfo mergeInfo) {
            _recombineInfo.Merge(mergeInfo);
        }

        public void SetForm(FrmRecombine frm) {
            _recombineFrm = frm;
        }

        public String CheckInputData(BaseRecombineApl apl) {
            String ret = apl.CheckInputData(_recombineInfo);
            return ret;
        }

        protected Boolean SaveData(BaseRecombineApl apl) {
            bool ret = apl.SaveData(_recombineInfo, _deletedInfo);
            return ret;
        }

        protected void ShowPeriodItems(String pjName,String period,BaseRecombineApl apl) {
            bool inRecombineInfo = false;
            // Stops at the first pair whose period matches; one match means the period was fetched
            // before.
            for (int i = 0; i < _recombineInfo.GetCount() && (!inRecombineInfo); i++) {
                if (period.Equals(_recombineInfo.GetPeriodAt(i))) {
                    inRecombineInfo = true;
                }
            }
            // 全行を削除した期も、削除情報を保持しているので取得済みとする
            if (_deletedInfo.GetCount(period) > 0) {
                inRecombineInfo = true;
            }
            // Fetching only when the period is absent keeps unsaved edits from being overwritten
            // by stored data.
            if (!inRecombineInfo) { 
                ItemRecombineInfo tmpInfo = apl.GetProjectRecombineItems(pjName,period);
                for (int i = 0; i < tmpInfo.GetCount(); i++) {
                    ItemInfo srcItem = null;
                    ItemInfo destItem = null;

                    tmpInfo.GetRecombineInfo(i, out period, out srcItem, out destItem);
                    _recombineInfo.AddRecombineInfo(period, srcItem, destItem);
                }
            }


            // Rebuilds the grid in the same order that the period's pairs appear, which keeps row
            // numbers aligned with the indexes used by the update and delete methods.
            DataGridView gd = _recombineFrm.GetRecombineGridView();
            gd.Rows.Clear();
            int gridRowNo = 0;
            for (int i = 0; i < _recombineInfo.GetCount(); i++) {
                if (period.Equals(_recombineInfo.GetPeriodAt(i))) {
                    ItemInfo srcItem = null; 
                    ItemInfo destItem =null;
                    String tmpPeriod = null;
                    _recombineInfo.GetRecombineInfo(i,out tmpPeriod,out srcItem, out destItem);
                    ShowItemAt(gridRowNo, true, srcItem);
                    ShowItemAt(gridRowNo, false, destItem);
                    gridRowNo++;
                }
            }
        }


        public void SetOperationMode(String mode) {
            _mode = mode;
        }

        public void SetSqlId(String sqlId) {
            _sqlId = sqlId;
        }

        public abstract List<SqlParam> GetAdditionalSqlParam(String period="");

        public abstract Boolean SaveData();

        public abstract void ShowPeriodItems(String pjName, String period);

        public String GetItemSelectSqlId() {
            return _sqlId;
        }

        public bool CancelSetting() {
            _recombineFrm.EndItemSelect(); 
            return true;
        }

        public bool ConfirmSetting(String pjName) {
            _recombineFrm.EndItemSelect();
            return true;
        }

        public bool UpdateCommentAt(String period, int rowNo, String cmt) {
            return _recombineInfo.UpdateCommentAt(period, rowNo, cmt);
        }

        /// <summary>
        /// Source columns are repainted only when the amount update reports success.
        /// </summary>
        public bool UpdateAmountAt(String period,int rowNo,double  val) {
            bool bRet = _recombineInfo.UpdateAmountAt(period, rowNo, val);
            if (bRet) {
                RefreshSrcItems(period);
            }
            return bRet;
        }

        /// <summary>
        /// The pair is read before it is deleted so that it can be moved into the deleted list
        /// afterward.
        /// </summary>
        public void DeleteAt(String period, int rowNo) {
            ItemInfo srcItem = null;
            ItemInfo destItem = null;
            _recombineInfo.GetRecombineInfo(period, rowNo, out srcItem, out destItem);
            _recombineInfo.DeleteAt(period,rowNo);

            DataGridView gd = _recombineFrm.GetRecombineGridView();
            // Removing the grid row at the same index keeps grid rows and pairs aligned.
            gd.Rows.RemoveAt(rowNo);


            _deletedInfo.AddSrcItem(period, srcItem);
            // AddSrcItem appends at the end, so Count-1 is that new entry; for example, with two
            // entries already present, the destination is attached to index 2.
            int ix = _deletedInfo.GetCount() - 1;
            _deletedInfo.UpdateDestItemDirect(ix,destItem);

            RefreshSrcItems(period);
        }

        public bool SetItem(ItemInfo item) {
            DataGridView gd = _recombineFrm.GetRecombineGridView();
            if (gd == null) { return false; };
            // With no selection, the last grid row is targeted, which SetItem treats as an append.
            int rowNo = gd.Rows.Count - 1;
            if (gd.SelectedRows.Count > 0) { rowNo = gd.SelectedRows[0].Index; }
            bool bRet = SetItem(rowNo, item);
            String period = item.PeriodTo;
            RefreshSrcItems(period);


            return bRet;
        }

        public bool BatchSetItem(List<ItemInfo> itemList) { 
            DataGridView gd = _recombineFrm.GetRecombineGridView();
            if (gd == null) { return false; };
            // Like the single-item call this starts at the last row, the new-row placeholder;
            // SetItem treats any row at or past the period's count as an append, so both land as
            // new rows.
            int rowNo = gd.Rows.Count - 1;
            if (gd.SelectedRows.Count > 0) { rowNo = gd.SelectedRows[0].Index; }
            bool bRet = true;
            // Every item is repainted under the first item's period.
            if (itemList.Count ==0) {return false;}
            String period = itemList[0].PeriodTo;
            // Stops at the first false result; items set before it stay applied.
            for (int i = 0; i < itemList.Count && bRet != false; i++) {
                bRet = SetItem(rowNo, itemList[i]);
                rowNo++;
            }
            RefreshSrcItems(period);

            return bRet;
        }



        /// <summary>
        /// Copies the comment and destination amount typed into the grid row onto the item. If the
        /// amount fails to parse, TryParse leaves tmp at 0.0, so the item's value becomes 0.
        /// </summary>
        private void SetCmbGridInfo(DataGridView gd,int rowNo,ItemInfo item) {
            if (rowNo >= gd.Rows.Count-1) { return; } //最終行ガード
            if (gd["cmt", rowNo].Value != null) {
                item.Comment = gd["cmt", rowNo].Value.ToString();
            }
            if (gd["destAmount", rowNo].Value != null) {
                double tmp = 0.0;
                Double.TryParse(gd["destAmount", rowNo].Value.ToString(),out tmp);
                item.ItemValue = tmp;
            }
        }

        /// <summary>
        /// After adding a row, copies every cell of row rowNo+1 into row rowNo and blanks row
        /// rowNo+1.
        /// </summary>
        private void AppendRow(int rowNo, DataGridView gd) {
            DataGridViewRow row = new DataGridViewRow();
            gd.Rows.Add(row);

            int appRowNo = rowNo + 1;
            for (int i = 0; i < gd.Columns.Count; i++) {
                gd.Rows[rowNo].Cells[i].Value = gd.Rows[appRowNo].Cells[i].Value;
                gd.Rows[appRowNo].Cells[i].Value = null;
            }
        }

        /// <summary>
        /// A row at or past the period's pair count is an append; any earlier row is a replacement.
        /// For example, if a period has 3 pairs, rows 0 to 2 replace and row 3 appends.
        /// </summary>
        private bool SetItem(int rowNo,ItemInfo item){
            DataGridView gd = _recombineFrm.GetRecombineGridView();
            if (gd == null) { return false; };
            string pjName = _recombineFrm.GetProjectName();
            String  period = item.PeriodTo;

            int curCount = _recombineInfo.GetCount(period);
            if (rowNo >= curCount) {//追加行
                // Appending is allowed only in source mode; in destination mode, a message is
                // shown instead.
                if (_mode.Equals(MODE_SET_COMBINE_SRC)) {
                    ItemInfo srcItemFromDB = GetSrcItem(pjName,period, item.ItemCd, item.SubCd);
                    SetCmbGridInfo(gd, rowNo, srcItemFromDB);
                    // When the target is the grid's last row, a fresh row is appended, and
                    // selection moves to the second-to-last row.
                    if (rowNo >= gd.Rows.Count - 1) {
                        AppendRow(rowNo, gd);
                        int cdr = gd.Rows.Count - 2;
                        gd.CurrentCell = gd.Rows[cdr].Cells[0];
                        gd.CurrentRow.Selected = true;
                    }

                    // Re-reads the stored item through the returned index, so the grid shows what
                    // the list holds.
                    int ix =_recombineInfo.AddSrcItem(period,srcItemFromDB);
                    srcItemFromDB = _recombineInfo.GetSrcItemDirect(ix);
                    this.ShowItemAt(rowNo, true, srcItemFromDB);
                } else {
                    MsgUtil.ShowMessage(CommonConst.ERR_027, "エラー"); ;
                }
            } else {//入れ替え
                DataGridViewRow gridrow = gd.Rows[rowNo];

                if (_mode.Equals(MODE_SET_COMBINE_SRC)) {
                    // The current source is captured before UpdateSrcItem so that the old pair can
                    // be logged as deleted.
                    ItemInfo currentSrcItem = _recombineInfo.GetSrcItemAt(period,rowNo);
                    ItemInfo newSrcItem = GetSrcItem(pjName,period, item.ItemCd, item.SubCd);
                    SetCmbGridInfo(gd,rowNo,newSrcItem);
                    _recombineInfo.UpdateSrcItem(period, rowNo, newSrcItem);

                    _deletedInfo.AddRecombineInfo(period, currentSrcItem,_recombineInfo.GetDestItemAt(period,rowNo));
                    newSrcItem = _recombineInfo.GetSrcItemAt(period,rowNo);
                    this.ShowItemAt(rowNo, true, newSrcItem);
                } else {
                    // Both sides are captured before the update, so the deleted list receives the
                    // pair as it was.
                    ItemInfo currSrcItem = _recombineInfo.GetSrcItemAt(period,rowNo);
                    ItemInfo currDestItem = _recombineInfo.GetDestItemAt(period,rowNo);

                    ItemInfo destItemFromDB = GetDestItem(pjName, period, currSrcItem,item);
                    if (_isRecombineOpr) {//組替表は金額を引き継ぐ
                        destItemFromDB.ItemValue = currSrcItem.ItemValue;
                    }

                    _recombineInfo.UpdateDestItem(period, rowNo, destItemFromDB);
                    _deletedInfo.AddRecombineInfo(period,currSrcItem,currDestItem);
                    destItemFromDB = _recombineInfo.GetDestItemAt(period,rowNo);
                    this.ShowItemAt(rowNo, false, destItemFromDB);
                }
            }
            // Also returns true after the destination-mode append message, so the batch loop does
            // not stop there.
            return true;
        }



        /// <summary>
        /// Writes one side of a pair into a grid row. A target at or past the last row first adds a
        /// row so the index exists. Only the destination side writes the comment column.
        /// </summary>
        private void ShowItemAt(int rowNo, bool isSrc, ItemInfo item) {
            DataGridView gd = _recombineFrm.GetRecombineGridView();
            if (rowNo >= gd.Rows.Count-1) {//末行
                DataGridViewRow row = new DataGridViewRow();
                gd.Rows.Add(row);
                int cdr = gd.Rows.Count - 2;
                gd.CurrentCell = gd.Rows[cdr].Cells[0];
                gd.CurrentRow.Selected = true;
            }
            if (isSrc) {
                gd["srcAnalyItem", rowNo].Value = item.AnalyItemClsName;
                gd["srcKbn", rowNo].Value = item.ClsName;
                gd["srcItem", rowNo].Value = item.ItemName;
                gd["srcDbtCrit", rowNo].Value = item.DebitCreditCdName;
                gd["srcAmount", rowNo].Value = item.ItemValue;
            } else {
                gd["destAnalyItem", rowNo].Value = item.AnalyItemClsName;
                gd["destKbn", rowNo].Value = item.ClsName;
                gd["destItem", rowNo].Value = item.ItemName;
                gd["destDbtCrit", rowNo].Value = item.DebitCreditCdName;
                gd["destAmount", rowNo].Value = item.ItemValue;
                gd["cmt", rowNo].Value = item.Comment;
            }
        }


        protected abstract ItemInfo GetSrcItem(String pjName, String period, String itemCd, String subCd);
        protected abstract ItemInfo GetDestItem(String pjName, String period, ItemInfo srcItem, ItemInfo destItem);

        /// <summary>
        /// Walks all pairs and counts only those of the given period to get each grid row index,
        /// which matches the order used by ShowPeriodItems. Only the source columns are repainted.
        /// </summary>
        private void RefreshSrcItems(String period) {
            int cnt = _recombineInfo.GetCount();
            int curRow = 0;
            for (int i = 0; i < cnt; i++) {
                string refPeriod = _recombineInfo.GetPeriodAt(i);
                ItemInfo info = _recombineInfo.GetSrcItemDirect(i);
                if (refPeriod.Equals(period)) {
                    ShowItemAt(curRow, true, info);
                    curRow++;
                }
            }
        }
    }

}
