/*
 * Holds one item's numeric value and its bookkeeping state for a pair of codes: a registration
 * sequence, a validity flag, a fixed flag and a running total of child values. The two codes can
 * be set only through the constructor and cannot change afterwards. Validity can be cleared
 * outright, set through the property, or set together with a group label. The child total only
 * grows through SumChildren, which also records that a child was added.
 */
using System;
using MelbeNor.estAction;

namespace MelbeNor.beans
{
    public class FqItemData
    {
        private double _value;
        private int _regSeq;
        /// <summary>
        /// Starts at 0 and is only ever added to, so GetChildrenSummary returns the sum of every
        /// value passed to SumChildren over the object's life.
        /// </summary>
        private double _chilerenSum;
        private bool _hasChildInstance;
        private bool _isFixed;

        public bool HasChildInstance
        {
            get { return _hasChildInstance; }
        }

        private string _fqCode = "";
        private string _fqItemName = "";
        private string _itemCode = "";

        /// <summary>
        /// Items start valid; DisposeItem, SetStatusByGroup and the setter are the only ways this
        /// changes.
        /// </summary>
        private bool _isValid = true;
        private string _statusSetGroup = "";


        public FqItemData(String fqCode, String itemCode)
        {
            _fqCode = fqCode;
            _itemCode = itemCode;
        }


        public int RegSeq
        {
            get
            {
                return _regSeq;
            }
            set
            {
                _regSeq = value;
            }
        }

        public string FqCode
        {
            get
            {
                return _fqCode;
            }
        }
        public string FqItemName
        {
            get
            {
                return _fqItemName;
            }
            set
            {
                _fqItemName = value;
            }
        }
        public string ItemCode
        {
            get
            {
                return _itemCode;
            }
        }
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }


        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }

        public void DisposeItem()
        {
            _isValid = false;
        }

        /// <summary>
        /// Stores the group together with the new validity, so SetStatusGroup names the group that
        /// made the latest call; DisposeItem and the IsValid setter change validity without
        /// touching the group.
        /// </summary>
        public void SetStatusByGroup(String grp, bool status)
        {
            _statusSetGroup = grp;
            _isValid = status;
        }

        public string SetStatusGroup
        {
            get
            {
                return _statusSetGroup;
            }
        }


        public void SumChildren(double d)
        {
            // Calls with 2.5 and then 1.5 leave the sum at 4.0; the flag becomes true even when d
            // is 0.
            _chilerenSum += d;
            _hasChildInstance = true;
        }

        public double GetChildrenSummary()
        {
            return _chilerenSum;
        }

        public bool IsFixed
        {
            get
            {
                return _isFixed;
            }
            set
            {
                _isFixed = value;
            }
        }


    }
}
