/*
 * Fills the A2-1 worksheet of a report workbook. The constructor looks up the sheet by the name
 * that CommonConst.getA2SheetName returns, then sets the inherited row and column positions from
 * one of two layouts, chosen by CommonConst.isStdReport. CreateSheet then writes one row per
 * analysis code through the inherited PrtSheetRow, inserting blank rows at fixed list positions.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using System.Windows.Forms;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    public class ReptA2_1Sheet : ReportWorksheet
    {
        public ReptA2_1Sheet(Excel.Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // If the sheet lookup throws, sht is left null and the exception does not leave the
            // constructor.
            try
            {
                sht = wb.Worksheets[CommonConst.getA2SheetName("A2-1")];
            }
            catch (Exception)
            {
                sht = null;
            }
            reptInfo = reportInfo;

            if (CommonConst.isStdReport())
            {
                initPosInfoStd();
            }
            else {
                initPosInfoDev();
            }
        }

        /// <summary>
        /// 各種位置情報の初期化
        /// </summary>
        private void initPosInfoDev()
        {
            // Layout used when isStdReport is false.
            startRow = 14;
            endRow = 80;
            startCol = 12;
            startRangeCol = 13;
            pidRow = 15;
            peroidHeadRow = 15;
            unitInfoRow = 15;
            unitInfoCol = 11;
            //3-2-1と３−２−２が左詰の場合のパラメータ
            _rngStartRow = 14;
            _rngStartCol = 11;
            _pjNameRow = 12;
            _pjNameCol = 11;
            _tmplAnalysisCdCol = 1;
            _tmplDebitCreditCdCol = 2;
        }

        /// <summary>
        /// 各種位置情報の初期化
        /// </summary>
        private void initPosInfoStd()
        {
            // Layout used when isStdReport is true.
            startRow = 3;
            endRow = 47;
            startCol = 6;
            startRangeCol = 7;
            pidRow = 4;
            peroidHeadRow = 4;
            unitInfoRow = 4;
            unitInfoCol = 3;
            //3-2-1と３−２−２が左詰の場合のパラメータ
            _rngStartRow = 4;
            _rngStartCol = 3;
            _tmplAnalysisCdCol = 4;
            _tmplDebitCreditCdCol = 5;
            _pjNameRow = 1;
            _pjNameCol = 3;
            unitInfoRow = 4;
            unitInfoCol = 3;
        }

        public override void CreateSheet(List<string> analyCdList, PeriodsData plData)
        {
            int rowNo = startRow;
            for (int i = 0; i < analyCdList.Count; i++)
            {
                // Indexes 10, 12, 14 and 22 get one skipped row before them, and 16 and 31 get
                // two. For example, in the non-standard layout items 0 to 9 go to rows 14 to 23
                // and item 10 goes to row 25.
                switch (i)
                {
                    case 10:
                    case 12:
                    case 14:
                    case 22:
                        rowNo++;
                        break;
                    case 31:
                    case 16:
                        rowNo += 2;
                        break;
                    default:
                        break;
                }
                
                PrtSheetRow(rowNo, analyCdList[i], plData);
                rowNo++;
            }
        }
    }
}
