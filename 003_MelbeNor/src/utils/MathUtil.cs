/*
 * Provides static numeric helpers: the mean and population variance of a double array, and the
 * parsing of amount unit labels into a multiplier and a currency name. The one-argument calVar
 * computes the mean through calAvg and passes it to the two-argument overload. GetAmtUnit and
 * GetCurrencyName test the same kanji prefixes in the same order, with the two-character prefixes
 * first, so one label yields both a multiplier and the name left after its prefix.
 */
using System;

using System.Windows.Forms.DataVisualization.Charting;

namespace MelbeNor.utils
{
    class MathUtil
    {
        public static double calAvg(double[] dataList)
        {
            // Null or empty input yields 0 instead of dividing by a zero length.
            if (dataList == null || dataList.Length==0)
            {
                return 0;
            }

            double wk = 0;
            for (int i = 0; i < dataList.Length; i++)
            {
                wk += dataList[i];
            }
            double rtnVal = (double)(wk / dataList.Length);

            return rtnVal;
        }

        /// <summary>
        /// This returns the variance, the mean of the squared deviations.
        /// Example: {1,3} with mean 2 gives 1.
        /// </summary>
        public static double calVar(double[] dataList)
        {
            double avg = calAvg(dataList);
            double rtnVal = calVar(dataList, avg);
            return rtnVal;
        }
        /// <summary>
        /// Divides by the count, not by count minus one, so this is the population variance. An
        /// empty array gives 0/0, which is NaN, and a null array throws.
        /// </summary>
        public static double calVar(double[] dataList, double avg)
        {
            double rtnVal = 0;
            for (int i=0; i < dataList.Length; i++)
            {
                double wk = dataList[i] - avg;
                rtnVal += wk * wk;
            }
            rtnVal = (double)(rtnVal / dataList.Length);
                            
            return rtnVal;
        }

        /// <summary>
        /// 単位任意単位に対応するためにここで単位数を返す
        /// </summary>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public static double GetAmtUnit(string unitName)
        {
            double rtnVal = -1;
            // A null name becomes an empty string so the scan below needs no null checks; the
            // result for null stays -1.
            string unitName2 = unitName == null ? "" : unitName.Trim();

            double pw = 0;
            int idx = 0;
            // An optional leading apostrophe is skipped, then each following '0' adds one to the
            // power: "'000" gives pw 3, and 10^3 is 1000.
            if (unitName2.Length > 0 && unitName2[0] == (char)'\'')
            {
                idx++;
            }
            while (idx < unitName2.Length && unitName2[idx] == (char)'0')
            {
                pw++;
                idx++;
            }
            if (pw > 0) { rtnVal = Math.Pow(10, pw); }

            // Word prefixes are tried only when no zeros were counted; if none of them matches,
            // the result stays -1.
            if (unitName != null && rtnVal < 0)
            {
                // Two-character prefixes are tested before the single characters they start with,
                // so 十万 is not read as 十.
                if (unitName2.IndexOf("十万") == 0 || unitName2.ToLower().IndexOf("hundred thousand") == 0)
                {
                    rtnVal = 100000;
                }
                else if (unitName2.IndexOf("百万") == 0 || unitName2.ToLower().IndexOf("million") == 0)
                {
                    rtnVal = 1000000;
                }
                else if (unitName2.IndexOf("十") == 0
                    || (unitName2.ToLower().IndexOf("ten") == 0 && unitName2.ToLower().IndexOf("ten thousand") != 0))
                {
                    rtnVal = 10;
                }
                else if (unitName2.IndexOf("百") == 0 || unitName2.ToLower().IndexOf("hundred") == 0)
                {
                    rtnVal = 100;
                }
                else if (unitName2.IndexOf("千") == 0 || unitName2.ToLower().IndexOf("thousand") == 0)
                {
                    rtnVal = 1000;
                }
                else if (unitName2.IndexOf("万") == 0 || unitName2.ToLower().IndexOf("ten thousand") == 0)
                {
                    rtnVal = 10000;
                }
            }

            return rtnVal;
        }
        /// <summary>
        /// 単位名から単位の文字を削除して通貨名を返す
        /// </summary>
        /// <param name="unitName"></param>
        public static string GetCurrencyName(string unitName)
        { 
            string rtnVal = unitName;
            // Uses the untrimmed name, so a leading space prevents any match, and a null name
            // throws here.
            if (unitName.IndexOf("十万") == 0)
            {
                // Replace removes every occurrence of the prefix, not only the leading one.
                rtnVal = rtnVal.Replace("十万", "");
            }
            else if (unitName.IndexOf("百万") == 0)
            {
                rtnVal = rtnVal.Replace("百万", "");
            }
            else if (unitName.IndexOf("十") == 0)
            {
                rtnVal = rtnVal.Replace("十", "");
            }
            else if (unitName.IndexOf("百") == 0)
            {
                rtnVal = rtnVal.Replace("百", "");
            }
            else if (unitName.IndexOf("千") == 0)
            {
                rtnVal = rtnVal.Replace("千", "");
            }
            else if (unitName.IndexOf("万") == 0)
            {
                rtnVal = rtnVal.Replace("万", "");
            }

            return rtnVal;
        }
    }
}
