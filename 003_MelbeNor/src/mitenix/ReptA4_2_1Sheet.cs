/*
 * Fills one workbook worksheet, found by name through CommonConst, with balance-sheet period
 * columns and a list of item rows. The constructor picks the sheet and then a layout, standard or
 * not, and that layout sets the row and column fields the other methods read. The two Init methods
 * set up analysis item info, prepare the period columns from the report's From and To period lists
 * over two row ranges, and then print unit info. CreateSheet copies the template row at startRow
 * once per extra item and writes one item per row.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    public class ReptA4_2_1Sheet : ReptA4Sheet
    {
        /// <summary>
        /// 自動検算シートの基礎処理
        /// </summary>
        public ReptA4_2_1Sheet(Excel.Workbook wb, ReportInfo reportInfo) : base(wb, reportInfo)
        {
            // The sheet is looked up before the layout fields are set, so sht is available to
            // every later call.
            sht = wb.Worksheets[CommonConst.getA4SheetName("A4-2-1")];
            reptInfo = reportInfo;

            // Both branches assign the same set of position fields, so later methods read
            // positions without checking the layout again.
            if (CommonConst.isStdReport())
            {
                initPosInfoStd();
            }
            else
            {
                initPosInfoDev();
            }
        }

        private void initPosInfoDev()
        {
            // Ａ４－２－１
            startRow = 21;
            // In this layout endRow and startRangeCol are -1, while the standard layout derives
            // startRangeCol from startCol.
            endRow = -1;
            startCol = 17;
            startRangeCol = -1;

            pidRow = 15;
            peroidHeadRow = 15;

            unitInfoRow = 15;
            unitInfoCol = 11;

            _pjNameRow = 12;
            _pjNameCol = 11;

            _rngStartRow = 14;
            _rngStartCol = 11; //11列
        }

        private void initPosInfoStd()
        {
            // Ａ４－２－１
            startRow = -1;
            endRow = -1;
            startCol = 9;
            // The range column sits one column to the right of startCol, so 9 gives 10.
            startRangeCol = startCol + 1;

            // 事業年度期表示行
            pidRow = 4;

            // 会計期間表示行
            peroidHeadRow = 4;

            _pjNameRow = 1;  //builderでのみ使われる
            _pjNameCol = 2; //Ｂ列

            // 単位情報
            unitInfoRow = 4;
            unitInfoCol = 2; // B

            _rngStartRow = 3; //builderでのみ使われる
            _rngStartCol = 2;
        }

        #region InitSheet AnalysisItemInfo
        public override void InitSheetWithCopyCol()
        {
            // Analysis item info is set before either column range is prepared and before the unit
            // info is printed.
            InitSheetAnalysisItemInfo();

            // 貸借対照表
            InitSheetWithCopyCol(3, 44, startCol, startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
            InitSheetWithCopyCol(48, 68, startCol, startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);

            PrinttUnitInfo();
        }

        public override void InitSheetWithInsCol()
        {
            InitSheetAnalysisItemInfo();

            // 貸借対照表
            InitSheetWithInsCol(5, 46, startCol, startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList, isInsBefore: true);
            InitSheetWithInsCol(49, 69, startCol, startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList, isInsBefore: true);

            PrinttUnitInfo();
        }
        #endregion

        #region CreateSheet
        /// <summary>
        /// 自動検算シートの作成
        /// </summary>
        public void CreateSheet(List<ItemInfo> itemDataList)
        {
            // The template spans column 1 to the column count of the used range, and that count is
            // read once, here.
            Excel.Range tmpr = sht.Range[sht.Cells[startRow, 1], sht.Cells[startRow, sht.UsedRange.Columns.Count]];

            // With more than one item this adds Count - 1 rows, e.g. 5 items give 4 inserted rows
            // plus the template row.
            for (int i = 1; i < itemDataList.Count; i++)
            {// 空行を挿入
                if (itemDataList.Count < 2) { continue; }

                tmpr.Copy();

                // Each copy goes directly below startRow and pushes earlier copies down, so all
                // new rows sit between the template and the content that followed it.
                Excel.Range trg = sht.Range[sht.Cells[startRow + 1, 1], sht.Cells[startRow + 1, sht.UsedRange.Columns.Count]];
                trg.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
            }

            // Writing starts on the template row itself, so item 0 fills the template and item i
            // lands on startRow + i.
            int nextRow = startRow;

            for (int i = 0; i < itemDataList.Count; i++)
            {
                if (CommonConst.isStdReport())
                {
                    sht.Cells[nextRow, 3].value = itemDataList[i].RefNo;
                    sht.Cells[nextRow, 4].value = itemDataList[i].Comment;
                    sht.Cells[nextRow, 5].value = itemDataList[i].Comment2;

                    double yen = ConvertUnit(itemDataList[i].ItemValue);
                    // Column 9 equals startCol in the standard layout, so the converted amount
                    // lands in the first period column.
                    sht.Cells[nextRow, 9].value = yen;
                }
                else
                {
                    sht.Cells[nextRow, 11].value = itemDataList[i].RefNo;
                    sht.Cells[nextRow, 12].value = itemDataList[i].Comment;
                    sht.Cells[nextRow, 13].value = itemDataList[i].Comment2;
                    sht.Cells[nextRow, 14].value = itemDataList[i].ItemName;
                    sht.Cells[nextRow, 15].value = itemDataList[i].AnalyItemClsName;

                    double yen = ConvertUnit(itemDataList[i].ItemValue);
                    // Column 17 equals startCol in the non-standard layout, and the text fields
                    // fill columns 11 to 15 to its left.
                    sht.Cells[nextRow, 17].value = yen;
                }
                nextRow++;
            }
        }

        public override void CreateSheet(List<string> analyCdList, PeriodsData plData)
        {
            return;
        }
        #endregion
    }
}
