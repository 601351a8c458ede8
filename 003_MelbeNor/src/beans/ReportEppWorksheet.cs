/*
 * Holds one report worksheet's layout positions and an index of the analysis-item rows found in
 * its template, and writes period headers, unit text and per-item values into it.
 * InitSheetAnalysisItemInfo scans the template's code columns into two lookup tables, GROUP1 and
 * GROUP2, keyed by analysis code plus var/fix code. The lookups and the sign normalization read
 * those tables, so the scan must run after sht and the column positions are set and before any
 * lookup. PrtSheetRow walks the pattern codes along a header row and finds each item's value. It
 * flips the value's sign to match the row's debit/credit side and scales it by the unit ratio
 * before writing. The derived classes shown assign sht and the positions in their constructors,
 * and -1 marks a position that is not set.
 */
using System;
using System.Collections.Generic;
using c = MelbeNor.constant.CommonConst;
using MelbeNor.eppxls;

namespace MelbeNor.beans {
    /// <summary>
    /// レポート出力先EPPワークシートの情報・操作を扱うクラスです。
    /// </summary>
    public class ReportEppWorksheet {

        #region フィールド定義

        // レポート出力先EPPワークシートオブジェクト
        protected EppXlsWorkSheet sht;

        // レポート情報オブジェクト
        protected ReportInfo reptInfo;

        // 出力領域の開始行・終了行・開始列・出力項目コード格納列
        protected int startRow;
        protected int endRow;
        protected int startCol;
        /// <summary>
        /// startRangeCol is the column passed as the second argument of sht.InsertColumn whenever
        /// period columns are added.
        /// </summary>
        protected int startRangeCol;

        // 出力項目コード格納行の位置
        protected int pidRow;

        // 出力期間の先頭の行（範囲指定）
        protected int peroidHeadRow;

        // 単位情報出力位置（行，列）
        protected int unitInfoRow;
        /// <summary>
        /// PrinttUnitInfo writes the unit label at (unitInfoRow, unitInfoCol) with no check, so
        /// both must hold real positions before it runs.
        /// </summary>
        protected int unitInfoCol;

        // 分析項目情報・検索用Map
        protected Dictionary<string, Dictionary<string, SheetAnalysisItemInfo>> _mapSheetAnalysisItemInfoDict;

        /// <summary>
        /// A group whose start row is still -1 starts its scan here, and its default end becomes
        /// MaxRowNo plus this value.
        /// </summary>
        protected int _rngStartRow = 1;         // 出力対象項目（分析項目）のテンプレートファイル・シート内の検索範囲（開始行）
        protected int _rngStartCol = 1;         // ★運用してない
        /// <summary>
        /// If this stays -1, DoInitSheetAnalysisItemInfo returns an empty table and every lookup
        /// misses. The other template columns left at -1 only leave their field at its default.
        /// </summary>
        protected int _tmplAnalysisCdCol = -1;  // 分析項目コード格納列
        protected int _tmplDebitCreditCdCol = -1;  // 貸借区分格納列
        protected int _tmplVarFixCdCol = -1; // 固変区分格納列
        protected int _tmplSummaryDetailCol = -1;  // 集計対象項目格納列

        // シート内の行範囲情報
        protected int _tmplAnalysisGroup1StartRow = -1;  // 全体表示用分析項目出力開始行
        protected int _tmplAnalysisGroup1EndRow = -1;    // 全体表示用分析項目出力終了行
        /// <summary>
        /// A -1 start or end for either group falls back to the defaults chosen in
        /// InitSheetAnalysisItemInfo.
        /// </summary>
        protected int _tmplAnalysisGroup2StartRow = -1;  // 集計表示用分析項目出力開始行
        protected int _tmplAnalysisGroup2EndRow = -1;    // 集計表示用分析項目出力終了行

