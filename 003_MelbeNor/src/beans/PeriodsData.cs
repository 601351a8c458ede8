/*
 * Keeps one project's financial-statement data as a dictionary from a period end key to a
 * PeriodItems set, which holds that period's account items and a tax rate. Each write path
 * (SumAccountItem, AddAccountItem, AddAccountItemCode, AddAccountItemName, SetItemUserName,
 * SetTaxRate) first checks whether the end key exists and, if not, creates a PeriodItems from the
 * given start and end keys. Once a period exists, none of these methods replaces its start key.
 * Reads (Find, ContainsItem, GetPeriodItems) return null or false for an unknown period instead of
 * throwing. Merge folds another instance in by summing values code by code.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    /// <summary>
    /// 決算書のデータ
    /// SHEETS用データの格納
    /// キー：会計期間（FROM）
    /// </summary>
    public class PeriodsData
    {
        /// <summary>
        /// Keyed by the period end value (PeriodTo), not by the start value the class summary
        /// mentions; every lookup and insert below uses the end key, and each key holds exactly one
        /// PeriodItems.
        /// </summary>
        private Dictionary<string, PeriodItems> _data = new Dictionary<string, PeriodItems>();
        // プロジェクト名
        private string _projName = "";
        //==============================
        // コンストラクタ
        //==============================
        public PeriodsData(string pjName)
        {
            // Only the project name is set here; the dictionary starts empty and fills through the
            // add, sum and set methods.
            _projName = pjName;
        }

        /// <summary>
        /// プロジェクト名を取得
        /// </summary>
        public string ProjectName
        {
            get { return _projName; }
        }

        /// <summary>
        /// 財務データの最大個数取得
        /// </summary>
        public int GetMaxCount()
        {
            int retVal = 0;

            // Counts distinct item codes across all periods through GetCodeList, not the items of
            // any one period: periods holding codes {A,B} and {B,C} give 3.
            List<string> codeList = GetCodeList();

            retVal = codeList.Count;

            return retVal;
        }
        /// <summary>
        /// 検索キー（決算書の終了年月）で財務データがあるかどうか
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool ContainsPeriod(string p)
        {
            // The key is matched exactly as stored; the period string is not normalised first.
            bool retVal = _data.ContainsKey(p);

            return retVal;
        }
        /// <summary>
        /// 指定した科目のデータを検索
        /// </summary>
        /// <param name="periodTo"></param>
        /// <param name="cd"></param>
        /// <returns></returns>
        public ItemInfo Find(string periodTo, string cd)
        {
            ItemInfo retVal = null;

            // 決算期年月（終了年月）キーの有無を確認
            if (_data.ContainsKey(periodTo))
            {
                // 指定した決算期のデータを取得
                PeriodItems pItems = GetPeriodItems(periodTo);
               
                // A code without a slash is looked up with a "/00" suffix, so "100" becomes
                // "100/00" while "100/01" is passed through unchanged; ContainsItem does not do
                // this, so its callers must build the full code themselves.
                int pos = cd.IndexOf("/");
                string cdFull = cd;
                if (pos < 0) 
                {
                    cdFull += "/00";
                }
                // 科目データを取得
                retVal = pItems.GetAccountItem(cdFull);
            }
            // 現在存在しない場合はnullが帰る
            return retVal;
        }

        /// <summary>
        /// データのマージ
        /// </summary>
        /// <param name="pd"></param>
        public void Merge(PeriodsData pd)
        {
            // PeriodsDataの格納されている決算期を取得
            List<string> periods = pd.GetPeriodList();
            // Periods come from GetPeriodList, so they are visited in sorted key order, and each
            // GetPeriodItems call uses a key taken from pd itself and so finds a set.
            for (int i = 0; i < periods.Count; i++)
            {
                // 決算期ごとに、貸借対照表損益計算書のデータを取り出す
                PeriodItems pi = pd.GetPeriodItems(periods[i]);
                List<string> codes = pi.ListItemCode();
                // Each value goes through SumAccountItem: a period missing here is created with
                // the source's start key, while an existing period keeps its own start key and
                // only the amounts are combined.
                for (int j = 0; j < codes.Count; j++)
                {
                    // マージ処理
                    double val = pi.GetAccountItemValue(codes[j]);
                    // 同じ勘定科目がある場合は、値を合計減算する
                    // 勘定科目が存在しない場合は新規追加
                    SumAccountItem(pi.PeriodFrom, periods[i],codes[j],val);
                }
            }
        }
        /// <summary>
        /// 項目を削除する（任意の仕訳を指定して修正する際に使用する）
        /// </summary>
        /// <param name="periodTo"></param>
        /// <param name="cd"></param>
        public void RemoveItem(string periodTo, string cd)
        {
            // 格納データーに、指定した決算書の決算年月がない場合は何もしない
            if (!_data.ContainsKey(periodTo))
            {
                // An unknown period is ignored, so removal never creates an empty period entry.
                return;
            }
            PeriodItems pis = _data[periodTo];
            pis.RemoveItem(cd);
        }
        /// <summary>
        /// ユーザー名の更新
        /// </summary>
        /// <param name="itemCode"></param>
        /// <param name="userName"></param>
        public void SetItemUserName(string periodFrom, string periodTo, string itemCode, string userName)
        {
            // 決算書が辞書にない場合には、新規作成
            if (!_data.ContainsKey(periodTo))
            {
                // For a period not yet stored, a zero-valued item with this code is added first,
                // which creates the period, so the index on the next statement always finds a
                // PeriodItems under periodTo.
                AddAccountItemCode(periodFrom, periodTo, itemCode, 0);
            }

            PeriodItems pis = _data[periodTo];
            // 同じ科目コードの場合に科目情報のユーザー名称を更新
            pis.SetItemUserName(itemCode, userName);
        }
        /// <summary>
        /// 金額の更新
        /// </summary>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="itemCode"></param>
        /// <param name="itemVal"></param>
        public void SumAccountItem(string periodFrom, string periodTo, string itemCode, double itemVal)
        {
            // 決算書が辞書にない場合には、新規作成
            if (!_data.ContainsKey(periodTo))
            {
                // A new period is created with this item's value as its starting amount, and the
                // method returns so that the amount is not added a second time.
                AddAccountItemCode(periodFrom, periodTo, itemCode, itemVal);
                return;
            }
            // The key is known to exist here, so the direct index cannot raise
            // KeyNotFoundException.
            PeriodItems pis = _data[periodTo];
            // 同じ科目の場合に科目情報の金額を加算
            pis.SumAccountItemValue(itemCode, itemVal);
        }
        /// <summary>
        /// 金額の更新
        /// </summary>
        /// <param name="itm"></param>
        public void SumAccountItem(ItemInfo itm)
        {
            // 決算書が辞書にない場合には、新規作成
            if (!_data.ContainsKey(itm.PeriodTo))
            {
                // AddAccountItem creates the period and stores itm; returning here keeps the same
                // item from then also being summed into itself.
                AddAccountItem(itm);
                return;
            }
            PeriodItems pis = _data[itm.PeriodTo];
            // 同じ科目の場合に科目情報の金額を加算
            pis.SumAccountItem(itm);
        }
        /// <summary>
        /// 財務データ追加
        /// </summary>
        /// <param name="itm"></param>
        public void AddAccountItem(ItemInfo itm)
        {
            // 決算書が辞書にない場合には、新規作成
            if (!_data.ContainsKey(itm.PeriodTo))
            {
                // The new set takes its start and end from the item; when the period already
                // exists, the item's PeriodFrom is not compared with the stored one.
                PeriodItems pis = new PeriodItems(itm.PeriodFrom, itm.PeriodTo);
                _data.Add(itm.PeriodTo, pis);
            }
            // Unlike SumAccountItem(ItemInfo), this path always calls SetAccountItem, even for an
            // existing period, and never the summing call.
            PeriodItems pts = _data[itm.PeriodTo];

            // 科目追加
            pts.SetAccountItem(itm);
        }

        /// <summary>
        /// 科目追加
        /// </summary>
        /// <param name="periodTo"></param>
        /// <param name="itemCode"></param>
        /// <param name="itemVal"></param>
        public void AddAccountItemCode(string periodFrom, string periodTo, string itemCode, double itemVal)
        {
            // 決算書が辞書にない場合には、新規作成
            if (!_data.ContainsKey(periodTo))
            {
                // A new period gets its value through SetAccountItemValue, while an existing one
                // goes through SumAccountItemValue; per the comment below, two calls of 100 for
                // the same code in a new period therefore end at 200.
                PeriodItems pis = new PeriodItems(periodFrom, periodTo);
                pis.SetAccountItemValue(itemCode, itemVal);
                _data.Add(periodTo, pis);
            }
            else
            {
                PeriodItems pis = _data[periodTo];
                // 科目が辞書にない場合は、新規作成し、
                // あればその勘定科目に対して金額を加算
                pis.SumAccountItemValue(itemCode, itemVal);
            }
        }
        /// <summary>
        /// 科目名称追加
        /// </summary>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="itemCode"></param>
        /// <param name="itemNm"></param>
        public void AddAccountItemName(string periodFrom, string periodTo, string itemCode, string itemNm)
        {
            // 決算書が辞書にない場合には、新規作成
            if (!_data.ContainsKey(periodTo))
            {
                // New and existing periods both use SetAccountItemName; the branches differ only
                // in whether the container is created first.
                PeriodItems pis = new PeriodItems(periodFrom, periodTo);
                pis.SetAccountItemName(itemCode, itemNm);
                _data.Add(periodTo, pis);
            }
            else
            {
                PeriodItems pis = _data[periodTo];
                // 科目が辞書にない場合は、新規作成し、
                // あればその勘定科目に対して名称を入れ替える
                pis.SetAccountItemName(itemCode, itemNm);
            }
        }

        /// <summary>
        /// 実効税率申請処理（決算期毎に実行する）
        /// </summary>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="rate"></param>
        public void SetTaxRate(string periodFrom, string periodTo, double rate)
        {
            // 決算書が辞書にない場合には、新規作成
            if (!_data.ContainsKey(periodTo))
            {
                // 決算書情報
                PeriodItems pis = new PeriodItems(periodFrom, periodTo);

                // 指定した実行税率を格納
                pis.TaxRate = rate;

                // The period is created only to hold the rate; this path adds no item code.
                _data.Add(periodTo, pis);
            }
            else
            {
                // An existing period's rate is overwritten, not combined, and its items are left
                // untouched.
                PeriodItems pis = _data[periodTo];

                // 指定した実行税率を格納
                pis.TaxRate = rate;
            }
        }
        /// <summary>
        /// 項目検索
        /// </summary>
        /// <param name="periodTo"></param>
        /// <param name="cd"></param>
        /// <returns></returns>
        public bool ContainsItem(string periodTo, string cd)
        {
            bool retVal = false;
            // 決算書が辞書にある場合のみ検索
            if (_data.ContainsKey(periodTo))
            {
                PeriodItems pis = _data[periodTo];
                // 科目コードに未入力の場合があるため、科目の検索はcdパラメーター側で組み上げるように修正
                // 決算書にそのcdパラメーターの科目がいれば、存在
                ItemInfo ii = pis.GetAccountItem(cd);
                // cd is passed as given; a null from GetAccountItem counts as absent, and an
                // unknown period also yields false.
                if (ii != null)
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 決算書取得
        /// </summary>
        /// <param name="period"></param>
        /// <returns></returns>
        public PeriodItems GetPeriodItems(string period)
        {
            // Returns null for a missing period instead of throwing; Find calls it only after
            // checking the key, and Merge only with keys taken from the same instance, so neither
            // of them receives null.
            PeriodItems retVal = null;

            if (_data.ContainsKey(period))
            {
                retVal = _data[period];
            }
            return retVal;
        }

        /// <summary>
        /// 決算期間ペアを取得(キー:決算期間終了年月、値:決算期間開始年月)
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetPeriodRanges()
        {
            // A fresh dictionary is built, so a caller may change it without affecting _data; each
            // end key maps to the start key stored in its PeriodItems.
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            foreach (KeyValuePair<string, PeriodItems> kvp in _data)
            {
                string toDate = kvp.Key;
                PeriodItems pi = kvp.Value;

                if (!retVal.ContainsKey(toDate))
                {
                    retVal.Add(toDate, pi.PeriodFrom);
                }
            }

            return retVal;
        }

        /// <summary>
        /// 決算期リスト
        /// </summary>
        /// <returns></returns>
        public List<string> GetPeriodList()
        {
            List<string> retVal = new List<string>();
            foreach (KeyValuePair<string, PeriodItems> kvp in _data)
            {
                retVal.Add(kvp.Key);
            }
            // The default string comparer orders the keys; this matches time order only when every
            // key uses the same fixed-width format.
            retVal.Sort();
            return retVal;
        }
        /// <summary>
        /// 財務データの科目リストを取得する
        /// </summary>
        /// <returns></returns>
        public List<string> GetCodeList()
        {
            List<string> retVal = new List<string>();
            // work only records codes already seen; retVal keeps first-occurrence order, so
            // periods enumerated as [X,Y] then [Y,Z] give [X,Y,Z].
            Dictionary<string, string> work = new Dictionary<string, string>();
            foreach (KeyValuePair<string, PeriodItems> kvp in _data)
            {
                List<string> cds = kvp.Value.ListItemCode();
                for (int i = 0; i < cds.Count; i++)
                {
                    if (!work.ContainsKey(cds[i]))
                    {
                        retVal.Add(cds[i]);
                        work.Add(cds[i], "");
                    }
                }
            }
            return retVal;
        }
    }
}
