/*
 * Fills an Excel worksheet through Interop with a per-period report: item names go down one
 * column, and each period gets its own amount column. PrintReportHeader runs first. It widens the
 * period columns and writes each period code into the header row. PrintSummaryWithDetail and
 * PrintSummaryPeriodsData then find each period's column by matching that header text through
 * GetColIdx, caching the result per call. The detail printer inserts and formats rows, tags names
 * in the shared ItemCodeNameIndex with their sheet row, and writes all amounts in one bulk Value2
 * assignment. The row and column fields are -1 after construction and must be assigned before any
 * print method runs.
 */
using System;
using System.Collections.Generic;

using Microsoft.Office.Interop.Excel;
using System.Drawing;
using System.Windows.Forms;

using MelbeNor;
using MelbeNor.mitenix;
using MelbeNor.beans;

namespace MelbeNor.mitenix
{
    public class ReptA1Sheet : ReportWorksheet
    {
        /// <summary>
        /// Row holding the period codes that GetColIdx matches; PrintReportHeader writes each
        /// period's range text in the row just above it.
        /// </summary>
        protected int headRowNo = -1;
        //項目( 分析コード )列No
        protected int itemColNo = -1;
        /// <summary>
        /// First period column; later periods are copied into the columns to its right, and bulk
        /// arrays are offset from this column.
        /// </summary>
        protected int periodStartColNo = -1;

        /// <summary>
        /// Leaves row and column positions at -1, so pidRow becomes -2, and fixes the unit-info
        /// cell at row 4, column 4 and the input range start at row 5, column 3.
        /// </summary>
        public ReptA1Sheet(Workbook wb, ReportInfo reportInfo) : base(wb, reportInfo) {
            this.sht = null;
            this.reptInfo = reportInfo;

            this.startRow = -1;
            this.endRow = -1;
            this.startCol = -1;
            this.startRangeCol = -1;

            this.pidRow = this.startRow - 1;

            this.headRowNo = -1;
            this.itemColNo = -1;
            this.periodStartColNo = -1;

            this.unitInfoRow = 4;//単位情報開始行No
            this.unitInfoCol = 4;//単位情報開始列No

            this._rngStartRow = 5; //範囲(入力)開始行No
            this._rngStartCol = 3; //範囲(入力)開始列No
        }

        public override void InitSheetWithCopyCol()
        {
            // 資金計画表シートの書式初期化・項目名(名称 )印字
            this.InitSheetAnalysisItemInfo();
        }

        public override void CreateSheet(List<string> analyCdList, PeriodsData plData)
        {
        }

        //-----------------------------------------------
        //  ★ 帳簿データ数可変シート用印刷処理 ★
        //-----------------------------------------------
        public void PrintReportHeader(Dictionary<string, string> periodRange, List<string> periodList)
        {
            //期間列を複数列作る
            Range rngHead = sht.Range[
                                sht.Cells[this.startRow, this.periodStartColNo],
                                sht.Cells[this.endRow, this.periodStartColNo]];

            // Copies the first period column once per extra period: with four periods, three
            // copies land in the three columns to its right.
            int headPasteColNo = this.periodStartColNo + 1;
            for (int iLoop = 1; iLoop < periodList.Count; iLoop++)
            {
                rngHead.Copy();
                Range pasteHeadRng = sht.Range[
                        sht.Cells[this.startRow, headPasteColNo],
                        sht.Cells[this.endRow, headPasteColNo]];
                rngHead.Copy(pasteHeadRng);
                headPasteColNo++;
            }

            //ヘッダ期間情報を印刷
            int iPrtTgtColNo = this.periodStartColNo;
            // The array spans from the first period column to the used range's end, and entries
            // past the last period stay null; the target range holds one column per period, and
            // only the array's matching upper-left part is written into it.
            object[,] pidXls = new string[2, sht.UsedRange.Columns.Count - iPrtTgtColNo + 1];
            for (int iLoop = 0; iLoop < periodList.Count; iLoop++)
            {
                string period = periodList[iLoop];
                // periodRange must hold every listed period, or the dictionary indexer throws.
                pidXls[0, iLoop] = periodRange[period];
                pidXls[1, iLoop] = period;
            }
            Range periodRng = sht.Range[
                sht.Cells[this.headRowNo - 1, iPrtTgtColNo],
                sht.Cells[this.headRowNo , iPrtTgtColNo + periodList.Count - 1]];
            periodRng.Value2 = pidXls;

            //プロジェクト名を印刷
            sht.Cells[_pjNameRow, _pjNameCol].Value = reptInfo.ProjName;

            //単位情報を印刷
            this.PrinttUnitInfo();
        }