        // プロジェクト名出力位置
        protected int _pjNameRow = -1; // プロジェクト名　出力行
        /// <summary>
        /// PrinttUnitInfo writes the project name only when both this column and _pjNameRow are
        /// above zero.
        /// </summary>
        protected int _pjNameCol = -1; // プロジェクト名　出力列
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ReportEppWorksheet(ReportInfo reportInfo) {
            // Every position starts at -1 as the not-set mark. sht stays null until a derived
            // class assigns it, so methods that touch the sheet need a derived object.
            this.sht = null;
            this.reptInfo = reportInfo;
            this.startRow = -1;
            this.endRow = -1;
            this.startCol = -1;
            this.startRangeCol = -1;
            this.pidRow = -1;            // 出力項目コード格納行の位置
            this.peroidHeadRow = -1;

            this.unitInfoRow = -1;
            this.unitInfoCol = -1;
        }

        /// <summary>
        /// Returns null when the derived constructor could not obtain its sheet, which lets callers
        /// detect that case.
        /// </summary>
        public EppXlsWorkSheet GetWorksheet() {
            return this.sht;
        }

        public int GetStartCol() {
            return this.startCol;
        }

        #region レポート処理共通メソッド

        /// <summary>
        /// EPPワークシートからファイル中の情報を取得します。
        /// </summary>
        public virtual void CreateSheet() {
        }

        /// <summary>
        /// EPPワークシートからファイル中の情報を取得します。
        /// </summary>
        public virtual void CreateSheet(List<string> analyCdList, PeriodsData plData) {
        }

        /// <summary>
        /// 貸方借方符号対象確認情報初期化
        /// </summary>
        public void InitForRenew() {
            // Rebuilds both lookup tables from the sheet as it is now, replacing the earlier ones,
            // so stored row numbers match the current layout.
            InitSheetAnalysisItemInfo();
        }


        /// <summary>
        /// 分析項目情報取得：表示・集計までの行数情報を格納しておく
        /// 　Map内容例（0：行，1：分析項目コード，2：変動固定コード，3：貸借情報，4：集計情報）
        /// 　0,"BASITM00001","",貸借区分,集計・対象区分（S：集計対象，D：集計対象外）
        /// 　1,"BASITM00001","VARFIX00002","",集計・対象区分（S：集計対象，D：集計対象外）
        /// </summary>
        protected void InitSheetAnalysisItemInfo() {

            // A new outer dictionary replaces any earlier one, so lookups only ever see the latest
            // scan.
            _mapSheetAnalysisItemInfoDict = new Dictionary<string, Dictionary<string, SheetAnalysisItemInfo>>();

            int analysisStartRow;
            int analysisEndRow;

            // 表示処理の場合の範囲取得情報
            analysisStartRow = (_tmplAnalysisGroup1StartRow == -1) ? _rngStartRow : _tmplAnalysisGroup1StartRow;
            // With no configured end row, the scan runs to MaxRowNo + start. For example, start 5
            // and MaxRowNo 40 scan rows 5 to 45, and rows whose code cell is null are skipped.
            analysisEndRow = (_tmplAnalysisGroup1EndRow == -1) ? (sht.MaxRowNo + analysisStartRow) : _tmplAnalysisGroup1EndRow;
            // Every lookup method defaults to GROUP1 when no group name is given.
            _mapSheetAnalysisItemInfoDict["GROUP1"] = DoInitSheetAnalysisItemInfo(analysisStartRow, analysisEndRow);

            // 集計の場合の範囲取得情報
            analysisStartRow = (_tmplAnalysisGroup2StartRow == -1) ? _rngStartRow : _tmplAnalysisGroup2StartRow;
            analysisEndRow = (_tmplAnalysisGroup2EndRow == -1) ? (sht.MaxRowNo + analysisStartRow) : _tmplAnalysisGroup2EndRow;
            // GROUP2 is scanned the same way, so with no configured ranges both groups cover the
            // same rows and hold the same entries.
            _mapSheetAnalysisItemInfoDict["GROUP2"] = DoInitSheetAnalysisItemInfo(analysisStartRow, analysisEndRow);

        }

