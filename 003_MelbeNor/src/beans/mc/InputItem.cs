/*
 * Holds an input variable's sample values with an optional distribution parameter, caching their
 * mean and variance whenever the values are replaced. Avg and Var read zero until Value is first
 * assigned.
 */
using System;
using MelbeNor.utils;

namespace MelbeNor.beans.mc
{
    /// <summary>
    /// 入力変数クラス
    /// </summary>
    public class InputItem : BaseItemInfo
    {
        private double[] _val;
        private IfParamDistri _param;
        private double _var;
        private double _avg;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="info">建設物情報</param>
        /// <param name="title">入力変数名</param>
        public InputItem(McItemInfo info, String title) : base(info, title)
        {
        }

        public String getDisplayName()
        {
            String buf = Title;
            if (_param != null)
            {
                // The distribution type's name is appended only when a parameter is set; otherwise
                // the bare title is shown.
                buf += " : " + _param.getDistriType().Name;
            }
            return buf;
        }

        public IfParamDistri Parameter
        {
            get { return this._param; }
            set { this._param = value; }
        }

        public double[] Value
        {
            get { return this._val; }
            set { 
                this._val = value;
                // The mean comes first because the variance call takes it; changing the array's
                // elements in place skips this setter, leaving Avg and Var stale.
                this._avg=MathUtil.calAvg(_val);
                this._var = MathUtil.calVar(_val, this._avg);
            }
        }

        public double Avg
        {
            get { return this._avg; }
        }

        public double Var
        {
            get { return this._var; }
        }
    }
}
