/*
 * Holds the single rate of an exponential distribution and serves it through the IfParamDistri
 * operations. These are cloning, updating by parameter name, a rounded description, and conversion
 * to and from a name/value list whose one entry is keyed by DistriParamExpRate.Name.
 */
using System;
using System.Collections.Generic;
using MelbeNor.constant;

namespace MelbeNor.beans.mc
{
    /// <summary>
    /// 指数分布用データクラスです。
    /// </summary>
    public class ParamExpDistri : IfParamDistri
    {
        private DistriType _type = DistriType.EXP;
        /// <summary>
        /// 指数分布係数(Rのrexpのrate)
        /// </summary>
        private double _rate = 1;
        public ParamExpDistri(double rate)
        {
            _rate = rate;
        }
        public double Rate()
        {
            return _rate;
        }
        public void SetRate(double rate)
        {
            _rate = rate;
        }
        public IfParamDistri GetClone()
        {
            ParamExpDistri cloneData = new ParamExpDistri(this._rate);
            return cloneData;
        }

        public void UpdateParam(DistriParamType paramName, double val)
        {
            // Any other parameter name is ignored and the rate stays unchanged.
            if (DistriParamType.DistriParamExpRate.Equals(paramName))
            {
                _rate = val;
            }
        }

        public DistriType getDistriType()
        {
            return _type;
        }

        public string getDescription(int digNum)
        {
            // Rounds to digNum decimals: with digNum 2 and rate 0.12345, 0.12345*100 = 12.345
            // rounds to 12, and 12/100 gives 0.12.
            double digVal = Math.Pow(10, digNum);
            string description = "指数分布係数=" + (Math.Round(_rate * digVal) / digVal);
            return description;
        }

        /// <summary>
        /// The only parameter is the rate, so the requested name is not consulted.
        /// </summary>
        public double GetParam(DistriParamType paramName)
        {
            return _rate;
        }

        public List<CodeNameParam> GetParamList()
        {
            List<CodeNameParam> ret = new List<CodeNameParam>();
            ret.Add(new CodeNameParam(DistriParamType.DistriParamExpRate.Name, _rate.ToString()));
            return ret;
        }

        public void SetParams(List<CodeNameParam> paramlist)
        {
            // Reads only the first entry, whatever its code, so the list needs at least one item
            // whose value parses as a number.
            _rate = Double.Parse(paramlist[0].Value);
        }
    }
}
