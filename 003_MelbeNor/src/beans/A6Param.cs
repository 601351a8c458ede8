/*
 * Holds one item of the a6 sheet: its row and item numbers, name, description, schedule group,
 * linked check-box name, and three parallel lists of doubles. The lists hold the current values,
 * the values captured when editing began, and the values the user keyed in. Callers fill each list
 * with its add method and overwrite entries by index. IsValueChanged tests screen input against
 * the current values. ResetValues copies the start values over the other two lists and clears the
 * key-in flag. The string properties store null as an empty string.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    /// <summary>
    /// a6シートの1項目を管理するするクラス
    /// </summary>
    public class A6Param
    {
        /// <summary>
        /// パラメタクラス 行番号
        /// </summary>
        private int _rowNo = 0;
        /// <summary>
        /// パラメタクラス 項目名
        /// </summary>
        private string _paramName = "";
        /// <summary>
        /// パラメタクラス 説明
        /// </summary>
        private string _desc = "";
        /// <summary>
        /// パラメタクラス スケジュールのグループID
        /// </summary>
        private string _scheduleGrp = "";
        /// <summary>
        /// パラメタクラス 値一覧
        /// </summary>
        private List<double> _values = new List<double>();
        /// <summary>
        /// 編集開始時の入力値
        /// </summary>
        private List<double> _orgValues = new List<double>();
        /// <summary>
        /// ユーザの入力値
        /// </summary>
        private List<double> _keyInValues = new List<double>();

        /// <summary>
        /// Plain storage behind ItemNo; like _a6No and _chkStatus, no method of this class reads
        /// it.
        /// </summary>
        private int _itemNo = 0;

        private int _a6No = 0;

        private string _checkBoxName = "";

        private int _chkStatus = 0;

        /// <summary>
        /// Starts at -1, which lies outside the zero-based range A6NoRow documents, so a value
        /// below 0 shows the row was never set.
        /// </summary>
        private int _a6NoRow = -1;

        /// <summary>
        /// Kept as an int rather than a bool; ResetValues sets it back to 0, and otherwise only the
        /// IsKeyInputedValue setter changes it.
        /// </summary>
        private int _isKeyInputed = 0;

        public int RowNo
        {
            get
            {
                return _rowNo;
            }
            set
            {
                _rowNo = value;
            }
        }

        public int ItemNo
        {
            get
            {
                return _itemNo;
            }
            set
            {
                _itemNo = value;
            }
        }

        public int A6No
        {
            get
            {
                return _a6No;
            }
            set
            {
                _a6No = value;
            }
        }

        public string ParamName
        {
            get
            {
                return _paramName;
            }
            set
            {
                // Null becomes an empty string here and in the Description, ScheduleGroup and
                // CheckBoxName setters, and every string field starts as an empty string, so these
                // getters never return null.
                if (value == null)
                {
                    _paramName = "";
                    return;
                }
                _paramName = value;
            }
        }

        public string Description
        {
            get
            {
                return _desc;
            }
            set
            {
                if (value == null)
                {
                    _desc = "";
                    return;
                }
                _desc = value;
            }
        }
        
        /// <summary>
        /// スケジュールのグループID
        /// </summary>
        public string ScheduleGroup
        {
            get
            {
                return _scheduleGrp;
            }
            set
            {
                if (value == null)
                {
                    _scheduleGrp = "";
                    return;
                }
                _scheduleGrp = value;
            }
        }

        public int CheckStatus
        {
            get
            {
                return _chkStatus;
            }
            set
            {
                _chkStatus = value;
            }
        }

        public int IsKeyInputedValue
        {
            get
            {
                return _isKeyInputed;
            }
            set
            {
                _isKeyInputed = value;
            }
        }
        /// <summary>
        /// 値を追加する。
        /// </summary>
        /// <param name="d"></param>
        public void addValue(double d)
        {
            // Appends at the end of the list; SetValueAt can only overwrite positions already
            // added this way.
            _values.Add(d);
        }
        /// <summary>
        /// 値一覧を返却する
        /// </summary>
        /// <returns></returns>
        public List<double> GetValues()
        {
            // Returns the live list rather than a copy, so a caller's Add, Clear or element writes
            // change this object's current values; GetOrgValues and GetKeyInValues behave the
            // same.
            return _values;
        }

        /// <summary>
        /// 指定した添え字の値を上書きする
        /// </summary>
        /// <param name="i">添え字</param>
        /// <param name="val">与える値</param>
        public void SetValueAt(int i, double val)
        {
            // The index must be below the list's current count, or List throws
            // ArgumentOutOfRangeException; the list never grows here.
            _values[i] = val;
        }
        /// <summary>
        /// 値を追加する。
        /// </summary>
        /// <param name="d"></param>
        public void addOrgValue(double d)
        {
            _orgValues.Add(d);
        }
        /// <summary>
        /// 値一覧を返却する
        /// </summary>
        /// <returns></returns>
        public List<double> GetOrgValues()
        {
            return _orgValues;
        }

        /// <summary>
        /// 指定した添え字の値を上書きする
        /// </summary>
        /// <param name="i">添え字</param>
        /// <param name="val">与える値</param>
        public void SetOrgValueAt(int i, double val)
        {
            // Overwriting a start value changes what a later ResetValues restores into both other
            // lists.
            _orgValues[i] = val;
        }

        /// <summary>
        /// 値を追加する。
        /// </summary>
        /// <param name="d"></param>
        public void addKeyInValue(double d)
        {
            _keyInValues.Add(d);
        }
        /// <summary>
        /// 値一覧を返却する
        /// </summary>
        /// <returns></returns>
        public List<double> GetKeyInValues()
        {
            return _keyInValues;
        }

        /// <summary>
        /// 指定した添え字の値を上書きする
        /// </summary>
        /// <param name="i">添え字</param>
        /// <param name="val">与える値</param>
        public void SetKeyInValueAt(int i, double val)
        {
            _keyInValues[i] = val;
        }


        /// <summary>
        /// 連動するCheckBoxの名称を取得/設定
        /// </summary>
        public string CheckBoxName
        {
            get
            {
                return _checkBoxName;
            }
            set
            {
                if (value == null)
                {
                    _checkBoxName = "";
                    return;
                }
                _checkBoxName = value;
            }
        }

        /// <summary>
        /// 与えられた値群のうち1パラメータでも更新されていたらtrue
        /// </summary>
        /// <param name="destVal">入力値</param>
        /// <returns></returns>
        public bool IsValueChanged(string[] destVal)
        {
            bool isChanged = false;
            // The loop stops at the first difference, so destVal must hold at least as many
            // entries as _values; extra entries are ignored, and an empty entry counts as
            // unchanged, so an all-empty array returns false.
            for (int i = 0; i < _values.Count && !isChanged; i++)
            {
                if (destVal[i].Length > 0)
                {
                    // The comparison is textual against double.ToString() in the current culture:
                    // with a value of 1.5, an input of "1.5" is unchanged but "1.50" counts as
                    // changed though numerically equal.
                    if (!destVal[i].Equals(_values[i].ToString()))
                    {
                        isChanged = true;
                    }
                }
            }
            return isChanged;
        }

        /// <summary>
        /// もとのシートにパラメータを書き戻す。
        /// </summary>
        /// <remarks>
        /// 数値変更系のボタンが選択された場合に、アクションが実行され、
        /// 一旦シートにパラメータが記入され、かつそのパラメタへのリンクが
        /// 数式で記入されているので退避しておいた元の値に戻して永続された
        /// 数式を元の値に戻さなければいけない。
        /// </remarks>
        public void ResetValues()
        {
            // Driven by the count of start values, so _values and _keyInValues must each hold at
            // least that many entries; any entries past that count are left as they are.
            for (int i = 0; i < _orgValues.Count; i++)
            {
                _values[i] = _orgValues[i];
                _keyInValues[i] = _orgValues[i];
            }
            // Clearing the flag after the copy marks the item as having no keyed input, matching
            // the restored lists.
            _isKeyInputed = 0;
        }

        /// <summary>
        /// a6シートの行番号をセットする
        /// １行目が０、２行目が１ ・・・
        /// </summary>
        public int A6NoRow
        {
            get { return _a6NoRow; }
            set { _a6NoRow = value; }
        }
    }
}
