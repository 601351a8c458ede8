/*
 * Collects sampled double values for one output item and derives summary figures from them.
 * addValue, and the Value setter that clears the list and re-adds through it, keeps the running
 * minimum and maximum current and sets a changed flag. While that flag is set, Avg and Var
 * recompute through MathUtil. getHistogram builds an EvalHistogram over [min, max] and keeps it
 * for GetHistPntValueAt. It also records which value indices fell into each bin, so
 * GetHistToDataNoIndex can map a bin back to data positions. getHistogram must therefore run
 * before GetHistPntValueAt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeNor.utils;

namespace MelbeNor.beans.mc {
	/// <summary>
	/// 出力項目
	/// </summary>
	public class OutputItem : BaseItemInfo {
        private double _avg = 0;
        private double _var = 0;

        private double _maxVal = 0;
        private double _minVal = 0;
        /// <summary>
        /// Set by addValue and by the Value setter; Avg and Var recompute only while it is true.
        /// </summary>
        private bool _bValChg = false;

        private EvalHistogram _hist = null;
        private List<double> _value = new List<double>();

        // 分割数
        private int _divCount = 31;
        /// <summary>
        /// Maps a bin number returned by EvalHistogram.add to the indices in _value that landed in
        /// that bin; it is cleared and rebuilt on every getHistogram call.
        /// </summary>
        Dictionary<int, List<int>> _histToDataNoIdx = new Dictionary<int, List<int>>();

		public OutputItem( McItemInfo info , string title )
			: base( info , title ) {
		}

        /// <summary>
        /// 分割数
        /// </summary>
        public int DivideCount {
            get { return _divCount; }
            set {_divCount = value; }
        }
        
		public void ClearValues(){
			// Only the list is replaced, so MinValue and MaxValue keep their old values until the
			// next addValue. Because the list is then empty, that call reseeds both.
			_value = new List<double>();
		}

        /// <summary>
        /// 値の最小値を返す
        /// </summary>
        public double MinValue {
            get {  return _minVal; }
        }
        /// <summary>
        /// 値の最大値を返す
        /// </summary>
        public double MaxValue {
            get {  return _maxVal; }
        }

        /// <summary>
        /// 値
        /// </summary>
        public List<double> Value {
            get { return _value; }
            set {
                // Existing values are discarded first, so the first re-added value reseeds min and
                // max through addValue.
                _value.Clear();
                for (int i = 0; i < value.Count; i++) {
                    addValue(value[i]);
                }
                _bValChg = true;
            }
        }

        /// <summary>
        /// 値の登録
        /// </summary>
        /// <param name="val">登録する値</param>
        public void addValue(double val) {
            // The first value seeds both bounds. For example, adding 5, 2, 9 gives min 5 and max
            // 5, then min 2, then max 9.
            if (_value.Count == 0) {
                _maxVal = val;
                _minVal = val;
            } else {
                if (_maxVal < val) {
                    _maxVal = val;
                }
                if (_minVal > val) {
                    _minVal = val;
                }
            }
            _value.Add(val);
            _bValChg = true;
        }
        /// <summary>
        /// ヒストグラムデータを返す
        /// </summary>
        public EvalHistogram getHistogram(int divCnt) {
            // Bin edges come from the current min and max, so the histogram reflects every value
            // added so far.
            EvalHistogram hist = new EvalHistogram( _minVal , _maxVal ,divCnt, "#.000");

            _histToDataNoIdx.Clear();
            for (int i = 0; i < _value.Count; i++) {
                int seq = hist.add(_value[i]);
                // Only bins numbered above 0 are recorded; a value for which add returns 0 or less
                // gets no mapping entry.
                if (seq > 0) {
                    List<int> list = new List<int>();
                    if (_histToDataNoIdx.ContainsKey(seq)) {
                        list = _histToDataNoIdx[seq];
                    }
                    // Keeps each data index once per bin.
                    if (!list.Contains(i)) {
                        list.Add( i );
                    }
                    _histToDataNoIdx[seq] = list;
                }
            }
            _hist = hist;
            return hist;
        }
        public double GetHistPntValueAt(int idx) {
            // _hist is null until getHistogram has run at least once.
            return _hist.GetCenterValueAt( idx);
        }
        public List<int> GetHistToDataNoIndex(int histNo) {
            // An unknown bin gives a new empty list. A known bin gives the stored list itself, so
            // changes a caller makes to it alter the mapping.
            List<int> list = new List<int>();
            if (_histToDataNoIdx.ContainsKey(histNo)) {
                list = _histToDataNoIdx[histNo];
            }
            return list;
        }


        /// <summary>
        /// 平均値
        /// </summary>
        public double Avg {
            get {
                if (_bValChg) {
                    // Copies the list into an array because MathUtil.calAvg takes a double[].
                    int size = _value.Count;
                    double[] tmpDbls = new double[size];
                    for (int i = 0; i < size; i++) {
                        tmpDbls[i] = _value[i];
                    }
                    _avg = MathUtil.calAvg(tmpDbls);
                }
                return _avg;
            }
        }
        /// <summary>
        /// 分散
        /// </summary>
        public double Var {
            get {
                if (_bValChg) {
                    // Reads Avg first so the variance is taken around the mean of the same values.
                    double avg = Avg;
                    double[] tmpDbls = new double[_value.Count];
                    for (int i = 0; i < _value.Count; i++) {
                        tmpDbls[i] = _value[i];
                    }
                    _var = MathUtil.calVar(tmpDbls, avg);
                }
                return _var;
            }
        }

        /// <summary>
		/// 統計情報を計算
		/// </summary>
        private void calSta() {

        }

    }
}