        /// <summary>
        /// Prints one item as a block of detail rows followed by its summary row. Names carry their
        /// sheet row as a ':' suffix in stdNameIdx, so a code met again in a later period lands on
        /// the row it got first.
        /// </summary>
        public void PrintSummaryWithDetail(PeriodsData pd, ItemCodeNameIndex stdNameIdx, 
                                           string finaCd, string fnaCdName, int itemRowNo)
        {
            int iPrtTgtRowNo = 0;
            int iPrtTgtColNo = 0;

            //明細行を挿入
            int maxnumOfNum = pd.GetMaxCount() - 1;

            //印刷開始列位置
            iPrtTgtColNo = this.periodStartColNo + pd.GetPeriodList().Count - 1 + (1 + 2 + 1);

            int iEndColLMtd = sht.UsedRange.Columns.Count;
            // The end column is taken from the used range, so it covers every period column the
            // header step created.
            iPrtTgtColNo = iEndColLMtd;

            //印刷開始行位置
            iPrtTgtRowNo = itemRowNo;

            //項目名を印刷
            if (finaCd.Equals("FS32"))
            {
                // Code FS32 prints its name as is, a name of "N/A" prints a blank, and any other
                // name gets the 合計 suffix.
                sht.Cells[iPrtTgtRowNo, itemColNo].Value = fnaCdName;
            }
            else if (fnaCdName.Equals("N/A"))
            {
                sht.Cells[iPrtTgtRowNo, itemColNo].Value = "";
            }
            else
            {
                sht.Cells[iPrtTgtRowNo, itemColNo].Value = fnaCdName + "合計";
            }

            //明細行を追加
            for (int iLoop = 2; iLoop < maxnumOfNum; iLoop++)
            {
                // Runs maxnumOfNum - 2 times, each inserting a whole row at itemRowNo - 1, which
                // pushes the summary row just named down by one each time.
                Range rngHead = sht.Range[
                    sht.Cells[itemRowNo - 1, 1], 
                    sht.Cells[itemRowNo - 1, iPrtTgtColNo]]; 

                rngHead.EntireRow.Insert(XlInsertShiftDirection.xlShiftDown);
            }

            if (maxnumOfNum > 2)
            {
                Range rngHead = sht.Range[
                    sht.Cells[itemRowNo - 2, 1],
                    sht.Cells[itemRowNo - 2, iPrtTgtColNo]];
                rngHead.Copy();

                // Example: GetMaxCount 6 gives maxnumOfNum 5 and three inserted rows. The template
                // row itemRowNo - 2 is then pasted over rows itemRowNo - 1 to itemRowNo + 2,
                // making five formatted detail rows, with the summary row now at itemRowNo + 3.
                int pasteDays = maxnumOfNum - 2;
                Range pasteHeadRng = sht.Range[
                    sht.Cells[itemRowNo - 1, 1], 
                    sht.Cells[itemRowNo - 1 + pasteDays, iPrtTgtColNo ]];
                
                pasteHeadRng.PasteSpecial(XlPasteType.xlPasteAll, 
                    XlPasteSpecialOperation.xlPasteSpecialOperationNone, Type.Missing, Type.Missing);
            }

            // Tags the print codes' names with consecutive rows from itemRowNo - 2; the ':' branch
            // below reads these back as fixed rows.
            AllocRowNo(itemRowNo - 2, stdNameIdx);

            List<string> listPayPeriod = pd.GetPeriodList();

            // データを行配列に格納・EXCELへ一括作成
            int iPrtTmpRowNowkRow = iPrtTgtRowNo - 2 + Math.Max(stdNameIdx.GetPrtCodeList().Count - 1, 0);
            // The running row starts at the last row AllocRowNo handed out, so untagged names are
            // appended below it: itemRowNo 20 with three print codes tags rows 18 to 20, and the
            // first new name goes to row 21.
            int rowCount = maxnumOfNum;
            int colCount = iPrtTgtColNo - periodStartColNo + 1;
            // Returning here leaves the inserted rows and the tagged names in place.
            if (rowCount <= 0 || colCount <= 0)
            {
                return;
            }

            // Every cell starts as an empty string, so the bulk write blanks any detail cell with
            // no amount for a period.
            object[,] outputArr = new object[rowCount, colCount];
            for (int iLoop = 0; iLoop < rowCount; iLoop++)
            {
                for (int jLoop = 0; jLoop < colCount; jLoop++)
                {
                    outputArr[iLoop, jLoop] = "";
                }
            }

            // Row offsets into outputArr are taken from this base, the row two above itemRowNo;
            // a name tagged ":r" by AllocRowNo
            // lands at outputArr row r - startColIdx.
            int startColIdx = iPrtTgtRowNo - 2;
            int periodStartIdx = periodStartColNo;
            Dictionary<string, int> periodColIdxs = new Dictionary<string, int>();

            for (int periodLoop = 0; periodLoop < listPayPeriod.Count; periodLoop++)
            {
                PeriodItems priodItems = pd.GetPeriodItems(listPayPeriod[periodLoop]);
                List<string> itemCodeList = priodItems.ListItemCode();
                // Sorting fixes the order in which untagged codes are given new rows.
                itemCodeList.Sort();

                int colIdx = 0;

                // Each period's header column is looked up once per call and then reused from the
                // dictionary.
                if (periodColIdxs.ContainsKey(listPayPeriod[periodLoop]))
                {
                    colIdx = periodColIdxs[listPayPeriod[periodLoop]];
                }
                else
                {
                    colIdx = this.GetColIdx(listPayPeriod[periodLoop],
                                                    this.headRowNo,
                                                    this.periodStartColNo);
                    periodColIdxs.Add(listPayPeriod[periodLoop], colIdx);
                }

                for (int codeLoop = 0; codeLoop <
                    itemCodeList.Count; codeLoop++)
                {
                    Double value = priodItems.GetAccountItemValue(itemCodeList[codeLoop]);
                    value = this.ConvertUnit(value);

                    // Codes starting with finaCd are left out of the detail rows.
                    if (!(itemCodeList[codeLoop].StartsWith(finaCd)))
                    {
                        string itemCdName = stdNameIdx.GetName(itemCodeList[codeLoop]);
                        int sepakerIdx = itemCdName.IndexOf(":");
                        // A name with no ':' has no row yet, so it takes the next row. Tagging it
                        // here keeps later periods on that same row.
                        if (sepakerIdx < 0)
                        {
                            iPrtTmpRowNowkRow++;

                            sht.Cells[iPrtTmpRowNowkRow, itemColNo].Value =
                            "  " + itemCdName;
                            // The column offset comes from the header match; a period with no
                            // header gives -1 and its amount is skipped.
                            if (colIdx > 0)
                                outputArr[(iPrtTmpRowNowkRow - startColIdx), (colIdx - periodStartIdx)] = value;

                            stdNameIdx.ReplaceName(itemCodeList[codeLoop],
                            itemCdName + ":" + iPrtTmpRowNowkRow);
                        }//printend

                        else
                        {
                            // The text after the first ':' is parsed as the row, and the name is
                            // reprinted without it.
                            iPrtTgtRowNo = int.Parse(
                                itemCdName.Substring(sepakerIdx + 1));

                            sht.Cells[iPrtTgtRowNo, itemColNo].Value =
                                "  " + itemCdName.Substring(0, sepakerIdx);

                            if (colIdx > 0)
                                outputArr[(iPrtTgtRowNo - startColIdx), (colIdx - periodStartIdx)] = value;
                        }//printend

                    }
                }//codeLoop
            }

            // One Value2 assignment writes the whole block, starting at the base row and the first
            // period column.
            Range rebort = sht.Range[
                sht.Cells[startColIdx, periodStartIdx],
                sht.Cells[startColIdx + rowCount - 1, periodStartIdx + colCount - 1]];
            rebort.Value2 = outputArr;
        }

