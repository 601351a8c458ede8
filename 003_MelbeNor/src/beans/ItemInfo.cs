/*
 * Holds one account item's codes, names, amounts, period bounds, comments and bookkeeping numbers
 * as a mutable bean. Strings start out empty, except the sub code, which starts as "00". The value
 * key starts at -1. CloneFrom copies every field from another instance, so an existing object can
 * take on another item's full state. Equals treats two items as the same when their item code and
 * sub code match, and it ignores all other fields.
 */
using System;

namespace MelbeNor.beans {
    //科目情報
    public class ItemInfo {
        private double _itemValue;
        private string _analyItemClsCd = "";
        private string _analyItemClsName = "";
        private string _itemCd = "";
        /// <summary>
        /// Defaults to "00" rather than empty, so an item whose sub code was never set compares
        /// equal only to other items holding "00".
        /// </summary>
        private string _subCd = "00";
        private string _stdItemCd = "";
        private string _stdItemCdName = "";
        private string _debitCreditCd = "";
        private string _debitCreditCdName = "";
        private string _itemName = "";
        /// <summary>
        /// Starts at -1 and keeps that value until the ItemValueKey setter or CloneFrom assigns
        /// another one.
        /// </summary>
        private long _itemValueKey = -1;//ukfields:item_cd,sub_cd
        private string _clsCd = "";
        private string _clsName = "";
        private string _comment = "";
        private string _comment2 = "";
        private string _periodFrom = "";
        private string _periodTo = "";
        private double _itemOrgVal;
        private int _refNo;
        private int _exportSeq;
        private string _createByProg = "";
        private string _userName = "";

        /// <summary>
        /// Assigns all 22 fields of srcItem to this instance, so afterwards the two differ only in
        /// identity. A null srcItem throws NullReferenceException before any field is written.
        /// </summary>
        public void CloneFrom(ItemInfo srcItem) {
            _analyItemClsCd = srcItem._analyItemClsCd;
            _analyItemClsName = srcItem._analyItemClsName;
            _itemCd = srcItem._itemCd;
            _subCd = srcItem._subCd;
            _stdItemCd = srcItem._stdItemCd;
            _stdItemCdName = srcItem._stdItemCdName;
            _debitCreditCd = srcItem._debitCreditCd;
            _debitCreditCdName =srcItem._debitCreditCdName;
            _itemName = srcItem._itemName;
            _itemValue = srcItem._itemValue;
            _itemValueKey = srcItem._itemValueKey;
            _clsCd = srcItem._clsCd;
            _clsName = srcItem._clsName;
            _comment = srcItem._comment;
            _itemOrgVal = srcItem._itemOrgVal;
            _refNo=srcItem._refNo;
            _comment2 =srcItem._comment2;
            _periodFrom=srcItem._periodFrom;
            _periodTo=srcItem._periodTo;
            _exportSeq = srcItem._exportSeq;
            _createByProg = srcItem._createByProg;
            _userName = srcItem._userName;
        }

        /// <summary>
        /// Returns true only when the flag is exactly "2". The empty default and every other value
        /// give false. If the flag is set to null, the Equals call throws.
        /// </summary>
        public bool IsCreatedByProgram() {
            bool ret = true;
            //マニュアル
            if (!_createByProg.Equals("2")) {//manual
                ret = false;
            }
            return ret;
        }

        public string CreatedByProgram {
            get { return _createByProg; }
            set { _createByProg = value; }
        }

        public int ExportSeq {
            get { return _exportSeq; }
            set { _exportSeq = value; }
        }
                
        public string PeriodTo {
            get { return _periodTo; }
            set { _periodTo = value; }
        }

        public string PeriodFrom {
            get { return _periodFrom; }
            set { _periodFrom = value; }
        }

        public string Comment2 {
            get { return _comment2; }
            set { _comment2 = value; }
        }

        public int RefNo {
            get { return _refNo; }
            set { _refNo= value; }
        }

        public double ItemOrgVal {
            get { return _itemOrgVal; }
            set { _itemOrgVal = value; }
        }

        public string Comment {
            get { return _comment; }
            set { _comment = value; }
        }

        public String ClsName {
            get { return _clsName; }
            set { _clsName = value; }
        }

        public String ClsCd {
            get { return _clsCd; }
            set { _clsCd = value; }
        }

        public long ItemValueKey {
            get { return _itemValueKey; }
            set { _itemValueKey = value; }
        }

        public double ItemValue {
            get { return _itemValue; }
            set { _itemValue = value; }
        }

        public String ItemName {
            get { return _itemName; }
            set { _itemName = value; }
        }

        public String DebitCreditCdName {
            get { return _debitCreditCdName; }
            set { _debitCreditCdName = value; }
        }

        public String DebitCreditCd {
            get { return _debitCreditCd; }
            set { _debitCreditCd = value; }
        }

        public String StdItemCdName {
            get { return _stdItemCdName; }
            set { _stdItemCdName = value; }
        }

        public String SubCd {
            get {
                return _subCd;
            }
            set {
                _subCd = value;
            }
        }

        public String AnalyItemClsCd {
            get {
                return _analyItemClsCd;
            }
            set {
                _analyItemClsCd = value;
            }
        }

        public String AnalyItemClsName {
            get {
                return _analyItemClsName;
            }

            set {
                _analyItemClsName = value;
            }
        }

        public String ItemCd {
            get {
                return _itemCd;
            }
            set {
                _itemCd = value;
            }
        }

        public String UserName {
            get {
                return _userName;
            }
            set {
                _userName = value;
            }
        }

        /// <summary>
        /// This is an overload taking ItemInfo, not an override of object.Equals, and GetHashCode
        /// is unchanged. Calls made through object, and hashing, stay reference-based.
        /// </summary>
        public bool Equals(ItemInfo item) {
            bool ret = false;
            // Both comparisons are ordinal and case-sensitive. A null item, or a null code on this
            // instance, throws NullReferenceException.
            if (_itemCd.Equals(item._itemCd) && _subCd.Equals(item._subCd)) {
                ret = true;
            }
            return ret;
        }


    }
}
