/*
 * Collects the ItemInfo objects for one period range, grouping them into lists keyed by each
 * item's RefNo. AddDescItem fills the groups, and GetDescList and GetItemCount read across all of
 * them. ClearDbtName blanks the debit/credit name on the stored objects themselves, so callers
 * holding the same instances see the change.
 */
using System.Collections.Generic;

namespace MelbeNor.beans {
    public class PeriodDescItems {
        private string _periodTo = "";
        private string _periodFrom = "";
        /// <summary>
        /// Maps RefNo to the items added with that number, in the order they were added.
        /// </summary>
        private Dictionary<int, List<ItemInfo>> _items = new Dictionary<int, List<ItemInfo>>();

        public PeriodDescItems(string periodFrom, string periodTo) {
            _periodFrom = periodFrom;
            _periodTo = periodTo;
        }

        //DBTのみをクリアする
        public void ClearDbtName() {
            foreach (KeyValuePair<int, List<ItemInfo>> kvp in _items) {
                List<ItemInfo> list = kvp.Value;
                for (int i = 0; i < list.Count; ++i) {
                    list[i].DebitCreditCdName = "";
                }
            }
        }

        /// <summary>
        /// Dictionaryの構造から、リスト用のオブジェクトに変換する
        /// </summary>
        public List<ItemInfo> GetDescList() {
            // The returned list is new, but its entries are the same ItemInfo instances held here,
            // so edits to them show up in this object too.
            List<ItemInfo> retList = new List<ItemInfo>();
            foreach (KeyValuePair<int, List<ItemInfo>> kvp in _items) {
                List<ItemInfo> list = kvp.Value;
                for (int i = 0; i < list.Count; ++i) {
                    retList.Add(list[i]);
                }
            }
            return retList;
        }

        public int GetItemCount() {
            int count = 0;
            foreach (KeyValuePair<int, List<ItemInfo>> kvp in _items) {
                List<ItemInfo> list = kvp.Value;
                count += list.Count;
            }
            return count;
        }

        public string PeriodTo {
            get { return _periodTo; }
        }

        public string PeriodFrom {
            get { return _periodFrom; }
        }

        /// <summary>
        /// For example, adding items with RefNo 3, 3 and 5 gives {3:[a,b], 5:[c]}, and GetItemCount
        /// then returns 3.
        /// </summary>
        public void AddDescItem(ItemInfo itm) {
            int refno = itm.RefNo;
            if (!_items.ContainsKey(refno)) {
                List<ItemInfo> itmList = new List<ItemInfo>();
                itmList.Add(itm);
                _items.Add(refno, itmList);
            } else {
                List<ItemInfo> itmList = _items[refno];
                itmList.Add(itm);
            }
        }

    }
}
