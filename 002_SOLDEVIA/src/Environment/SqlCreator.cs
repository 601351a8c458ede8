/*
 * Turns an SQL template into executable text in two passes. First, setParam replaces each {@name}
 * placeholder with its parameter's value, quoted by type. Then delUnnecessaryCnd removes every
 * condition that still holds an unreplaced placeholder. To find each such condition, getTokenPos
 * looks for the nearest parenthesis, WHERE, AND or OR before the placeholder and the nearest
 * closing parenthesis, AND, OR or ORDER after it, using the parenthesis scanners and the
 * whole-word search findWord. The class keeps no state between calls.
 */
using System;

using System.Collections.Generic;


using SOLDEVIA.Dto;


namespace SOLDEVIA.Environment
{
    public class SqlCreator
    {
        public SqlCreator()
        {
        }
        /// <summary>
        /// Substitution must run first, so that only placeholders left without a value are taken as
        /// conditions to drop.
        /// </summary>
        public string createSql(string strSqlTmpl, List<SqlParam> paramList, bool bIgnoreEmpty)
        {
            string strResult = setParam(strSqlTmpl, paramList, bIgnoreEmpty);
            strResult = delUnnecessaryCnd(strResult);
            return strResult;

        }

        /// <summary>
        /// For the placeholder at iStartPos, sets iIdxFrom to the start boundary closest before it
        /// and iIdxTo to the end boundary closest after it, both as indexes into sql. Returns false
        /// when no start boundary exists or the span would be empty.
        /// </summary>
        private bool getTokenPos(string sql, int iStartPos, ref int iIdxFrom, ref int iIdxTo)
        {
            bool bResult = false;
            iIdxFrom = -1;
            iIdxTo = -1;
            string strTargetFrom = sql.Substring(0, iStartPos);
            // An unmatched '(' to the left means the placeholder sits inside a bracketed group, so
            // the condition starts just after that parenthesis.
            int iIdx = findLeftParentheses(strTargetFrom, strTargetFrom.Length - 1);
            if (iIdx >= 0)
            {
                iIdxFrom = iIdx + 1;
            }

            iIdx = findStrRev(strTargetFrom, "where", System.StringComparison.OrdinalIgnoreCase);
            if (iIdx >= 0)
            {
                if (iIdxFrom < 0 || iIdxFrom < iIdx)
                {
                    iIdxFrom = iIdx + 5;        // skip the 'where' keyword
                }
            }
            // The reverse search gives the last AND before the placeholder. The index points at
            // the keyword itself, so a deleted condition takes its leading AND with it.
            iIdx = findWord(strTargetFrom, "and", true);
            if (iIdx > 0)
            {
                if (iIdxFrom < 0 || iIdxFrom < iIdx)
                {
                    iIdxFrom = iIdx;
                }
            }
            iIdx = findWord(strTargetFrom, "or", true);
            if (iIdx > 0)
            {
                if (iIdxFrom < 0 || iIdxFrom < iIdx)
                {
                    iIdxFrom = iIdx;
                }
            }

            // With no WHERE, AND, OR or open parenthesis to the left, the placeholder is not
            // treated as a condition and stays in the text.
            if (iIdxFrom < 0)
            {
                return bResult;
            }

            string strTargetTo = sql.Substring(iStartPos);
            iIdx = findRightParentheses(strTargetTo, 0);
            if (iIdx >= 0)
            {
                iIdxTo = iIdx;
            }
            iIdx = findWord(strTargetTo, "and", false);
            if (iIdx >= 0)
            {
                if (iIdxTo < 0 || iIdxTo > iIdx)
                {
                    iIdxTo = iIdx;
                }
            }
            iIdx = findWord(strTargetTo, "or", false);
            if (iIdx >= 0)
            {
                if (iIdxTo < 0 || iIdxTo > iIdx)
                {
                    iIdxTo = iIdx;
                }
            }
            // ORDER ends the last condition, so an ORDER BY clause survives the deletion.
            iIdx = findWord(strTargetTo, "order", false);
            if (iIdx >= 0)
            {
                if (iIdxTo < 0 || iIdxTo > iIdx)
                {
                    iIdxTo = iIdx;
                }
            }
            if (iIdxTo < 0)
            {
                iIdxTo = strTargetTo.Length;
            }

            iIdxTo = iStartPos + iIdxTo;
            if (iIdxFrom >= 0 && iIdxTo >= 0 && iIdxFrom < iIdxTo)
            {
                bResult = true;
            }

            return bResult;

        }

        /// <summary>
        /// Walks left from iStartPos, counting ')' up and '(' down, and stops at the first '(' that
        /// has no matching ')' after it. Returns -1 when there is none.
        /// </summary>
        private int findLeftParentheses(string sql, int iStartPos)
        {
            int iPos = iStartPos;
            int iNext = 0;
            bool bFind = false;
            while (iPos >= 0 && !bFind)
            {
                string strTarget = sql.Substring(iPos, 1);
                if (strTarget.Equals(")"))
                {
                    iNext++;
                }
                else if (strTarget.Equals("("))
                {
                    iNext--;
                    if (iNext < 0)
                    {
                        bFind = true;
                    }
                }

                if (!bFind)
                {
                    iPos--;
                }
            }

            return iPos;
        }

