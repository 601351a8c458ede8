/*
 * Binds the A1_4 sheet to the A1 layout, taking it from an interop Workbook's Worksheets
 * collection by the name from CommonConst. A failed lookup leaves sht null. The position set is
 * chosen by isStdReport, and in both sets the template code columns are at 1, 2 and 3.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using c = MelbeNor.constant.CommonConst;
using MelbeNor.beans;
using MelbeNor.eppxls;

namespace MelbeNor.mitenix {
    /// <summary>
    /// 経営分析指標画面（損益計算書）処理を行うクラスです。
    /// </summary>
    public class ReptEppA1_4Sheet : ReptEppA1Sheet {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReptEppA1_4Sheet(Workbook wb, ReportInfo reportInfo)
            : base(reportInfo) {
            // Any exception is swallowed, and callers can see the failure through GetWorksheet
            // returning null.
            try {
                string sheetName = c.getSheetNameA1_4();
                sht = wb.Worksheets[sheetName];
            } catch (Exception) {
                this.sht = null;
            }

            this.reptInfo = reportInfo;

            // 報告・分析シートの位置
            if (c.isStdReport()) {
                initPosInfoStd();
            } else {
                initPosInfoDev();
            }
        }

        /// <summary>
        /// Every position matches the A1_1 non-standard set except that the output area ends at row
        /// 21.
        /// </summary>
        private void initPosInfoDev() {
            this.headRowNo = 15;    // 期間出力開始行
            this.periodStartColNo = 12;     // 期間出力開始列
            this.itemColNo = 11;            // 項目出力開始列
            this.startRow = 14;             // 出力領域の開始行
            this.endRow = 21;               // 出力領域の終了行
            _tmplAnalysisCdCol = 2;            //分析項目コード格納列
            _tmplDebitCreditCdCol = 1;          // 貸借区分格納列
            _tmplSummaryDetailCol = 3;         // 集計対象項目格納列
            _pjNameRow = 12;
            _pjNameCol = 11;
            this.unitInfoRow = 15;
            this.unitInfoCol = 11;
        }

        /// <summary>
        /// Every position matches the A1_1 standard set except that the output area ends at row 9.
        /// </summary>
        private void initPosInfoStd() {

            this.headRowNo = 4; // 期間出力開始行
            this.periodStartColNo = 5;      // 期間出力開始列
            this.itemColNo = 4;             // 項目出力開始列
            this.startRow = 3;              // 出力領域の開始行（書式表示行）固定
            this.endRow = 9;                // 出力領域の終了行（書式表示行）
            _tmplAnalysisCdCol = 2;            //分析項目コード格納列
            _tmplDebitCreditCdCol = 1;          // 貸借区分格納列
            _tmplSummaryDetailCol = 3;         // 集計対象項目格納列
            _pjNameRow = 01;
            _pjNameCol = 4;
            this.unitInfoRow = 4;
            this.unitInfoCol = 4;
        }

        #region シート処理

        /// <summary>
        /// シートの作成処理
        /// </summary>
        public override void CreateSheet(List<string> analyCdList, PeriodsData plData) {
        }

        #endregion シート処理
    }
} // end of namespace
