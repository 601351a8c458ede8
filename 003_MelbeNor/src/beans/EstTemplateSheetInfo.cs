/*
 * Holds the metadata for one sheet of an estimate template. The sheet id and type are fixed when
 * the object is built, while the sequence number, row and column bounds and integer key are set
 * afterwards through properties. The type is expected to be one of the SHT_TYPE strings.
 */
using System.Windows.Forms;
using RDotNet;

namespace MelbeNor.beans
{
    /** 견적 템플릿 시트정보 */
    public class EstTemplateSheetInfo
    {
        /// <summary>
        /// Callers compare SheetType against these six values; the constructor accepts any string
        /// and does not check it against them.
        /// </summary>
        public static readonly string SHT_TYPE_INPUT = "inputSheet";       // 입력시트
        public static readonly string SHT_TYPE_PERFORMANCE = "performSheet";  // 성능평가입력
        public static readonly string SHT_TYPE_OUTPUT = "outputSheet";      // 출력시트
        public static readonly string SHT_TYPE_ETC = "etcSheet";        // 기타
        public static readonly string SHT_TYPE_KEY_INPUT = "keyInputSheet";    // 핵심수식입력
        public static readonly string SHT_TYPE_PARAM_INPUT = "paramInputSheet";  // 매개인자입력

        /// <summary>
        /// Until they are assigned, sequence, bounds and key default to zero.
        /// </summary>
        private string _shtId;
        private string _shtType;
        private int _seqNo;
        private int _maxRowNo;
        private int _maxColNo;
        private int _shtKey;

        ~EstTemplateSheetInfo()
        {
        }

        public EstTemplateSheetInfo(string shtId, string shtType)
        {
            this._shtId = shtId;
            this._shtType = shtType;
        }

        /// <summary>
        /// Plain stored values with no range check, so zero or negative numbers are kept as given.
        /// </summary>
        public int MaxColNo
        {
            get
            {
                return _maxColNo;
            }
            set
            {
                _maxColNo = value;
            }
        }
        public int MaxRowNo
        {
            get
            {
                return _maxRowNo;
            }
            set
            {
                _maxRowNo = value;
            }
        }
        public int SeqNo
        {
            get
            {
                return _seqNo;
            }
            set
            {
                _seqNo = value;
            }
        }
        public string SheetId
        {
            get
            {
                return _shtId;
            }
        }
        public int SheetKey
        {
            get
            {
                return _shtKey;
            }
            set
            {
                _shtKey = value;
            }
        }
        public string SheetType
        {
            get
            {
                return _shtType;
            }
        }
    }
}
