/*
 * Fills the A2-2 worksheet in the same way as the A2-1 sheet: the constructor picks the sheet and
 * one of two position layouts, and CreateSheet writes each analysis code through PrtSheetRow, with
 * blank rows inserted at fixed indexes. CopyRangeForA5_2 also repeats a three-row block from the
 * first range column into further columns, one for each extra period in the report's
 * FromPeriodList.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    public class ReptA2_2Sheet : ReportWorksheet
    {
        public ReptA2_2Sheet(Excel.Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // A failed sheet lookup is not caught here, so the exception leaves the constructor.
            sht = wb.Worksheets[CommonConst.getA2SheetName("A2-2")];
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
        /// 各種位置情報の初期化
        /// </summary>
        private void initPosInfoDev()
        {
            startRow = 14;
            endRow = 76;
            startCol = 14;
            startRangeCol = 15;
            pidRow = 15;
            peroidHeadRow = 15;
            unitInfoRow = 15;
            unitInfoCol = 11;
            //3-2-1と３−２−２が左詰の場合のパラメータ
            _pjNameRow = 12;
            _pjNameCol = 11;
            _rngStartRow = 11;
            _rngStartCol = 11;
            _tmplAnalysisCdCol = 1;
            _tmplDebitCreditCdCol = 2;
        }

        /// <summary>
        /// 各種位置情報の初期化
        /// </summary>
        private void initPosInfoStd()
        {
            startRow = 3;
            endRow = 82;
            startCol = 7;
            startRangeCol = 8;
            pidRow = 4;
            peroidHeadRow = 4;
            unitInfoRow = 4;
            unitInfoCol = 2;
            //3-2-1と３−２−２が左詰の場合のパラメータ
            _rngStartRow = 4;
            _rngStartCol = 2;
            _tmplAnalysisCdCol = 5;
            _tmplDebitCreditCdCol = 6;
            _pjNameRow = 1;
            _pjNameCol = 2;
            unitInfoRow = 4;
            unitInfoCol = 2;
        }

        public override void CreateSheet(List<string> analyCdList, PeriodsData plData) {
            int rowNo = startRow;
            for (int i = 0; i < analyCdList.Count; i++)
            {
                // Indexes 1, 6, 17, 28 and 36 skip one row, 11 skips two, and 19 and 29 skip
                // three. For example, in the standard layout item 0 goes to row 3 and item 1 goes
                // to row 5.
                switch (i)
                {
                    case 01:
                    case 06:
                    case 17:
                    case 28:
                    case 36:
                        rowNo++;
                        break;
                    case 11:
                        rowNo += 2;
                        break;
                    case 19:
                    case 29:
                        rowNo += 3;
                        break;
                    default:
                        break;
                }
                PrtSheetRow(rowNo, analyCdList[i], plData);
                rowNo++;
            }
        }

        public void CopyRangeForA5_2()
        {
            List<string> pdList = reptInfo.FromPeriodList;
            // The source block is rows 78 to 80 of the first range column.
            Excel.Range sourceRng = sht.Range[sht.Cells[78, startRangeCol], sht.Cells[80, startRangeCol]];

            // Targets begin at the fixed column 9 whatever startCol is, so they line up with the
            // next period column only when startRangeCol is 8.
            int targetCol = 9;
            // Starts at 1 because the first period already uses the source column. With three
            // periods the block is copied into columns 9 and 10; with one period or none, nothing
            // is copied.
            for (int i = 1; i < pdList.Count; i++)
            {
                Excel.Range targetRng = sht.Range[sht.Cells[78, targetCol], sht.Cells[80, targetCol]];
                sourceRng.Copy(targetRng);
                targetCol++;
            }
        }
    }
}
