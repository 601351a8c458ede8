// R.NET (RDotNet) の SymbolicExpression / NumericVector の代わり: Rscript が出力した値の文字列を double にする。
using System;
using System.Globalization;

namespace RDotNet
{
    public class SymbolicExpression
    {
        private readonly string[] _values;

        internal SymbolicExpression(string[] values)
        {
            _values = values;
        }

        public NumericVector AsNumeric()
        {
            double[] data = new double[_values.Length];
            for (int i = 0; i < _values.Length; i++)
            {
                string s = _values[i].Trim();
                if (s == "NA") data[i] = double.NaN;
                else if (s == "Inf") data[i] = double.PositiveInfinity;
                else if (s == "-Inf") data[i] = double.NegativeInfinity;
                else data[i] = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return new NumericVector(data);
        }
    }

    public class NumericVector
    {
        private readonly double[] _data;

        internal NumericVector(double[] data)
        {
            _data = data;
        }

        public double[] ToArray()
        {
            return (double[])_data.Clone();
        }
    }
}
