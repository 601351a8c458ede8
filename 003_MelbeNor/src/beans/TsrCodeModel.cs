/*
 * Stores code-conversion entries keyed by their FqCode and answers lookups on them: a code's item
 * code, debit type and registration sequence, and the codes of its parent and children. AddCode is
 * the only way to fill it, and it keeps three maps in step: FqCode to entry, item code to every
 * FqCode converting to it, and child item code to the FqCode of the entry listing it as a child.
 * Parent and child lookups go from a code to its item code and back through these maps, so a
 * relative is found only once its own entry has been added too.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeNor.beans
{
    public class TsrCodeModel : IfCodeConvertModel
    {
        private Dictionary<string, FqCodeConvertInfo> _codeMap = new Dictionary<string, FqCodeConvertInfo>();
        private Dictionary<string, List<string>> _itemToTsrCodeMap = new Dictionary<string, List<string>>();
        /// <summary>
        /// Child item code to the FqCode of the last added entry that lists it as a child; a later
        /// entry naming the same child takes it over.
        /// </summary>
        private Dictionary<string, string> _parentMap = new Dictionary<string, string>();

        public List<string> GetGroupContents(string s)
        {
            return new List<string>();
        }

        public List<string> GetGroupNameList()
        {
            return new List<string>(); 
        }

        public Dictionary<string, string> GetCodeConvertMap()
        {
            Dictionary<string, string> retMap = new Dictionary<string, string>();
            foreach (KeyValuePair<string, FqCodeConvertInfo> ent in _codeMap)
            {
                retMap[ent.Key] = ent.Value.ItemCode;
            }
            return retMap;
        }

        /// <summary>
        /// An unknown code gives 0, the same as an entry whose RegSeq is 0.
        /// </summary>
        public int GetRegSeq(string tsrCd)
        {
            int retSeq = 0;
            if (_codeMap.ContainsKey(tsrCd))
            {
                FqCodeConvertInfo cvInfo = _codeMap[tsrCd];
                retSeq = cvInfo.RegSeq;
            }
            return retSeq;
        }

        /// <summary>
        /// An unknown code gives an empty string here, whereas GetItemCode gives null.
        /// </summary>
        public string GetDbtTypeBySrcCode(string fqCd)
        {
            string retCode = "";
            if (_codeMap.ContainsKey(fqCd))
            {
                FqCodeConvertInfo cvInfo = _codeMap[fqCd];
                retCode = cvInfo.DbtType;
            }
            return retCode;
        }

        /// <summary>
        /// "ACC" passes even if it was never added; a null cd throws NullReferenceException at
        /// Equals.
        /// </summary>
        public bool IsValidSrcCode(string cd)
        {
            bool result = false;
            if (cd.Equals("ACC") || GetItemCode(cd) != null)
            {
                result = true;
            }

            return result;
        }

        public string GetItemCode(string tsrCode)
        {
            string retCode = null;
            if (_codeMap.ContainsKey(tsrCode))
            {
                FqCodeConvertInfo cvInfo = _codeMap[tsrCode];
                retCode = cvInfo.ItemCode;
            }
            return retCode;
        }

        /// <summary>
        /// Example: after adding T1 (item I1, children [I2]) and T2 (item I2), GetParentCode("T2")
        /// reads item I2 from T2's entry and finds "T1" under I2.
        /// </summary>
        public string GetParentCode(string tsrCd)
        {
            string retParentTsrCd = null;
            if (_codeMap.ContainsKey(tsrCd))
            {
                FqCodeConvertInfo cvInfo = _codeMap[tsrCd];
                string selfItem = cvInfo.ItemCode;
                if (_parentMap.ContainsKey(selfItem))
                {
                    retParentTsrCd = _parentMap[selfItem];
                }
            }
            return retParentTsrCd;
        }

        /// <summary>
        /// With the same T1/T2 example, GetChildCodes("T1") takes child item I2 and returns ["T2"],
        /// every FqCode for that item, without repeats.
        /// </summary>
        public List<string> GetChildCodes(string tsrCd)
        {
            List<string> childIemList = new List<string>();
            if (_codeMap.ContainsKey(tsrCd))
            {
                FqCodeConvertInfo cvInfo = _codeMap[tsrCd];
                childIemList = cvInfo.GetChildrenCode();
            }
            List<string> childTsrCdList = new List<string>();
            for (int i = 0; i < childIemList.Count; i++)
            {
                // A child item with no added entry makes the indexer throw KeyNotFoundException,
                // which is caught so that child is just skipped.
                try
                {
                    List<string> cdList = _itemToTsrCodeMap[childIemList[i]];
                    for (int j = 0; j < cdList.Count; j++)
                    {
                        if (!childTsrCdList.Contains(cdList[j]))
                        {
                            childTsrCdList.Add(cdList[j]);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return childTsrCdList;
        }

        public FqCodeConvertInfo GetConvertInfo(string tsrCd)
        {
            FqCodeConvertInfo retInfo = null;
            if (_codeMap.ContainsKey(tsrCd))
            {
                retInfo = _codeMap[tsrCd];
            }
            return retInfo;
        }

        /// <summary>
        /// Remove before Add lets a repeated FqCode replace its entry instead of Add throwing
        /// ArgumentException on the existing key.
        /// </summary>
        public void AddCode(FqCodeConvertInfo convertInfo)
        {
            string tsrcode = convertInfo.FqCode;
            if (_codeMap.ContainsKey(tsrcode))
            {
                _codeMap.Remove(tsrcode);
            }
            _codeMap.Add(tsrcode, convertInfo);

            if (_itemToTsrCodeMap.ContainsKey(convertInfo.ItemCode))
            {
                List<string> lst = _itemToTsrCodeMap[convertInfo.ItemCode];
                if (!lst.Contains(tsrcode))
                {
                    lst.Add(tsrcode);
                }
            }
            else
            {
                List<string> lst = new List<string>();
                lst.Add(tsrcode);
                _itemToTsrCodeMap[convertInfo.ItemCode] = lst;
            }

            List<string> childrenCode = convertInfo.GetChildrenCode();
            for (int i = 0; i < childrenCode.Count; i++)
            {
                if (_parentMap.ContainsKey(childrenCode[i]))
                {
                    _parentMap.Remove(childrenCode[i]);
                }
                _parentMap.Add(childrenCode[i], tsrcode);
            }
        }
    }
}
