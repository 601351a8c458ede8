/*
 * Static helpers: one checks a year/month period string, and the other builds a numeric display
 * format with a chosen number of decimals.
 */
using System;

namespace MelbeNor.utils
{
    class FormatUtil
    {

        /// <summary>
        /// 期間書式チェック
        /// 書式が正しい場合はtrue、間違った場合はfalseとして返す
        /// </summary>
        /// <param name="s">比較する文字列</param>
        /// <returns>書式が正しいかどうかを返します</returns>
        public static bool CheckPeriod(string s)
        {
            bool b = true;
            if (s.Trim().Length != 7)
            {
                b = false;
            }

            int i = s.Trim().IndexOf("/");
            // The Substring calls below run only when the trimmed length is 7 and '/' sits at
            // index 4, so they cannot go out of range.
            if (i != 4) { b = false; }

            if (b)
            {
                string s4 = s.Trim().Substring(0, 4).Trim();
                string s2 = s.Trim().Substring(5).Trim();
                if (s4.Length != 4 || s2.Length != 2)
                {
                    b = false;
                }
                else
                {
                    // A non-numeric part makes int.Parse throw, which is caught and gives false; a
                    // month of 13 or a year below 1900 also fails.
                    try
                    {
                        int n = 0;
                        n = int.Parse(s4);
                        if (n < 1900) { b = false; }
                        n = int.Parse(s2);
                        if (n < 1 || n > 12) { b = false; }
                    }
                    catch (Exception)
                    {
                        b = false;
                    }
                }
            }

            return b;

        }


        /// <summary>
        /// 一定の小数点以下の数を受け取って、小数点以下の表示を変える
        /// 0：#,##0 1:#,##0.0  2:#,##0.00
        /// </summary>
        /// <param name="nd"></param>
        /// <returns></returns>
        public static string GetAmountFormat(int nd)
        {
            string baseFormatStr = "#,##0.000000000";
            string retForamt = "";
            if (nd == 0)
            {
                retForamt = baseFormatStr.Substring(0, 5);
            }
            else
            {
                // Takes "#,##0" plus "." and nd zeros: nd 2 gives Substring(0, 8), "#,##0.00". The
                // base string has 15 characters, so an nd above 9 throws
                // ArgumentOutOfRangeException.
                retForamt = baseFormatStr.Substring(0, 6 + nd);
            }
            return retForamt;
        }

    }
}
