/*
 * Fills the A2-4 worksheet with values derived from BS and PL period data. CreateSheet walks the
 * requested analysis codes in order and hands each one to PrtDirectCfRow. That method finds the
 * code's row in the template, then moves right along the period header row. In each column it
 * writes the PL value plus the difference of two BS values, and it stops at the first empty header
 * cell.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using MelbeNor.constant;
using MelbeNor.beans;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// 事業活動明細書
    /// </summary>
    public class ReptA2_4Sheet : ReportWorksheet
    {
        public ReptA2_4Sheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            sht = wb.Worksheets[CommonConst.getA2SheetName("A2-4")];
            reptInfo = reportInfo;

            startRow = 3;
            endRow = 30;
            startCol = 6;
            startRangeCol = startCol + 1;
            pidRow = 4;
            peroidHeadRow = pidRow;
            _pjNameRow = 1;
            _pjNameCol = 2;
            unitInfoRow = 4;
            unitInfoCol = 2;

            _rngStartRow = 3;
            _rngStartCol = 1;
            _tmplAnalysisCdCol = 4;
            _tmplDebitCreditCdCol = 5;
        }

        /// <summary>
        /// シートの作成
        /// </summary>
        /// <param name="analyCdList">出力項目コード</param>
        /// <param name="plData">PLデータ</param>
        /// <param name="bsData">BSデータ</param>
        public void CreateSheet(List<string> analyCdList, PeriodsData plData, PeriodsData bsData)
        {
            int prtRow = startRow;
            for (int i = 0; i < analyCdList.Count; i++)
            {
                if (i == 2)
                {
                    prtRow++;
                }
                else if (i == 6 || i == 7)
                {
                    prtRow += 3;
                }
                else if (i == 8)
                {
                    prtRow++;
                }
                // Each code is handled on its own, and a code that is not found in the template
                // writes nothing.
                PrtDirectCfRow(peroidHeadRow, startCol, prtRow, analyCdList[i], bsData, plData);
                prtRow++;
            }
        }

        private void PrtDirectCfRow(int headRow, int startCol, int prtRow, string cd, PeriodsData bsData,
            PeriodsData plData)
        {
            int prtCol = startCol + 1;

            // preCd is the header code of the current period column, and it drives the loop below.
            string preCd = sht.Cells[headRow, prtCol].value;
            string preD = "";
            // Because preD is empty, the lookup uses only the code and "GROUP1". A negative result
            // means the code has no template row.
            int srcRow = GetSheetAnalysisItemRow(cd, preD, "GROUP1");
            if (srcRow < 0)
            {
                return;
            }
            // Values are written to the template row that was found, not to the row computed by
            // the caller.
            prtRow = srcRow;

            while (preCd != null && preCd.Length > 0)
            {
                string preSubCd = sht.Cells[headRow, prtCol - 1].value;
                // Items are keyed by the code with "/00" appended, so the code 101 is looked up as
                // "101/00".
                string d = cd + "/00";
                ItemInfo bsBegin = bsData.Find(preCd, d);
                // The second BS value uses the header code of the column to the left, so for the
                // first column (startCol + 1) it reads the header at startCol.
                ItemInfo bsEnd = bsData.Find(preSubCd, d);
                ItemInfo plFil = plData.Find(preCd, d);

                // When an item is missing, its value counts as 0.
                double v1 = 0.0;
                if (bsBegin != null)
                {
                    v1 = bsBegin.ItemValue;
                }
                double v2 = 0.0;
                if (bsEnd != null)
                {
                    v2 = bsEnd.ItemValue;
                }
                double v3 = 0.0;
                if (plFil != null)
                {
                    v3 = plFil.ItemValue;
                }

                // With PL 500, first BS 1200 and second BS 1000, the result is 500 + (1200 − 1000)
                // = 700.
                double dVal = v3 + (v1 - v2);

                sht.Cells[prtRow, prtCol].Value = ConvertUnit(dVal);
                prtCol++;
                // After the column advances, the next header code is read, so each pass moves one
                // period to the right.
                preCd = sht.Cells[headRow, prtCol].value;
            }
        }
    }
}
