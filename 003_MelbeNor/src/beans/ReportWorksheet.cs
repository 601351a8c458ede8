/*
 * Wraps one Excel worksheet made from a report template. It reads the template's code columns into
 * a row map for two row groups, "GROUP1" and "GROUP2", and widens the period columns by copying or
 * inserting the template column. It then writes the period headers, the unit label and the project
 * name, and writes each period's value with its sign set by the template's debit/credit code or by
 * a row marker, then scaled to the display unit. The sheet reference, the position fields and the
 * row map are shared by every method. The sheet and positions must be set, and the row map built
 * by InitSheetWith* or InitForRenew, before any lookup or PrtSheetRow call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Microsoft.Office.Interop.Excel;

namespace MelbeNor.beans
{
    // +++++++++++++++++++++++++++++++++++++++++++++++++++++
    // レポートシートクラス
    // +++++++++++++++++++++++++++++++++++++++++++++++++++++
    public class ReportWorksheet
    {
        /// <summary>
        /// Starts as null in the constructor. It must be assigned before any method that reads or
        /// writes cells.
        /// </summary>
        protected Microsoft.Office.Interop.Excel.Worksheet sht;
        /// <summary>
        /// Anchor of the used area. It is the default first row for the code scan, and it is passed
        /// with _rngStartCol to the auto-fit call.
        /// </summary>
        protected int _rngStartRow = 1;
        protected int _rngStartCol = 1;
        /// <summary>
        /// Template column indexes for the code columns. -1 means the column is absent. With
        /// _tmplAnalysisCdCol at -1, both groups stay empty and every lookup misses.
        /// </summary>
        protected int _tmplAnalysisCdCol = -1;
        protected int _tmplDebitCreditCdCol = -1;
        protected int _tmplVarFixCdCol = -1;
        protected int _tmplSummaryDetailCol = -1;
        /// <summary>
        /// Row bounds of each group's code scan. -1 means unset: the start falls back to
        /// _rngStartRow and the end to a bound taken from the used range.
        /// </summary>
        protected int _tmplAnalysisGroup1StartRow = -1;
        protected int _tmplAnalysisGroup1EndRow = -1;
        protected int _tmplAnalysisGroup2StartRow = -1;
        protected int _tmplAnalysisGroup2EndRow = -1;
        protected int _pjNameRow = -1;
        protected int _pjNameCol = -1;

        protected ReportInfo reptInfo;

        /// <summary>
        /// Period block geometry. All of these start at -1. InitSheetWithCopyCol skips all copying
        /// while startRow or endRow is negative.
        /// </summary>
        protected int startRow;
        protected int endRow;
        protected int startCol;
        protected int startRangeCol;
        protected int pidRow;

        /// <summary>
        /// Row holding the period end labels in copy mode. The start labels go in the row above it.
        /// </summary>
        protected int peroidHeadRow;
        protected int unitInfoRow;
        protected int unitInfoCol;
        /// <summary>
        /// Group name ("GROUP1"/"GROUP2") mapped to the items, keyed by analysis code followed by
        /// the VARFIX code. It is null until InitSheetAnalysisItemInfo runs, and rebuilt from
        /// scratch each time that method runs.
        /// </summary>
        protected Dictionary<string, Dictionary<string, SheetAnalysisItemInfo>> _mapSheetAnalysisItemInfoDict;

        // 列情報
        public int GetStartCol(){ return startCol; }

        /// <summary>
        /// Rebuilds only the row map, for example after rows have moved. Headers, columns and unit
        /// text are left untouched.
        /// </summary>
        public void InitForRenew()
        {
            InitSheetAnalysisItemInfo();
        }

        /// <summary>
        /// シート内科目リスト初期化処理
        /// </summary>
        protected void InitSheetAnalysisItemInfo()
        {
            // Replacing the whole map discards rows found earlier. Lookups with a group name other
            // than the two added here throw KeyNotFoundException.
            _mapSheetAnalysisItemInfoDict = new Dictionary<string, Dictionary<string, SheetAnalysisItemInfo>>();

            // GROUP1初期化
            int analysisStartRow = _tmplAnalysisGroup1StartRow == -1 ? _rngStartRow : _tmplAnalysisGroup1StartRow;
            // With an unset end, the bound is the used row count plus the start. For example, 40
            // used rows and start 1 give rows 1 to 41 inclusive, so the scan can pass the real
            // last row. Blank rows there are skipped.
            int analysisEndRow = _tmplAnalysisGroup1EndRow == -1 ? sht.UsedRange.Rows.Count + analysisStartRow : _tmplAnalysisGroup1EndRow;
            _mapSheetAnalysisItemInfoDict["GROUP1"] = DoInitSheetAnalysisItemInfo(analysisStartRow, analysisEndRow);
            
            // GROUP2初期化
            analysisStartRow = _tmplAnalysisGroup2StartRow == -1 ? _rngStartRow : _tmplAnalysisGroup2StartRow;
            analysisEndRow = _tmplAnalysisGroup2EndRow == -1 ? sht.UsedRange.Rows.Count + analysisStartRow : _tmplAnalysisGroup2EndRow;
            _mapSheetAnalysisItemInfoDict["GROUP2"] = DoInitSheetAnalysisItemInfo(analysisStartRow, analysisEndRow);

        }
        /// <summary>
        /// Scans the rows from analysisStartRow to analysisEndRow inclusive and returns one item
        /// per row whose analysis code is accepted. The VARFIX code, the debit/credit code and the
        /// S/D flag are each read only when their column index is set.
        /// </summary>
        protected Dictionary<string, SheetAnalysisItemInfo> DoInitSheetAnalysisItemInfo(int analysisStartRow, int analysisEndRow)
        {
            int colItemCount = sht.UsedRange.Columns.Count;

            Dictionary<string, SheetAnalysisItemInfo> analysisItemDict = new Dictionary<string, SheetAnalysisItemInfo>();
            // Without an analysis code column no row can be keyed, so the group is left empty.
            if (_tmplAnalysisCdCol == -1)
                return analysisItemDict;

            // Each row costs several separate interop cell reads, so a wide unset range makes this
            // loop slow.
            for (int row = analysisStartRow; row <= analysisEndRow; row++)
            {
                SheetAnalysisItemInfo item = new SheetAnalysisItemInfo();
                item.row = row;

                // 科目コード取得
                if (_tmplAnalysisCdCol != -1)
                {
                    // A blank code cell skips the row entirely, whatever the other columns hold.
                    object analysisCd = sht.Cells[row, _tmplAnalysisCdCol].Value;
                    if(analysisCd == null)
                        continue;
                    item.analysisCd = analysisCd.ToString().Trim();
                    // Only codes with these three prefixes become items. Header or comment text in
                    // the code column is ignored.
                    if (!item.analysisCd.StartsWith("BASITM")
                        && !item.analysisCd.StartsWith("FS")
                        && !item.analysisCd.StartsWith("CF-DIR"))
                        continue;
                }

                // 集計条件コード取得
                if (_tmplVarFixCdCol != -1)
                {
                    // A cell without the VARFIX prefix is ignored, so the item keeps its default
                    // VARFIX value and its key is the analysis code plus that default.
                    object varFixCd = sht.Cells[row, _tmplVarFixCdCol].Value;
                    if (varFixCd != null)
                    {
                        string codeVar = varFixCd.ToString().Trim();
                        if (codeVar.StartsWith("VARFIX"))
                        {
                            item.varFixCd = codeVar;
                        }
                    }
                }
                // 借貸コード取得
                if (_tmplDebitCreditCdCol != -1)
                {
                    object debitCreditCd = sht.Cells[row, _tmplDebitCreditCdCol].Value;
                    if (debitCreditCd != null)
                    {
                        string codeVar = debitCreditCd.ToString().Trim();
                        if (codeVar.StartsWith("DC-CREDIT") || codeVar.StartsWith("DC-DEBIT"))
                        {
                            // Only DC-CREDIT or DC-DEBIT is kept; any other text leaves the code
                            // empty, and an empty code sends sign handling to the marker scan in
                            // NormalizeSheetRowItemValueByMarker.
                            item.debitCreditCd = codeVar;
                        }
                    }
                }
                // サマリ詳細コード取得
                if (_tmplSummaryDetailCol != -1)
                {
                    // Only an exact "S" or "D", after trimming, is stored. Anything else leaves
                    // the flag at its default.
                    object summaryDetail = sht.Cells[row, _tmplSummaryDetailCol].Value;
                    if (summaryDetail != null)
                    {
                        string strVal = summaryDetail.ToString().Trim();
                        if(strVal.Equals("S") || strVal.Equals("D"))
                        { 
                            item.summaryDetail = strVal;
                        }
                    }
                }
                // Dictionary.Add throws ArgumentException when two rows in the same group share
                // the same analysis code and VARFIX code.
                analysisItemDict.Add(item.analysisCd + item.varFixCd, item);
            }

            return analysisItemDict;
        }

        // シート内科目行取得
        public SheetAnalysisItemInfo GetSheetAnalysisItemInfo(string analysisCd, string varFixCd, string groupName="GROUP1")
        {
            // The key is built the same way as in DoInitSheetAnalysisItemInfo. For example,
            // "FS100" with "VARFIX1" looks up "FS100VARFIX1". A miss returns null.
            string analysisCode = analysisCd + varFixCd;
            SheetAnalysisItemInfo aryInfo=null;
            if (_mapSheetAnalysisItemInfoDict[groupName].ContainsKey(analysisCode))
            {
                aryInfo = _mapSheetAnalysisItemInfoDict[groupName][analysisCode];
            }
            return aryInfo;
        }

        // シート内科目借貸コード取得
        public string GetSheetAnalysisItemDebitCreditCd(string analysisCd, string varFixCd, string groupName="GROUP1" )
        {
            // A miss returns "". NormalizeSheetRowItemValue treats "" the same as an empty
            // template code and falls back to the marker scan.
            string analysisCode = analysisCd + varFixCd;
            string code = "";
            if (_mapSheetAnalysisItemInfoDict[groupName].ContainsKey(analysisCode))
            {
                SheetAnalysisItemInfo aryInfo = _mapSheetAnalysisItemInfoDict[groupName][analysisCode];
                code = aryInfo.debitCreditCd;
            }
            return code;
        }

        // シート内科目行取得
        public int GetSheetAnalysisItemRow(string analysisCd, string varFixCd = "", string groupName = "GROUP1")
        {
            // -1 signals "not on the sheet". PrtSheetRow then keeps the row its caller passed.
            int row = -1;
            string analysisCode = analysisCd + varFixCd;
            if (_mapSheetAnalysisItemInfoDict[groupName].ContainsKey(analysisCode))
            {
                SheetAnalysisItemInfo aryInfo = _mapSheetAnalysisItemInfoDict[groupName][analysisCode];
                row = aryInfo.row;
            }
            return row;
        }

        // シート内科目リスト取得
        public List<Tuple<string, string>> GetSheetAnalysisItemList(string groupName = "GROUP1")
        {
            List<Tuple<string,string>> itemList = new List<Tuple<string, string>>();
            // One tuple per mapped row, in dictionary enumeration order and not in sheet order.
            // Use GetSheetAnalysisItemSortedList when row order matters.
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> itemData in _mapSheetAnalysisItemInfoDict[groupName])
            {
                Tuple<string, string> codeSet = new Tuple<string, string>(itemData.Value.analysisCd, itemData.Value.varFixCd);
                itemList.Add(codeSet);
            }
            return itemList;
        }

        // シート内科目リスト取得
        public SortedList<int,SheetAnalysisItemInfo> GetSheetAnalysisItemSortedList(string groupName = "GROUP1")
        {
            SortedList<int, SheetAnalysisItemInfo> sortedList = new SortedList<int, SheetAnalysisItemInfo>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo>  itemData in _mapSheetAnalysisItemInfoDict[groupName])
            { 
                // Keys are sheet rows. Each row is scanned once per group, so a group cannot hold
                // two items with the same row.
                sortedList.Add(itemData.Value.row, itemData.Value);
            }
            return sortedList;
        }

        // シート内科目リスト取得
        public void GetSheetAnalysisItemList(out List<string> analystCdList, out List<string> varFixCdList, out List<string> debitCreditCdList, string groupName = "GROUP1")
        {
            // The three lists are filled in one pass, so index i in each list refers to the same
            // item.
            analystCdList = new List<string>();
            varFixCdList = new List<string>();
            debitCreditCdList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> itemData in _mapSheetAnalysisItemInfoDict[groupName])
            {
                analystCdList.Add(itemData.Value.analysisCd);
                varFixCdList.Add(itemData.Value.varFixCd);
                debitCreditCdList.Add(itemData.Value.debitCreditCd);
            }
        }

        // シート内科目コードリスト取得
        public List<string> GetSheetAnalysisItemAnalysisCdList(string groupName = "GROUP1")
        {
            List<string> analystCdList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> itemData in _mapSheetAnalysisItemInfoDict[groupName])
            {
                analystCdList.Add(itemData.Value.analysisCd);
            }
            return analystCdList;
        }

        // シート内科目コードリスト取得
        public List<string> GetSheetAnalysisItemAnalysisCdListByVarFixCd(string varFixCd, string groupName = "GROUP1")
        {
            List<string> analystCdList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> itemData in _mapSheetAnalysisItemInfoDict[groupName])
            {
                // Exact, case-sensitive match. Pass "" or the full VARFIX text as stored.
                if (itemData.Value.varFixCd.Equals(varFixCd))
                {
                    analystCdList.Add(itemData.Value.analysisCd);
                }
            }
            return analystCdList;
        }

        // シート内科目修飾子リスト取得
        public List<string> GetSheetAnalysisItemVarFixCdList(string groupName = "GROUP1")
        {
            List<string> varFixCdList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> itemData in _mapSheetAnalysisItemInfoDict[groupName])
            {
                varFixCdList.Add(itemData.Value.varFixCd);
            }
            return varFixCdList;
        }

        /// <summary>
        /// シート内科目修飾子リスト取得
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public List<string> GetSheetAnalysisItemUniqueVarFixCdList(string groupName = "GROUP1")
        {
            List<string> varFixCdList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> itemData in _mapSheetAnalysisItemInfoDict[groupName])
            {
                // A linear Contains keeps each code's first appearance in enumeration order. The
                // cost grows with the square of the item count.
                bool isContain = varFixCdList.Contains(itemData.Value.varFixCd);
                if (!isContain)
                {
                    varFixCdList.Add(itemData.Value.varFixCd);
                }
            }
            return varFixCdList;
        }


        // シート内科目借貸リスト取得
        public List<string> GetSheetAnalysisItemDebitCreditList(string groupName = "GROUP1")
        {
            List<string> debitCreditCdList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> itemData in _mapSheetAnalysisItemInfoDict[groupName])
            {
                debitCreditCdList.Add(itemData.Value.debitCreditCd);
            }
            return debitCreditCdList;
        }



        /// <summary>
        /// Stores only the report info and sets every sheet position to -1. The sheet and the
        /// template positions are assigned outside this constructor.
        /// </summary>
        public ReportWorksheet( 
            Workbook wb
            , ReportInfo reportInfo
            )
        {
            // 初期化
            sht = null;
            reptInfo = reportInfo;
            startRow = -1;
            endRow = -1;
            startCol = -1;
            startRangeCol = -1;
            pidRow = -1;
            peroidHeadRow = -1;
            unitInfoRow = -1;
            unitInfoCol = -1;

        }

        public Worksheet GetWorksheet()
        {
            return sht;
        }

        public void AutoFixCell()
        {
            // Auto-fits the sheet from the _rngStartRow/_rngStartCol anchor, so it belongs after
            // all values have been written.
            utils.ExcelUtil.AutoFitSheet(sht,_rngStartRow,_rngStartCol);
        }

        // 新規にシートを作成する
        // テンプレートよりコピーしてファイル作成を行なうので利用しない
        public virtual void CreateSheet()
        {
        }
        // 新規にシートを作成する（勘定科目・収益マスタあり）
        // テンプレートよりコピーしてファイル作成を行なうので利用しない
        public  virtual void CreateSheet(
            List<string> analyCdList
            , PeriodsData plData)
        {

        }
        /// <summary>
        /// Copy mode. The row map is built from the template rows first. The period columns are
        /// then filled in from the report's from/to period lists, and the unit label is written
        /// last.
        /// </summary>
        public virtual void InitSheetWithCopyCol()
        {
            // 初期化（シート内科目行初期化）
            InitSheetAnalysisItemInfo();

            // 初期化（複写モード）
            InitSheetWithCopyCol(
                startRow
                , endRow
                , startCol
                , startRangeCol
                , reptInfo.FromPeriodList
                , reptInfo.ToPeriodList
            );

            // 単位表示を行う
            PrinttUnitInfo();
        }
        /// <summary>
        /// Insert mode. Same order as copy mode, but new columns are inserted and shift the
        /// existing ones right instead of overwriting the cells next to them.
        /// </summary>
        public virtual void InitSheetWithInsCol()
        {
            // 初期化（シート内科目行初期化）
            InitSheetAnalysisItemInfo();

            // 初期化（挿入モード）
            InitSheetWithInsCol(
                   startRow
                 , endRow
                 , startCol
                 , startRangeCol
                 , reptInfo.FromPeriodList
                 , reptInfo.ToPeriodList);

            // 単位表示を行う
            PrinttUnitInfo();

        }
        protected virtual void InitSheetWithInsCol(
                int    iStartRow
               ,int    iEndRow
               ,int    iStartCol
               ,int    iStartRangeCol
               ,List<string>  periodFromList
               ,List<string>  periodToList
               , bool isInsBefore = true
        )
        {
            // Inserting after the template moves the target one column right. The copied block is
            // then placed behind the template instead of in front of it.
            int copyRngSheetCol = iStartRangeCol;
            if (!isInsBefore)
                ++copyRngSheetCol;

            // ２行目以降は挿入で行う
            for (int i = 2; i < periodToList.Count; ++i)
            {
                // The block starts two rows above iStartRow so the two header rows move with the
                // data. The loop runs Count - 2 times. For example, 4 periods insert 2 copies, so
                // the sheet must already hold two period columns.
                Range rng = sht.Range[
                         sht.Cells[iStartRow - 2, iStartRangeCol]
                       , sht.Cells[iEndRow, iStartRangeCol]
                       ];

                // Copy with no destination puts the range on the clipboard. The Insert below then
                // inserts those copied cells instead of blank ones.
                rng.Copy(Missing.Value);

                Range rngInsert = sht.Range[
                          sht.Cells[iStartRow - 2, copyRngSheetCol]
                        , sht.Cells[iEndRow, copyRngSheetCol]
                        ];
                
                // Each insert pushes the columns to the right of the target over by one, including
                // any fixed columns after the period block.
                rngInsert.Insert(XlInsertShiftDirection.xlShiftToRight, Missing.Value);
            }

            // 対象期間を設定する
            int iPeriodCol = iStartCol;
            // Headers go in the two rows above iStartRow, one column per period from iStartCol.
            // For example, from "A" and to "B" write "A～" and "B". periodToList must be at least
            // as long as periodFromList.
            for (int i = 0; i < periodFromList.Count; ++i)
            {
                sht.Cells[iStartRow - 2, iPeriodCol] = periodFromList[i] + "～";
                sht.Cells[iStartRow - 1, iPeriodCol] = periodToList[i];
                ++iPeriodCol;
            }

        }

        // テンプレートより初期化を行う
        protected void InitSheetWithCopyCol(
                 int iStartRow
               , int iEndRow
               , int iStartCol
               , int iStartRangeCol
               , List<string> periodFromList
               , List<string> periodToList)
        {
            // 行が見つからない（テンプレートでは対象期間の行値はなし）の場合はスルーする
            if (iStartRow < 0 || iEndRow < 0)
             return;

            // Column iStartCol already holds the template block, so only later periods copy it.
            // For example, start column 5 with 3 periods fills columns 5, 6 and 7, and 6 and 7 are
            // copied.
            int iPeriodCol = iStartCol;
            for (int i = 0; i < periodFromList.Count; ++i)
            {
                if (i > 0)
                {
                    // 既に１列目は出力済みのため、２列目以降はテンプレートよりコピーを行う
                    Range rng = sht.Range[
                          sht.Cells[iStartRow, iStartRangeCol]
                        , sht.Cells[iEndRow, startRangeCol]
                        ];
                    
                    Range rngNew = sht.Range[
                          sht.Cells[iStartRow, iPeriodCol]
                        , sht.Cells[iEndRow, iPeriodCol]
                        ];

                    // Range.Copy with a destination writes the values and formats directly into
                    // the new column and bypasses the clipboard. Whatever was in that column is
                    // overwritten.
                    rng.Copy(rngNew);
                }

                // Copy mode writes its headers at peroidHeadRow and the row above it, not relative
                // to iStartRow, so peroidHeadRow must be set when periods exist.
                sht.Cells[peroidHeadRow - 1, iPeriodCol] = periodFromList[i] + "～";
                sht.Cells[peroidHeadRow, iPeriodCol] = periodToList[i];
                ++iPeriodCol;
            }


        }

        // 現在の単位を印刷する
        public void PrinttUnitInfo()
        {

            // Writes to unitInfoRow/unitInfoCol without checking them, so both must hold real
            // sheet positions before this runs.
            sht.Cells[unitInfoRow, unitInfoCol] = "単位：" + reptInfo.UnitName;

            // The project name is written only when both of its positions have been set to
            // positive values. Otherwise it is skipped silently.
            if (_pjNameRow > 0 && _pjNameCol > 0)
            {
                sht.Cells[_pjNameRow, _pjNameCol] = reptInfo.ProjName;
            }
                                    
        }

        /// <summary>
        /// The convenience overloads fill in pidRow as the period header row, "" as the VARFIX code
        /// and "GROUP1" as the group.
        /// </summary>
        public void PrtSheetRow(int prtRow, string analyCd, PeriodsData plData)
        {
            string varFixCd = "";
            PrtSheetRow(pidRow, prtRow, analyCd, varFixCd, plData);
        }
        // 引数はシートの行
        public void PrtSheetRow(int prtRow, string analyCd, string varFixCd, PeriodsData plData)
        {
            PrtSheetRow(pidRow, prtRow,  analyCd, varFixCd, plData);
        }

        public void PrtSheetRow(int iPidRow, int prtRow, string analyCd, PeriodsData plData)
        {
            string varFixCd = "";
            PrtSheetRow(iPidRow, prtRow,  analyCd, varFixCd, plData);
        }
        public void PrtSheetRow(int iPidRow, int prtRow, string analyCd, string varFixCd, PeriodsData plData)
        {
            string groupName = "GROUP1";
            PrtSheetRow(iPidRow, prtRow, analyCd, varFixCd, groupName, plData);
        }
        public void PrtSheetRow(int iPidRow, int prtRow, string analyCd, string varFixCd, string groupName, PeriodsData plData)
        {
            // Walks right from startCol while the header cell in iPidRow holds a non-blank string.
            // The header text is used as the period key for the data lookup.
            int prtSheetCol = startCol;
            // A header that Excel returns as a number or date is not a String, so the cast yields
            // null and the loop ends at that column.
            string period = sht.Cells[iPidRow, prtSheetCol].value as String;
            while (period != null && period.Trim().Length > 0)
            {
                // The item is found by period and analysis code only. The VARFIX code affects only
                // the row and sign lookups. A missing item writes 0.
                ItemInfo item = plData.Find(period, analyCd);
                // A row found in the map overrides the prtRow passed in, so the caller's row
                // matters only for codes absent from the group.
                int seqRow = GetSheetAnalysisItemRow(analyCd, varFixCd, groupName);
                if(seqRow!=-1)
                { prtRow = seqRow; }

                // The sign is settled first and the unit is scaled afterwards. The current column
                // is passed as endCol, so a marker scan looks only at columns 1 to prtSheetCol -
                // 1.
                sht.Cells[prtRow, prtSheetCol] = ConvertUnit(NormalizeSheetRowItemValue(prtRow, prtSheetCol, analyCd, varFixCd, groupName, item));
                ++prtSheetCol;
                period = sht.Cells[iPidRow, prtSheetCol].value as String;
            }
        }


        /// <summary>
        /// Fallback sign rule: scans the row left of endCol for a "貸+" or "借+" marker. A debit item
        /// under "貸+" or a credit item under "借+" is negated; the marker cell is then overwritten
        /// with the matching DC code, which later columns read as the same marker, and only the
        /// first marker is used.
        /// </summary>
        protected double NormalizeSheetRowItemValueByMarker(int row, int endCol, ItemInfo item)
        {
            // シートに出力された比計算より、正規の貸借方向を設定する
            if (item == null)
                return 0;

            // Starts from the raw item value. When no marker is found in range, the value is
            // returned unchanged.
            double val = item.ItemValue;

            // 期数分取得
            for (int colIndex = 1; colIndex < endCol; ++colIndex)
            {
                // The scan starts at column 1, so marker cells must sit left of the first value
                // column.
                object valObj = sht.Cells[row, colIndex].Value;

                if (valObj != null)
                {
                    string valObjStr = valObj.ToString().Trim();

                    if (valObjStr.Equals("貸+") || valObjStr.Equals("DC-CREDIT"))
                    {
                        // Example: value 100, an item coded DC-DEBIT, and "貸+" in column 3. The
                        // result is -100, and column 3 now reads "DC-CREDIT".
                        if (item.DebitCreditCd.Equals("DC-DEBIT"))
                            val *= -1;

                        sht.Cells[row, colIndex].Value = "DC-CREDIT";

                        // exit to outer for
                        break;
                    }
                    else if (valObjStr.Equals("借+") || valObjStr.Equals("DC-DEBIT"))
                    {
                        if (item.DebitCreditCd.Equals("DC-CREDIT"))
                            val *= -1;

                        sht.Cells[row, colIndex].Value = "DC-DEBIT";

                        // exit to outer for
                        break;
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// 比表示非表示設定読み込み（テンプレートの借貸コード側に設定された内容に基き非/表示処理を行う）
        /// </summary>
        /// <param name="row"></param>
        /// <param name="endCol"></param>
        /// <param name="analyCd"></param>
        /// <param name="varFixCd"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        protected double NormalizeSheetRowItemOrgValue(int row, int endCol, string analyCd, string varFixCd, ItemInfo item)
        {
            // Uses "GROUP1". The overload below looks up the template code with the lookup's
            // default group.
            string groupName = "GROUP1";
            return NormalizeSheetRowItemOrgValue(row, endCol, analyCd, varFixCd, groupName, item);
        }
        protected double NormalizeSheetRowItemOrgValue(int row, int endCol, string analyCd, string varFixCd,string groupName,  ItemInfo item)
        {
            // シートに出力された比計算より、正規の貸借方向を設定する
            if (item == null)
                return 0;

            // 借貸コードが取得できた場合
            // （テンプレートの借貸コードのみ考慮する）
            string debitCreditCdOrg = GetSheetAnalysisItemDebitCreditCd(analyCd, varFixCd);
            // Unlike NormalizeSheetRowItemValue, there is no marker fallback here. A row without a
            // template code yields 0.
            if(debitCreditCdOrg!="")
            {
                // Works on ItemOrgVal instead of ItemValue. For example, 50 on a DC-CREDIT item
                // against a DC-DEBIT template gives -50.
                double val = item.ItemOrgVal;

                if (!item.DebitCreditCd.Equals(debitCreditCdOrg))
                {
                    val *= -1;
                }

                return val;
            }
            else
            {
                return 0;
            }
        }

        protected double NormalizeSheetRowItemValue(int row, int endCol, string analyCd, string varFixCd, ItemInfo item)
        {
            string groupName = "GROUP1";
            return NormalizeSheetRowItemValue(row, endCol, analyCd, varFixCd, groupName, item);
        }
        protected double NormalizeSheetRowItemValue(int row, int endCol, string analyCd, string varFixCd, string groupName, ItemInfo item)
        {
            // シートに出力された比計算より、正規の貸借方向を設定する
            if (item == null)
                return 0;

            // 借貸コードが取得できた場合
            // （テンプレートの借貸コードのみ考慮する）
            string debitCreditCdOrg = GetSheetAnalysisItemDebitCreditCd(analyCd, varFixCd, groupName);
            // A template code from the given group decides the sign on its own. The row and endCol
            // arguments are then unused.
            if (debitCreditCdOrg != "")
            {
                double val = item.ItemValue;

                // A mismatch between the data's code and the template's code flips the sign. For
                // example, 200 coded DC-DEBIT against DC-CREDIT gives -200. Matching codes keep
                // the value.
                if (!item.DebitCreditCd.Equals(debitCreditCdOrg))
                {
                    val *= -1;
                }

                return val;
            }
            else
            {
                // With no template code, the sheet's own "貸+"/"借+" marker decides the sign, and
                // the marker cell is rewritten as a side effect.
                return NormalizeSheetRowItemValueByMarker(row, endCol, item);

            }
        }

        protected double ConvertUnit(double fromValue)
        {
            // Converts from the input unit to the display unit. For example, 1500 with an input
            // unit of 1 and a display unit of 1000 gives 1.5. Because the division is done in
            // double, a display unit of 0 yields infinity or NaN, not an exception.
            double val = (fromValue * reptInfo.InputUnitValue) / reptInfo.UnitValue;

            return val;
        }
        protected double ConvertUnit(ItemInfo item)
        {
            // Scales the raw ItemValue without any debit/credit sign adjustment.
            double val = item.ItemValue;

            // 単位変換
            val = ConvertUnit(val);
            return val;
        
        }

    }
}
