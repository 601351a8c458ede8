/*
 * Holds one simulation result as six strings: the result name, the start and end dates of the
 * aggregation period, a comment, the full path of the generated Excel file and the file's creation
 * date-time. The constructor sets all six, and read-only properties return them unchanged, so an
 * instance cannot be altered after it is built.
 */
using System;

namespace MelbeNor.beans
{
    /// <summary>
    /// シミュレーション結果を格納する
    /// </summary>
    public class SimResult
    {
        /// <summary>
        /// 結果名
        /// </summary>
        private String _resultName = "";

        /// <summary>
        /// シミュレーション集計の開始日
        /// </summary>
        private String _fromDt = "";

        /// <summary>
        /// シミュレーション集計の終了日
        /// </summary>
        private String _toDt = "";

        /// <summary>
        /// コメント
        /// </summary>
        private String _cmt = "";

        /// <summary>
        /// 生成したExcelファイルのフルパス。
        /// シミュレーションファイルに格納される
        /// </summary>
        private String _xlsPath = "";

        /// <summary>
        /// ファイル作成日時
        /// </summary>
        private String _crtDt = "";


        /// <summary>
        /// Values are stored exactly as passed, with no parsing or checks. Dates stay text in
        /// whatever format the caller used, and a null argument replaces the empty-string default,
        /// so the matching property returns null.
        /// </summary>
        public SimResult(String name, 
            String fromDt, 
            String toDt, 
            String cmt, 
            String xlsPath, 
            String crtDt)
        {
            _resultName = name;
            _fromDt = fromDt;
            _toDt = toDt;
            _cmt = cmt;
            _xlsPath = xlsPath;
            _crtDt = crtDt;

        }

        /// <summary>
        /// 結果名
        /// </summary>
        public String ResultName
        {
            get
            {
                return _resultName;
            }
        }

        /// <summary>
        /// シミュレーション集計開始日
        /// </summary>
        public String FromDate
        {
            get
            {
                return _fromDt;
            }
        }

        /// <summary>
        /// シミュレーション集計終了日
        /// </summary>
        public String ToDate
        {
            get
            {
                return _toDt;
            }
        }

        /// <summary>
        /// コメント
        /// </summary>
        public String Comment
        {
            get
            {
                return _cmt;
            }
        }

        /// <summary>
        /// 生成したExcelファイルのフルパス
        /// </summary>
        public String XlsFilePath
        {
            // Returns the stored path as given; nothing here checks that the file exists.
            get
            {
                return _xlsPath;
            }
        }

        /// <summary>
        /// ファイル作成日時
        /// </summary>
        public String CreateDateTime
        {
            get
            {
                return _crtDt;
            }

        }
    }
}
