/*
 * Prepares the A2-5 worksheet of a report workbook, using one of two cell layouts depending on
 * whether the standard report mode is active. The constructor selects the sheet and fills in the
 * inherited row and column positions. InsertPeriodColumns then widens the template by duplicating
 * a column once for each period after the first two. In the standard layout, InitSheetWithCopyCol
 * also copies a heading block across the period columns after the base class has run.
 */
using System;
using Microsoft.Office.Interop.Excel;
using MelbeNor.constant;
using MelbeNor.beans;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// A2-5シート処理ビジネスロジック
    /// </summary>
    public class ReptA2_5Sheet : ReportWorksheet
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="wb">開く帳票テンプレートWorkBook</param>
        /// <param name="reportInfo">開くレポート情報</param>
        public ReptA2_5Sheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // The sheet is looked up by the name CommonConst gives for "A2-5", so the template
            // must contain that sheet.
            this.sht = wb.Worksheets[CommonConst.getA2SheetName("A2-5")];
            this.reptInfo = reportInfo;

            // The layout is chosen once at construction; everything that uses these positions
            // depends on this choice.
            if (CommonConst.isStdReport())
            {
                initPosInfoStd();
            }
            else
            {
                initPosInfoDev();
            }
        }

        #endregion

        #region シート出力位置情報
        /// <summary>
        /// シート出力位置情報の初期化（開発用）
        /// </summary>
        private void initPosInfoDev()
        {
            startRow = 14;
            endRow = 60;
            startCol = 12;
            startRangeCol = 13;
            pidRow = 15;

            /*期間列タイトル挿入する位置*/
            peroidHeadRow = 15;

            /*報告様式情報の開始位置*/
            unitInfoRow = 15;
            unitInfoCol = 11;

            /*プロジェクト名を設置する位置*/
            this._pjNameRow = 12;
            this._pjNameCol = 11;

            /*現年度の開始年月を設置する位置*/
            this._rngStartRow = 13;
            this._rngStartCol = 10;
 
            /*Workbookに残高推移表を開く、設定残高推移表情報を必要な大細目コード・金銭収入支出区分コード出力）*/
            this._tmplAnalysisCdCol = 1;
            this._tmplDebitCreditCdCol = 2;
        }
        /// <summary>
        /// シート出力位置情報の初期化（標準版用）
        /// </summary>
        private void initPosInfoStd()
        {
            startRow = 3;
            endRow = 62;
            startCol = 8;
            startRangeCol = 8;
            pidRow = 4;

            /*期間列タイトル挿入する位置*/
            peroidHeadRow = 4;

            /*プロジェクト名を設置する位置*/
            _pjNameRow = 1;
            _pjNameCol = 7;

            /*報告様式情報の開始位置*/
            unitInfoRow = 4;
            unitInfoCol = 7;

            /*現年度の開始年月を設置する位置*/
            this._rngStartRow = 1;
            this._rngStartCol = 4;

            /*Workbookに残高推移表を開く、設定残高推移表情報を必要な大細目コード・金銭収入支出区分コード出力）*/
            this._tmplAnalysisCdCol = -1;
            this._tmplDebitCreditCdCol = -1;
        }
        #endregion

        #region Private processing

        /// <summary>
        /// Excel帳票テンプレートに期間列複数列を挿入する
        /// ・見出しの期間列タイトル
        /// ・帳票科目列へ期間集計値出力する10列
        /// </summary>
        public void InsertPeriodColumns()
        {
            //両端の年度項目は存在するため、開始-1+終了-1-2
            int insPeriodCnt = reptInfo.FromPeriodList.Count-2;

            //見出しの期間列タイトルを設定する位置
            int pidCopyInsCol_Key = 9;

            //帳票科目列へ期間集計値出力する列を設定する位置
            int amtCopyInsCol_Key = 9;
            // Each pass copies column amtCopyInsCol_Key from startRow to endRow and inserts it at
            // the same column, shifting the original one column to the right; because both keys
            // then increase, the next pass copies the shifted original. For example, with 5
            // periods, 3 columns are inserted: the copies sit in columns 9 to 11 and the original
            // moves to column 12. With fewer than 3 periods the count is zero or negative and
            // nothing is inserted.
            for (int i = 0; i < insPeriodCnt; i++)
            {
                Range copyRange_pid = sht.Range[sht.Cells[startRow, amtCopyInsCol_Key], sht.Cells[endRow, amtCopyInsCol_Key]];
                copyRange_pid.Copy();
                Range insRange_pid = sht.Range[sht.Cells[startRow, pidCopyInsCol_Key], sht.Cells[endRow, pidCopyInsCol_Key]];
                insRange_pid.Insert(XlInsertShiftDirection.xlShiftToRight);

                pidCopyInsCol_Key++; amtCopyInsCol_Key++;
            }
        }
        #endregion

        public override void InitSheetWithCopyCol()
        {
            // The base initialisation runs first, so these copies are written over whatever it set
            // up.
            base.InitSheetWithCopyCol();
            if (CommonConst.isStdReport())
            {
                //見出しの期間列タイトルを設定する位置
                //B_開始行
                int periodHeadCopyGetRow = 43;
                //A_開始列
                int periodHeadCopyGetCol = 9;
                //B_終了行
                int periodHeadCopyGetEndRow = 50;

                // Copies rows 43 to 50 of column 9 into the columns that follow, one for each
                // middle period; for example, with 5 periods, i runs from 1 to 3 and fills columns
                // 10, 11 and 12.
                for (int i = 1; i < reptInfo.FromPeriodList.Count-1; i++)
                {
                    Range copyRange_pid = sht.Range[sht.Cells[periodHeadCopyGetRow, periodHeadCopyGetCol], sht.Cells[periodHeadCopyGetEndRow, periodHeadCopyGetCol]];
                    Range insRange_pid = sht.Range[sht.Cells[periodHeadCopyGetRow, periodHeadCopyGetCol+i], sht.Cells[periodHeadCopyGetEndRow, periodHeadCopyGetCol+i]];
                    copyRange_pid.Copy(insRange_pid);
                }
            }
        }
    }
}
