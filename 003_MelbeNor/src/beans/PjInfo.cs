/*
 * Holds one project's settings as plain mutable properties: the heading period bounds, the project
 * name and sheet file path, PL and BS title row and column counts, actual and planned month
 * counts, a unit value with its label, and the project root path. Each property is a direct
 * get/set over its own backing field, with no validation, conversion or derived value, so whatever
 * a caller stores is read back unchanged. Strings start empty and counts start at zero.
 */
using SOLDEVIA.Dto;


namespace MelbeNor.beans {
    /// <summary>
    /// プロジェクト情報クラス
    /// </summary>
    public class PjInfo {

        // 見出し情報
        private string _fromPeriod = "";
        /// <summary>
        /// Both period bounds are kept as strings, so nothing here parses them as dates or checks
        /// that FROM comes before TO.
        /// </summary>
        private string _toPeriod = "";
        // プロジェクト情報
        private string m_PjName = "";
        private string m_FilePath = "";
        /// <summary>
        /// The PL and BS title sizes stay 0 until a caller sets them; the class does not compute
        /// them from the sheet file.
        /// </summary>
        private int m_PlTitleRows = 0;
        private int m_PlTitleCols = 0;
        private int m_BsTitleRows = 0;
        private int m_BsTitleCols = 0;
        /// <summary>
        /// 計測実績月数
        /// </summary>
        private int m_acturalCnt = 0;
        /// <summary>
        /// 計画月数
        /// </summary>
        private int m_estCnt = 0;

        /// <summary>
        /// Starts at 1, unlike the other numeric fields, which start at 0.
        /// </summary>
        private int _unitVal = 1;
        private string _unitName = "";
        private string _projRootPath = "";

        /// <summary>
        /// 集計期間 異動期間FROM
        /// </summary>
        public string FromPeriod {
            get { return _fromPeriod; }
            set { _fromPeriod = value; }
        }
        /// <summary>
        /// 集計期間 異動期間TO
        /// </summary>
        public string ToPeriod {
            get { return _toPeriod; }
            set { _toPeriod = value; }
        }

        /// <summary>
        /// プロジェクト名
        /// </summary>
        public string ProjectName {
            get { return m_PjName; }
            set { m_PjName = value; }
        }
        /// <summary>
        /// シートファイルパス
        /// </summary>
        public string SheetsFilePath {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        /// <summary>
        /// PL最大行数
        /// </summary>
        public int PlTitleRows {
            get { return m_PlTitleRows; }
            set { m_PlTitleRows = value; }
        }
        /// <summary>
        /// PL最大列数
        /// </summary>
        public int PlTitleCols {
            get { return m_PlTitleCols; }
            set { m_PlTitleCols = value; }
        }
        /// <summary>
        /// BS最大行数
        /// </summary>
        public int BsTitleRows {
            get { return m_BsTitleRows; }
            set { m_BsTitleRows = value; }
        }
        /// <summary>
        /// BS最大列数
        /// </summary>
        public int BsTitleCols {
            get { return m_BsTitleCols; }
            set { m_BsTitleCols = value; }
        }
        /// <summary>
        /// 実績月数
        /// </summary>
        public int ActuralCnt {
            // ActuralCnt and EstCnt are stored separately; nothing here ties one to the other or
            // checks their sum.
            get { return m_acturalCnt; }
            set { m_acturalCnt = value; }
        }
        /// <summary>
        /// 計画月数
        /// </summary>
        public int EstCnt {
            get { return m_estCnt; }
            set { m_estCnt = value; }
        }
        /// <summary>
        /// 単位
        /// </summary>
        public int UnitValue {
            // Any int is accepted, including 0 or a negative value; it is returned as stored.
            get { return _unitVal; }
            set { _unitVal = value; }
        }
        /// <summary>
        /// 単位文字
        /// </summary>
        public string UnitName {
            get { return _unitName; }
            set { _unitName = value; }
        }
        /// <summary>
        /// プロジェクトルート
        /// </summary>
        public string ProjectRootPath {
            // The root path is independent of SheetsFilePath; neither is combined with the other
            // here.
            get { return _projRootPath; }
            set { _projRootPath = value; }
        }
    }
}
