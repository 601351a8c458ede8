/*
 * Prepares the A5-1-1 Excel report sheet. The constructor picks the sheet and either the standard
 * or the dev cell layout. InitSheetWithCopyCol then writes the project name and calls
 * InitSheetAnalysisItemInfo. It writes the first two periods into fixed columns and adds one
 * cloned column for each further period.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using System.Windows.Forms;
using MelbeNor.mitenix;
using MelbeNor.constant;
using MelbeNor.dao;

namespace MelbeNor.mitenix
{
    public class ReptA5_1_1Sheet : ReportWorksheet
    {
        public ReptA5_1_1Sheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            this.sht = wb.Worksheets[CommonConst.getSheetNameA5("A5-1-1")];
            reptInfo = reportInfo;
            if (CommonConst.isStdReport()) {
                initPosInfoStd();
            } else {
                initPosInfoDev();
            }
        }

        private void initPosInfoDev()
        {
            // Dev layout: period labels start at row 15, column 17, and pidRow is the row just
            // above.
            startRow = 15;
            endRow = 59;
            startCol = 17;
            startRangeCol = startCol+1;
            pidRow = startRow - 1;
            _pjNameRow = 12;
            _pjNameCol = 11;
            peroidHeadRow = -1;
            _rngStartRow = 15;
            _rngStartCol = 11;

        }

        /// <summary>
        /// Standard layout does not set _pjNameRow or _pjNameCol, so the project-name write depends
        /// on their existing values.
        /// </summary>
        private void initPosInfoStd()
        {
            startRow = 4;
            endRow = 58;
            startCol = 8;
            startRangeCol = startCol + 1;
            pidRow = startRow - 1;
            peroidHeadRow = 2;
            _rngStartRow = 3;
            _rngStartCol = 2;
        }

        public override void InitSheetWithCopyCol()
        {

            List<string> fromPeriodList = reptInfo.FromPeriodList;
            List<string> toPeriodList = reptInfo.ToPeriodList;
            if (_pjNameRow > 0 && _pjNameCol > 0) {
                sht.Cells[_pjNameRow, _pjNameCol].Value = reptInfo.ProjName;
            }
            InitSheetAnalysisItemInfo();
            // Assumes toPeriodList has at least two entries; with fewer, these indexes throw.
            sht.Cells[startRow, startCol].Value = toPeriodList[0];
            sht.Cells[startRow, startRangeCol].Value = toPeriodList[1];
            int srgc = startRangeCol + 1;
            // Each extra period copies the startRangeCol column from pidRow to endRow and inserts
            // it at srgc, shifting cells right. With four periods in the standard layout, the
            // labels land in columns 8, 9, 10 and 11.
            for (int i = 2; i < toPeriodList.Count; i++) {
                ((Range)sht.Range[sht.Cells[startRow - 1, startRangeCol], sht.Cells[endRow, startRangeCol]]).Copy(System.Reflection.Missing.Value);
                ((Range)sht.Range[sht.Cells[startRow - 1, srgc], sht.Cells[endRow, srgc]]).Insert(
                    XlInsertShiftDirection.xlShiftToRight, System.Reflection.Missing.Value);
                sht.Cells[startRow, srgc].Value = toPeriodList[i];
                srgc++;
            }
        }
    }
}
