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
        public string createSql(string strSqlTmpl, List<SqlParam> paramList, bool bIgnoreEmpty)
        {
            string strResult = setParam(strSqlTmpl, paramList, bIgnoreEmpty);
            strResult = delUnnecessaryCnd(strResult);
            return strResult;

        }

        private bool getTokenPos(string sql, int iStartPos, ref int iIdxFrom, ref int iIdxTo)
        {
            bool bResult = false;
            iIdxFrom = -1;
            iIdxTo = -1;
            string strTargetFrom = sql.Substring(0, iStartPos);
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
            iIdx = findStrRev(strTargetFrom, "and", System.StringComparison.OrdinalIgnoreCase);
            if (iIdx > 0)
            {
                if (iIdxFrom < 0 || iIdxFrom < iIdx)
                {
                    iIdxFrom = iIdx;
                }
            }
            iIdx = findStrRev(strTargetFrom, "or", System.StringComparison.OrdinalIgnoreCase);
            if (iIdx > 0)
            {
                if (iIdxFrom < 0 || iIdxFrom < iIdx)
                {
                    iIdxFrom = iIdx;
                }
            }

            if (iIdxFrom < 0)
            {
                return bResult;
            }

            string strTargetTo = sql.Substring(iStartPos);
            iIdx = findRightParentheses(strTargetTo, 0);
            if (iIdx >= 0)
            {
                iIdxTo = iIdx - 1;
            }
            iIdx = findStr(strTargetTo, "and", System.StringComparison.OrdinalIgnoreCase);
            if (iIdx >= 0)
            {
                if (iIdxTo < 0 || iIdxTo > iIdx)
                {
                    iIdxTo = iIdx;
                }
            }
            iIdx = findStr(strTargetTo, "or", System.StringComparison.OrdinalIgnoreCase);
            if (iIdx >= 0)
            {
                if (iIdxTo < 0 || iIdxTo > iIdx)
                {
                    iIdxTo = iIdx;
                }
            }
            if (iIdxTo < 0)
            {
                iIdxTo = strTargetTo.Length - 1;
            }

            iIdxTo = iStartPos + iIdxTo;
            if (iIdxFrom >= 0 && iIdxTo >= 0 && iIdxFrom < iIdxTo)
            {
                bResult = true;
            }

            return bResult;

        }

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
                    if (iTo == strResult.Length - 1)
                    {
                        strResult = strResult.Substring(0, iFrom);

                    }
                    else
                    {
                        strResult = strResult.Substring(0, iFrom) + strResult.Substring(iTo);
                    }
                }

                iPos1 = findStr(strResult, "{@", System.StringComparison.Ordinal);


            }

            return strResult;
        }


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
                        rslt = rslt.Replace(strKey, strValue);
                    }
                }
            }

            return rslt;

        }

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
        
    }
}
