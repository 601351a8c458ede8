/*
 * Counts double values into bins between a minimum and maximum, keeping a count per bin keyed by
 * its formatted centre. The constructor fills three parallel bound and centre lists through
 * SetDivArea; a range crossing zero gets negative bins built downward, then a bin centred on zero,
 * then positive bins upward, so list order is not ascending. add picks a value's bin, updates the
 * Hashtable and returns an index that GetCenterValueAt maps back to the centre.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MelbeNor.beans.mc
{
    public class EvalHistogram
    {
        int _totalCount = 0;
        double _minValue;
        double _maxValue;
        int _divCnt = 1;
        /// <summary>
        /// Maps each centre string made with _fmt to a boxed int count; centres that format alike
        /// share one entry.
        /// </summary>
        Hashtable _hist = new Hashtable();
        string _fmt = "#.00";

        /// <summary>
        /// Entry i of each list describes the same bin, so every insert or removal must touch all
        /// three lists together.
        /// </summary>
        List<double> _divAreaMin = new List<double>();
        List<double> _divAreaMax = new List<double>();
        List<double> _divAreaCenter = new List<double>();     

        public EvalHistogram(
            double minVal, 
            double maxVal, 
            int divCnt, 
            string fmt = "#.00")
        {
            _minValue = minVal;
            _maxValue = maxVal;
            _divCnt = divCnt;
            _fmt = fmt;

            double divSpan = (_maxValue - _minValue) / _divCnt;

            if( (_minValue * _maxValue) >= 0 ){

                SetDivArea(_minValue, _maxValue, divSpan , true);
           
            }
            else
            {                

                // With -5 to 5 and 4 divisions (span 2.5) this adds [-3.75,-1.25) and a clamped
                // [-5,-3.75), then the zero bin [-1.25,1.25) and positive bins [1.25,3.75) and
                // [3.75,5], five in all.
                SetDivArea(_minValue, -divSpan / 2, divSpan ,false);

                _divAreaMin.Add(-divSpan / 2);
                _divAreaMax.Add(divSpan / 2);
                _divAreaCenter.Add(0);
                
                SetDivArea(divSpan / 2, _maxValue, divSpan, true);
                
            }

            for( int i = 0; i < _divAreaCenter.Count; i++ ){
                // Centres are rounded to the three decimals of the histogram keys ("#.000").
                _divAreaCenter[i] = Math.Round(_divAreaCenter[i], 3);
            }

        }

        /// <summary>
        /// Appends bins of width divSpan from minVal upward when minToMaxFlg is true, or from
        /// maxVal downward otherwise, then clamps the last bin to the range end; equal bounds give
        /// one zero-width bin.
        /// </summary>
        private void SetDivArea(double minVal, double maxVal, double divSpan, bool minToMaxFlg)
        {

            if( minVal == maxVal ){
                _divAreaMin.Add(minVal);
                _divAreaMax.Add(maxVal);
                _divAreaCenter.Add(minVal);
                return;
            }

            double startVal = minVal;
            double preVal = minVal;

            if( minToMaxFlg == false )
            {
                startVal = maxVal;
                preVal = maxVal;
            }

            if (minToMaxFlg)
            {

                while (startVal < maxVal)
                {
                    startVal += divSpan;
                    _divAreaMin.Add(preVal);
                    _divAreaMax.Add(startVal);
                    _divAreaCenter.Add((startVal + preVal) / 2);
                    preVal = startVal;
                }
            }
            else
            {
                // Adds nothing when the start is not above minVal, e.g. -1 to 9 with 4 divisions
                // starts this side at -1.25.
                while (preVal > minVal)
                {
                    preVal -= divSpan;
                    _divAreaMin.Add(preVal);
                    _divAreaMax.Add(startVal);
                    _divAreaCenter.Add((startVal + preVal) / 2);
                    startVal = preVal;
                }

            }

            // ------- 最終列の表示最小、最大調整 ------------
            if (_divAreaMax.Count > 0)
            {
                // This is the last bin of the whole list, which is the one this call just added
                // when its loop ran.
                int lastIdx = _divAreaMax.Count - 1;
                // 最大値が求めた最大値より大きかったら調整（調整処理は値を書き換えると、添字が一致しなくなる場合があるので、注意する）
                if (minToMaxFlg && (_divAreaMax[lastIdx]) > maxVal)
                {
                    _divAreaMax[lastIdx] = maxVal;
                    _divAreaCenter[lastIdx] = ( _divAreaMax[lastIdx] + _divAreaMin[lastIdx] )  / 2;
                }

                if ( minToMaxFlg == false && ( _divAreaMin[lastIdx] < minVal ))
                {
                    _divAreaMin[lastIdx] = minVal;
                    _divAreaCenter[lastIdx] = (_divAreaMax[lastIdx] + _divAreaMin[lastIdx]) / 2;
                }

                // 列幅の小さい列が出来た場合は前の列と一つにして調整する
                double offset = _divAreaMax[lastIdx] - _divAreaMin[lastIdx];
                double chkSpan = divSpan * 0.5;
                // E.g. -1 to 9, 4 divisions: the top bin clamps to [8.75,9], width 0.25 below
                // 1.25, so it is dropped and [6.25,8.75] widens to [6.25,9] with centre 7.625.
                if (offset < chkSpan)
                {

                    _divAreaMax.RemoveAt(lastIdx);
                    _divAreaMin.RemoveAt(lastIdx);
                    _divAreaCenter.RemoveAt(lastIdx);

                    int preIdx = _divAreaMax.Count - 1;
                    if (preIdx >= 0)
                    {
                        if (minToMaxFlg)
                        {
                            _divAreaMax[preIdx] =  maxVal;
                        }
                        else
                        {
                            _divAreaMin[preIdx] = minVal;
                        }
                        _divAreaCenter[preIdx] = (_divAreaMax[preIdx] + _divAreaMin[preIdx]) / 2;
                    }
                }

            }

        }

        // プロパティ
        public int TotalCount
        {
            get { return _totalCount; }
        }

        public double MinValue
        {
            get { return _minValue; }
        }

        public double MaxValue
        {
            get { return _maxValue; }
        }

        public Hashtable Histogram
        {
            get { return _hist; }
        }

        /// <summary>
        /// Scans bins in list order for the first with min &lt;= val &lt; max; TotalCount rises on
        /// every call, matched or not.
        /// </summary>
        public int add(double val)
        {
            int idx = -1;
            _totalCount++;

            // idxに範囲内のインデックスをセットする
            for( int i = 0; i < _divAreaMin.Count && idx < 0; i++ ){
                if (val >= _divAreaMin[i] && val < _divAreaMax[i])
                {
                    idx = i;
                }
            }

            // Values no bin holds, such as ones outside the range or equal to the top bound, fall
            // into the last bin in list order.
            if (idx < 0)
            {
                idx = _divAreaMin.Count - 1;
            }

            string key = _divAreaCenter[idx].ToString(_fmt);

            if (_hist.ContainsKey(key))
            {
                int cnt = (int)_hist[key];
                cnt++;
                _hist[key] = cnt;
            }
            else
            {
                _hist[key] = 1;
            }

            //結果に渡す値
            return idx;
    
        }

        /// <summary>
        /// Takes an index returned by add; an index outside the list makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public double GetCenterValueAt(int idx)
        {
            return _divAreaCenter[idx];
        }

    }
}
