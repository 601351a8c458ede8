/*
 * Groups ItemInfo entries into PeriodDescItems keyed by each item's PeriodTo value. Lookups for a
 * missing period give back an empty list from FindByPeriod but null from GetPeriodDescItems.
 * Totals and clearing go through every group in turn. The project name is set once in the
 * constructor and can only be read afterward.
 */
using System.Collections.Generic;

namespace MelbeNor.beans
{
    /// <summary>
    /// 期間と集計記述とを結びつける用途のデータ
    /// </summary>
    public class PeriodsDescData
    {
        /// <summary>
        /// The key is PeriodTo, and it is compared exactly, with case sensitivity, using the
        /// default string comparer.
        /// </summary>
        private Dictionary<string, PeriodDescItems> _data = new Dictionary<string, PeriodDescItems>();
        private string _projName = "";

        public PeriodsDescData(string pjName)
        {
            _projName = pjName;
        }

        public string ProjectName
        {
            get
            {
                return _projName;
            }
        }

        /// <summary>
        /// データのセルの位置の情報をクリアする
        /// </summary>
        public void ClearDbtName()
        {
            foreach (
                KeyValuePair<string, PeriodDescItems> itm
                in _data)
            {
                PeriodDescItems pitms = itm.Value;
                // This clears the data held by each group, but the groups themselves stay in the
                // dictionary.
                pitms.ClearDbtName();
            }
        }

        public List<ItemInfo> FindByPeriod(string period)
        {
            // A new empty list is returned when the period is absent, so callers never receive
            // null from this method.
            List<ItemInfo> ls = new List<ItemInfo>();
            if (_data.ContainsKey(period))
            {
                PeriodDescItems pitms = _data[period];
                if (pitms != null)
                {
                    ls = pitms.GetDescList();
                }
            }
            return ls;
        }

        public int GetTotalCount()
        {
            int ret = 0;
            foreach (
                KeyValuePair<string, PeriodDescItems> itm
                in _data)
            {
                PeriodDescItems pitms = itm.Value;
                int iCnt = pitms.GetItemCount();
                // For example, two groups holding 3 and 2 items give a total of 5.
                ret += iCnt;
            }
            return ret;
        }

        /// <summary>
        /// 指定の期間情報・集計記述情報を持つデータを追加する
        /// </summary>
        /// <param name="itm"></param>
        public void AddDescItem(ItemInfo itm)
        {
            if (!_data.ContainsKey(itm.PeriodTo))
            {
                // The group's PeriodFrom is taken from the first item that has this PeriodTo.
                // Later items with a different PeriodFrom join the same group without changing it.
                PeriodDescItems peItems = new PeriodDescItems(itm.PeriodFrom, itm.PeriodTo);
                _data.Add(itm.PeriodTo, peItems);
            }
            PeriodDescItems pitms = _data[itm.PeriodTo];
            pitms.AddDescItem(itm);
        }

        /// <summary>
        /// 指定の期マークのPeriodDescItemsを取得する
        /// </summary>
        /// <param name="period"></param>
        /// <returns></returns>
        public PeriodDescItems GetPeriodDescItems(string period)
        {
            // The result stays null when the period has no group, unlike FindByPeriod, which
            // returns an empty list.
            PeriodDescItems itms = null;
            if (_data.ContainsKey(period))
            {
                itms = _data[period];
            }
            return itms;
        }
    }
}
