/*
 * Builds the A4-3 period-comparison sheet in an Excel workbook through Office interop. The
 * constructor binds the worksheet and fixes the layout rows and columns that the other methods
 * read. The public InitSheetWithInsCol fills analysis items, widens the period columns to fit the
 * report's period lists and writes their headers, then prints unit information. PrtDescRow later
 * reads those headers back from a header row and writes one row per distinct item code, with its
 * amounts placed under each matching period column.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// A4_3sheet
    /// </summary>
    public class ReptA4_3Sheet : ReptA4Sheet
    {
        public ReptA4_3Sheet(Microsoft.Office.Interop.Excel.Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // Looks the worksheet up by the name the constant helper maps for "A4-3", replacing
            // whatever sheet the base constructor may have set.
            sht = wb.Worksheets[constant.CommonConst.getA4SheetName("A4-3")];
            this.reptInfo = reportInfo;
            startRow = 14;
            endRow = 75;
            startCol = 17;
            startRangeCol = 18;
            pidRow = 15;      // 分析項目行位置
            peroidHeadRow = 15;                           // 期間指定ヘッド行
            unitInfoRow = 15;                       // 表示単位情報行WK
            unitInfoCol = 11;                   // 表示単位情報列
            _pjNameRow = 12;   // プロジェクト情報行位置
            _pjNameCol = 11;                 // プロジェクト名称情報列位置
            _rngStartRow = 14;
            _rngStartCol = 11;
        }


        /// <summary>
        /// シート情報[表投入]
        /// </summary>
        public override void InitSheetWithInsCol()
        {
            //分析項目情報
            this.InitSheetAnalysisItemInfo();

            // The false argument is passed through, but this override never reads bIsBefore.
            this.InitSheetWithInsCol(startRow, endRow, startCol, startRangeCol,
                reptInfo.FromPeriodList, reptInfo.ToPeriodList, false);
            //表示単位情報
            this.PrinttUnitInfo();
        }
        /// <summary>
        /// 期間比較のデータ投入を行う
        /// </summary>
        /// <param name="iStartRow"></param>
        /// <param name="iEndRow"></param>
        /// <param name="iStartCol"></param>
        /// <param name="iStartRangeCol"></param>
        /// <param name="periodFromList"></param>
        /// <param name="periodToList"></param>
        /// <param name="bIsBefore"></param>
        protected override void InitSheetWithInsCol(int iStartRow, int iEndRow,
            int iStartCol, int iStartRangeCol, List<string> periodFromList,
            List<string> periodToList, bool bIsBefore)
        {
            int startRangeColIndex = iStartRangeCol;
            // The loop starts at 2, so a list of n periods inserts n-2 columns and two or fewer
            // insert none. With 4 periods, column 18 is copied and inserted at 19, then column 19
            // is copied and inserted at 20.
            for (int index = 2; index < periodToList.Count; index++)
            {
                Microsoft.Office.Interop.Excel.Range range = sht.Range[sht.Cells[iStartRow, startRangeColIndex],
                    sht.Cells[iEndRow, startRangeColIndex]];
                range.Copy();
                Microsoft.Office.Interop.Excel.Range rangeTo = sht.Range[sht.Cells[iStartRow, startRangeColIndex + 1],
                    sht.Cells[iEndRow, startRangeColIndex + 1]];
                // Insert runs right after Copy, so Excel inserts the copied cells and carries
                // their format and formulas into the new column. Columns to the right shift right.
                rangeTo.Insert(Microsoft.Office.Interop.Excel.XlInsertShiftDirection.xlShiftToRight);
                startRangeColIndex++;
            }
            int iPreStartCol = iStartCol;
            // Headers start at iStartCol, one column per From period. periodToList is read with
            // the same index, so it needs at least as many entries as periodFromList.
            for (int preIndex = 0; preIndex < periodFromList.Count; preIndex++)
            {
                // The row above peroidHeadRow holds the start of the range with a "～" suffix. With
                // peroidHeadRow 15, that is row 14.
                sht.Cells[peroidHeadRow - 1, iPreStartCol].value = periodFromList[preIndex] + "～";
                sht.Cells[peroidHeadRow, iPreStartCol].value = periodToList[preIndex];
                iPreStartCol++;
            }
        }
        #region abstractFunc
        /// <summary>
        /// 帳票該当科目情報比較値を投入する
        /// </summary>
        /// <param name="headRow">データ開始行</param>
        /// <param name="prtStartRow">帳票投入開始行</param>
        /// <param name="mdyDescData">補正内容詳細情報リスト</param>
        /// <returns>印刷終了行</returns>
        protected override int PrtDescRow(int headRow, int prtStartRow, PeriodsDescData mdyDescData)
        {
            int curStartCol = startCol;
            // Period headers are read back from the sheet, and the loop stops at the first blank
            // or whitespace cell in headRow.
            string pidPeroid = sht.Cells[headRow, curStartCol].Value;
            // Maps each item code to its sheet row, so an item seen in a later period writes into
            // the row it already has.
            Dictionary<string, int> dicIds = new Dictionary<string, int>();
            int prtEndRow = prtStartRow - 1;
            while (pidPeroid != null && pidPeroid.Trim().Length > 0)
            {
                List<ItemInfo> pidItems = mdyDescData.FindByPeriod(pidPeroid);
                for (int pidIdx = 0; pidIdx < pidItems.Count; pidIdx++)
                {
                    ItemInfo pidItem = pidItems[pidIdx];
                    int curRow = prtEndRow;
                    if (dicIds.ContainsKey(pidItem.ItemCd))
                    {
                        curRow = dicIds[pidItem.ItemCd];
                    }
                    else
                    {
                        prtEndRow++;
                        curRow = prtEndRow;

                        dicIds[pidItem.ItemCd] = prtEndRow;
                        // The descriptive columns 11 to 16 are written only the first time an item
                        // code appears.
                        sht.Cells[curRow, 11].value = pidItem.RefNo;
                        sht.Cells[curRow, 12].Value = pidItem.Comment;
                        sht.Cells[curRow, 13].Value = pidItem.Comment2;
                        sht.Cells[curRow, 14].Value = pidItem.ItemName;
                        sht.Cells[curRow, 15].Value = pidItem.AnalyItemClsName;
                        sht.Cells[curRow, 16].Value = pidItem.DebitCreditCdName;
                    }
                    //補正額情報
                    double mdyValue = ConvertUnit(pidItem.ItemValue);
                    sht.Cells[curRow, curStartCol].value = mdyValue;
                }
                curStartCol++;
                pidPeroid = sht.Cells[headRow, curStartCol].Value;
            }
            // Returns the row after the last one written. With prtStartRow 20, items A and B in
            // period 1 and A in period 2, A fills row 20, B fills row 21, and 22 is returned. If
            // there are no items, prtStartRow itself is returned.
            prtEndRow++;
            return prtEndRow;
        }
        #endregion
    }
}
