/*
 * Holds the parameters of a normal distribution: a mean, the value labeled 分散, and optional upper
 * and lower limits, each with a flag saying whether it is set. Assigning a limit through its
 * property also sets its flag. Only SetParams can clear a flag again. GetParamList writes all six
 * values as name/string pairs, and SetParams reads them back. UpdateParam and GetParam handle only
 * the mean and 分散. getDescription shows an unset limit as ±∞ instead of its stored value.
 */
using System;
using System.Collections.Generic;
using MelbeNor.constant;

namespace MelbeNor.beans.mc {
    /**
     * MC法の正規分布分析フォームビジネスロジック
     */
    public class ParamNormalDistri : IfParamDistri{
        private double _avg;      //平均 
        private double _dev;      //分散
        private double _upperLmt; //上限
        private double _lowLmt;   //下限
        private bool _isUpperSet = false; //上限が設定されているかどうか
        private bool _isLowerSet = false; //下限が設定されているかどうか
        /// <summary>
        /// Always NORMAL: no code here reassigns it.
        /// </summary>
        private DistriType _type = DistriType.NORMAL;//分布の種類

        /// <summary>
        /// Leaves every number at 0 and both limit flags false.
        /// </summary>
        public ParamNormalDistri() { }

        public ParamNormalDistri(double avg, double dev) {
            _avg = avg;
            _dev = dev;
        }

        /// <summary>
        /// Mean, variance, the limits and their set flags are all carried over.
        /// </summary>
        public IfParamDistri GetClone() {
            ParamNormalDistri newPara = new ParamNormalDistri(_avg, _dev);    //分布分析モデル
            newPara._upperLmt = _upperLmt;
            newPara._lowLmt = _lowLmt;
            newPara._isUpperSet = _isUpperSet;
            newPara._isLowerSet = _isLowerSet;
            return newPara;
        }

        public double UpperLimit {
            get {
                return _upperLmt;
            }
            set {
                // Any assigned value, including 0, marks the limit as set.
                _isUpperSet = true;
                _upperLmt = value;
            }
        }

        public double LowerLimit {
            get {
                return _lowLmt;
            }
            set {
                _isLowerSet = true;
                _lowLmt = value;
            }
        }

        public bool IsUpperLimitSet {
            get {
                return _isUpperSet;
            }
        }

        public bool IsLowerLimitSet {
            get {
                return _isLowerSet;
            }
        }

        #region パロメータの入出力
        public double Avg {
            get { return _avg; }
            set { _avg = value; }
        }

        public double Dev {
            get { return _dev; }
            set { _dev = value; }
        }
        #endregion

        public DistriType getDistriType() {
            return _type;
        }

        public string getDescription(int digNum) {
            // Example with digNum 2: div is 100, and 1.23456 becomes Math.Round(123.456)/100 =
            // 1.23. Math.Round rounds halves to even, so 0.125 gives 12.5 → 12 → 0.12.
            double div = Math.Pow(10, digNum);
            string retStr = "平均=" + Math.Round(_avg * div) / div + " 分散=" + Math.Round(_dev * div) / div + " 上限=";
            if (_isUpperSet) {
                retStr += Math.Round(_upperLmt * div) / div;
            } else {
                // An unset limit prints as unbounded even if a stored number exists, for example
                // one loaded by SetParams while its flag is "0".
                retStr += "+∞";
            }
            retStr += " 下限=";
            if (_isLowerSet) {
                retStr += Math.Round(_lowLmt * div) / div;
            } else {
                retStr += "-∞";
            }
            return retStr;
        }

        /// <summary>
        /// Any parameter type other than the mean or 分散, including the limits, is ignored.
        /// </summary>
        public void UpdateParam(DistriParamType paramName, double val) {
            if (DistriParamType.DistriParamAvg.Equals(paramName)) {
                _avg = val;
            } else if (DistriParamType.DistriParamDev.Equals(paramName)) {
                _dev = val;
            } 
        }

        public double GetParam(DistriParamType paramName) {
            // An unmatched parameter type returns 0.
            double val = 0;

            if (DistriParamType.DistriParamAvg.Equals(paramName)) {
                val = _avg;
            } else if (DistriParamType.DistriParamDev.Equals(paramName)) {
                val = _dev;
            }

            return val;
        }

        /// <summary>
        /// Always produces six entries. The limits are written even when unset, with their flags
        /// sent as "1" or "0". Numbers are turned into text by string concatenation, which uses the
        /// current culture.
        /// </summary>
        public List<CodeNameParam> GetParamList() {
            List<CodeNameParam> list = new List<CodeNameParam>();
            list.Add(new CodeNameParam(DistriParamType.DistriParamAvg.Name, "" + _avg));
            list.Add(new CodeNameParam(DistriParamType.DistriParamDev.Name, "" + _dev));
            list.Add(new CodeNameParam(DistriParamType.DistriParamUpperLmt.Name, "" + _upperLmt));
            list.Add(new CodeNameParam(DistriParamType.DistriParamLowerLmt.Name, "" + _lowLmt));
            if (_isUpperSet) {
                list.Add(new CodeNameParam(DistriParamType.DistriParamIsUpperSet.Name, "1"));
            } else {
                list.Add(new CodeNameParam(DistriParamType.DistriParamIsUpperSet.Name, "0"));
            }
            if (_isLowerSet) {
                list.Add(new CodeNameParam(DistriParamType.DistriParamIsLowerSet.Name, "1"));
            } else {
                list.Add(new CodeNameParam(DistriParamType.DistriParamIsLowerSet.Name, "0"));
            }
            return list;
        }

        /// <summary>
        /// Entries with unknown names are skipped, and fields without an entry keep their values.
        /// double.Parse throws FormatException on text it can't read. Limit values written here
        /// don't change the flags, unlike the properties. A flag is true only for the exact text
        /// "1".
        /// </summary>
        public void SetParams(List<CodeNameParam> paramlist) {
            for (int idx = 0; idx < paramlist.Count; ++idx) {
                if (paramlist[idx].Name.Equals(DistriParamType.DistriParamAvg.Name)) {
                    _avg = double.Parse(paramlist[idx].Value);
                } else if (paramlist[idx].Name.Equals(DistriParamType.DistriParamDev.Name)) {
                    _dev = double.Parse(paramlist[idx].Value);
                } else if (paramlist[idx].Name.Equals(DistriParamType.DistriParamLowerLmt.Name)) {
                    _lowLmt = double.Parse(paramlist[idx].Value);
                } else if (paramlist[idx].Name.Equals(DistriParamType.DistriParamUpperLmt.Name)) {
                    _upperLmt = double.Parse(paramlist[idx].Value);
                } else if (paramlist[idx].Name.Equals(DistriParamType.DistriParamIsLowerSet.Name)) {
                    if (paramlist[idx].Value.Equals("1")) {
                        _isLowerSet = true;
                    } else {
                        _isLowerSet = false;
                    }
                } else if (paramlist[idx].Name.Equals(DistriParamType.DistriParamIsUpperSet.Name)) {
                    if (paramlist[idx].Value.Equals("1")) {
                        _isUpperSet = true;
                    } else {
                        _isUpperSet = false;
                    }
                }
            }
        }
    }
}