        //デフォルト値 (引数有)
        public void PrintSummaryPeriodsData(int iPrtRowNo, string itmCd, string itmNm, PeriodsData pd, bool fontBold=true)
        {
            //項目名を印刷
            sht.Cells[iPrtRowNo, itemColNo].Value = itmNm;
            if (fontBold)
            {
                sht.Range[sht.Cells[iPrtRowNo, itemColNo], (sht.Cells[iPrtRowNo, itemColNo])].Font.Bold=fontBold;
                sht.Range[sht.Cells[iPrtRowNo, itemColNo], (sht.Cells[iPrtRowNo, itemColNo])].Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow);
            }//項目名設定

            //各期間の計算済金額を印刷
            List<string> listPayPeriod = pd.GetPeriodList();

            int iRowcnt = 1;
            // Width runs from the first period column to the used range's end. All but the last
            // entry start as empty strings, and the last stays null unless a period maps to it.
            int iColcnt = sht.UsedRange.Columns.Count - periodStartColNo + 1;
            object[,] excelArr = new object[iRowcnt, iColcnt];
            for (int iColcntLoop = 0; iColcntLoop < (iColcnt - 1); iColcntLoop++)
            {
                excelArr[0, iColcntLoop] = "";
            }

            int startColIdx = periodStartColNo;
            Dictionary<string, int> periodColIdxs = new Dictionary<string, int>();

