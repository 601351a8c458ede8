/*
 * Lays out the A5-1 comparison worksheet of an Excel report by writing the project name and period
 * labels, then widening the period block one column per extra period by copying an existing column
 * and inserting it shifted right. The constructor picks the worksheet and fills a set of row and
 * column positions for either the standard or the dev layout, and the InitSheetWithCopyCol method
 * for that layout then works from those positions. The standard variant also repoints eight named
 * charts at the widened block. When the standard report is active, it also rewrites cross-sheet
 * formula column letters and builds a second period block after the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelbeNor.beans;
using MelbeNor.constant;

using Microsoft.Office.Interop.Excel;


namespace MelbeNor.mitenix
{
    /// <summary>
    /// Worksheet wrapper whose position fields (startRow, endRow, startCol, startRangeCol and the
    /// project name cell) must be set before either InitSheetWithCopyCol method runs.
    /// </summary>
    public class ReptA5_1Sheet : ReportWorksheet
    {
        /// <summary>
        /// Looks the sheet up by the name CommonConst.getSheetNameA5 gives for "A5-1", then fills
        /// the positions for the standard or dev layout as CommonConst.isStdReport decides.
        /// </summary>
        public ReptA5_1Sheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            sht = wb.Worksheets[CommonConst.getSheetNameA5("A5-1")];
            reptInfo = reportInfo;

            if (CommonConst.isStdReport())
            {
                initPosInfoStd();
            }
            else
            {
                initPosInfoDev();
            }
        }

        /// <summary>
        /// Dev layout: period labels go on row 15 starting at column 17, and data runs to row 62.
        /// peroidHeadRow is -1 here, unlike the standard layout.
        /// </summary>
        private void initPosInfoDev()
        {
            //比較期の開始行
            startRow = 15;

            // 比較期のデータ終了行
            endRow = 62;

            //比較期の開始列
            startCol = 17;

            // 範囲値の列
            startRangeCol = 18;
            
            // The copied column range starts at startRow - 1, so this row above the labels is
            // copied along with each period column.
            pidRow = startRow - 1;
            //  案件名を出力する行番号
            _pjNameRow = 12;

            //  案件名を出力する列番号
            _pjNameCol = 11;
            
            //  期数を出力する行番号

            peroidHeadRow = -1;
            //  起始行
            _rngStartRow = 15;
            
            //  起始列
            _rngStartCol = 11;
        }

        /// <summary>
        /// Standard layout: labels go on row 4, the first two periods sit in columns 6 and 7, and
        /// data runs to row 47.
        /// </summary>
        private void initPosInfoStd()
        {
            //比較期の開始行
            startRow = 4;

            // 比較期のデータ終了行
            endRow = 47;

            //比較期の開始列
            startCol = 6;

            // 範囲値の列
            startRangeCol = startCol + 1;

            pidRow = startRow - 1;
            //  案件名を出力する行番号
            _pjNameRow = 1;

            //  案件名を出力する列番号
            _pjNameCol = 3;
            
            //  期数を出力する行番号
            peroidHeadRow = 2;
            //  起始行
            _rngStartRow = 3;
            
            //  起始列
            _rngStartCol = 2;
        }

        /// <summary>
        /// Needs at least two entries in ToPeriodList, because ElementAt(0) and ElementAt(1) are
        /// read unconditionally. The project name is written only when both of its coordinates are
        /// positive.
        /// </summary>
        public void InitSheetWithCopyColDev()
        {
            // ラベル：案件名
            if (_pjNameRow > 0 && _pjNameCol > 0)
            {
                sht.Cells[_pjNameRow, _pjNameCol] = reptInfo.ProjName;
            }

            InitSheetAnalysisItemInfo();

            List<String> fromPeriodList = reptInfo.FromPeriodList;
            List<String> toPeriodList = reptInfo.ToPeriodList;

            // The first two periods fill the existing template columns. Each later period gets a
            // newly inserted column.
            sht.Cells[startRow, startCol] = toPeriodList.ElementAt(0);
            sht.Cells[startRow, startRangeCol] = toPeriodList.ElementAt(1);

            int i = startRangeCol + 1;
            for (int j = 2; j < toPeriodList.Count; j++)
            {
                // The source is always the fixed startRangeCol column, and the copy goes in at i.
                // With four periods in the dev layout, columns 19 and 20 are inserted as copies of
                // column 18.
                var rngCopyMoto = sht.Range[sht.Cells[startRow - 1, startRangeCol], sht.Cells[endRow, startRangeCol]];
                rngCopyMoto.Copy();
                var rngCopyTarget = sht.Range[sht.Cells[startRow - 1, i], sht.Cells[endRow, i]];
                rngCopyTarget.Insert(XlInsertShiftDirection.xlShiftToRight);

                sht.Cells[startRow, i] = toPeriodList.ElementAt(j);
                i++;
            }
        }
        
        /// <summary>
        /// Same first steps as the dev variant. Afterwards i holds the last period column, which is
        /// 5 + count in this layout, so four periods end at column 9.
        /// </summary>
        public void InitSheetWithCopyColStd()
        {

            // ラベル：案件名
            if (_pjNameRow > 0 && _pjNameCol > 0)
            {
                sht.Cells[_pjNameRow, _pjNameCol] = reptInfo.ProjName;
            }

            InitSheetAnalysisItemInfo();

            List<String> fromPeriodList = reptInfo.FromPeriodList;
            List<String> toPeriodList = reptInfo.ToPeriodList;


            sht.Cells[startRow, startCol] = toPeriodList.ElementAt(0);
            sht.Cells[startRow, startRangeCol] = toPeriodList.ElementAt(1);

            int i = startRangeCol;
            for (int j = 2; j < toPeriodList.Count; j++)
            {
                // Copies the column just filled (i) and inserts it at i + 1, so each new column is
                // a copy of its left neighbour.
                var rngCopyMoto = sht.Range[sht.Cells[startRow - 1, i], sht.Cells[endRow, i]];
                rngCopyMoto.Copy();
                var rngCopyTarget = sht.Range[sht.Cells[startRow - 1, i + 1], sht.Cells[endRow, i + 1]];
                rngCopyTarget.Insert(XlInsertShiftDirection.xlShiftToRight);
                i++;
                sht.Cells[startRow, i] = toPeriodList.ElementAt(j);
            }

            // グラフのデータ参照先を変更する
            var rng1 = sht.Range[sht.Cells[6, startRangeCol - 1], sht.Cells[6, i]];
            // Each chart takes a fixed data row (6, 7, 8, 15, 26, 27, 29 or 30) from column
            // startRangeCol - 1 up to the last period column i, with row 4, the label row, as its
            // X values.
            var chartObject1 = sht.ChartObjects("グラフ 1");
            chartObject1.Chart.SetSourceData(rng1);

            var xValues1Rng = sht.Range[sht.Cells[4, startRangeCol - 1], sht.Cells[4, i]];
            chartObject1.Chart.SeriesCollection(1).XValues = xValues1Rng;

            var rng2 = sht.Range[sht.Cells[7, startRangeCol - 1], sht.Cells[7, i]];
            var chartObject2 = sht.ChartObjects("グラフ 2");
            chartObject2.Chart.SetSourceData(rng2);

            var xValues2Rng = sht.Range[sht.Cells[4, startRangeCol - 1], sht.Cells[4, i]];
            chartObject2.Chart.SeriesCollection(1).XValues = xValues2Rng;

            var rng5 = sht.Range[sht.Cells[8, startRangeCol - 1], sht.Cells[8, i]];
            var chartObject5 = sht.ChartObjects("グラフ 5");
            chartObject5.Chart.SetSourceData(rng5);

            var xValues5Rng = sht.Range[sht.Cells[4, startRangeCol - 1], sht.Cells[4, i]];
            chartObject5.Chart.SeriesCollection(1).XValues = xValues5Rng;

            var rng6 = sht.Range[sht.Cells[15, startRangeCol - 1], sht.Cells[15, i]];
            var chartObject6 = sht.ChartObjects("グラフ 6");
            chartObject6.Chart.SetSourceData(rng6);

            var xValues6Rng = sht.Range[sht.Cells[4, startRangeCol - 1], sht.Cells[4, i]];
            chartObject6.Chart.SeriesCollection(1).XValues = xValues6Rng;

            var rng3 = sht.Range[sht.Cells[26, startRangeCol - 1], sht.Cells[26, i]];
            var chartObject3 = sht.ChartObjects("グラフ 3");
            chartObject3.Chart.SetSourceData(rng3);

            var xValues3Rng = sht.Range[sht.Cells[4, startRangeCol - 1], sht.Cells[4, i]];
            chartObject3.Chart.SeriesCollection(1).XValues = xValues3Rng;

            var rng7 = sht.Range[sht.Cells[27, startRangeCol - 1], sht.Cells[27, i]];
            var chartObject7 = sht.ChartObjects("グラフ 7");
            chartObject7.Chart.SetSourceData(rng7);

            var xValues7Rng = sht.Range[sht.Cells[4, startRangeCol - 1], sht.Cells[4, i]];
            chartObject7.Chart.SeriesCollection(1).XValues = xValues7Rng;

            var rng8 = sht.Range[sht.Cells[29, startRangeCol - 1], sht.Cells[29, i]];
            var chartObject8 = sht.ChartObjects("グラフ 8");
            chartObject8.Chart.SetSourceData(rng8);

            var xValues8Rng = sht.Range[sht.Cells[4, startRangeCol - 1], sht.Cells[4, i]];
            chartObject8.Chart.SeriesCollection(1).XValues = xValues8Rng;

            var rng4 = sht.Range[sht.Cells[30, startRangeCol - 1], sht.Cells[30, i]];
            var chartObject4 = sht.ChartObjects("グラフ 4");
            chartObject4.Chart.SetSourceData(rng4);

            var xValues4Rng = sht.Range[sht.Cells[4, startRangeCol - 1], sht.Cells[4, i]];
            chartObject4.Chart.SeriesCollection(1).XValues = xValues4Rng;

            // i++ skips to the column right after the period block. That column's formulas are
            // rewritten before the second block starts after it.
            if (CommonConst.isStdReport())
            {
                i++;

                // 数式の参照先を置換する
                var r = "'4-1.3 正常収益力分析（比較）'!";

                int l = fromPeriodList.Count;
                // With l = 4 periods this gives 7 + 2 * 2 = 11 (column K). The index below gives 7
                // + 2 = 9 (column I). With l = 2 both are 7, so the replacement changes nothing.
                int as1 = 7 + ((l - 2) * 2);

                // The absolute A1 address of row 1, such as "$K$1", minus its leading "$" leaves
                // "K$1". The text before the next "$" is then just the column letters.
                string tar = ((Range)sht.Range[sht.Cells[1, as1], sht.Cells[1, as1]]).Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value].ToString().Substring(1);

                int n = tar.IndexOf("$");
                // Replacement text: the other sheet's quoted name followed by the column letters
                // for as1.
                string before1 = r + tar.Substring(0, n);

                int index = 7;
                index = index + (l - 2);
                string tar2 = ((Range)sht.Range[sht.Cells[1, index], sht.Cells[1, index]]).Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value].ToString().Substring(1);

                int n1 = tar2.IndexOf("$");
                // Search text: the same sheet prefix with the column letters for index. The loop
                // below swaps it for before1.
                string before = r + tar2.Substring(0, n1);

                for (int k = startRow; k <= endRow; k++)
                {
                    var 置換対象 = sht.Range[sht.Cells[k, i], sht.Cells[k, i]];
                    string str = 置換対象.Formula;

                    // Cells with an empty formula are left untouched, and only the column at i is
                    // rewritten on each row from startRow to endRow.
                    if (str.Length > 0)
                    {
                        str = str.Replace(before, before1);
                        置換対象.Formula = str;
                    }
                }
                // Second block: the first two labels go in the next two columns, and the second of
                // these becomes the fixed source for every copy below.
                i++;
                sht.Cells[startRow, i] = toPeriodList.ElementAt(0);
                i++;
                sht.Cells[startRow, i] = toPeriodList.ElementAt(1);
                int copyCol = i;
                i++;
                // The number of copies comes from FromPeriodList while the labels come from
                // ToPeriodList, so ToPeriodList needs at least as many entries.
                for (int j = 2; j < fromPeriodList.Count; j++)
                {
                    var rngCopyMoto = sht.Range[sht.Cells[startRow - 1, copyCol], sht.Cells[endRow, copyCol]];
                    rngCopyMoto.Copy();
                    var rngCopyTarget = sht.Range[sht.Cells[startRow - 1, i], sht.Cells[endRow, i]];
                    rngCopyTarget.Insert(XlInsertShiftDirection.xlShiftToRight);
                    sht.Cells[startRow, i] = toPeriodList.ElementAt(j);
                    i++;
                }
            }

        }

    }
}