        /// <summary>
        /// Reads one row range into a table keyed by analysis code + var/fix code. A row is kept
        /// only when its code cell starts with BASITM, FS or CF-DIR. The var/fix, debit/credit and
        /// summary cells are optional: each is stored only when it matches its expected prefix or
        /// value, otherwise the field keeps its default.
        /// </summary>
        protected Dictionary<string, SheetAnalysisItemInfo> DoInitSheetAnalysisItemInfo(int analysisStartRow, int analysisEndRow) {

            Dictionary<string, SheetAnalysisItemInfo> sheetAnalysisItemDict = new Dictionary<string, SheetAnalysisItemInfo>();
            if (this._tmplAnalysisCdCol == -1) {
                return sheetAnalysisItemDict;
            }

            int _sheetMaxColmunNo = sht.MaxColumnNo;

            for (int _row = analysisStartRow; _row <= analysisEndRow; _row++) {

                SheetAnalysisItemInfo _obj = new SheetAnalysisItemInfo();
                _obj.row = _row;
                if (this._tmplAnalysisCdCol != -1) {
                    object _cellObj = sht.GetCellValue(_row, this._tmplAnalysisCdCol);
                    if (_cellObj == null) {
                        continue;
                    }
                    // Trimming lets cells with surrounding spaces still pass the prefix checks and
                    // form the same key the lookups build.
                    _obj.analysisCd = _cellObj.ToString().Trim();
                    if (!_obj.analysisCd.StartsWith("BASITM") && !_obj.analysisCd.StartsWith("FS") && !_obj.analysisCd.StartsWith("CF-DIR")) {
                        continue;
                    }
                }

                if (this._tmplVarFixCdCol != -1) {
                    object _cellObj = sht.GetCellValue(_row, this._tmplVarFixCdCol);
                    if (_cellObj != null) {
                        string _cellValue = _cellObj.ToString().Trim();
                        if (_cellValue.StartsWith("VARFIX")) {
                            _obj.varFixCd = _cellValue;
                        }
                    }
                }

                if (this._tmplDebitCreditCdCol != -1) {
                    object _cellObj = sht.GetCellValue(_row, this._tmplDebitCreditCdCol);
                    if (_cellObj != null) {
                        string _cellValue = _cellObj.ToString().Trim();
                        if (_cellValue.StartsWith("DC-CREDIT") || _cellValue.StartsWith("DC-DEBIT")) {
                            _obj.debitCreditCd = _cellValue;
                        }
                    }
                }

                if (this._tmplSummaryDetailCol != -1) {
                    object _cellObj = sht.GetCellValue(_row, this._tmplSummaryDetailCol);
                    if (_cellObj != null) {
                        string _cellValue = _cellObj.ToString().Trim();
                        if (_cellValue.Equals("S") || _cellValue.Equals("D")) {
                            _obj.summaryDetail = _cellValue;
                        }
                    }
                }

                // The key is a plain concatenation, e.g. BASITM00001 with VARFIX00002 gives
                // BASITM00001VARFIX00002. Dictionary.Add throws ArgumentException if two rows in
                // the range produce the same key.
                sheetAnalysisItemDict.Add((_obj.analysisCd + _obj.varFixCd), _obj);
            }
            return sheetAnalysisItemDict;
        }

        /// <summary>
        /// 分析項目情報 行取得処理 
		/// 分析項目コード、変動固定区分から出力行を取得する。
        /// ※　集計の場合は分析項目コードで判定可能だが、統一してるかと処理簡易化のためにやってる。
        /// </summary>
        public SheetAnalysisItemInfo GetSheetAnalysisItemInfo(string analysisCd, string varFixCd, string groupName = "GROUP1") {
            // Builds the same concatenated key as the scan and returns null on a miss. The outer
            // table is indexed directly, so an unknown groupName throws KeyNotFoundException, and
            // the tables must have been built first.
            string analysisVarFixCd = analysisCd + varFixCd;
            SheetAnalysisItemInfo ret = null;

            if (_mapSheetAnalysisItemInfoDict[groupName].ContainsKey(analysisVarFixCd)) {
                ret = _mapSheetAnalysisItemInfoDict[groupName][analysisVarFixCd];
            }
            return ret;
        }



