/*
 * Extends the base report sheet with a period-column layout: a header row of period labels
 * starting at periodStartColNo and an item-name column at itemColNo. PrintReportHeader writes that
 * header row, and the print methods later search it to place each period's values.
 * PrintSummaryPeriodsData writes one total row. PrintSummaryWithDetail writes a total row, inserts
 * rows for the detail items and fills them, using ItemCodeNameIndex names suffixed with ':row' to
 * remember each item code's row. The positions default to -1 here and are set, along with sht, by
 * the derived sheet classes.
 */
using System;
using System.Collections.Generic;
using c = MelbeNor.constant.CommonConst;
using MelbeNor.beans;

namespace MelbeNor.mitenix {
    /// <summary>
    /// 報告・分析シート（損益計算書）処理を行うクラスです。
    /// </summary>
    public class ReptEppA1Sheet : ReportEppWorksheet {

        protected int headRowNo = -1; // 期間出力開始行
        protected int itemColNo = -1; // 項目出力開始列
        protected int periodStartColNo = -1; // 期間出力開始列

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReptEppA1Sheet(ReportInfo reportInfo)
            : base(reportInfo) {
            // Repeats the base defaults, then sets the scan start row to 5 and the unit label cell
            // to (4,4). The derived constructors overwrite most of these.
            this.sht = null;
            this.reptInfo = reportInfo;
            this.startRow = -1;
            this.endRow = -1;
            this.startCol = -1;
            this.startRangeCol = -1;

            this.pidRow = this.startRow - 1;    // 出力項目コード格納行の位置
            this.headRowNo = -1;            // 期間出力開始行
            this.itemColNo = -1;            // 項目出力開始列
            this.periodStartColNo = -1;     // 期間出力開始列
            this.unitInfoRow = 4;
            this.unitInfoCol = 4;

            _rngStartRow = 5;               // 明細単票　出力対象項目（分析項目）のテンプレートファイル・シート内の検索範囲（開始行）
            _rngStartCol = 3;               // 明細単票　運用してない
        }

        #endregion

        #region レポート出力処理

        /// <summary>
        /// 全シート共通情報初期化処理
        /// </summary>
        public override void InitSheetWithCopyCol() {
            // Only builds the analysis-item tables. Column copying and the unit label are left to
            // PrintReportHeader.
            InitSheetAnalysisItemInfo();
        }

        /// <summary>
        /// シートの作成処理
        /// </summary>
        public override void CreateSheet(List<string> analyCdList, PeriodsData plData) {
        }

        /// <summary>
        /// レポートヘッダ出力処理
        /// </summary>
        public void PrintReportHeader(Dictionary<string, string> periodRange, List<string> periodList) {

            #region 全体期間情報・表示
            // Inserts Count - 1 columns after the first period column so that each period gets
            // one. For example, 4 periods insert at periodStartColNo + 1, + 2 and + 3.
            int iCol = this.periodStartColNo;
            int iPrtPeriodCount = periodList.Count;

            for (int i = 1; i < periodList.Count; i ++) {
                sht.InsertColumn(iCol + 1, periodStartColNo);
                iCol += 1;
            }

            // The range text from periodRange goes on headRowNo - 1 and the period key on
            // headRowNo. A period absent from periodRange throws KeyNotFoundException.
            iCol = this.periodStartColNo;
            for (int i = 0; i < iPrtPeriodCount; i ++) {

                string period = periodList[i];
                sht.SetCellValue((headRowNo - 1), iCol, periodRange[period]);
                sht.SetCellValue(headRowNo, iCol, period);
                iCol += 1;
            }
            #endregion

            #region 単位情報の表示
            // The project name is written here without the position check that PrinttUnitInfo
            // applies, and PrinttUnitInfo writes it again when that position is valid.
            sht.SetCellValue(_pjNameRow, _pjNameCol, reptInfo.ProjName);
            PrinttUnitInfo();
            #endregion
        }