            for (int periodLoop = 0; periodLoop < listPayPeriod.Count; periodLoop++)
            {
                Double value = pd.GetPeriodItems(listPayPeriod[periodLoop]).GetAccountItemValue(itmCd);
                value = this.ConvertUnit(value);

                int colno = 0;
                if (periodColIdxs.ContainsKey(listPayPeriod[periodLoop]))
                {
                    colno = periodColIdxs[listPayPeriod[periodLoop]];
                }
                else
                {
                    colno = this.GetColIdx(listPayPeriod[periodLoop],
                                                    this.headRowNo,
                                                    this.periodStartColNo);
                    periodColIdxs.Add(listPayPeriod[periodLoop], colno);
                }

                // Periods without a header column (-1) are neither printed nor highlighted.
                if (colno > 0)
                {
                    excelArr[0, colno-startColIdx] = value;

                    if (fontBold)
                    {
                        // This range runs from the period's column back to column 2, so the
                        // highlight covers the row from column 2 through that column, not just the
                        // amount cell.
                        sht.Range[sht.Cells[iPrtRowNo, colno], (sht.Cells[iPrtRowNo, 2])].Font.Bold = fontBold;
                        sht.Range[sht.Cells[iPrtRowNo, colno], (sht.Cells[iPrtRowNo, 2])].Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow);
                    }
                }
            }//loop

            Range rebort = sht.Range[
                sht.Cells[iPrtRowNo, startColIdx],
                sht.Cells[iPrtRowNo, startColIdx + iColcnt - 1]];

            rebort.Value2 = excelArr;
        }

        /// <summary>
        /// Appends ":row" to each print code's name in list order, starting at startRowNo and
        /// adding one per code. The change is made in stdNameIdx itself, so the caller's index
        /// keeps the tags afterwards.
        /// </summary>
        private void AllocRowNo(int startRowNo, ItemCodeNameIndex stdNameIdx) {
            List<string> prtCodeList = stdNameIdx.GetPrtCodeList();
            int rowNoCnt = startRowNo;
            for (int cdLoop = 0; cdLoop < prtCodeList.Count; cdLoop++) {
                string prtCode = prtCodeList[cdLoop];
                string nm = stdNameIdx.GetName(prtCode);
                nm = nm + ":" + rowNoCnt;
                stdNameIdx.ReplaceName(prtCode, nm);
                rowNoCnt = rowNoCnt + 1;
            }
        }

        /// <summary>
        /// Scans rowNo from startColNo to the used range's last column and returns the first column
        /// whose trimmed text equals period, or -1 when none does.
        /// </summary>
        private int GetColIdx(string period, int rowNo, int startColNo) {
            int colCnt = sht.UsedRange.Columns.Count;
            int rtnColIdx = -1;
            for (int colLoop = startColNo; colLoop <= colCnt && rtnColIdx < 0; colLoop++) {
                string cdValue = sht.Cells[rowNo, colLoop].Value;
                if (period.Equals(cdValue.Trim())) {
                    rtnColIdx = colLoop;
                }
            }
            return rtnColIdx;
        }
    }
}
