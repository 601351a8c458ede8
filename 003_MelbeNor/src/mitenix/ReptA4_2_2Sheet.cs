/*
 * Fills the A4-2-2 report worksheet with a figure for each analysis code. The constructor binds
 * the sheet and sets the row and column positions that the inherited helpers read. CreateSheet
 * then walks the codes in list order and finds each code's GROUP1 row. It converts the two values
 * returned by the NormalizeSheetRowItemOrgValue and NormalizeSheetRowItemValue helpers and writes
 * them to columns 14 and 15.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.dao;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    public class ReptA4_2_2Sheet:ReptA4Sheet
    {
        public ReptA4_2_2Sheet(Excel.Workbook wb , ReportInfo reportInfo) : base(wb ,reportInfo)
        {
            // The sheet is found by the name CommonConst gives for "A4-2-2", so the workbook has
            // to contain a sheet with that name.
            sht = wb.Worksheets[CommonConst.getA4SheetName("A4-2-2")];
            this.reptInfo= reportInfo;
            this.startRow = -1;
            this.endRow = -1;
            this.startCol = 15;
            this.startRangeCol = -1;
            this.pidRow = 15;
            this.peroidHeadRow = 15;
            this.unitInfoRow = 15;
            this.unitInfoCol = 11;

            this._pjNameRow = 12;
            this._pjNameCol = 11;
            this._rngStartRow = 14;
            this._rngStartCol = 11;
            this._tmplAnalysisGroup1StartRow = 18;
            this._tmplAnalysisCdCol = 1;
            this._tmplDebitCreditCdCol = 2;
		}


        public void CreateSheet(List<string> analyCdList, Dictionary<string, ItemInfo> itemDataDict)
		{
            int analysisGroup1StartRow = this.startRow;
			for (int i = 0; i < analyCdList.Count; i++)
			{
				string text2;
				string pAnalysisCd = text2 = analyCdList[i];
				string pDebitCreditCd = "";
				// A result of -1 means the code has no GROUP1 row, and the row after the previous
				// code is used instead.
				int analysisItemRow = this.GetSheetAnalysisItemRow(text2, pDebitCreditCd, "GROUP1");
				if (analysisItemRow != -1)
				{
					analysisGroup1StartRow = analysisItemRow;
				}
				if (itemDataDict.ContainsKey(text2))
				{
					ItemInfo itemInfo = itemDataDict[text2];
					double num = this.ConvertUnit(this.NormalizeSheetRowItemOrgValue(analysisGroup1StartRow, 6, pAnalysisCd, pDebitCreditCd, itemInfo));
					double num2 = this.ConvertUnit(this.NormalizeSheetRowItemValue(analysisGroup1StartRow, 7, pAnalysisCd, pDebitCreditCd, itemInfo));
					this.sht.Cells[analysisGroup1StartRow, 14].value = num;
					// A zero for column 15 is not written, so the cell keeps what the template
					// already holds.
					if (num2 != 0.0)
					{
						this.sht.Cells[analysisGroup1StartRow, 15].value = num2;
					}
				}
				else
				{
					// A code with no item data still gets an explicit 0 in column 14.
					this.sht.Cells[analysisGroup1StartRow, 14].value = 0;
				}
				analysisGroup1StartRow++;
			}
		}

    }
}