        /// <summary>
        /// 集計出力処理
        /// </summary>
        public void PrintSummaryWithDetail(PeriodsData pd, ItemCodeNameIndex stdNameIdx, string finaCd, string fnaCdName, int itemRowNo) {

            const int SUM_NAME_ROW = 1;   // 集計項目名称出力行
            const int TMPL_COL = 4;
            // rowSize is GetMaxCount() minus the one name row. For example, GetMaxCount 6 gives
            // rowSize 5.
            int rowSize = pd.GetMaxCount() - SUM_NAME_ROW;
            int endCol = this.periodStartColNo + pd.GetPeriodList().Count - 1 + TMPL_COL;
            int m_Max_Column_Count = sht.MaxColumnNo;   // 貼付け増やしたときに、periodStartColNo + 最大表示期間数では足りない。
            endCol = m_Max_Column_Count;

            // 合計行
            int prtRowNo = itemRowNo;
            // FS32 prints its name unchanged, N/A blanks the cell, and any other name gets 合計
            // appended.
            if (finaCd.Equals("FS32")) {
                sht.SetCellValue(prtRowNo, itemColNo, fnaCdName);
            } else if (fnaCdName.Equals("N/A")) {
                sht.SetCellValue(prtRowNo, itemColNo, "");
            } else {
                sht.SetCellValue(prtRowNo, itemColNo, fnaCdName + "合計");
            }

            // 行設定
            for (int i = 2; i < rowSize; i += 1) {
                // Inserts rowSize - 2 rows at itemRowNo - 1, e.g. 3 rows for rowSize 5. The copy
                // then runs only when rowSize is above 2.
                sht.InsertRow(itemRowNo - 1, itemRowNo - 1);    // 1個ずつ。最大数は調べない
            }
            if (rowSize > 2) {
                sht.CopyRow(itemRowNo - 2, itemRowNo - 1);
            }

            // 集計明細項目を出力する位置を決める
            AllocRowNo(itemRowNo - 2, stdNameIdx);

            // 集計明細を出力する
            List<string> periodList = pd.GetPeriodList();

            // 縦横に開始する位置
            int startRowNo = prtRowNo - 2 + Math.Max(0, stdNameIdx.GetPrtCodeList().Count - 1);
            // Detail rows are counted from prtRowNo - 2 + max(0, print codes - 1), and the
            // pre-increment below means the first new item lands one row past that. For example,
            // itemRowNo 20 with 3 print codes gives a base of 20.
            int endRowNo = rowSize;
            int endColNo = endCol - periodStartColNo + 1;

            // 行列の初期値をチェックする
            if (endRowNo <= 0 || endColNo <= 0) {
                // Nothing is written when GetMaxCount is 1 or less, or when the sheet's last
                // column lies left of periodStartColNo.
                return;
            }

            // Caches each period's column so a repeated period reuses the first header search.
            Dictionary<string, int> periodIdx = new Dictionary<string, int>();

            // 縦方向明細期間分を出力する
            for (int i = 0; i < periodList.Count; i += 1) {

                // 期間別投資明細を取得
                PeriodItems item = pd.GetPeriodItems(periodList[i]);
                List<string> keys = item.ListItemCode();
                // Sorting the codes fixes the order in which new detail rows are handed out.
                keys.Sort();

                // 貼り付け列位置を設定
                int colNo;
                if (periodIdx.ContainsKey(periodList[i])) {
                    colNo = periodIdx[periodList[i]];
                } else {
                    // GetColIdx returns -1 when no header cell matches the period.
                    colNo = GetColIdx(periodList[i], headRowNo, periodStartColNo);
                    periodIdx.Add(periodList[i], colNo);
                }

                for (int j = 0; j < keys.Count; j += 1) {
                    double value = item.GetAccountItemValue(keys[j]);
                    value = ConvertUnit(value);

                    // 集計内訳は出力しない
                    if (!keys[j].StartsWith(finaCd)) {
                        string name = stdNameIdx.GetName(keys[j]);
                        int colon = name.IndexOf(":");
                        // A name without ':' has no row yet. It takes the next row, is written
                        // there, and gets ':row' appended so later periods write into the same
                        // row. A name already tagged, e.g. Name:23, writes its label and value to
                        // row 23. Codes placed by AllocRowNo are always tagged.
                        if (colon < 0) {

                            int rowNo = ++startRowNo;
                            sht.SetCellValue(rowNo, itemColNo, "  " + name);
                            sht.SetCellValue(rowNo, colNo, value);

                            // 複数回貼り付けてもコロン位置の保持
                            stdNameIdx.ReplaceName(keys[j], (name + ":" + rowNo));

                        } else {
                            int rowNo = int.Parse(name.Substring(colon + 1));
                            sht.SetCellValue(rowNo, itemColNo, "  " + name.Substring(0, colon));
                            sht.SetCellValue(rowNo, colNo, value);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 集計出力処理
        /// </summary>
        public void PrintSummaryPeriodsData(int iPrtRowNo, string itmCd, string itmNm, PeriodsData pd, bool fontBold = true) {

            // 集計項目名称出力
            sht.SetCellValue(iPrtRowNo, itemColNo, itmNm);

            List<string> periodList = pd.GetPeriodList();

            Dictionary<string, int> periodIdx = new Dictionary<string, int>();
            for (int i = 0; i < periodList.Count; i += 1) {

                // 期間別投資明細を取得
                double setValue = pd.GetPeriodItems(periodList[i]).GetAccountItemValue(itmCd);
                // The raw account value is scaled to the display unit with no debit/credit sign
                // change.
                setValue = ConvertUnit(setValue);
                // 貼り付け列位置を設定
                int colNo;
                if (periodIdx.ContainsKey(periodList[i])) {
                    colNo = periodIdx[periodList[i]];
                } else {
                    colNo = GetColIdx(periodList[i], headRowNo, periodStartColNo);
                    periodIdx.Add(periodList[i], colNo);
                }

                // A period with no matching header column (-1) is skipped rather than written.
                if (colNo > 0) {
                    sht.SetCellValue(iPrtRowNo, colNo, setValue);
                }
            }
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// 列の文字開始位置を調べる
        /// </summary>
        /// <param name="period">期間</param>
        /// <param name="rowNo">期間開始行</param>
        /// <param name="startColNo">期間開始列</param>
        private int GetColIdx(string period, int rowNo, int startColNo) {

            // 列インデックス
            int colIdx = -1;

            // Scans the header row from startColNo to MaxColumnNo and stops at the first cell
            // whose trimmed text equals period, returning -1 if none does. A non-text cell in that
            // row throws InvalidCastException at the string cast.
            int maxColumnNo = this.sht.MaxColumnNo;
            for (int i = startColNo; i <= maxColumnNo && colIdx < 0; i += 1) {
                string prd = (string)sht.GetCellValue(rowNo, i);
                if (prd != null && period.Equals(prd.Trim())) {
                    colIdx = i;
                }
            }
            return colIdx;
        }


        /// <summary>
        /// 出力行位置を決める
        /// </summary>
        /// <param name="startRowNo">基準となるベースの行番号</param>
        /// <param name="stdNameIdx">集計の項目名</param>
        private void AllocRowNo(int startRowNo, ItemCodeNameIndex stdNameIdx) {

            // Tags each print code's name with ':row', taking consecutive rows from startRowNo in
            // GetPrtCodeList order. For example, start 18 with two codes gives suffixes :18 and
            // :19, which PrintSummaryWithDetail reads back to place values.
            List<string> prtCodeList = stdNameIdx.GetPrtCodeList();
            int rowNo = startRowNo;
            for (int i = 0; i < prtCodeList.Count; i += 1) {
                string name = stdNameIdx.GetName(prtCodeList[i]);
                name = name + ":" + rowNo;
                stdNameIdx.ReplaceName(prtCodeList[i], name);
                rowNo += 1;
            }

        }

        #endregion
    }
}
