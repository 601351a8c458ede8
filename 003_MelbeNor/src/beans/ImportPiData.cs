/*
 * Holds one period's imported items in insertion order, plus a lookup by FQ code, together with
 * the period's start and end year-month.
 */
using System.Collections.Generic;

namespace MelbeNor.beans
{
    /// <summary>
    /// 期間取込情報
    /// </summary>
    public class ImportPiData
    {
        private string _fromYm = "";
		/// <summary>
		/// Unlike _fromYm, this starts as null until it is set.
		/// </summary>
		private string _toYm;
		private List<FqItemData> _items = new List<FqItemData>();
		private Dictionary<string, FqItemData> _itemMap = new Dictionary<string, FqItemData>();

		/// <summary>
		/// 取込項目一覧を取得します
		/// </summary>
		/// <returns></returns>
		public List<FqItemData> GetItems()
		{
			return _items;
		}

		/// <summary>
		/// アイテムの統合処理を行います
		/// </summary>
		public void MergeItemWithItemCode()
		{
			// This is a pairwise merge: for each valid item, every later valid item with the same
			// ItemCode adds its Value in and is disposed. Three "A" items of 10, 20 and 5 leave
			// the first at 35.
			for (int i = 0; i < _items.Count - 1; i++)
			{
				if (_items[i].IsValid == false)
				{
					continue;
				}
				for (int j = i + 1; j < _items.Count; j++)
				{
					if (_items[j].IsValid == false)
					{
						continue;
					}
					if (_items[j].ItemCode.Equals(_items[i].ItemCode))
					{
						_items[i].Value = _items[i].Value + _items[j].Value;
						_items[j].DisposeItem();
					}
				}
			}
		}


		/// <summary>
		/// 決算期を取得します
		/// </summary>
		/// <param name="fqCd">FQの採番コード</param>
		/// <returns>決算期情報</returns>
		public FqItemData GetItem(string fqCd)
		{
			// Returns null when no item has that code.
			FqItemData fqItem = null;
			
			if (_itemMap.ContainsKey(fqCd))
			{
				fqItem = _itemMap[fqCd];
			}

			return fqItem;
		}

		/// <summary>
		/// 取込開始期年月
		/// </summary>
		public string FromYm
		{
			get
			{
				return _fromYm;
			}
			set
			{
				_fromYm = value;
			}
		}

		/// <summary>
		/// 取込終了年月
		/// </summary>
		public string ToYm
		{
			get
			{
				return _toYm;
			}
			set
			{
				_toYm = value;
			}
		}

		/// <summary>
		/// 拡張項目を追加します
		/// </summary>
		/// <param name="item">取込指示子</param>
		public void AddItem(FqItemData item)
		{
			_items.Add(item);
			// FqCode must be unique within a period, because Dictionary.Add throws on a repeat,
			// and by then the item is already in _items.
			_itemMap.Add(item.FqCode, item);
		}
	}
}
