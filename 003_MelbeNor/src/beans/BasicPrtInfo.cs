/*
 * Holds layout positions and header texts that print output reads and writes through plain
 * properties. The numeric positions start at -1 and the texts start empty until a caller sets
 * them. No setter checks its value.
 */
namespace MelbeNor.beans
{
    /// <summary>
    /// 印刷物出力で汎用的に使用する情報
    /// </summary>
    class BasicPrtInfo
    {
        /// <summary>
        /// -1 is the starting value before a real row or column is set.
        /// </summary>
        private int _headRowNo = -1;
        private int _itemColNo = -1;
        private int _periodStartCol = -1;
        private bool _fontBold = false;
        /// <summary>
        /// The project name and the period ends are kept as plain strings. They are not parsed as
        /// dates here.
        /// </summary>
        private string _projectName = "";	//工事名
        private string _periodFrom = "";	//工事期間
        private string _periodTo = "";	//工事期間

        public int HeadRowNo
        {
            set
            {
                _headRowNo = value;
            }
            get
            {
                return _headRowNo;
            }
        }
        public int ItemColNo
        {
            set
            {
                _itemColNo = value;
            }
            get
            {
                return _itemColNo;
            }
        }
        public int PeriodStartCol
        {
            set
            {
                _periodStartCol = value;
            }
            get
            {
                return _periodStartCol;
            }
        }
        public bool FontBold
        {
            set
            {
                _fontBold = value;
            }
            get
            {
                return _fontBold;
            }
        }

        public string ProjectName
        {
            set
            {
                _projectName = value;
            }
            get
            {
                return _projectName;
            }
        }

        public string PeriodFrom
        {
            set
            {
                _periodFrom = value;
            }
            get
            {
                return _periodFrom;
            }
        }
        public string PeriodTo
        {
            set
            {
                _periodTo = value;
            }
            get
            {
                return _periodTo;
            }
        }
    }
}
