using System;
using System.Collections.Generic;
using System.Collections;
using SOLDEVIA.Common;

namespace SOLDEVIA.Dto
{
    /// <summary>
    /// hashtable objecet
    /// </summary>
    public class ValueByNameContainer
    {

        private Hashtable _para = new Hashtable();
        public ValueByNameContainer()
        {

        }

        /// <summary>
        /// add a paremeter by key and value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void addPara(String key, String val)
        {
            // Hashtable.Add throws ArgumentException on a duplicate or null key, so each key can
            // be added only once.
            _para.Add(key,val);
        }

        /// <summary>
        /// get the value from hashtable
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public String getPara(String key)
        {
            // A missing key yields null from the indexer, so ToString throws
            // NullReferenceException.
            return _para[key].ToString();
        }

        /// <summary>
        /// Converts a hashtable of sql parameters to a one-dimensional array.
        /// </summary>
        /// <returns></returns>
        public String[] GetSqlParaKeyArray()
        {
            ArrayList sqlParamKeyList = new ArrayList();

            foreach (String key in _para.Keys)
            {
                // Only keys containing SPECIAL_CHARACTER_1 are treated as SQL parameter keys.
                if (key.IndexOf(CommonConst.SPECIAL_CHARACTER_1) != -1)
                {
                    sqlParamKeyList.Add(key);
                }
            }

            // sort in order of lengh
            sqlParamKeyList.Sort(new MyComparer());
            // Keys are in descending length: lengths 3, 8, 5 come out as 8, 5, 3. Equal lengths
            // have no defined order, because ArrayList.Sort is not stable.
            String[] rslt = new String[sqlParamKeyList.Count];

            for (int i = 0; i < sqlParamKeyList.Count; i++)
            {
                rslt[i] = (String)sqlParamKeyList[i];
            }

            return rslt;
        }

        /// <summary>
        /// Converts the keys of the hashtable to a one-dimensional array.
        /// </summary>
        /// <returns></returns>
        public String[] GetKeyArray() {

            // The order follows Hashtable enumeration, not insertion order.
            String[] rslt = new String[_para.Keys.Count];
            
            int i = 0;
            foreach (String key in _para.Keys) {
                rslt[i] = key;
                i++;
            }
            return rslt;
        }
    }

    /// <summary>
    /// Compare by key
    /// </summary>
    public class MyComparer : IComparer
    {
        int IComparer.Compare(object x, object y)
        {
            // The lengths are compared as numbers. Passing y before x reverses the order, so
            // longer keys come first.
            return new CaseInsensitiveComparer().Compare(((string)y).Length, ((string)x).Length);
        }
    }
}
