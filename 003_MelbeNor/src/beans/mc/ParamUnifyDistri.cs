/*
 * Describes a uniform distribution by its interval bounds and exposes them through the
 * IfParamDistri contract. That contract covers typed get and update by DistriParamType, a clone, a
 * rounded text description, and a name/value string list that SetParams can read back. Both bounds
 * are plain fields that every accessor reads and writes directly, and nothing checks that the
 * minimum lies below the maximum. GetParamList and SetParams round-trip through the parameter Name
 * strings and double-to-text conversions.
 */
using System;
using System.Collections.Generic;
using MelbeNor.constant;

namespace MelbeNor.beans.mc
{
    class ParamUnifyDistri : IfParamDistri
    {
        private double _minVal;
        private double _maxVal;
        /// <summary>
        /// Never reassigned, so getDistriType always reports UNIFY.
        /// </summary>
        private DistriType _type = DistriType.UNIFY;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="min">double 区間最小値</param>
        /// <param name="max">double 区間最大値</param>
        public ParamUnifyDistri(double min, double max)
        {
            _minVal = min;
            _maxVal = max;
        }

        /// <summary>
        /// 自身のクローンを返す
        /// </summary>
        /// <returns>IfParamDistri</returns>
        public IfParamDistri GetClone()
        {
            // Copies only the two bounds, since the type is fixed, so later changes to this
            // instance do not affect the clone.
            ParamUnifyDistri clone = new ParamUnifyDistri(this._minVal, this._maxVal);
            return (IfParamDistri)clone;
        }

        /// <summary>
        /// 自身の分布種類を返す
        /// </summary>
        /// <returns>DistriType</returns>
        public DistriType getDistriType()
        {
            return _type;
        }

        /// <summary>
        /// 説明文を返す
        /// </summary>
        /// <param name="digNum">int 表示小数点以下桁数</param>
        /// <returns>string</returns>
        public string getDescription(int digNum)
        {
            // Scales up, rounds to a whole number and scales back to keep digNum decimals: with
            // digNum 2 and a maximum of 3.14159, dd is 100, Math.Round(314.159) is 314, and
            // 314/100 gives 3.14. Math.Round rounds halves to even, so 0.125 at 2 digits shows as
            // 0.12.
            double dd = Math.Pow(10, digNum);
            String ret = "最大値=" + ((double)(Math.Round(_maxVal * dd)) / dd) + " 最小値=" + ((double)(Math.Round(_minVal * dd)) / dd);
            return ret;
        }

        //============================================setter getter
        /// <summary>
        /// 区間最小値
        /// </summary>
        public double MinValue
        {
            get { return _minVal; }
            set { _minVal = value; }
        }
        /// <summary>
        /// 区間最大値
        /// </summary>
        public double MaxValue
        {
            get { return _maxVal; }
            set { _maxVal = value; }
        }

        /// <summary>
        /// 指定されたパラメータのみ値を更新する
        /// </summary>
        /// <param name="paramName">DistriParamType</param>
        /// <param name="val">double</param>
        public void UpdateParam(DistriParamType paramName, double val)
        {
            // A parameter type other than max or min is ignored and leaves both bounds unchanged.
            if (DistriParamType.DistriParamMaxVal.Equals(paramName))
            {
                _maxVal = val;
            }
            else if(DistriParamType.DistriParamMinVal.Equals(paramName))
            {
                _minVal = val;
            }
        }

        /// <summary>
        /// 指定されたパラメータの値を取得する
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public double GetParam(DistriParamType paramName)
        {
            // Returns 0 when the requested type is neither max nor min.
            double param = 0;
            if (DistriParamType.DistriParamMaxVal.Equals(paramName))
            {
                param = _maxVal;
            }
            else if(DistriParamType.DistriParamMinVal.Equals(paramName))
            {
                param = _minVal;
            }
            return param;
        }

        /// <summary>
        /// 自身のパラメータリストを取得する
        /// </summary>
        /// <returns></returns>
        public List<CodeNameParam> GetParamList()
        {
            List<CodeNameParam> list = new List<CodeNameParam>();
            // Max comes first, then min; values are written with ToString, which SetParams reads
            // back with Double.Parse.
            list.Add(new CodeNameParam(DistriParamType.DistriParamMaxVal.Name, _maxVal.ToString()));
            list.Add(new CodeNameParam(DistriParamType.DistriParamMinVal.Name, _minVal.ToString()));

            return list;
        }
        /// <summary>
        /// 自身のパラメータを更新する
        /// </summary>
        /// <param name="paramlist"></param>
        public void SetParams(List<CodeNameParam> paramlist)
        {
            for (int i = 0; i < paramlist.Count; i++)
            {
                // Any entry whose name is not the max name is treated as the minimum, and a later
                // entry overwrites an earlier one for the same bound. An empty list changes
                // nothing, and unparsable text makes Double.Parse throw partway through, leaving
                // earlier entries applied.
                if (paramlist[i].Name.Equals(DistriParamType.DistriParamMaxVal.Name))
                {
                    _maxVal = Double.Parse(paramlist[i].Value);
                }
                else
                {
                    _minVal = Double.Parse(paramlist[i].Value);
                }
            }
        }
    }
}
