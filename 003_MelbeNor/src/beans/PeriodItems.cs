/*
 * Holds one period's account items in a dictionary keyed "ItemCd/SubCd", with the period bounds
 * fixed at construction and a settable tax rate. Methods that take a string code first pass it
 * through AdjustCode, so "4110" and "4110/00" reach the same entry. Methods that take an ItemInfo
 * build the key from its own ItemCd and SubCd. SetAccountItem keeps the first item stored for a
 * key, the Sum methods add to it, and the value setters create an entry with an empty name when
 * the key is missing.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    public class PeriodItems
    {
        /// <summary>
        /// Each key is ItemCd + "/" + SubCd and maps to one ItemInfo.
        /// </summary>
        private Dictionary<string, ItemInfo> _items = new Dictionary<string, ItemInfo>();

        private double _taxRate = 0d;

        private string _periodTo = "";

        private string _periodFrom = "";

        public PeriodItems(string periodFrom, string periodTo) {
            _periodFrom = periodFrom;
            _periodTo = periodTo;
        }

        public string PeriodTo
        {
            get
            {
                return _periodTo;
            }
        }

        public string PeriodFrom
        {
            get
            {
                return _periodFrom;
            }
        }

        public double TaxRate
        {
            get { return _taxRate; }
            set { _taxRate = value; }
        }


        /// <summary>
        /// ターゲットを含まないアイテム情報を取得
        /// </summary>
        /// <param name="targetItems"></param>
        /// <returns></returns>
        public PeriodItems GetDiffItems(PeriodItems targetItems)
        {
            // The result copies only the period bounds, so its TaxRate stays 0. Its entries are
            // the same ItemInfo objects, not copies, and only key presence in targetItems is
            // compared, never values.
            PeriodItems diffItms = new PeriodItems(_periodFrom, _periodTo);

            foreach (string key in _items.Keys)
            {
                if (!targetItems._items.ContainsKey(key))
                {
                    diffItms.SetAccountItem(_items[key]);
                }
            }

            return diffItms;
        }

        public void SetAccountItem(ItemInfo itm)
        {
            string code = itm.ItemCd + "/" + itm.SubCd;

            // On a duplicate key the existing item is kept and the new one is dropped;
            // SumAccountItem is the merging variant.
            if (!_items.ContainsKey(code))
            {
                _items.Add(code, itm);
            }
        }

        /// <summary>
        /// コードを指定して行削除
        /// </summary>
        /// <param name="cd"></param>
        public void RemoveItem(string cd)
        {
            string code = AdjustCode(cd);

            if (_items.ContainsKey(code))
            {
                _items.Remove(code);
            }
        }

        public void SetAccountItemName(string code, string name)
        {
            int idx = code.IndexOf("/");


            // Splits at the first "/" only when it is past position 0; with no slash, ItemCd is
            // the whole code and SubCd defaults to "00", while the dictionary key stays the code
            // exactly as passed.
            string itemCd = code;
            string subCd = "00";

            if (idx > 0)
            {
                itemCd = code.Substring(0, idx);
                subCd = code.Substring(idx + 1);
            } 

            if (!_items.ContainsKey(code))
            {
                ItemInfo iinfo = new ItemInfo();

                iinfo.ItemName = name;
                iinfo.ItemCd = itemCd;
                iinfo.SubCd = subCd;

                _items.Add(code, iinfo);
            }
            else
            {
                _items[code].ItemName = name;
            }
        }

        private string AdjustCode(string cd)
        {
            int idx = cd.IndexOf("/");

            string code = cd;

            // Only codes without a slash get "/00", so "4110" becomes "4110/00" while "4110/01" is
            // returned unchanged.
            if (idx < 0)
            {
                code = cd + "/00";
            }

            return code;
        }

        public void SetItemUserName(string itemCode, string userName)
        {
            string code = AdjustCode(itemCode);

            if (_items.ContainsKey(code))
            {
                ItemInfo info = _items[code];

                info.UserName = userName;                    
            } 
        }

        public ItemInfo GetAccountItem(string cd)
        {
            string code = AdjustCode(cd);

            if (_items.ContainsKey(code))
            {
                return _items[code];
            }
            return null;
        }

        public string GetAccountItemName(string code)
        {
            string acd = AdjustCode(code);

            if (_items.ContainsKey(acd))
            {
                return _items[acd].ItemName;
            }
            return null;
        }

        public void SumAccountItem(ItemInfo itm)
        {
            string code = itm.ItemCd + "/" + itm.SubCd;

            // A new key stores the passed object itself, so later sums into that key add to that
            // object's ItemValue.
            if (!_items.ContainsKey(code))
            {
                _items.Add(code, itm);
                return;
            }

            ItemInfo info = _items[code];

            info.ItemValue += itm.ItemValue;
        }

        public void SumAccountItemValue(string code, double val)
        {
            string code2 = AdjustCode(code);

            if (_items.ContainsKey(code2))
            {
                _items[code2].ItemValue += val;
                return;
            }
            // code2 is already in "cd/sub" form, so SetAccountItemName stores it under that exact
            // key with an empty name and the next line finds it.
            SetAccountItemName(code2, "");
            _items[code2].ItemValue += val;

        }

        public void SetAccountItemValue(string code, double val)
        {
            string code2 = AdjustCode(code);


            if (_items.ContainsKey(code2))
            {
                _items[code2].ItemValue = val;
                return;
            }
            SetAccountItemName(code2, "");
            _items[code2].ItemValue = val;
        }

        public double GetAccountItemValue(string code)
        {
            // A missing code reads as 0 rather than failing, so absent items count as zero in
            // totals.
            double val = 0d;
            string code2 = AdjustCode(code);

            if (_items.ContainsKey(code2))
            {
                val = _items[code2].ItemValue;
            }

            return val;
        }

        public List<string> ListItemCode()
        {
            List<string> retLst = new List<string>();

            foreach (KeyValuePair<string, ItemInfo> kvp in _items)
            {
                retLst.Add(kvp.Key);                
            }

            return retLst;
        }

        public List<string> GetOrderdItemCodes()
        {
            List<string> cds = new List<string>();

            foreach (KeyValuePair<string, ItemInfo> kvp in _items)
            {
                // Prefixes each key with ExportSeq padded to six digits so that a string sort
                // orders by sequence, with the key breaking ties; seq 12 and key "4110/00" give
                // "000012/4110/00".
                string key = kvp.Value.ExportSeq.ToString("000000") + "/" + kvp.Key;

                cds.Add(key);
            }

            cds.Sort();

            List<string> itmCds = new List<string>();

            for (int i = 0; i < cds.Count; i++)
            {
                // The first "/" is the one added above, so cutting there turns "000012/4110/00"
                // back into "4110/00".
                int idx = cds[i].IndexOf("/");
                string code = cds[i].Substring(idx + 1);

                itmCds.Add(code);                
            }

            return itmCds;
        }

        
    }
}
