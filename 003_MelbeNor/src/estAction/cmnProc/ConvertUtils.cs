/*
 * Static helpers that turn text into doubles and build number format strings. CDbl and
 * GetValFromTxt parse with double.TryParse in the current culture and yield 0 when parsing fails.
 * GetValFromTxt first strips commas and percent signs, and FmtInput builds on it to redisplay
 * input. getFmtString maps a unit name to a .NET "N" format string.
 */
using System;

namespace MelbeNor.estAction.cmnProc
{
    class ConvertUtils
    {
        public static double CDbl(string sDbl)
        {
            double db = 0;
            // TryParse sets db to 0 on failure, so "abc" returns 0, the same as "0".
            Double.TryParse(sDbl, out db);
            return db;
        }

        /// <summary>
        /// Returns its argument unchanged, so callers can use CDbl on either text or numbers.
        /// </summary>
        public static double CDbl(double dDbl)
        {
            return dDbl;
        }

        public static double GetValFromTxt(string sVal)
        {
            string tmp = sVal;
            // Stripping happens before parsing, so "1,234.5%" becomes "1234.5" and parses to
            // 1234.5.
            tmp = tmp.Replace(",", "");
            tmp = tmp.Replace("%", "");

            double val = 0;
            double.TryParse(tmp, out val);
            return val;
        }

        public static string FmtInput(string sVal, string unitStr)
        {
            double val = GetValFromTxt(sVal);

            string rst = "";

            // For "%", "12.5" gives "12.5000%". For any other unit, the unit is dropped and the
            // value is rounded to a whole number, so "1234.6" gives "1,235".
            if (unitStr == "%")
            {
                rst = val.ToString("N4") + unitStr;
            }
            else
            {
                rst = val.ToString("N0");
            }

            return rst;
        }

        public static string getFmtString(string sUnitName)
        {
            // "N4" is the fallback, so "%", "万円" and any unknown unit all get four decimals. For
            // example, "千円" gives "N3" and "円" gives "N0".
            string rst = "N4";

            if (sUnitName.Equals("%"))
            {
                rst = "N4";
            }
            else if (sUnitName.Equals("円"))
            {
                rst = "N0";
            }
            else if (sUnitName.Equals("十円"))
            {
                rst = "N1";
            }
            else if (sUnitName.Equals("百円"))
            {
                rst = "N2";
            }
            else if (sUnitName.Equals("千円"))
            {
                rst = "N3";
            }
            else if (sUnitName.Equals("万円"))
            {
                rst = "N4";
            }
            else if (sUnitName.Equals("十万円"))
            {
                rst = "N5";
            }
            else if (sUnitName.Equals("百万円"))
            {
                rst = "N6";
            }

            return rst;
        }
    }

}
