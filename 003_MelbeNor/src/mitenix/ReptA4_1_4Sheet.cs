/*
 * Fills in the period columns of the A4-1-4 graph worksheet and points its three charts at them.
 * The constructor picks the worksheet by name and, for the standard report, sets the fixed row and
 * column positions that both init paths read. InitSheetWithCopyCol writes the base period into the
 * column left of the start column. It then reuses or copies the template's formula column once for
 * each further period and rebuilds each chart's data and category ranges. InitSheetWithInsCol
 * grows the sheet by inserting copied cells instead and leaves the charts unchanged.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.mitenix
{
    /**
     * <summary>グラフ Sheet for A4-1-4 Report.</summary>
     **/
    public class ReptA4_1_4Sheet : ReptA4Sheet
    {
        #region Constructor
        /**
         * <summary>Constructor</summary>
         * 
         * <param name="wb">Microsoft.Office.Interop.Excel.Workbook object.（原本のworkbook）.</param>
         * <param name="reportInfo">Value object which include report parameters.</param>
         **/
        public ReptA4_1_4Sheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // Get base info by report item id (A4-1-4)
            this.sht = wb.Worksheets[CommonConst.getA4SheetName("A4-1-4")];

            this.reptInfo = reportInfo;

            // Set positions info for Standerd Report
            if (CommonConst.isStdReport())
            {
                // Positions are set only for the standard report. The public init overrides
                // likewise do nothing for other report types.
                this.initPosInfoStd();
            }
        }
        #endregion

        #region public Methods
        /**
         * <summary>Sheet から１件目期間の集計列を削除.</summary>
         * 
         * <remarks>A4-1-4はテンプレートには１件目とその集計があるためです。</remarks>
         **/
        public void DeleteUnusedCol()
        {
            // Column 4 is the start column in the standard layout, which holds the template's
            // first period.
            Microsoft.Office.Interop.Excel.Worksheet nowSheet = this.GetWorksheet();

            //１件目の期間の列を削除
            ExcelUtil.DeleteClo(nowSheet, 4);
        }
        #endregion

        #region private Methods (initialized Sheet)
        /**
         * <summary>シートの位置情報を設定する.</summary>
         **/
        private void initPosInfoStd()
        {
            // Rows 65 to 85 are the data block that the period columns span. Row 63 gets each
            // period's end, and the row above it gets the start followed by "～".
            this.startRow = 65;
            this.endRow = 85;
            this.peroidHeadRow = 63;
            // Column 4 is the template's formula column, and the base period goes one column to
            // its left, in column 3.
            this.startCol = 4;
            this.startRangeCol = 4;

            _pjNameRow = 1;
            _pjNameCol = 1;

        }

        /**
         * <summary>テンプレートのシートを初期化する（基本期間の期間は体制に, 実績期間分は集計列も含め，追加する）.</summary>
         **/
        public override void InitSheetWithCopyCol()
        {
            if (CommonConst.isStdReport())
            {
                InitSheetWithCopyCol(this.startRow, this.endRow, this.startCol, this.startRangeCol, this.reptInfo.FromPeriodList, this.reptInfo.ToPeriodList);
            }
        }

        /**
         * <summary>テンプレートのシートを初期化する（期間列を複写し，グラフのデータ範囲を更新する）.</summary>
         * 
         * <param name="iStartRow">中項目回の開始位置</param>
         * <param name="iEndRow">中項目回の終了位置</param>
         * <param name="iStartCol">表示始位置</param>
         * <param name="iStartRangeCol">数式始位置</param>
         * <param name="periodFromList">期間開始</param>
         * <param name="periodToList">期間終了（共通）</param>
         **/
        private void InitSheetWithCopyCol(int iStartRow, int iEndRow, int iStartCol, int iStartRangeCol, List<string> periodFromList, List<string> periodToList)
        {
            if (iStartRow < 0 || iEndRow < 0)
            {
                return;
            }
            // Both lists are indexed from 0 by the same counter, so periodFromList needs at least
            // one entry and periodToList at least as many entries as periodFromList.
            int iCopyCol = iStartCol - 1;

            //　------基準期間------
            //　初期化
            sht.Cells[peroidHeadRow - 1, iCopyCol] = periodFromList[0] + "～";
            sht.Cells[peroidHeadRow, iCopyCol] = periodToList[0];
            iCopyCol++;

            //
            // i = 1 of  report_date_list 連続した２つ目の期間以降
            //
            for (int i = 1; i < periodFromList.Count; i++)
            {
                // Period 1 uses the template's formula column as it is. From period 2 on, that
                // column is copied one column further right each time. With three periods, column
                // 3 holds period 0, column 4 period 1, and column 5 a copy of column 4 with period
                // 2's labels, and iCopyCol ends at 6.
                if (i > 1)
                {   // 2回目からは数式の列を期間の列に複写する
                    // The copy source is a single column, because the public override passes
                    // startRangeCol as iStartRangeCol.
                    Range copyRange = sht.Range[sht.Cells[iStartRow, iStartRangeCol], sht.Cells[iEndRow, startRangeCol]];
                    Range pasteRange = sht.Range[sht.Cells[iStartRow, iCopyCol], sht.Cells[iEndRow, iCopyCol]];

                    copyRange.Copy(pasteRange);

                }

                // 期間の日付表示を開始日2017/04～終了日2017/05のように変換
                sht.Cells[peroidHeadRow - 1, iCopyCol] = periodFromList[i] + "～";
                sht.Cells[peroidHeadRow, iCopyCol] = periodToList[i];

                iCopyCol++;
            }

            // グラフのデータ範囲を期間の列に合わせて更新する
            string[] chartNames = new string[] { "グラフ1", "グラフ2", "グラフ3" };
            // Each chart reads four rows of its block at offsets 0, 1, 3 and 4. Chart 1 uses rows
            // 65, 66, 68 and 69, chart 2 uses rows 72 to 76 without 74, and chart 3 uses rows 79
            // to 83 without 81.
            int[] chartDataRows = new int[] { 65, 72, 79 };
            int[] rowOffsets = new int[] { 0, 1, 3, 4 };

            for (int chartIdx = 0; chartIdx < chartNames.Length; chartIdx++)
            {
                ChartObject chartObj = (ChartObject)sht.ChartObjects(chartNames[chartIdx]);
                SeriesCollection seriesList = (SeriesCollection)chartObj.Chart.SeriesCollection(Missing.Value);

                // 系列名を退避
                int seriesCount = seriesList.Count;
                // Series names are saved by position before SetSourceData rebuilds the series, and
                // they are put back by the same index afterwards.
                string[] seriesNames = new string[seriesCount];
                for (int k = 0; k < seriesCount; k++)
                {
                    Series series = seriesList.Item(k + 1);
                    seriesNames[k] = series.Name;
                }

                // データ範囲を作成
                List<string> addresses = new List<string>();
                foreach (int offset in rowOffsets)
                {
                    int dataRow = chartDataRows[chartIdx] + offset;
                    // Each row runs from the base period column (startRangeCol - 1) to the last
                    // written column (iCopyCol - 1). With three periods, that is columns 3 to 5.
                    Range rowRange = sht.Range[sht.Cells[dataRow, startRangeCol - 1], sht.Cells[dataRow, iCopyCol - 1]];
                    addresses.Add(rowRange.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value));
                }
                // Joining the row addresses with commas gives one multi-area range, which keeps
                // the skipped rows out of the chart.
                Range sourceRange = sht.Range[string.Join(",", addresses), Missing.Value];
                // The category labels are then taken from header row 63 over the same columns and
                // assigned through series 1.
                chartObj.Chart.SetSourceData(sourceRange, Missing.Value);

                // 項目軸に期間を設定
                Range xValueRange = sht.Range[sht.Cells[63, startRangeCol - 1], sht.Cells[63, iCopyCol - 1]];
                ((Series)chartObj.Chart.SeriesCollection(1)).XValues = xValueRange;

                // 系列名を戻す
                seriesList = (SeriesCollection)chartObj.Chart.SeriesCollection(Missing.Value);
                for (int k = 0; k < seriesCount; k++)
                {
                    Series series = seriesList.Item(k + 1);
                    series.Name = seriesNames[k];
                }
            }
        }

        /**
         * <summary>テンプレートのシートを初期化する（基本期間の期間は体制に, 実績期間分は集計列も含め，追加する）.</summary>
         **/
        public override void InitSheetWithInsCol()
        {
            if (CommonConst.isStdReport())
            {
                InitSheetWithInsCol(this.startRow, this.endRow, this.startCol, this.startRangeCol, this.reptInfo.FromPeriodList, this.reptInfo.ToPeriodList);
            }
        }
        /**
         * <summary>テンプレートのシートを初期化する（期間の列を挿入して追加する）.</summary>
         * 
         * <param name="iStartRow">中項目回の開始位置</param>
         * <param name="iEndRow">中項目回の終了位置</param>
         * <param name="iStartCol">表示始位置</param>
         * <param name="iStartRangeCol">数式始位置</param>
         * <param name="periodFromList">期間開始</param>
         * <param name="periodToList">期間終了（共通）</param>
         **/
        private void InitSheetWithInsCol(int iStartRow, int iEndRow, int iStartCol, int iStartRangeCol, List<string> periodFromList, List<string> periodToList)
        {
            if (iStartRow < 0 || iEndRow < 0)
            {
                return;
            }
            int iCopyCol = iStartCol - 1;

            //　------基準期間------
            //　初期化
            sht.Cells[peroidHeadRow - 1, iCopyCol] = periodFromList[0] + "～";
            sht.Cells[peroidHeadRow, iCopyCol] = periodToList[0];
            iCopyCol++;

            //
            // i = 1 of  report_date_list 連続した２つ目の期間以降
            //
            for (int i = 1; i < periodFromList.Count - 1; i++)
            {
                // Each pass copies the current column of the data block and inserts the copy at
                // that column, which pushes the original one column right. Only rows 65 to 85
                // shift, so the headers in rows 62 and 63 stay in place and are written directly.
                // With three periods, period 0 goes in column 3, period 1 in the inserted column
                // 4, and period 2 in the pushed template column 5.
                Range copyRange = sht.Range[sht.Cells[iStartRow, iCopyCol], sht.Cells[iEndRow, iCopyCol]];

                // Copying with no destination puts the cells on the clipboard, so the Insert that
                // follows inserts the copied cells rather than blank ones.
                copyRange.Copy(Missing.Value);

                Range pasteRange = sht.Range[sht.Cells[iStartRow, iCopyCol], sht.Cells[iEndRow, iCopyCol]];

                pasteRange.Insert(XlInsertShiftDirection.xlShiftToRight, Missing.Value);

                // 期間の日付表示を開始日2017/04～終了日2017/05のように変換
                sht.Cells[peroidHeadRow - 1, iCopyCol] = periodFromList[i] + "～";
                sht.Cells[peroidHeadRow, iCopyCol] = periodToList[i];

                iCopyCol++;
            }

            // 最後の期間
            sht.Cells[peroidHeadRow - 1, iCopyCol] = periodFromList[periodFromList.Count - 1] + "～";
            // The loop stops one short, so the last period lands in the pushed template column.
            // With a single period the loop is skipped, and period 0's labels are written into
            // column 4 as well.
            sht.Cells[peroidHeadRow, iCopyCol] = periodToList[periodFromList.Count - 1];


        }

        #endregion
    }
}
