/*
 * Holds an in-memory registry of code conversion records keyed by their code, plus two indexes
 * built as each record is added: one from child code to parent code and one from group name to the
 * codes in that group. AddCode is the only writer, so every lookup reflects only the records
 * passed to it so far. For an unknown code the getters return 0, an empty string, null or an empty
 * list, depending on the method.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    public class FqCodeModel : IfCodeConvertModel
    {

        /**
         * 전역 Map
         * <key=쿼드코드 , 
         * value=코드변환정보>
         */
        private Dictionary<String, FqCodeConvertInfo> _codeMap = new Dictionary<String, FqCodeConvertInfo>();

        /**
         * 쿼드코드를 key로 한다.
         * key = 쿼드코드 , value = 부모코드
         */
        private Dictionary<String, String> _parentMap = new Dictionary<String, String>();

        /**
         * 그룹명이 key이다.
         * key = 그룹명 , value=쿼드코드
         */
        private Dictionary<String, List<String>> _groupMap = new Dictionary<String, List<string>>();


        /// <summary>
        /// Returns the record's RegSeq, or 0 when the code was never added, so a missing code looks
        /// the same as a stored value of 0.
        /// </summary>
        public int GetRegSeq(string fqCd)
        {
            int retVal = 0;
            if (_codeMap.ContainsKey(fqCd))
            {
                FqCodeConvertInfo rowData = _codeMap[fqCd];
                retVal = rowData.RegSeq;
            }
            return retVal;
        }


        /// <summary>
        /// An unknown code gives an empty string rather than null.
        /// </summary>
        public String GetDbtTypeBySrcCode(String fqCd)
        {
            String dbtType = "";
            if (_codeMap.ContainsKey(fqCd))
            {
                FqCodeConvertInfo rowData = _codeMap[fqCd];
                dbtType = rowData.DbtType;
            }

            return dbtType;
        }

        /// <summary>
        /// "ACC" is accepted without a lookup. Any other code is valid only if it is registered and
        /// its ItemCode is not null.
        /// </summary>
        public Boolean IsValidSrcCode(String cd)
        {
            bool retval = false;
            if (cd.Equals("ACC"))
            {
                retval = true;
            } 
            else if (GetItemCode(cd) != null)
            {
                retval = true;
            }
            return retval;
        }
        /// <summary>
        /// Indexes one record in all three maps. For FqCode "A" with children ["B","C"] and groups
        /// ["G1"], the maps gain A→record, B→A, C→A, and A is appended to G1's list.
        /// </summary>
        public void AddCode(FqCodeConvertInfo convertInfo)
        {
            string fqCode = convertInfo.FqCode;

            // code 
            if (_codeMap.ContainsKey(fqCode))
            {
                _codeMap.Remove(fqCode);
            }
            _codeMap.Add(fqCode , convertInfo);

            //자식 부모맵
            List<string> lstChildCode = convertInfo.GetChildrenCode();
            for(int i = 0  ; i < lstChildCode.Count ; i++)
            {
                // A child already mapped to another parent is reassigned, so the parent added last
                // wins.
                if (_parentMap.ContainsKey(lstChildCode[i]))
                {
                    _parentMap.Remove(lstChildCode[i]);
                }
                _parentMap.Add(lstChildCode[i] , fqCode);
            }

            //그룹 맵
            String[] grpnames = convertInfo.GroupName;
            for(int i = 0 ; i < grpnames.Length ; i++)
            {
                // Group lists are only appended to, so adding the same code again lists it twice
                // in each of its groups.
                if (_groupMap.ContainsKey(grpnames[i]))
                {
                    _groupMap[grpnames[i]].Add(fqCode);
                } 
                else
                {
                    List<String> codenames = new List<string>();
                    codenames.Add(fqCode);
                    _groupMap[grpnames[i]] = codenames;
                }
            }
        } // end of AddCode

        public List<String> GetGroupNameList()
        {
            List<String> retval = new List<string>();
            foreach (KeyValuePair<string, List<String>> kv in _groupMap)
            {
                retval.Add(kv.Key);
            }
            return retval;
        } // end of GetGroupNameList

        /// <summary>
        /// For an existing group, the stored list itself is returned, so a caller's changes to it
        /// alter the model's group map.
        /// </summary>
        public List<String> GetGroupContents(String grpName)
        {
            List<String> retval = new List<string>();
            if (_groupMap.ContainsKey(grpName))
            {
                retval = _groupMap[grpName];
            }

            return retval;
        }

        public String GetItemCode(String fqCode)
        {
            String retval = null;
            if (_codeMap.ContainsKey(fqCode))
            {
                FqCodeConvertInfo cci = _codeMap[fqCode];
                retval = cci.ItemCode;
            }
            return retval;
        }

        /// <summary>
        /// Reads the index that AddCode fills from each parent's child list. A code that was never
        /// listed as a child, including a top-level code, gives null.
        /// </summary>
        public String GetParentCode(String fqCd)
        {
            String retval = null;
            if (_parentMap.ContainsKey(fqCd))
            {
                retval = _parentMap[fqCd];
            }

            return retval;
        }

        /// <summary>
        /// Takes the children from the record itself, not from the parent index.
        /// </summary>
        public List<String> GetChildCodes(String fqCd)
        {
            List<String> retlist = new List<string>();

            if (_codeMap.ContainsKey(fqCd))
            {
                FqCodeConvertInfo cci = _codeMap[fqCd];
                retlist = cci.GetChildrenCode();
            }

            return retlist;
        }

        public FqCodeConvertInfo GetConvertInfo(String fqCd)
        {
            FqCodeConvertInfo retInfo = null;

            if (_codeMap.ContainsKey(fqCd))
            {
                retInfo = _codeMap[fqCd];
            }

            return retInfo;
        }
    } // end of class
} // end of namespace
