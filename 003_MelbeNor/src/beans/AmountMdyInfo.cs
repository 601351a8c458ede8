/*
 * Keeps one project's list of transfer records, where each record is a period string paired with a
 * debit item and a credit item, held in three parallel lists that share one index. Records are
 * added whole, or with a blank credit item that is filled in later. They are read, edited or
 * deleted either by absolute index (the Direct methods) or by period plus a zero-based row number
 * counted only among that period's records, which GetDataIdx turns into an absolute index. Edits
 * that swap an item first look for an equal record and refuse the swap if one exists. Merge copies
 * in another instance's records whose period and item codes are not yet present.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    /// <summary>
    /// 要因階層結果ｆ画面の振替結果のデータ管理
    /// </summary>
    public class AmountMdyInfo {
        // 内部管理データ
        List<ItemInfo> _dbtItemLst = new List<ItemInfo>();
        /// <summary>
        /// All three lists must keep the same count, so every add and delete touches all of them at
        /// one index; entry i of each describes the same record.
        /// </summary>
        List<ItemInfo> _crdtItemLst = new List<ItemInfo>();
        List<string> _periodLst = new List<string>();
        private string _projNm = "";            // プロジェクト名
        #region プロパティ

           public string ProjectName {
               get { return _projNm; }
           }

        #endregion

        #region publicメソッド

        /// <summary>
        /// AmountMdyInfoです
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        public AmountMdyInfo(string pjName) {
            _projNm = pjName;
        }

        /// <summary>
        /// Walks the source records in order and appends each one whose period, credit code and
        /// debit code match no record here. Because the check runs against this list while it
        /// grows, a record repeated inside the source is appended only once.
        /// </summary>
        public void Merge(AmountMdyInfo srcMdyInfo) {
            for (int i = 0; i < srcMdyInfo._periodLst.Count; i++) {
                bool isexs = IsExist(srcMdyInfo._periodLst[i], srcMdyInfo._crdtItemLst[i], srcMdyInfo._dbtItemLst[i]);
                if (!isexs) {
                    _periodLst.Add(srcMdyInfo._periodLst[i]);
                    _crdtItemLst.Add(srcMdyInfo._crdtItemLst[i]);
                    _dbtItemLst.Add(srcMdyInfo._dbtItemLst[i]);
                }
            }
        }

        private bool IsExist(string period, ItemInfo crdtItem, ItemInfo dbtItem) {
            bool flag = false;
            for (int i = 0; i < _periodLst.Count && !flag; i++) {
                // Matching uses only ItemCd on each side, so a record with the same codes but a
                // different amount or comment still counts as existing.
                if (period.Equals(_periodLst[i]) && crdtItem.ItemCd.Equals(_crdtItemLst[i].ItemCd) && dbtItem.ItemCd.Equals(_dbtItemLst[i].ItemCd)) {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Turns a per-period row number into an absolute index. Example: periods [A, B, A, A] with
        /// ("A", 1) count an A at i=0 (row 0) and at i=2 (row 1), so the result is 2. A row at or
        /// past the period's count, or a negative row, gives -1.
        /// </summary>
        private int GetDataIdx(string period, int rowNo) {
            int idxData = -1;
            int recIdx = -1;
            for (int i = 0; i < _periodLst.Count && idxData < 0; i++) {
                if (_periodLst[i].Equals(period)) {
                    recIdx++;
                    if (recIdx == rowNo) {
                        idxData = i;
                    }
                }
            }
            return idxData;
        }

        /// <summary>
        /// 振替データを追加する
        /// </summary>
        /// <param name="period"></param>
        /// <param name="srcItem"></param>
        /// <param name="destItem"></param>
        public void AddRecombineInfo(string period, ItemInfo srcItem, ItemInfo destItem) {
            _periodLst.Add(period);
            _dbtItemLst.Add(srcItem);
            _crdtItemLst.Add(destItem);
        }

        public int AddSrcItem(string period, ItemInfo srcItem) {
            // A null item adds nothing and returns 0.
            if (srcItem == null) return 0;
            _periodLst.Add(period);
            _dbtItemLst.Add(srcItem);
            // A blank credit placeholder keeps the lists aligned until UpdateDestItem or
            // UpdateDestItemDirect supplies the real credit item.
            _crdtItemLst.Add(new ItemInfo());
            // The result is the record's absolute index, not its row within the period.
            return _periodLst.Count - 1;
        }

        public bool UpdateRefNoAt(string period, int rowNo, int val) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return false;
            // RefNo, like both comments below, is stored only on the debit item; the credit item
            // is not changed.
            _dbtItemLst[idxData].RefNo = val;
            return true;
        }

        public bool UpdateComment1At(string period, int rowNo, string cmt) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return false;
            _dbtItemLst[idxData].Comment = cmt;
            return true;
        }

        public bool UpdateComment2At(string period, int rowNo, string cmt) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return false;
            _dbtItemLst[idxData].Comment2 = cmt;
            return true;
        }

        public void DeleteAt(string period, int rowNo) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return;
            // Removing at one index from all three lists keeps them aligned; later records of the
            // same period move up one row number.
            _crdtItemLst.RemoveAt(idxData);
            _periodLst.RemoveAt(idxData);
            _dbtItemLst.RemoveAt(idxData);
        }

        public bool UpdateAmountAt(string period, int rowNo, double val) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return false;
            // Debit and credit get the same amount, so both sides of a transfer stay equal.
            _dbtItemLst[idxData].ItemValue = val;
            _crdtItemLst[idxData].ItemValue = val;
            return true;
        }

        /// <summary>
        /// Returns true only when the debit item was replaced: the new debit item is stored and its
        /// amount is copied to the credit item. A duplicate replaces nothing.
        /// </summary>
        public bool UpdateSrcItem(string period, int rowNo, ItemInfo srcItem) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return false;
            // The new debit item is checked together with the record's current period and credit
            // item.
            bool ret = IsDuplicate(_periodLst[idxData], srcItem, _crdtItemLst[idxData]);
            if (!ret) {
                _dbtItemLst[idxData] = srcItem;
                _crdtItemLst[idxData].ItemValue = srcItem.ItemValue;
            }
            return !ret;
        }

        /// <summary>
        /// rowNo is an absolute index across all periods; only the upper bound is checked, so a
        /// negative rowNo throws from the list indexer.
        /// </summary>
        public bool UpdateDestItemDirect(int rowNo, ItemInfo destItem) {
            if (_crdtItemLst.Count <= rowNo) return false;

            bool ret = IsDuplicate(_periodLst[rowNo], _dbtItemLst[rowNo], destItem);
            if (!ret) {
                _crdtItemLst[rowNo] = destItem;
                // The debit amount is written onto the passed object itself, so the caller's
                // destItem is changed as well.
                _crdtItemLst[rowNo].ItemValue = _dbtItemLst[rowNo].ItemValue;
            }
            return !ret;
        }


        /// <summary>
        /// Same as UpdateDestItemDirect but located by period and row; returns true only when the
        /// credit item was replaced.
        /// </summary>
        public bool UpdateDestItem(string period, int rowNo, ItemInfo destItem) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return false;
            bool ret = IsDuplicate(_periodLst[idxData], _dbtItemLst[idxData], destItem);
            if (!ret) {
                _crdtItemLst[idxData] = destItem;
                _crdtItemLst[idxData].ItemValue = _dbtItemLst[idxData].ItemValue;
                ret = true;
            } else {
                ret = false;
            }
            return ret;
         }

        /// <summary>
        /// 総データ数を取得
        /// </summary>
        /// <returns>総データ数</returns>
        public int GetCountAll() {
            return _periodLst.Count;
        }


        /// <summary>
        /// The result is the exclusive upper bound for rowNo in the period-based methods.
        /// </summary>
        public int GetCount(string period) {
            int cnt = 0;
            for (int i = 0; i < _periodLst.Count; i++) {
                if (_periodLst[i].Equals(period)) {
                    cnt++;
                }
            }
            return cnt;
        }

        public string GetPeriodAt(int rowNo) {
            // Checking the debit list's count is equivalent to checking the period list's count,
            // because the lists stay the same length.
            if (rowNo >= _dbtItemLst.Count) return null;
            return _periodLst[rowNo];
        }

        public string GetComment1At(string period, int rowNo) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return null;
            return _dbtItemLst[idxData].Comment;
        }

        public string GetComment2At(string period, int rowNo) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return null;
            return _dbtItemLst[idxData].Comment2;
        }

        /// <summary>
        /// rowNo is an absolute index, as with the other Direct methods.
        /// </summary>
        public ItemInfo GetBebtItemDirect(int rowNo) {
            if (_dbtItemLst.Count <= rowNo) return null;
            return _dbtItemLst[rowNo];
        }

        public ItemInfo GetBebtItemAt(string period, int rowNo) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return null;
            return _dbtItemLst[idxData];
        }

        public ItemInfo GetCerditItemDirect(int rowNo) {
            if (_crdtItemLst.Count <= rowNo) return null;
            return _crdtItemLst[rowNo];
        }

        public ItemInfo GetCerditItemAt(string period, int rowNo) {
            int idxData = GetDataIdx(period, rowNo);
            if (idxData < 0) return null;
            return _crdtItemLst[idxData];
        }

        /// <summary>
        /// Out of range, all three outputs are null and the result is false.
        /// </summary>
        public bool GetRecombineInfoDirect(int rowNo, out string period, out ItemInfo srcItem, out ItemInfo destItem) {
            if (rowNo >= _periodLst.Count) {
                period = null;
                srcItem = null;
                destItem = null;
                return false;
            }
            period = _periodLst[rowNo];
            srcItem = _dbtItemLst[rowNo];
            destItem = _crdtItemLst[rowNo];
            return true;
        }

        public bool GetRecombineInfo(string period, int rowNo, out ItemInfo srcItem, out ItemInfo destItem) {
            int idxData = GetDataIdx(period, rowNo);
            // period is an input here, so setting it to null changes only the local copy; callers
            // see just the two null outputs.
            if (idxData < 0) {
                period = null;
                srcItem = null;
                destItem = null;
                return false;
            }
            srcItem = _dbtItemLst[idxData];
            destItem = _crdtItemLst[idxData];
            return true;
        }

        /// <summary>
        /// Compares whole items with ItemInfo.Equals rather than ItemCd as IsExist does; a hit
        /// means an equal period, debit item and credit item are already stored.
        /// </summary>
        private bool IsDuplicate(string period, ItemInfo srcItem, ItemInfo destItem) {
            bool flag = false;
            for (int i = 0; i < _periodLst.Count - 1 && !flag; i++) {
                if (period.Equals(_periodLst[i])
                     && srcItem.Equals(_dbtItemLst[i])
                     && destItem.Equals(_crdtItemLst[i])
                    ) {
                    flag = true;
                }
            }
            return flag;
        }
        #endregion
    }
}
