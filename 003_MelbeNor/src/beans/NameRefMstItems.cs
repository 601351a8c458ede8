/*
 * Stores code, name and comment triples in three parallel lists that Add and Clear keep aligned,
 * reads them back by position, and builds code/name choices from codes that start with a given
 * prefix.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    class NameRefMstItems
    {
        private List<string> _cdList = new List<string>();
        private List<string> _nameList = new List<string>();
        private List<string> _cmtList = new List<string>();

        public NameRefMstItems() { }

        public void Clear() {
            _cdList.Clear();
            _nameList.Clear();
            _cmtList.Clear();
        }

        public void Add(string code, string name, string cmt)
        {
            _cdList.Add(code);
            _nameList.Add(name);
            _cmtList.Add(cmt);
        }

        public int Count
        {
            get { return _cdList.Count; }
        }

        /// <summary>
        /// Indexes the lists directly, so an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void GetAt(int idx, out string cd, out string nm, out string cmt)
        {
            cd = _cdList[idx];
            nm = _nameList[idx];
            cmt = _cmtList[idx];
        }

        public string GetCodeAt(int idx)
        {
            return _cdList[idx];
        }

        public string GetNameAt(int idx)
        {
            return _nameList[idx];
        }

        public string GetCmtAt(int idx)
        {
            return _cmtList[idx];
        }

        /// <summary>
        /// Keeps entries whose code starts with ptn (an empty ptn matches all) and labels each
        /// "code:name" with the code as its value, e.g. code "A100" and name "Cash" give
        /// "A100:Cash".
        /// </summary>
        public List<mc.CodeNameParam> GetRefItems(string ptn)
        {

            List<mc.CodeNameParam> rtnVal = new List<mc.CodeNameParam>();

            for (int i = 0; i < _cdList.Count; i++)
            {
                if (_cdList[i].IndexOf(ptn) == 0)
                {
                    rtnVal.Add(new mc.CodeNameParam(
                        _cdList[i] + ":" + _nameList[i], _cdList[i]));
                }
            }

            return rtnVal;

        }

    }
}
