using SOLDEVIA.Dto;
using MelbeNor.beans;
using MelbeNor.dao;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    ///<summary>
    ///概況分析表レポート加工する業務ロジック処理クラス。
    ///</summary>
    class ReportA1_1Mitenix : ReportA1Mitenix
    {
        /// <summary>
        /// These are 1-based Excel row and column numbers in the overview template.
        /// </summary>
        private const int ROW_NO_HEADER = 4;             //見出しの開始番号
        private const int COL_NO_PERIODE_START_NO = 4;   //年度の開始番号
        private const int COL_NO_ITEM = 3;               //項目列番号

        /// <summary>
        /// 概況レポートシートを作成
        /// 1. 概況レポートシートを基本
        /// 2. プロジェクト名を設置
        /// 3. DBからデータを取得し、指定した位置から設置
        /// </summary>
        /// <param name="reptSheet"></param>
        /// <param name="reptInfo"></param>
        public void CreateReportSheet(ReptA1_1Sheet reptSheet, ReportInfo reptInfo)
        {
            //プロジェクトの表題に設置
            SetReportHeader(reptSheet, reptInfo);

            // シート設置
            GenerateReportSheet(reptSheet, reptInfo, CODE_PLBS_TYPE_PL);
        }
    }
}
