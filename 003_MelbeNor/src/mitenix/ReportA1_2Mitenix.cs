using System.Windows.Forms;

using MelbeNor.dao;
using MelbeNor.constant;
using MelbeNor.beans;
using SOLDEVIA.Util;
using SOLDEVIA.Dto;
using SOLDEVIA.Dao;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// 要因回転対応管理
    /// </summary>
    internal class ReportA1_2Mitenix : ReportA1Mitenix
    {
        //見出し行番号
        private const int ROW_NO_HEADER = 4;
        //タイトル終了列番号
        private const int COL_NO_PERIODE_START_NO = 6;
        //項目列番号
        private const int COL_NO_ITEM             = 5;

        /// <summary>
        /// A1_2根拠資料(貸借対照表)を生成する。
        /// </summary>
        /// <param name="reptSheet">A1_2レポートシート</param>
        /// <param name="reptInfo">レポート情報</param>
        public void CreateReportSheet(ReptA1_2Sheet reptSheet, ReportInfo reptInfo)
        {
            //レポートヘッダの編集
            this.SetReportHeader(reptSheet,reptInfo);

            //貸借対照表の編集
            this.GenerateReportSheet(reptSheet, reptInfo, CODE_PLBS_TYPE_BS);
        }
    }
}
