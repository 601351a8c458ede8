/*
 * Describes one simulation output cell by sheet id, row, column and name, and keeps the list of
 * computed values for it. The divide count defaults to 31. GetClone makes a copy whose value list
 * is a separate list.
 */
using System.Collections.Generic;

namespace MelbeNor.beans.mc
{
    public class McSimOutputDef
    {
        private string _shtId = "";
        private int _rowIdx = 0;
        private int _colIdx = 0;
        private string _name = "";
        private List<double> _values = new List<double>();	//計算結果値配列
        /// <summary>
        /// Stays 31 unless DivideCount is set; GetClone carries the current value over.
        /// </summary>
        private int        _divCnt = 31;

        /**
        * 出力項目定義のクラス
        * @param shtId シート識別ＩＤ
        * @param rowIdx 行インデックス
        * @param colIdx 列インデックス
        * @param name 名称
        */
        public McSimOutputDef(string shtId, int rowIdx, int colIdx, string name)
        {
            _shtId = shtId;
            _rowIdx = rowIdx;
            _colIdx = colIdx;
            _name = name;
        }

        /// <summary>
        /// Values are copied one by one into the new object's own list, so later adds to either
        /// list don't affect the other.
        /// </summary>
        public McSimOutputDef GetClone()
        {
            McSimOutputDef newItem = new McSimOutputDef(_shtId, _rowIdx, _colIdx, _name);
            newItem._divCnt = _divCnt;
            for (int cnt = 0; cnt < _values.Count; ++cnt)
            {
                newItem._values.Add(_values[cnt]);
            }
            return newItem;
        }

        public int DivideCount
        {
            get { return _divCnt; }
            set { _divCnt = value; }
        }

        public List<double> Values
        {
            get { return _values; }
            // The setter stores the given list itself, so the caller and this object then share
            // it.
            set { _values = value; }
        }

        public string SheetId
        {
            get { return _shtId; }
        }

        public int RowIndex
        {
            get { return _rowIdx; }
        }

        public int ColumnIndex
        {
            get { return _colIdx; }
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