        /// <summary>
        /// Mirror of findLeftParentheses: walks right and returns the index of the first unmatched
        /// ')', or -1 if the text ends first.
        /// </summary>
        private int findRightParentheses(string sql, int iStartPos)
        {
            int iPos = iStartPos;
            int iNext = 0;
            bool bFind = false;
            while (iPos < sql.Length && !bFind)
            {
                string strTarget = sql.Substring(iPos, 1);
                if (strTarget.Equals("("))
                {
                    iNext++;
                }
                else if (strTarget.Equals(")"))
                {
                    iNext--;
                    if (iNext < 0)
                    {
                        bFind = true;
                    }
                }
                if (!bFind)
                {
                    iPos++;
                }
            }

            if (iPos >= sql.Length)
            {
                iPos = -1;
            }

            return iPos;
        }


        private string delUnnecessaryCnd(string sql)
        {
            int iPos1;
            string strResult = "";

            strResult = sql.Replace("\t", " ");


            iPos1 = findStr(strResult, "{@", System.StringComparison.Ordinal);

            while (iPos1 > 0)
            {
                int iFrom = 0;
                int iTo = 0;
                bool bResult = getTokenPos(strResult, iPos1, ref iFrom, ref iTo);
                if (bResult)
                {
                    if (iTo >= strResult.Length)
                    {
                        // The condition runs to the end of the text, so everything from its start
                        // onward is dropped.
                        strResult = strResult.Substring(0, iFrom);

                    }
                    else
                    {
                        string strRest = strResult.Substring(iTo);
                        string strDel = strResult.Substring(iFrom, iTo - iFrom).TrimStart();
                        // If the deleted part did not begin with its own AND or OR (it started
                        // after WHERE or '('), the connector after it would be left dangling, so
                        // that connector is cut from the rest instead.
                        if (findWord(strDel, "and", false) != 0 && findWord(strDel, "or", false) != 0)
                        {
                            if (findWord(strRest, "and", false) == 0)
                            {
                                strRest = strRest.Substring(3);
                            }
                            else if (findWord(strRest, "or", false) == 0)
                            {
                                strRest = strRest.Substring(2);
                            }
                        }
                        strResult = strResult.Substring(0, iFrom) + strRest;
                    }
                }

                // After a deletion the text has shifted, so the search restarts from the
                // beginning. When nothing was deleted, the search moves past this placeholder so
                // it is not found again.
                iPos1 = bResult ? findStr(strResult, "{@", System.StringComparison.Ordinal) : strResult.IndexOf("{@", iPos1 + 2, System.StringComparison.Ordinal);


            }

            return strResult;
        }


        /// <summary>
        /// Each parameter's own IgnoreEmpty flag decides whether a blank value is skipped, which
        /// leaves its placeholder for delUnnecessaryCnd to remove.
        /// </summary>
        private string setParam(string strSqlTmpl, List<SqlParam> paramList, bool bIgnoreEmpty)
        {
            int i;

            string rslt = strSqlTmpl;

            for (i = 0; i < paramList.Count; i++)
            {
                SqlParam sqlParam = paramList[i];
                string strKey = sqlParam.Name;

                string strValue = sqlParam.Value;
                strKey = "{@" + strKey.Trim() + "}";

                if(strValue.Trim().Length > 0 || !sqlParam.IgnoreEmpty){
                    
                    // Type S values are wrapped in single quotes unless the value is the literal
                    // text null. Type D values become a TO_DATE call with embedded quotes doubled.
                    // Values of any other type are inserted unchanged.
                    if (sqlParam.Type == "S" && !strValue.Equals("null"))
                    {
                        // 単一引用符はSqlParam.Valueでエスケープ済み
                        strValue = "'" + strValue + "'";
                    }
                    else if (sqlParam.Type == "D")
                    {
                        strValue = "TO_DATE( '" + strValue.Replace("'", "''") + "', 'YYYY/MM/DD')";
                    }                

                    int iPos1 = findStr(rslt, strKey);
                    if (iPos1 > 0)
                    {
                        // Replace swaps every occurrence of the placeholder, not only the first.
                        rslt = rslt.Replace(strKey, strValue);
                    }
                }
            }

            return rslt;

        }

        /// <summary>
        /// Returns -1 for an empty source or search string; IndexOf alone would return 0 for an
        /// empty search string.
        /// </summary>
        private int findStr(string p1, string p2, System.StringComparison comp = System.StringComparison.Ordinal)
        {
            int strRslt = -1;
            if (p1.Length == 0 || p2.Length == 0)
            {
                return strRslt;
            }
            strRslt = p1.IndexOf(p2, comp);
            return strRslt;
        }

        private int findStrRev(string p1, string p2, System.StringComparison comp = System.StringComparison.Ordinal)
        {
            int strRslt = -1;
            if (p1.Length == 0 || p2.Length == 0)
            {
                return strRslt;
            }
            strRslt = p1.LastIndexOf(p2, comp);
            return strRslt;
        }

        /// <summary>
        /// Case-insensitive whole-word search. A match counts only if the characters on each side
        /// are not letters, digits or underscores, so 'and' does not match inside 'brand'. Returns
        /// the first match, the last one when bRev is true, or -1.
        /// </summary>
        private int findWord(string p1, string p2, bool bRev)
        {
            int iResult = -1;
            for (int i = 0; i + p2.Length <= p1.Length; i++)
            {
                if (string.Compare(p1, i, p2, 0, p2.Length, System.StringComparison.OrdinalIgnoreCase) == 0
                    && (i == 0 || !(char.IsLetterOrDigit(p1[i - 1]) || p1[i - 1] == '_'))
                    && (i + p2.Length == p1.Length || !(char.IsLetterOrDigit(p1[i + p2.Length]) || p1[i + p2.Length] == '_')))
                {
                    iResult = i;
                    if (!bRev)
                    {
                        break;
                    }
                }
            }
            return iResult;
        }
        
    }
}
