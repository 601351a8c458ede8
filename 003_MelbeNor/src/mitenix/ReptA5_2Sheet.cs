/*
 * Builds the A5-2 sheet in an Excel workbook. The constructor fixes the sheet's row and column
 * layout. InitSheetWithCopyCol then grows two period blocks from template columns, writing a
 * period label into row 4 of each column and a "-" into selected cells. Between the two blocks, it
 * rewrites formulas that refer to the comparison sheet so they point at the right column.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    public class ReptA5_2Sheet : ReportWorksheet
    {
        public ReptA5_2Sheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // The sheet is looked up by the name that CommonConst maps from "A5-2". The rows and
            // columns below are fixed positions in that template: data runs from row 4 to row 58,
            // and the first block starts at column 6.
            this.sht = wb.Worksheets[CommonConst.getSheetNameA5("A5-2")];
            this.reptInfo = reportInfo;
            this.startRow = 4;
            this.endRow = 58;
            this.startCol = 6;
            this.startRangeCol = startCol + 1;
            this.pidRow = startRow - 1;
            this.peroidHeadRow = 2;

            this._rngStartRow = 3;
            this._rngStartCol = 2;
            this._pjNameRow = 1;
            this._pjNameCol = 3;
        }

        public override void InitSheetWithCopyCol()
        {
            // Both values are set to positive numbers in the constructor, so the project name is
            // written to C1 each time.
            if (this._pjNameRow > 0 && this._pjNameCol > 0)
            {
                this.sht.Cells[_pjNameRow, _pjNameCol].Value = reptInfo.ProjName;
            }

            InitSheetAnalysisItemInfo();

            List<string> fromPeroidList = reptInfo.FromPeriodList;
            List<string> toPeroidList = reptInfo.ToPeriodList;
            this.sht.Cells[startRow, startCol].Value = toPeroidList[0];
            this.sht.Cells[startRow, startRangeCol].Value = toPeroidList[1];

            int currCol = this.startRangeCol;
            // Each extra period clones the current last column (rows 3 to 58), formulas and
            // formats included. The clone is inserted to its right, which shifts the rest of the
            // sheet right. Example: with four periods, columns 8 and 9 are added and currCol ends
            // at 9.
            for (int i = 2; i < toPeroidList.Count; i++)
            {
                Microsoft.Office.Interop.Excel.Range copyRng =  this.sht.get_Range(this.sht.Cells[startRow - 1, currCol], this.sht.Cells[endRow, currCol]);
                copyRng.Copy(System.Reflection.Missing.Value);

                Microsoft.Office.Interop.Excel.Range pasteRng = this.sht.get_Range(this.sht.Cells[startRow - 1, currCol + 1], this.sht.Cells[endRow, currCol + 1]);
                pasteRng.Insert(Microsoft.Office.Interop.Excel.XlInsertShiftDirection.xlShiftToRight, System.Reflection.Missing.Value);
                
                currCol++;

                this.sht.Cells[startRow, currCol].Value = toPeroidList[i];
            }

            // The dash fill covers column 7 up to currCol - 1, so the last inserted column is left
            // as copied. Rows 11 and 16, and row 35 in the second group, are skipped.
            for (int iRow = startRangeCol; iRow < currCol; iRow++)
            {
                //1.売上原価用意不足
                for (int intRow = 7; intRow <= 23; intRow++)
                {
                    if (intRow == 11 || intRow == 16) continue;
                    this.sht.Cells[intRow, iRow].Value = "-";
                }
                //2.販売費及び一般管理費用意不足
                for (int intRow = 31; intRow <= 39; intRow++)
                {
                    if (intRow == 35) continue;
                    this.sht.Cells[intRow, iRow].Value = "-";
                }
            }

            // The column right after the first block holds the formulas that refer to sheet 4-1.3.
            currCol++;
            string prevSheetName = "'4-1.3 正常収益力分析（比較）'!";

            int intBegin = fromPeroidList.Count;
            // With n entries in the from-period list, the new target column is 7 + (n - 2) * 2 and
            // the old one is 7 + (n - 2). Example: n = 4 gives K (11) and I (9). When n = 2 both
            // are G, so the formulas stay unchanged.
            int currCell1 = 7 + (intBegin - 2) * 2;
            Microsoft.Office.Interop.Excel.Range addrRng1 = this.sht.Range[this.sht.Cells[1, currCell1], this.sht.Cells[1, currCell1]];
            string address1 = addrRng1.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value).ToString();
            // get_Address returns a form like "$K$1". Dropping the first character and cutting at
            // the next "$" leaves just the column letters, "K".
            address1 = address1.Substring(1);
            int charIndex = address1.IndexOf("$");
            string replaceAfterStr = prevSheetName + address1.Substring(0, charIndex); 
            int currCell2 = 7;
            currCell2 = currCell2 + (intBegin - 2);
            Microsoft.Office.Interop.Excel.Range addrRng2 = this.sht.Range[this.sht.Cells[1, currCell2], this.sht.Cells[1, currCell2]];
            string address2 = addrRng2.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value).ToString();
            address2 = address2.Substring(1);
            charIndex = address2.IndexOf("$");
            string replaceBeforeStr = prevSheetName + address2.Substring(0, charIndex);
            for (int iRow = this.startRow; iRow <= this.endRow; iRow++)
            {
                //● 過年度（現地調査基準日前年度以前の年度を指す）の売上高及び売上原価の数値は［４－１．３　正常収益力分析（比較）］の金額は正常収益力計算の一部を変更した金額が設定されているので、当該シートから参照しています。
                string formula = this.sht.Range[this.sht.Cells[iRow, currCol], this.sht.Cells[iRow, currCol]].Formula;
                if (formula.Length > 0)
                {
                    // This is a plain text replace of the sheet-qualified column prefix in every
                    // non-empty formula from row 4 to row 58.
                    formula = formula.Replace(replaceBeforeStr, replaceAfterStr);
                    this.sht.Range[this.sht.Cells[iRow, currCol], this.sht.Cells[iRow, currCol]].Formula = formula;
                }
            }
            currCol++;

            this.sht.Cells[startRow, currCol].Value = toPeroidList[0];
            currCol++;
            this.sht.Cells[startRow, currCol].Value = toPeroidList[1];
            // This column is the template for the second block: every extra period copies it, not
            // the last added column.
            int intFromPeroidStartCol = currCol; // 過年度比較(決算書ベース)の開始列番号を記憶する
            currCol++;

            for (int i = 2; i < fromPeroidList.Count; i++)
            {
                Microsoft.Office.Interop.Excel.Range copyRng = this.sht.get_Range(this.sht.Cells[startRow - 1, intFromPeroidStartCol], this.sht.Cells[endRow, intFromPeroidStartCol]);
                copyRng.Copy(System.Reflection.Missing.Value);

                Microsoft.Office.Interop.Excel.Range pasteRng = this.sht.get_Range(this.sht.Cells[startRow - 1, currCol], this.sht.Cells[endRow, currCol]);
                pasteRng.Insert(Microsoft.Office.Interop.Excel.XlInsertShiftDirection.xlShiftToRight, System.Reflection.Missing.Value);
               
                this.sht.Cells[startRow, currCol].Value = toPeroidList[i];
                currCol++;
            }
            // The fill stops at currCol - 2, so the last inserted column keeps its copied
            // contents. This block only marks rows 7 to 20, skipping rows 11 and 16.
            for (int iRow = intFromPeroidStartCol; iRow < currCol - 1; iRow++)
            {
                //1.売上原価用意不足
                for (int intRow = 7; intRow <= 20; intRow++)
                {
                    if (intRow == 11 || intRow == 16) continue;
                    this.sht.Cells[intRow, iRow].Value = "-";
                }
            }
        }
    }
}
