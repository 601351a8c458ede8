/*
 * Holds one element's parameter range, fixed at construction, and the matching output values,
 * which are set later. It reports the width of each range as an absolute difference.
 */
using System;
using MelbeNor.beans;

namespace MelbeNor.beans.mc
{
    /// <summary>
    /// 感度解析（簡易的なトルネード分析）
    /// </summary>
    public class TornadoElement
    {
        private double _paramLeftVal;
        private double _paramRightVal;
        /// <summary>
        /// The output values stay at 0 until the setters assign them.
        /// </summary>
        private double _outputLeftVal;
        private double _outputRightVal;
        private string _eleName = "";

        public TornadoElement(string eleNm, double lftVal, double rgtVal)
        {
            _eleName = eleNm;
            _paramLeftVal = lftVal;
            _paramRightVal = rgtVal;
        }

        public string ElementName
        {
            get { return _eleName; }
        }

        public double ParamLeftValue
        {
            get { return _paramLeftVal; }
        }

        /// <summary>
        /// 右の値を返す
        /// </summary>
        public double ParamRightValue
        {
            get { return _paramRightVal; }
        }

        public double OutputLeftValue
        {
            get { return _outputLeftVal; }
            set { _outputLeftVal = value; }
        }

        public double OutputRightValue
        {
            get { return _outputRightVal; }
            set { _outputRightVal = value; }
        }

        public double GetParamSpan()
        {
            // The width does not depend on the order of the two values: left 5 and right 2 give 3,
            // and so do left 2 and right 5.
            return Math.Abs(_paramRightVal - _paramLeftVal);
        }
        public double GetOutputSpan()
        {
            return Math.Abs(_outputRightVal - _outputLeftVal);
        }
    }
}