        /// <summary>
        /// 貸方借方符号取得
        /// </summary>
        public string GetSheetAnalysisItemDebitCreditCd(string analysisCd, string varFixCd, string groupName = "GROUP1") {
            string analysisVarFixCd = analysisCd + varFixCd;
            // Returns an empty string when the key is absent. NormalizeSheetRowItemValue takes an
            // empty string to mean the sheet defines no side, and then falls back to the marker
            // scan.
            string ret = "";

            if (_mapSheetAnalysisItemInfoDict[groupName].ContainsKey(analysisVarFixCd)) {
                SheetAnalysisItemInfo _obj = (SheetAnalysisItemInfo)_mapSheetAnalysisItemInfoDict[groupName][analysisVarFixCd];
                ret = _obj.debitCreditCd;
            }
            return ret;
        }

        /// <summary>
        /// 分析項目情報 行取得処理
		/// 分析項目コードと変動固定区分から出力行を取得する。
        /// ※　集計の場合は分析項目コードで判定可能だが、統一してるかと処理簡易化のためにやってる。
        /// </summary>
        public int GetSheetAnalysisItemRow(string analysisCd, string varFixCd = "", string groupName = "GROUP1") {
            // Returns -1 on a miss, which PrtSheetRow treats as keeping the row the caller passed
            // in.
            int ret = -1;
            string analysisVarFixCd = analysisCd + varFixCd;

            if (_mapSheetAnalysisItemInfoDict[groupName].ContainsKey(analysisVarFixCd)) {
                SheetAnalysisItemInfo _obj = (SheetAnalysisItemInfo)_mapSheetAnalysisItemInfoDict[groupName][analysisVarFixCd];
                ret = _obj.row;
            }
            return ret;
        }

        /// <summary>
        /// 分析項目情報一覧取得処理 
		/// 分析項目コード、変動固定区分のリストビューを返す。
        /// ※　集計の場合は分析項目コードで判定可能だが、統一してるかと処理簡易化のためにやってる。
        /// ※　変動固定フラグ不要
        /// </summary>
        public List<Tuple<string, string>> GetSheetAnalysisItemList(string groupName = "GROUP1") {

            // Entries come in the dictionary's enumeration order, not sheet row order.
            // GetSheetAnalysisItemSortedList gives row order.
            List<Tuple<string, string>> sheetAnalysisItemList = new List<Tuple<string, string>>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> _obj in _mapSheetAnalysisItemInfoDict[groupName]) {
                Tuple<string, string> t = new Tuple<string, string>(_obj.Value.analysisCd, _obj.Value.varFixCd);
                sheetAnalysisItemList.Add(t);
            }
            return sheetAnalysisItemList;
        }

