/*
 * Holds rows that reassign amounts from a source item to a destination item within a period. The
 * rows are kept as three parallel lists, where one index gives a row's period, source and
 * destination, and every add and remove touches all three together. Many public methods address a
 * row by period plus its position among that period's rows, translated by findItemIdx; the Direct
 * methods, GetPeriodAt and the int overload of GetRecombineInfo take a whole-list index. Edits to
 * a destination amount, destination item or source item, and deletes, call RefreshBalance so
 * source rows hold the amount remaining after their destinations.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeNor.beans
{
    /// <summary>
    /// 項目再構成情報
    /// </summary>
    public class ItemRecombineInfo
    {
        /// <summary>
        /// Parallel lists: index i in all three forms one row, so they must stay the same length.
        /// </summary>
        private List<ItemInfo> _srcItemLst = new List<ItemInfo>();
        private List<ItemInfo> _destItemLst = new List<ItemInfo>();
        private List<string> _periodLst = new List<string>();

        private string _projNm = "";

        public ItemRecombineInfo(string pjName)
        {
            _projNm = pjName;
        }

        /// <summary>
        /// Appends rows of mergeInfo not already present by period and source and destination
        /// ItemCd; because appended rows are checked too, a row repeated inside mergeInfo is added
        /// once. Balances are not refreshed here.
        /// </summary>
        public void Merge(ItemRecombineInfo mergeInfo)
        {
            for (int i=0; i < mergeInfo.GetCount(); i++)
            {
                bool hasSame = this.HasSameCombine(mergeInfo._periodLst[i],
                    mergeInfo._srcItemLst[i], mergeInfo._destItemLst[i]);
                if (!hasSame)
                {
                    this.AddRecombineInfo(mergeInfo._periodLst[i],
                        mergeInfo._srcItemLst[i], mergeInfo._destItemLst[i]);
                }
            }
        }

        /// <summary>
        /// Matches on ItemCd of the items, unlike IsDuplicate, which uses ItemInfo.Equals.
        /// </summary>
        private bool HasSameCombine(string period, ItemInfo srcItem, ItemInfo destItem)
        {
            bool rtnVal = false;
            for (int i = 0; i < _periodLst.Count && !rtnVal; i++)
            {
                if (_periodLst[i] == period
                    && _srcItemLst[i].ItemCd == srcItem.ItemCd
                    && _destItemLst[i].ItemCd == destItem.ItemCd)
                {
                    rtnVal = true;
                }
            }
            return rtnVal;
        }

        /// <summary>
        /// Maps a per-period position to a whole-list index, e.g. periods [A, B, A] and ("A", 1)
        /// give 2; a missing position gives -1, and a null or blank period returns seqNo unchanged
        /// as a whole-list index.
        /// </summary>
        private int findItemIdx(string period, int seqNo)
        {
            int idx = -1;

            if (period == null || period.Trim().Length==0)
            {
                return seqNo;
            }

            bool isFind = false;
            int pCnt = -1;
            for (int i=0; i < _periodLst.Count && !isFind; i++)
            {
                if (_periodLst[i].Equals(period))
                {
                    pCnt++;
                    if (pCnt == seqNo)
                    {
                        idx = i;isFind = true;
                    }
                }
            }

            return idx;
        }

        /// <summary>
        /// 項目再構成情報を追加する
        /// </summary>
        /// <param name="period"></param>
        /// <param name="srcItem"></param>
        /// <param name="destItem"></param>
        public void AddRecombineInfo(string period, ItemInfo srcItem, ItemInfo destItem)
        {
            _periodLst.Add(period);
            _srcItemLst.Add(srcItem);
            _destItemLst.Add(destItem);
        }

        /// <summary>
        /// 残高情報を新規設定する・返り値：設定した項番
        /// </summary>
        /// <param name="srcItem">ソース項目情報</param>
        /// <returns>設定した項番</returns>
        public int AddSrcItem(string period, ItemInfo srcItem)
        {
            // A null item adds nothing and returns 0.
            if (srcItem == null)
            {
                return 0;
            }

            bool fnd = false;
            // Searches backward so the new row starts from the latest remaining value of the same
            // period and item, as matched by ItemInfo.Equals.
            for (int i = this._srcItemLst.Count - 1; i >= 0 && !fnd; i--)
            {
                if (period.Equals(this._periodLst[i])
                    && srcItem.Equals(this._srcItemLst[i]))
                {
                    srcItem.ItemValue = this._srcItemLst[i].ItemValue;
                    fnd = true;
                }
            }
            this._periodLst.Add(period);
            this._srcItemLst.Add(srcItem);
            // The new row starts with an empty destination, so its amount is whatever ItemInfo's
            // default holds.
            this._destItemLst.Add(new ItemInfo());
            // Returns a whole-list index, not the per-period position the findItemIdx-based
            // methods expect.
            return this._periodLst.Count - 1;
        }

        public bool UpdateCommentAt(string period, int rowNo, string cmt)
        {
            // The comment is stored on the row's destination item.
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                return false;
            }
            _destItemLst[dataNo].Comment = cmt;
            return true;
        }

        /// <summary>
        /// 項目再構成情報を削除する
        /// </summary>
        /// <param name="rowNo">行番号</param>
        public void DeleteAt(string period, int rowNo)
        {
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                return;
            }

            // The source is captured before removal so RefreshBalance can recompute the item's
            // remaining rows afterwards.
            ItemInfo si = _srcItemLst[dataNo];

            _destItemLst.RemoveAt(dataNo);
            _periodLst.RemoveAt(dataNo);
            _srcItemLst.RemoveAt(dataNo);

            this.RefreshBalance(period,si);            
        }

        public bool UpdateAmountAt(string period, int rowNo, double val)
        {
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                return false;
            }

            double pre = GetExchgValue(_periodLst[dataNo], _srcItemLst[dataNo]);
            pre = pre - this._destItemLst[dataNo].ItemValue + val;

            bool rtnVal = true;
            // Sets the destination amount without checking it against the original value,
            // recomputes the item's remainders, and returns true whenever the row exists.
            this._destItemLst[dataNo].ItemValue = val;
            this.RefreshBalance(_periodLst[dataNo], _srcItemLst[dataNo]);

            return rtnVal;            
        }

        /// <summary>
        /// Sums the destination amounts of every row with this period and an equal source item.
        /// </summary>
        private double GetExchgValue(string period, ItemInfo srcItem)
        {
            double rtnVal = 0;
            for (int i = 0; i < this._srcItemLst.Count; i++)
            {
                if (_periodLst[i].Equals(period)
                    && this._srcItemLst[i].Equals(srcItem))
                {
                    rtnVal += this._destItemLst[i].ItemValue;
                }
            }
            return rtnVal;
        }

        /// <summary>
        /// Returns false when the destinations of item in the row's period, counting this row,
        /// exceed the original value; e.g. original 100, other rows 60, this row 50 gives 110 &gt;
        /// 100, so false; a missing row also gives false.
        /// </summary>
        private bool CheckBalance(ItemInfo item, string period, int rowNo)
        {
            int balRow = this.findItemIdx(period, rowNo);
            if (balRow < 0)
            {
                return false;
            }

            bool rtnVal = true;
            double curr = 0;
            double src = 0;
            for (int i = 0; i < this._srcItemLst.Count; i++)
            {
                // The checked row counts whatever its current source, since the caller is about to
                // make it a row of item.
                if (i == balRow)
                {
                    src += this._destItemLst[i].ItemValue;                    
                }
                else if (this._periodLst[i].Equals(this._periodLst[balRow])
                    && item.Equals(this._srcItemLst[i]))
                {
                    src += this._destItemLst[i].ItemValue;
                    if (curr == 0)
                    {
                        curr = this._srcItemLst[i].ItemOrgVal;
                    }
                }
            }
            // With no other row of item in the period, the original value comes from item itself.
            if (curr == 0)
            {
                curr = item.ItemOrgVal;
            }

            //過剰に代入する場合は：警告する
            if (curr < src)
            {
                rtnVal = false;
            }

            return rtnVal;
        }

        /// <summary>
        /// Walks the item's rows in list order, so each row's remaining value is the previous row's
        /// remainder minus its destination amount. Example: original 100, destinations 30 and 20
        /// give 70 then 50. The first row starts from the original value.
        /// </summary>
        private void RefreshBalance(string period, ItemInfo item)
        {
            if (period==null || item == null)
            {
                return;
            }

            double pre = 0;
            bool first = true;
            //代入後の金額を再計算する
            for (int i = 0; i < this._srcItemLst.Count; i++)
            {
                if (period.Equals(this._periodLst[i])
                    && item.Equals(this._srcItemLst[i]))
                {
                    if (first)
                    {
                        // Only the first matching row's ItemOrgVal seeds the chain; later rows'
                        // ItemOrgVal is not read.
                        pre = this._srcItemLst[i].ItemOrgVal;
                        first = false;
                    }
                    this._srcItemLst[i].ItemValue = pre - this._destItemLst[i].ItemValue;
                    pre = this._srcItemLst[i].ItemValue;
                }
            }
        }

        /// <summary>
        /// ソース項目情報を更新する
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <param name="item">項目情報</param>
        public bool UpdateSrcItem(string period, int rowNo, ItemInfo srcItem)
        {
            // Replaces a row's source only when the period, source and destination triple is not
            // already present and the balance check passes; returns false on either failure or
            // when the row is missing.
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                return false;
            }

            //重複しているか
            bool noDup = !this.IsDuplicate(_periodLst[dataNo], srcItem, this._destItemLst[dataNo]);
            if (noDup)
            {
                //重複ないとき
                noDup = CheckBalance(srcItem, period, rowNo);
                if (noDup)
                {
                    // The old source is kept so both items are rebalanced: the new one gains this
                    // row and the old one loses it.
                    ItemInfo tmp = this._srcItemLst[dataNo];
                    this._srcItemLst[dataNo] = srcItem;
                    //代入後の金額を再計算する
                    RefreshBalance(_periodLst[dataNo], srcItem);
                    RefreshBalance(_periodLst[dataNo], tmp);
                }
            }

            return noDup;
        }

        /// <summary>
        /// 再構成情報を更新する.
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <param name="item">項目情報</param>
        public bool UpdateDestItem(string period, int rowNo, ItemInfo destItem)
        {
            // Returns true when the destination was replaced; the triple must not already exist,
            // and the source's remainders are then recomputed. No amount check is made.
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                return false;
            }

            //重複しているか
            bool noDup = this.IsDuplicate(_periodLst[dataNo], _srcItemLst[dataNo], destItem);
            if (!noDup)
            {
                    this._destItemLst[dataNo] = destItem;
                    //代入後の金額を再計算する
                    RefreshBalance(_periodLst[dataNo], _srcItemLst[dataNo]);
            }

            return !noDup;
        }

        public bool UpdateDestItemDirect(int rowNo, ItemInfo destItem)
        {
            // Takes a whole-list index; only the upper bound is checked.
            if (rowNo >= this._destItemLst.Count)
            {
                return false;
            }
            //重複しているか
            bool noDup = this.IsDuplicate(_periodLst[rowNo],_srcItemLst[rowNo], destItem);
            if (!noDup)
            {
                this._destItemLst[rowNo] = destItem;
                //代入後の金額を再計算する
                RefreshBalance(_periodLst[rowNo], _srcItemLst[rowNo]);
            }
            return !noDup;
        }

        /// <summary>
        /// 登録されている項目情報の数を返す
        /// </summary>
        /// <returns>行数</returns>
        public int GetCount()
        {
            // Counts all rows across every period.
            return this._periodLst.Count;
        }

        /// <summary>
        /// 登録されている項目情報の数を返す
        /// </summary>
        /// <returns>行数</returns>
        public int GetCount(string period)
        {
            // Gives the number of rows in one period, the exclusive upper bound for the per-period
            // positions findItemIdx accepts.
            int rtnVal = 0;
            for (int i = 0; i < this._periodLst.Count; i++)
            {
                if (this._periodLst[i].Equals(period))
                {
                    rtnVal++;
                }
            }
            return rtnVal;
        }

        public string GetPeriodAt(int rowNo)
        {
            // Returns null past the end of the list.
            if (rowNo >= this._srcItemLst.Count)
            {
                return null;
            }
            return _periodLst[rowNo];
        }

        public string GetCommentAt(string period, int rowNo)
        {
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                return null;
            }
            return _destItemLst[dataNo].Comment;
        }

        /// <summary>
        /// ソース項目情報を返す
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <returns>元項目情報</returns>
        public ItemInfo GetSrcItemAt(string period, int rowNo)
        {
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                return null;
            }
            return this._srcItemLst[dataNo];
        }

        public ItemInfo GetSrcItemDirect(int rowNo)
        {
            if (rowNo >= this._srcItemLst.Count)
            {
                return null;
            }
            return this._srcItemLst[rowNo];
        }

        public ItemInfo GetDestItemDirect(int rowNo)
        {
            if (rowNo >= this._destItemLst.Count)
            {
                return null;
            }
            return this._destItemLst[rowNo];
        }
        /// <summary>
        /// 再構成情報を返す
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <returns>再構成情報</returns>
        public ItemInfo GetDestItemAt(string period, int rowNo)
        {
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                return null;
            }
            return this._destItemLst[dataNo];
        }

        /// <summary>
        /// 再構成情報を返す
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <param name="srcItem">ソース項目情報</param>
        /// <param name="destItem">目標項目情報</param>
        /// <returns>取得可否</returns>
        public bool GetRecombineInfo(string period, int rowNo, out ItemInfo srcItem, out ItemInfo destItem)
        {
            // On a missing row both out items are null and false is returned.
            int dataNo = this.findItemIdx(period, rowNo);
            if (dataNo < 0)
            {
                period = null;
                srcItem = null;
                destItem = null;
                return false;
            }

            period = this._periodLst[dataNo];
            srcItem = this._srcItemLst[dataNo];
            destItem = this._destItemLst[dataNo];
            return true;
        }

        /// <summary>
        /// 再構成情報を返す
        /// </summary>
        /// <param name="idx">Indexシーケンス</param>
        /// <param name="srcItem">ソース項目情報</param>
        /// <param name="destItem">目標項目情報</param>
        /// <returns>取得可否</returns>
        public bool GetRecombineInfo(int idx, out string period, out ItemInfo srcItem, out ItemInfo destItem)
        {
            // Takes a whole-list index; an index past the end sets the outputs to null and returns
            // false.
            if (idx >= _periodLst.Count)
            {
                period = null;
                srcItem = null;
                destItem = null;
                return false;
            }

            period = _periodLst[idx];
            srcItem = this._srcItemLst[idx];
            destItem = this._destItemLst[idx];
            return true;
        }

        /// <summary>
        /// 重複しているかを判定する
        /// </summary>
        /// <param name="srcItem">ソース項目情報</param>
        /// <param name="destItem">目標項目情報</param>
        /// <returns>重複判定</returns>
        private bool IsDuplicate(string period, ItemInfo srcItem, ItemInfo destItem)
        {
            // Compares the period string and uses ItemInfo.Equals for the source and destination
            // items.
            bool rtnVal = false;
            for (int i = 0; i < this._periodLst.Count - 1 && !rtnVal; i++)
            {
                if (period.Equals(_periodLst[i])
                    && srcItem.Equals(this._srcItemLst[i])
                    && destItem.Equals(this._destItemLst[i]))
                {
                    rtnVal = true;
                }
            }
            return rtnVal;
        }
    }
}
