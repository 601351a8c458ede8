/*
 * Describes one code-conversion entry, which ties an fq code to an item code, a type code and a
 * registration order. Names, group names and a UsingTd value are set after construction. The
 * constructor expands a comma-separated description into the child-code list that GetChildrenCode
 * hands out.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    public class FqCodeConvertInfo
    {

        private int _regSeq;                                        // 登録順

        private string _fqCode = "";
        private string _itemCode = "";
        private string _fqName = "";
        private string _itemName = "";
        private string _dbtType = "";
        private double _usingTd;
        private List<string> _children = new List<string>();
        private string[] _group = new string[] { };

        /// <summary>
        /// childrenDesc is parsed at once, so a null value fails at the Split call, and an empty
        /// one leaves the child list empty.
        /// </summary>
        public FqCodeConvertInfo(string fqCode, string itemCode, string dbtType, string childrenDesc, int regSeq)
        {
            _fqCode = fqCode;
            _itemCode = itemCode;
            _dbtType = dbtType;
            _regSeq = regSeq;
            regChildren(childrenDesc);
        }

        /** 登録順 */
        public int RegSeq
        {
            get { return _regSeq; }

        }
        public double UsingTd
        {
            get { return _usingTd; }
            set { _usingTd = value; }
        }

        public string DbtType
        {
            get { return _dbtType; }
        }

        public string FqCode
        {
            get { return _fqCode; }
        }

        public string ItemCode
        {
            get { return _itemCode; }
        }

        /**
         * 子要素を登録
         */
        private void regChildren(String childrenDesc)
        {
            String target = childrenDesc;
            // Each comma-separated entry is either a single code or a range written with a
            // full-width tilde.
            String[] values = target.Split(Convert.ToChar(","));
            for (int idx = 0; idx < values.Length; idx++)
            {
                // '～'の判定
                int indx = values[idx].IndexOf("～");
                if (indx < 0)
                {
                    // Blank entries are skipped, but non-blank ones are stored untrimmed, so
                    // spaces around the commas stay part of the codes.
                    if (values[idx].Trim().Length > 0)
                    {
                        _children.Add(values[idx]);
                    }
                }
                else
                {
                    // In a range, the first character of the left side is the prefix, and the
                    // digits after each side's first character are the inclusive bounds: "A1～A3"
                    // yields A00001, A00002 and A00003.
                    String prefix = values[idx].Substring(0, 1);
                    String[] nums = values[idx].Split("～".ToCharArray());
                    int f = int.Parse(nums[0].Substring(1));
                    int t = int.Parse(nums[1].Substring(1));
                    // If the start is greater than the end, nothing is added; non-numeric bounds
                    // make int.Parse throw.
                    for (int nx = f; nx <= t; nx++)
                    {
                        _children.Add(prefix + nx.ToString("00000"));
                    }
                }
            }
        }

        public String[] GroupName
        {
            get { return _group; }
            set {
                _group = value;
            }
        }


        /**
         * @return itemName を戻します。
         */
        public String ItemName
        {
            get { return _itemName; }
            set { 
                _itemName = value;
            }
        }

        /**
         * @return fqName を戻します。
         */
        public String FqName
        {
            get { return _fqName; }
            set { 
                _fqName = value;
            }
        }

        /**
         * 代替え項目のコードを取得
         */
        public List<string> GetChildrenCode()
        {
            // Returns the list held by this object itself, so changes a caller makes to it show up
            // here.
            return _children;
        }
    }
}
