/*
 * Prepares the A4-1-3 worksheet of a report workbook. The constructor binds the sheet and sets row
 * and column bounds for either the standard layout or the other layout, and those bounds must be
 * set before column initialisation runs. InitSheetWithInsCol and InitSheetWithCopyCol both widen
 * three column groups so that each holds one column per period, by copying a column and inserting
 * the copy to its right. Only the standard path also writes the period headings.
 */
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;
using System.Collections.Generic;

namespace MelbeNor.mitenix
{
	/**
		* 	A4-1-3 ワーキングシート<br>
		*/
	public class ReptA4_1_3Sheet : ReptA4Sheet
	{
		//コンストラクター
		public ReptA4_1_3Sheet(Workbook wb, ReportInfo reportInfo)
			: base(wb, reportInfo)
		{
			// Worksheetの生成
			sht = wb.Worksheets[CommonConst.getA4SheetName("A4-1-3")];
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
		// 使わない列を削除してい
		public void DeleteUnusedCol()
		{
			Worksheet sh = GetWorksheet();
			// Columns are deleted from right to left so that each deletion does not shift the
			// indices of the columns still to be deleted.
			ExcelUtil.DeleteClo(sh, 11);
			ExcelUtil.DeleteClo(sh, 7);
			ExcelUtil.DeleteClo(sh, 3);
		}
		//位置情報の初期化
		private void initPosInfoDev()
		{
			//今回数量／当期金額
			startRow = 16;
			endRow = 141;
			startCol = 12;
			startRangeCol = 12;

			//作成物件名
			_rngStartRow = 14;
			_rngStartCol = 12;
		}
		//位置情報の初期化
		private void initPosInfoStd()
		{
			//今回数量／当期金額
			startRow = 5;
			endRow = 102;
			peroidHeadRow = 4;
			startCol = -1;
			startRangeCol = -1;
			_pjNameRow = 1;
			_pjNameCol = 1;
		}
		public override void InitSheetWithCopyCol()
		{
			if (CommonConst.isStdReport())
			{
				InitSheetWithInsColStd();
			}
			else
			{
				InitSheetWithInsColDev();
			}
		}
		public override void InitSheetWithInsCol()
		{
			if (CommonConst.isStdReport())
			{
				InitSheetWithInsColStd();
			}
			else
			{
				InitSheetWithInsColDev();
			}
		}
		private void InitSheetWithInsColStd()
		{
			// copySize is the number of columns added to each group beyond the two the template
			// already has. For example, 5 periods give copySize 3, so group 2 moves from column 7
			// to 10 and group 3 from 11 to 17, because every group to the left grew by 3.
			int copySize = reptInfo.FromPeriodList.Count - 2;
			if (copySize < 0)
			{
				copySize = 0;
			}

			int renderStartCol1 = 3;
			int startCol1 = 2;

			int renderStartCol2 = 7 + copySize;
			int startCol2 = 6 + copySize;

			int renderStartCol3 = 11 + 2 * copySize;
			int startCol3 = 10 + 2 * copySize;

			InitSheetWithInsColStd(startRow, endRow, startCol1, renderStartCol1, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
			InitSheetWithInsColStd(startRow, endRow, startCol2, renderStartCol2, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
			InitSheetWithInsColStd(startRow, endRow, startCol3, renderStartCol3, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
		}

		private void InitSheetWithInsColStd(int iStartRow, int iEndRow, int iStartCol, int iStartRangeCol, List<string> periodFromList, List<string> periodToList)
		{
			int startCol = iStartRangeCol;
			int startRangeCol = iStartRangeCol + 1;
			// Runs Count-2 times and does nothing for two periods or fewer. Each pass copies the
			// current column, starting two rows above startRow so the heading rows are included,
			// and inserts the copy one column further right.
			for (int i = 2; i < periodToList.Count; i++)
			{
				Range rng1 = sht.Range[sht.Cells[iStartRow - 2, startCol], sht.Cells[iEndRow, startCol]];
				rng1.Copy();

				Range rng2 = sht.Range[sht.Cells[iStartRow - 2, startRangeCol], sht.Cells[iEndRow, startRangeCol]];
				rng2.Insert(XlInsertShiftDirection.xlShiftToRight);

				startCol = startCol + 1;
				startRangeCol = startRangeCol + 1;
			}
			int j = iStartCol;
			// Writes one heading pair per From entry. The To list must be at least as long as the
			// From list, or indexing fails.
			for (int k = 0; k < periodFromList.Count; k++)
			{
				// The "From～" text goes to the upper heading row and the "To" period to the row below.
				sht.Cells[iStartRow - 2, j].value = periodFromList[k] + "～";
				sht.Cells[iStartRow - 1, j].value = periodToList[k];
				j++;
			}
		}
		private void InitSheetWithInsColDev()
		{
			int copySize = reptInfo.FromPeriodList.Count - 2;
			if (copySize < 0)
			{
				copySize = 0;
			}
			InsSheetCols(startRow, endRow, 13, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
			// Uses the same offset rule as the standard path, with groups starting at 13, 17 and
			// 21 before the shift.
			InsSheetCols(startRow, endRow, 17 + copySize, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
			InsSheetCols(startRow, endRow, 21 + 2 * copySize, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
		}
		private void InsSheetCols(int iStartRow, int iEndRow, int iStartRangeCol, List<string> periodFromList, List<string> periodToList)
		{
			int startRangeCol = iStartRangeCol;
			for (int i = 2; i < periodToList.Count; i++)
			{
				Range rng1 = sht.Range[sht.Cells[iStartRow - 2, startRangeCol], sht.Cells[iEndRow, startRangeCol]];
				rng1.Copy();

				Range rng2 = sht.Range[sht.Cells[iStartRow - 2, startRangeCol + 1], sht.Cells[iEndRow, startRangeCol + 1]];
				rng2.Insert(XlInsertShiftDirection.xlShiftToRight);
				startRangeCol = startRangeCol + 1;
			}
		}
	}
}