        /// <summary>
        /// 分析項目情報【ソート済み】一覧取得処理 
		/// 分析項目コード、変動固定区分のリストビューを返す。
        /// ※　集計の場合は分析項目コードで判定可能だが、統一してるかと処理簡易化のためにやってる。
        /// ※　変動固定フラグ不要
        /// </summary>
        public SortedList<int, SheetAnalysisItemInfo> GetSheetAnalysisItemSortedList(string groupName = "GROUP1") {
            // Each scanned row yields at most one entry, so row keys never collide, and the
            // SortedList returns the items in ascending row order.
            SortedList<int, SheetAnalysisItemInfo> sheetAnalysisItemList = new SortedList<int, SheetAnalysisItemInfo>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> _obj in _mapSheetAnalysisItemInfoDict[groupName]) {
                sheetAnalysisItemList.Add(_obj.Value.row, _obj.Value);
            }
            return sheetAnalysisItemList;
        }


        /// <summary>
        /// 分析項目情報一覧取得処理 
		/// 分析項目コード、変動固定区分のリストビューを返す。
        /// ※　集計の場合は分析項目コードで判定可能だが、統一してるかと処理簡易化のためにやってる。
        /// ※　変動固定フラグ不要
        /// </summary>
        public void GetSheetAnalysisItemList(out List<string> analystCdList, out List<string> varFixCdList, out List<string> debitCreditCdList, string groupName = "GROUP1") {
            // The three lists are filled in step, so the same index in each refers to the same
            // item.
            analystCdList = new List<string>();
            varFixCdList = new List<string>();
            debitCreditCdList = new List<string>();

            foreach (KeyValuePair<string, SheetAnalysisItemInfo> _obj in _mapSheetAnalysisItemInfoDict[groupName]) {
                analystCdList.Add(_obj.Value.analysisCd);
                varFixCdList.Add(_obj.Value.varFixCd);
                debitCreditCdList.Add(_obj.Value.debitCreditCd);
            }
        }


        /// <summary>
        /// 分析項目リストの分析項目コードリスト取得
        /// </summary>
        public List<string> GetSheetAnalysisItemAnalysisCdList(string groupName = "GROUP1") {
            List<string> sheetAnalysisItemList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> _obj in _mapSheetAnalysisItemInfoDict[groupName]) {
                sheetAnalysisItemList.Add(_obj.Value.analysisCd);
            }
            return sheetAnalysisItemList;
        }

        /// <summary>
        /// 分析項目リストの分析項目コードリスト取得（変動固定指定あり）
        /// </summary>
        public List<string> GetSheetAnalysisItemAnalysisCdListByVarFixCd(string varFixCd, string groupName = "GROUP1") {
            List<string> sheetAnalysisItemList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> _obj in _mapSheetAnalysisItemInfoDict[groupName]) {
                // string.Equals is an exact, case-sensitive match against the trimmed value stored
                // from the sheet.
                if (_obj.Value.varFixCd.Equals(varFixCd)) {
                    sheetAnalysisItemList.Add(_obj.Value.analysisCd);
                }
            }
            return sheetAnalysisItemList;
        }

        /// <summary>
        /// 分析項目リストの変動固定リスト取得
        /// ※重複あり
        /// </summary>
        public List<string> GetSheetAnalysisItemVarFixCdList(string groupName = "GROUP1") {
            List<string> sheetAnalysisItemVarFixCdList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> _obj in _mapSheetAnalysisItemInfoDict[groupName]) {
                sheetAnalysisItemVarFixCdList.Add(_obj.Value.varFixCd);
            }
            return sheetAnalysisItemVarFixCdList;
        }

        /// <summary>
        /// 分析項目リストの変動固定リスト取得
        /// ※重複なし
        /// </summary>
        public List<string> GetSheetAnalysisItemUniqueVarFixCdList(string groupName = "GROUP1") {
            // Keeps first-seen order and drops repeats with a linear Contains check on the result
            // list.
            List<string> retVarFixCdList = new List<string>();
            bool contains;
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> _obj in _mapSheetAnalysisItemInfoDict[groupName]) {
                contains = retVarFixCdList.Contains(_obj.Value.varFixCd);
                if (!contains) {
                    retVarFixCdList.Add(_obj.Value.varFixCd);
                }
            }
            return retVarFixCdList;
        }

        /// <summary>
        /// 分析項目リストの貸方借方符号リスト取得
        /// </summary>
        public List<string> GetSheetAnalysisItemDebitCreditList(string groupName = "GROUP1") {
            List<string> sheetAnalysisItemDebitCreditList = new List<string>();
            foreach (KeyValuePair<string, SheetAnalysisItemInfo> _obj in _mapSheetAnalysisItemInfoDict[groupName]) {
                sheetAnalysisItemDebitCreditList.Add(_obj.Value.debitCreditCd);
            }
            return sheetAnalysisItemDebitCreditList;
        }



        /// <summary>
        /// 全シート共通情報初期化処理
        /// </summary>
        public virtual void InitSheetWithCopyCol() {
            // The order matters: the lookup tables are read from the template before columns are
            // inserted, then the period headers are written, then the unit and project labels.
            InitSheetAnalysisItemInfo();
            InitSheetWithCopyCol(this.startRow, this.endRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
            PrinttUnitInfo();

        }

        /// <summary>
        /// 全シート共通情報初期化処理
        /// </summary>
        public virtual void InitSheetWithInsCol() {
            // Passes isInsBefore true, so new columns go in at startRangeCol itself rather than
            // one column to its right.
            InitSheetAnalysisItemInfo();
            InitSheetWithInsCol(startRow, endRow, startCol, startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList,true);
            PrinttUnitInfo();
        }

        /// <summary>
        /// 出力先シート初期化処理
        /// </summary>
        /// <param name="iStartRow"></param>
        /// <param name="iEndRow"></param>
        /// <param name="iStartCol"></param>
        /// <param name="iStartRangeCol"></param>
        /// <param name="periodFromList"></param>
        /// <param name="periodToList"></param>
        protected virtual void InitSheetWithInsCol(int iStartRow, int iEndRow, int iStartCol, int iStartRangeCol, List<string> periodFromList, List<string> periodToList, bool isInsBefore = true) {

            // The insert loop runs periodToList.Count - 2 times. For example, 5 periods insert 3
            // columns, and 2 or fewer periods insert none.
            int insCol = iStartRangeCol;
            if (!isInsBefore) {
                insCol++;
            }

            for (int i = 2; i < periodToList.Count; i++) {
                sht.InsertColumn(insCol, iStartRangeCol);
            }

            int iCol = iStartCol;
            int iPeriodCount = periodFromList.Count;

            // Headers go on the two rows above iStartRow, one column per period from iStartCol.
            // The from-period with ～ goes two rows up and the to-period one row up. The count
            // comes from periodFromList, so periodToList must be at least as long.
            for (int i = 0; i < iPeriodCount; i++) {
                sht.SetCellValue((iStartRow - 2), iCol, periodFromList[i] + "～");
                sht.SetCellValue((iStartRow - 1), iCol, periodToList[i]);
                iCol += 1;
            }
        }

        protected void InitSheetWithCopyCol(int iStartRow, int iEndRow, int iStartCol, int iStartRangeCol, List<string> periodFromList, List<string> periodToList) {
            // A negative start or end row means the layout was never set, so nothing is inserted
            // or written.
            if (iStartRow < 0 || iEndRow < 0) {
                return;
            }

            int iCol = iStartCol;
            int iPeriodCount = periodFromList.Count;

            for (int i = 0; i < iPeriodCount; i++) {
                // The first period reuses the existing column, and each later one inserts a column
                // at iCol. For example, 3 periods insert 2 columns.
                if (i > 0) {
                    sht.InsertColumn(iCol, iStartRangeCol);
                }
                // This variant places headers relative to peroidHeadRow, not iStartRow: the
                // from-period goes on the row above it and the to-period on it.
                sht.SetCellValue((peroidHeadRow - 1), iCol, periodFromList[i] + "～");
                sht.SetCellValue(peroidHeadRow, iCol, periodToList[i]);
                iCol += 1;
            }
        }

        /// <summary>
        /// 単位情報出力処理
        /// </summary>
        public void PrinttUnitInfo() {
            // The unit label is written unconditionally as 単位： followed by the unit name. Only the
            // project name is guarded by its position check.
            sht.SetCellValue(unitInfoRow, unitInfoCol, "単位：" + reptInfo.UnitName);

            // プロジェクト名出力
            if (_pjNameRow > 0 && _pjNameCol > 0) {
                sht.SetCellValue(_pjNameRow, _pjNameCol, reptInfo.ProjName);
            }
        }

        #endregion

        #region シート出力メソッド（集計行用）

        /// <summary>
        /// シートへの出力処理
        /// </summary>
        public void PrtSheetRow(int prtRow, string analyCd, PeriodsData plData) {
            // The PrtSheetRow overloads fill in defaults (pidRow, an empty var/fix code, GROUP1)
            // and all end in the six-argument version.
            string varFixCd = "";
            PrtSheetRow(pidRow, prtRow, analyCd, varFixCd, plData);

        }

        /// <summary>
        /// シートへの出力処理
        /// </summary>
        public void PrtSheetRow(int prtRow, string analyCd, string varFixCd, PeriodsData plData) {
            PrtSheetRow(pidRow, prtRow, analyCd, varFixCd, plData);
        }

        /// <summary>
        /// シートへの出力処理
        /// </summary>
        public void PrtSheetRow(int iPidRow, int prtRow, string analyCd, PeriodsData plData) {
            string varFixCd = "";
            PrtSheetRow(iPidRow, prtRow, analyCd, varFixCd, plData);

        }

        /// <summary>
        /// シートへの出力処理
        /// </summary>
        public void PrtSheetRow(int iPidRow, int prtRow, string analyCd, string varFixCd, PeriodsData plData) {

            string groupName = "GROUP1";    // 表示追従

            PrtSheetRow(iPidRow, prtRow, analyCd, varFixCd, groupName, plData);

        }

        /// <summary>
        /// シートへの出力処理
        /// </summary>
        public void PrtSheetRow(int iPidRow, int prtRow, string analyCd, string varFixCd, string groupName, PeriodsData plData) {
            //シート列を初期化
            int pCol = this.startCol;
            // パターン項目コードを取得
            string pidCd = (string)sht.GetCellValue(iPidRow, pCol);
            // Walks right from startCol along iPidRow, one column per pattern code, and stops at
            // the first null or blank cell. Because of the string cast, a non-text value in that
            // row throws InvalidCastException.
            while (pidCd != null && pidCd.Trim().Length > 0) {

                // When no item is found (null), the normalizer yields 0, so 0 is written for that
                // column.
                ItemInfo item = plData.Find(pidCd, analyCd);

                // 分析項目情報・検索用Map
                int row = GetSheetAnalysisItemRow(analyCd, varFixCd, groupName);
                // The lookup depends only on analyCd, varFixCd and groupName, not the column, so
                // every pass picks the same row once it is found.
                if (row != -1) {
                    prtRow = row;
                }

                // Each cell is first sign-normalized against the row's debit/credit side and then
                // scaled by ConvertUnit. pCol serves as endCol for the marker fallback, so only
                // cells left of the current column are scanned.
                sht.SetCellValue(prtRow, pCol, ConvertUnit(this.NormalizeSheetRowItemValue(prtRow, pCol, analyCd, varFixCd, groupName, item)));

                pCol++;
                pidCd = (string)sht.GetCellValue(iPidRow, pCol);
            }
        }

        /// <summary>
        /// Sign rule by row markers: scans columns left of endCol for the marker text and rewrites
        /// each marker with its debit/credit code, which later columns read as the same marker.
        /// </summary>
        protected double NormalizeSheetRowItemValueByMarker(int row, int endCol, ItemInfo item) {
            // Example: value 100 with item code DC-DEBIT on a row whose marker cell reads 貸+
            // returns -100, and the cell is rewritten to DC-CREDIT. A credit marker does not end
            // the scan, so each one found before the first debit marker flips the value again.
            if (item == null) {
                return 0;
            }

            double ret = item.ItemValue;
            for (int c = 1; c < endCol; c += 1) {
                object _objTypeCellObj = sht.GetCellValue(row, c);
                if (_objTypeCellObj != null) {
                    string _objType = _objTypeCellObj.ToString().Trim();
                    if (_objType.Equals("貸+") || _objType.Equals("DC-CREDIT")) {
                        if (item.DebitCreditCd.Equals("DC-DEBIT")) {
                            ret = ret * -1;
                        }
                        sht.SetCellValue(row, c, "DC-CREDIT");
                    } else if (_objType.Equals("借+") || _objType.Equals("DC-DEBIT")) {
                        if (item.DebitCreditCd.Equals("DC-CREDIT")) {
                            ret = ret * -1;
                        }
                        sht.SetCellValue(row, c, "DC-DEBIT");
                        break; // 最初の「借+」で終了
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 借方項目貸方項目の正負逆処理
        /// </summary>
        protected double NormalizeSheetRowItemOrgValue(int row, int endCol, string analyCd, string varFixCd, ItemInfo item) {
            string groupName = "GROUP1";    // 表示追従
            return NormalizeSheetRowItemOrgValue(row, endCol, analyCd, varFixCd, groupName, item);
        }


        /// <summary>
        /// 借方項目貸方項目の正負逆処理
        /// GetSheetAnalysisItemDebitCreditCdが無い場合は0を返す。
        /// </summary>
        protected double NormalizeSheetRowItemOrgValue(int row, int endCol, string analyCd, string varFixCd, string groupName, ItemInfo item) {
            // Applies the same sign rule to ItemOrgVal instead of ItemValue, with no marker
            // fallback: an item absent from the table gives 0. The table read is GROUP1 whatever
            // groupName is passed.
            if (item == null) {
                return 0;
            }

            // map「analyCd + varFixCd」で借方項目貸方項目取得
            string debitCreditCd = GetSheetAnalysisItemDebitCreditCd(analyCd, varFixCd, "GROUP1");   // ★表示追従

            if (debitCreditCd != "") {
                double ret = item.ItemOrgVal;
                // Example: sheet side DC-CREDIT and item side DC-DEBIT with 250 give -250, while
                // matching sides keep 250.
                if (!item.DebitCreditCd.Equals(debitCreditCd)) {
                    ret = ret * -1;
                }
                return ret;

            }
            return 0;
        }

        /// <summary>
        /// 借方項目貸方項目の正負逆処理
        /// GetSheetAnalysisItemDebitCreditCdが無い場合は引数のendColで既存の貸方借方判定の処理。
        /// </summary>
        protected double NormalizeSheetRowItemValue(int row, int endCol, string analyCd, string varFixCd, ItemInfo item) {
            string groupName = "GROUP1";    // 表示追従
            return NormalizeSheetRowItemValue(row, endCol, analyCd, varFixCd, groupName, item);
        }

        /// <summary>
        /// 借方項目貸方項目の正負逆処理
        /// GetSheetAnalysisItemDebitCreditCdが無い場合は引数のendColで既存の貸方借方判定の処理。
        /// </summary>
        protected double NormalizeSheetRowItemValue(int row, int endCol, string analyCd, string varFixCd, string groupName, ItemInfo item) {
            // The side from the template table wins over row markers. row and endCol are used only
            // when the table has no side for this key.
            if (item == null) {
                return 0;
            }

            // map「analyCd + varFixCd」で借方項目貸方項目取得
            string debitCreditCd = GetSheetAnalysisItemDebitCreditCd(analyCd, varFixCd, "GROUP1");   // ★表示追従

            if (debitCreditCd != "") {    // 「貸+」等の指定よりもSheetAnalysisItemInfo情報のほうが優先。
                double ret = item.ItemValue;
                if (!item.DebitCreditCd.Equals(debitCreditCd)) {
                    ret = ret * -1;
                }
                return ret;

            } else {
                return NormalizeSheetRowItemValueByMarker(row, endCol, item);
            }
        }

        /// <summary>
        /// xls更新単位で計算処理
        /// </summary>
        protected double ConvertUnit(double fromValue) {

            // ユーザ入力単位からDB単位に変換したのを、今度はユーザー入力単位に変換処理
            double toValue = fromValue * reptInfo.InputUnitValue / reptInfo.UnitValue;

            // Scales by InputUnitValue / UnitValue. For example, 1500000 with InputUnitValue 1 and
            // UnitValue 1000 gives 1500. A UnitValue of 0 gives Infinity or NaN, as double
            // division does.
            return toValue;
        }

        protected double ConvertUnit(ItemInfo item) {

            // Scales the raw ItemValue with no debit/credit sign adjustment.
            double toValue = item.ItemValue;
            toValue = ConvertUnit(toValue);

            return toValue;
        }

        /// <summary>
        /// 全ての列幅のオートフィット処理
        /// </summary>
        public void AutoFixCell() {
            // Run this after all values are written so the column widths fit the final cell
            // contents.
            sht.AutoFitColumns();
        }

        #endregion シートに出力するメソッド
    }
}
