/*
 * Holds the integer lambda of a Poisson distribution behind the IfParamDistri interface. The value
 * can be copied, updated by parameter type, listed as one name and value pair, or read back from
 * such a list. It is always stored as an int, so any double passed in is cut down to a whole
 * number.
 */
using System;
using System.Collections.Generic;
using MelbeNor.constant;

namespace MelbeNor.beans.mc
{
    /// <summary>
    /// ポアソン分布用データクラスです。
    /// </summary>
    public class ParamPoisDistri : IfParamDistri
    {
        private DistriType _type = DistriType.POIS;
        private int _lambda = 1;
        public ParamPoisDistri(int lambda)
        {
            _lambda = lambda;
        }
        public int Lambda()
        {
            return _lambda;
        }
        public void SetLambda(int lamb)
        {
            _lambda = lamb;
        }
        public IfParamDistri GetClone()
        {
            ParamPoisDistri cloneData = new ParamPoisDistri(this._lambda);
            return cloneData;
        }

        public void UpdateParam(DistriParamType paramName, double val)
        {
            if (DistriParamType.DistriParamPoisLambda.Equals(paramName))
            {
                // The cast drops the fractional part toward zero, so 2.7 becomes 2 and -2.7
                // becomes -2. Any other parameter type is ignored.
                _lambda = (int)val;
            }
        }

        public DistriType getDistriType()
        {
            return _type;
        }

        /// <summary>
        /// digNum is not used, because lambda is a whole number.
        /// </summary>
        public string getDescription(int digNum)
        {
            string description = "ポアソン係数=" + _lambda;
            return description;
        }

        public double GetParam(DistriParamType paramName)
        {
            // Returns lambda whatever paramName is passed.
            return Convert.ToDouble(this._lambda);
        }

        public List<CodeNameParam> GetParamList()
        {
            List<CodeNameParam> ret = new List<CodeNameParam>();
            ret.Add(new CodeNameParam(DistriParamType.DistriParamPoisLambda.Name, _lambda.ToString()));
            return ret;
        }

        public void SetParams(List<CodeNameParam> paramlist)
        {
            // Reads only the first entry. int.Parse throws FormatException for text such as "2.5",
            // and an empty list throws ArgumentOutOfRangeException.
            _lambda = int.Parse(paramlist[0].Value);
        }
    }
}
