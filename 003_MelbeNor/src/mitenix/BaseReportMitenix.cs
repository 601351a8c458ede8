/*
 * Reads project settings and per-period account values through named queries, folds them into
 * PeriodsData sets keyed by period end, and writes report headers, totals and detail rows into
 * Excel worksheets, either directly through Interop or through a ReptA1Sheet. GetPerformItems
 * fetches the rows for one financial code. SummaryFinaWithDetail or an inline loop then turns
 * those rows into per-period sums, negating values whose debit/credit code differs from the
 * parent's. AllocRowNo records a sheet row in each item name of an ItemCodeNameIndex as a ":row"
 * suffix, and the print methods read that suffix back. Period columns are found by scanning header
 * text with GetColIdx, so the header must be written before values are printed. SummaryPeriodsData
 * adds or subtracts two result sets period by period.
 */
using System;
using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dao;
using SOLDEVIA.Dto;
using System.Data;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using MelbeNor;
using MelbeNor.dao;
using MelbeNor.beans;
using System.Windows.Forms;
using System.Collections.Generic;
using DataTable = System.Data.DataTable;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// Base report logic with no instance state of its own. Each method creates its DAOs through
    /// CreateDaoInstance from BaseBusinessLogic when it needs them.
    /// </summary>
    class BaseReportMitenix : BaseBusinessLogic
    {
        // 定数の定義
        protected const string OPERATION_ADD = "add";
        /// <summary>
        /// SummaryPeriodsData compares its opr argument against OPERATION_SUB and OPERATION_ADD.
        /// Any other string makes the result 0 for every period.
        /// </summary>
        protected const string OPERATION_SUB = "sub";
        protected const string CODE_DEBIT = "DC-DEBIT";
        protected const string CODE_CREDIT = "DC-CREDIT";

        protected const string CODE_PLBS_TYPE_PL = "REPT-PL";
        protected const string CODE_PLBS_TYPE_BS = "REPT-BS";

        /// <summary>
        /// プロジェクト名よりフォームの計算期間リストボックスに設定する計算単位リストを返す
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="periodFrm"></param>
        /// <param name="periodTo"></param>
        /// <returns></returns>
        public void GetPeriodInfo(string pjName, string periodFrm, string periodTo, out List<string> periodFrmList, out List<string> periodToList)
        {
            // Both lists are created before the query runs, so a caller always gets two lists,
            // which are empty when no row matches.
            periodFrmList = new List<string>();
            periodToList = new List<string>();
            SimpleSqlExecDao mstDao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> sp = new List<SqlParam>();
            
            //1. プロジェクト情報
            sp.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            sp.Add(new SqlParam("PERIOD_FROM", periodFrm, "S", true));
            sp.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));
            // Runs the named query "get_period_info_list" with the project and period bounds, all
            // passed as string parameters.
            DataTable dt = mstDao.ExecSelect("get_period_info_list", sp);
            // Each row adds one entry to both lists, so index i in periodFrmList and periodToList
            // always comes from the same row.
            for (int i = 0; i < dt.Rows.Count; ++i)
            {
                DataRow dr = dt.Rows[i];
                periodFrmList.Add((string)dr["PERIOD_FROM"]);
                periodToList.Add((string)dr["PERIOD_TO"]);
            }
        }

        /// <summary>
        /// プロジェクト名よりフォームの計算単位名、単位を返す
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <returns></returns>
        public void GetProjectInfo(string pjName, out string inputUnitName, out long inputUnitValue)
        {
            // These defaults ("円" and a unit of 1) are what the caller receives when the project
            // query returns null or no rows.
            inputUnitName = "円";
            inputUnitValue = 1;
            SimpleSqlExecDao mstDao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> sp = new List<SqlParam>();
            
            //1. プロジェクト情報
            sp.Add(new SqlParam("PROJ_NAME", pjName, "S", true));
            DataTable dt = mstDao.ExecSelect("get_project_info", sp);
            if (dt == null || dt.Rows.Count == 0)
                return;
            DataRow dr = dt.Rows[0];
            inputUnitName = (string)dr["UNIT_NAME"];
            // VAL_UNIT must come back as a boxed double. It is unboxed and then truncated to long,
            // so 1000.0 becomes 1000 and 2.9 becomes 2.
            inputUnitValue = (long)(double)dr["VAL_UNIT"];
        }

        /// <summary>
        /// 帳票ヘッダー部分のデータ（期間範囲と期間リスト）を取得する。
        /// </summary>
        /// <param name="reptInfo"></param>
        /// <returns></returns>
        protected void GetReportHeaderData(ReportInfo reptInfo, out Dictionary<string, string> periodRange, out List<string> periodList)
        {
            AccountItemDao itemDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            // Gets the period data between FromPeriod and ToPeriod. The range map and period list
            // taken from it are what SetReportHeader hands to the sheet.
            PeriodsData _periodsData = itemDao.GetPeriodsData(reptInfo.ProjName, reptInfo.FromPeriod, reptInfo.ToPeriod);
            periodRange = _periodsData.GetPeriodRanges();
            periodList = _periodsData.GetPeriodList();
        }

        /// <summary>
        /// Excelに帳票のヘッダー部を出力する
        /// </summary>
        /// <param name="reptSheet"></param>
        /// <param name="reptInfo"></param>
        protected void SetReportHeader(ReptA1Sheet reptSheet, ReportInfo reptInfo)
        {
            //  会計期間を取得して出力
            Dictionary<string, string> periodRange;
            List<string> periodList;
            // Gathers the header data and passes it straight to the ReptA1Sheet, which does the
            // printing.
            GetReportHeaderData(reptInfo, out periodRange, out periodList);
            reptSheet.PrintReportHeader(periodRange, periodList);
        }

        /// <summary>
        /// Excelに帳票のヘッダー部を出力する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="pjName"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="startDataRow"></param>
        protected void SetReportHeader(Worksheet sht, string pjName, string periodFrom, string periodTo, int startDataRow)
        {
            AccountItemDao itemDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            PeriodsData _periodsData = itemDao.GetPeriodsData(pjName, periodFrom, periodTo);
            Dictionary<string, string> periodRange = _periodsData.GetPeriodRanges();
            List<string> periodList = _periodsData.GetPeriodList();

            //  列コピー
            Range rg = sht.Range[sht.Cells[5, startDataRow], sht.Cells[100, startDataRow]];
            // Runs periodList.Count - 1 times. Each pass copies the template column and inserts
            // the copied cells at the next column, shifting existing cells right, which yields one
            // column per period. For example, 3 periods give 2 inserts, so the period columns are
            // startDataRow to startDataRow + 2. With 0 or 1 periods nothing is inserted.
            for (int colIdx = 1; colIdx < periodList.Count; colIdx++)
            {
                rg.Copy(Missing.Value);
                Range ins_rg = sht.Range[sht.Cells[5, startDataRow + 1], sht.Cells[100, startDataRow + 1]];
                ins_rg.Insert(XlInsertShiftDirection.xlShiftToRight, Missing.Value);
            }

            //  ヘッダー部を塗る
            int columnIndex = startDataRow;
            for (int i=0; i<periodList.Count; i++)
            {
                String key = periodList[i];
                // Row 3 gets the range label for the period and row 4 gets the period key itself.
                // GetColIdx later matches on the row 4 text. Looking up a key that is missing from
                // periodRange throws KeyNotFoundException.
                sht.Cells[3, columnIndex].Value = periodRange[key];
                sht.Cells[4, columnIndex].Value = key;

                Range colRg = sht.Range[sht.Cells[3, columnIndex],
                                        sht.Cells[4, columnIndex]];
                // Draws thin blue borders around the two header cells of each period.
                colRg.Borders.LineStyle = XlLineStyle.xlContinuous;
                colRg.Borders.Weight = XlBorderWeight.xlThin;
                colRg.Borders.Color = System.Drawing.Color.Blue;

                //  一列進める
                columnIndex++;
            }

            SimpleSqlExecDao mstDao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> sqlParam = new List<SqlParam>();

            //  単位を設定
            sqlParam.Add(new SqlParam("PROJ_NAME", pjName, "S", true));
            // The project row is read again only to get its unit name.
            DataTable dt = mstDao.ExecSelect("get_project_info", sqlParam);
            // If the project is not found, the method returns here, so the project name in B1 and
            // the unit label in B4 are left unwritten.
            if (dt == null || dt.Rows.Count == 0)
                return;
            DataRow dataRow = dt.Rows[0];
            String unitName = (String)dataRow["UNIT_NAME"];

            //	プロジェクト名
            sht.Cells[1, 2].Value = pjName;

            // B4 gets the text "単位：" followed by the project's unit name.
            sht.Cells[4, 2].Value = "単位：" + unitName;

        }

        /// <summary>
        /// コード値に対する実績集計リストを返す
        /// 対象事業、対象将来年度（or半期？）毎に半期（四半期）毎の計算単位に該当する科目毎のリスト
        /// </summary>
        /// <param name="finaCd"></param>
        /// <param name="reptType"></param>
        /// <param name="pjName"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <returns></returns>
        protected DataTable GetPerformItems(string finaCd, string reptType, string pjName, string periodFrom, string periodTo)
        {

            List<SqlParam> sqlParam = new List<SqlParam>();
            sqlParam.Add(new SqlParam("PROJ_NAME", pjName, "S", true));
            sqlParam.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            sqlParam.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));
            sqlParam.Add(new SqlParam("FNA_CD", finaCd, "S", true));
            // REPT_TYPE is added only when it is non-null, so passing null runs the query without
            // that parameter.
            if (reptType != null)
            {
                sqlParam.Add(new SqlParam("REPT_TYPE", reptType, "S", true));
            }
            SimpleSqlExecDao mstDao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            // Every summary and detail method gets its rows from here. The caller reads columns
            // from the result such as ITEM_VAL, PERIOD_TO, STD_ITEM_CD, DEBIT_CREDIT_CD,
            // OUTPUT_SEQ and FINA_ITEM_NAME.
            DataTable dt = mstDao.ExecSelect("get_A1_rept_data", sqlParam);
            return dt;
        }

        /// <summary>
        /// 財務科目コードに対する科目名称を返す
        /// </summary>
        /// <param name="cd"></param>
        /// <returns></returns>
        protected string GetFinaItemName(string cd)
        {
            SimpleSqlExecDao mstDao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            //  親科目を取得
            List<SqlParam> sqlParam = new List<SqlParam>();
            sqlParam = new List<SqlParam>();
            sqlParam.Add(new SqlParam("FNA_CD", cd, "S", true));
            DataTable dt = mstDao.ExecSelect("get_m_fina_stat_cd_info", sqlParam);
            // Expects at least one row. If the code is unknown, Rows[0] throws.
            DataRow dr = dt.Rows[0];
            String finaName = (String)dr["ITEM_NAME"];
            return finaName;
        }

        /// <summary>
        /// 財務科目コードのもと、該当科目の計算単位を財務からくる半期の並びで返す。
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="finaCd"></param>
        /// <param name="reptType"></param>
        /// <returns></returns>
        protected PeriodsData GetStdItemsUnderFinalItem(string pjName, string periodFrom, string periodTo, string finaCd, string reptType, Dictionary<string, string> stdCdDict, ItemCodeNameIndex cdNameIdx)
        {
            // Rows come in with their values unchanged. Unlike SummaryFinaWithDetail, no sign flip
            // for debit/credit is applied here.
            DataTable dt = GetPerformItems(finaCd, reptType, pjName, periodFrom, periodTo);

            //  半年単位に該当する科目の配列を作る
            PeriodsData _pdata = new PeriodsData(pjName);
            PeriodsData _finaTotalData = new PeriodsData(pjName);
            
            for (int rowIdx = 0; rowIdx < dt.Rows.Count; rowIdx++)
            {
                DataRow dr = dt.Rows[rowIdx];

                double itemValue = (double)dr["ITEM_VAL"];
                String period_to = (String)dr["PERIOD_TO"];
                String std_item_cd = (String)dr["STD_ITEM_CD"];
                String std_item_name = (String)dr["STD_ITEM_NAME"];
                String debitOrCredit = (String)dr["DEBIT_CREDIT_CD"];
                int outputSeq = (short)dr["OUTPUT_SEQ"];

                // Only rows whose standard code is a key in stdCdDict are counted. All other rows
                // are dropped from both the detail sums and the total.
                if (stdCdDict.ContainsKey(std_item_cd))
                {
                    // The total is kept under the plain finaCd key for each period end. Period end
                    // is used as both the start and the end key.
                    _finaTotalData.SumAccountItem(period_to, period_to, finaCd, itemValue);

                    // The code is prefixed with a three-digit OUTPUT_SEQ so that sorting the keys
                    // follows output order. For example, seq 7 and code "A10" give "007-A10".
                    std_item_cd = outputSeq.ToString("000") + "-" + std_item_cd;
                    _pdata.SumAccountItem(period_to, period_to, std_item_cd, itemValue);

                }
            }
            // _finaTotalData, which holds only finaCd keys, is passed to Merge on the detail set
            // before the detail set is returned.
            _pdata.Merge(_finaTotalData);

            //  科目情報を取得
            if (stdCdDict.Count > 0)
            {
                SimpleSqlExecDao mstDao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
                // Builds a single SQL list literal from the dictionary keys, doubling any embedded
                // quotes. For example, keys A and B'C give 'A','B''C'.
                String stdCds = "";
                foreach (var kvp in stdCdDict)
                {
                    if (stdCds.Length == 0)
                    {
                        stdCds = "'" + kvp.Key.Replace("'", "''") + "'";
                    }
                    else
                    {
                        stdCds = stdCds + ",'" + kvp.Key.Replace("'", "''") + "'";
                    }
                }

                List<SqlParam> sqlParam = new List<SqlParam>();
                // The whole list goes in as one parameter of type "N", while the other parameters
                // in this file use "S".
                sqlParam.Add(new SqlParam("ITEM_CD", stdCds, "N", true));
                dt = mstDao.ExecSelect("get_std_code_name_list", sqlParam);
                for (int rowIdx = 0; rowIdx < dt.Rows.Count; rowIdx++)
                {
                    DataRow dr = dt.Rows[rowIdx];
                    String stdCd = (String)dr["STD_ITEM_CD"];
                    String stdName = (String)dr["STD_ITEM_NAME"];
                    int outputSeq = (short)dr["OUTPUT_SEQ"];
                    // The caller's index is filled with the raw, unprefixed code together with its
                    // output sequence and name.
                    cdNameIdx.Add(stdCd, outputSeq, stdName);
                }
            }
            return _pdata;
        }

        /// <summary>
        /// 科目に対してサマリーと明細を作りシートに明細を塗る
        ///   例) 「Ⅰ.公共資材費合計」「Ⅱ.用地作業関係費計」「Ⅲ.役務関係費計」「Ⅳ.　　　　　　　　計」等と
        ///       その合計を構成する単位行
        /// </summary>
        /// <param name="reptSheet"></param>
        /// <param name="reptInfo"></param>
        /// <param name="finaCd"></param>
        /// <param name="reptType"></param>
        /// <param name="itemRowNo"></param>
        /// <returns></returns>
        protected PeriodsData SetSummaryItemWithDetail(ReptA1Sheet reptSheet, ReportInfo reptInfo, String finaCd, String finaDbtType, String reptType, int itemRowNo, bool bPrtSubTotal=false)
        {
            String pjName = reptInfo.ProjName;
            String periodFrom = reptInfo.FromPeriod;
            String periodTo = reptInfo.ToPeriod;
            DataTable dt = GetPerformItems(finaCd, reptType, pjName, periodFrom, periodTo);

            //  科目名称取得
            String exItemName = "";
            // When rows exist, the name comes from the first row. Otherwise a separate lookup is
            // made, and that lookup throws if the code does not exist.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                exItemName = (String)dr["FINA_ITEM_NAME"];
            }
            else
            {
                exItemName = GetFinaItemName(finaCd);
            }

            //  半年単位に該当する科目の配列を作る
            PeriodsData _pdata;
            ItemCodeNameIndex stdNameIdx;
            PeriodsData _dummy = new PeriodsData(pjName);
            PeriodsData _finaTotalData;

            // Passes false for bSumSubTotal and no exclusion dictionary, so no subtotal line is
            // produced.
            SummaryFinaWithDetail(dt, pjName, finaCd, finaDbtType, false, out _pdata, out stdNameIdx, out _finaTotalData);

            // The sheet object lays out the summary line and its detail rows starting at
            // itemRowNo.
            reptSheet.PrintSummaryWithDetail(_pdata, stdNameIdx, finaCd, exItemName, itemRowNo);
            // Returns only the finaCd totals for each period. Callers can combine these with other
            // totals through SummaryPeriodsData.
            return _finaTotalData;
        }

        /// <summary>
        /// 科目に対してサマリーと明細を作りシートに明細を塗る
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="pjName"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="headRowNo"></param>
        /// <param name="finaCd"></param>
        /// <param name="itemRowNo"></param>
        /// <returns></returns>
        protected PeriodsData SetSummaryItemWithDetail(Worksheet sht, string pjName, string periodFrom, string periodTo, int headRowNo, String finaCd, String finaDbtType, String reptType, int itemRowNo, int itemColNo, int periodStartColNo, bool bPrtSubTotal=false)
        {
            DataTable dt = GetPerformItems(finaCd, reptType, pjName, periodFrom, periodTo);

            //  科目名称取得
            String exItemName = "";
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                exItemName = (String)dr["FINA_ITEM_NAME"];
            }
            else
            {
                exItemName = GetFinaItemName(finaCd);
            }

            //  半年単位に該当する科目の配列を作る
            PeriodsData _pdata;
            ItemCodeNameIndex stdNameIdx;
            PeriodsData _dummy = new PeriodsData(pjName);
            PeriodsData _finaTotalData;

            // Same aggregation as the ReptA1Sheet overload: with sign flip, and without a
            // subtotal.
            SummaryFinaWithDetail(dt, pjName, finaCd, finaDbtType, false, out _pdata, out stdNameIdx, out _finaTotalData);

            //  印字範囲計算
            int tilCol = _pdata.GetMaxCount()-1;
            // The last column to copy is four past the final period column. For example, with
            // periodStartColNo 5 and 3 periods it is 5 + 3 - 1 + 4 = 11.
            int periodStrCol = periodStartColNo + _pdata.GetPeriodList().Count-1 + 4;

            //  印字開始行番号
            int itemPrtRowNo = itemRowNo;

            //  科目のサマリー
            sht.Cells[itemPrtRowNo, itemColNo].Value = exItemName + "合計";

            //  二行上の行を期間列まで取得し、その下に明細数に合わせて行を挿入
            Range rg = sht.Range[sht.Cells[itemRowNo-2, 1], sht.Cells[itemRowNo - 2, periodStrCol]];
            // Inserts tilCol - 2 copies of the row two above itemRowNo, each one at itemRowNo - 1
            // with a downward shift. For example, GetMaxCount() 6 gives tilCol 5, so rowIdx takes
            // the values 2, 3 and 4, which makes three inserts. No rows are inserted when tilCol
            // is 3 or less.
            for (int rowIdx = 2; rowIdx < tilCol; rowIdx++)
            {
                rg.Copy(Missing.Value);
                Range ins_rg = sht.Range[sht.Cells[itemRowNo-1, 1], sht.Cells[itemRowNo-1, periodStrCol]];
                ins_rg.Insert(XlInsertShiftDirection.xlShiftDown, Missing.Value);
            }

            // Gives each code that is to be printed a consecutive row starting at itemRowNo - 2 by
            // appending ":row" to its name.
            AllocRowNo(itemRowNo - 2, stdNameIdx);

            //  項目の半年単位に計算額プリント
            List<String> periodList = _pdata.GetPeriodList();
            // This counter is used only for names that still lack a ":row" suffix. Those are
            // placed on successive rows after itemPrtRowNo - 2.
            int rowIndex = itemPrtRowNo - 2;
            //  半年単位のリストを取得
            for (int periodIdx=0; periodIdx<periodList.Count; periodIdx++)
            {
                // 事業期間/年度ヘッダーから列番号を得る
                PeriodItems perItems = _pdata.GetPeriodItems(periodList[periodIdx]);
                List<String> itemCdList = perItems.ListItemCode();
                // Sorting the prefixed keys puts detail lines in ascending output sequence.
                itemCdList.Sort();
                for (int itemIdx=0; itemIdx <itemCdList.Count; itemIdx++)
                {
                    double value = perItems.GetAccountItemValue(itemCdList[itemIdx]);
                    int colIdx = GetColIdx(sht, periodList[periodIdx], headRowNo, periodStartColNo);
                    // Keys that start with finaCd are the total and are not printed as detail
                    // here. Detail keys start with their sequence prefix.
                    if (!itemCdList[itemIdx].StartsWith(finaCd))
                    {
                        string stdName = stdNameIdx.GetName(itemCdList[itemIdx]);
                        int pos = stdName.IndexOf(":");
                        if (pos < 0)
                        {
                            rowIndex += 1;
                            sht.Cells[rowIndex, itemColNo].Value = "  " + stdName;
                            sht.Cells[rowIndex, colIdx].Value = value;
                            // Tags the name with the row just used, so the same item in later
                            // periods goes to the same row instead of a new one.
                            stdNameIdx.ReplaceName(itemCdList[itemIdx], stdName + ":" + rowIndex);
                        }
                        else
                        {
                            // Reads the row number after the colon. For example, a name "Fuel:14"
                            // writes to row 14 with the label "Fuel".
                            int idx = int.Parse(stdName.Substring(pos + 1));
                            sht.Cells[idx, itemColNo].Value = "  " + stdName.Substring(0, pos);
                            sht.Cells[idx, colIdx].Value = value;
                        }
                    }
                }
            }
            return _finaTotalData;
        }

        /// <summary>
        /// 指定科目＋明細でサマリーを集計する
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="pjName"></param>
        /// <param name="finaCd"></param>
        /// <param name="pd"></param>
        /// <param name="cdNameIdx"></param>
        protected void SummaryFinaWithDetail(DataTable dt, string pjName, string finaCd, string finaDbtType, bool bSumSubTotal, out PeriodsData pd, out ItemCodeNameIndex cdNameIdx, out PeriodsData finaTotal, Dictionary<string, string> excludeStdCd=null)
        {
            // All three outputs are created fresh on every call. The subtotal set is local and
            // reaches pd only through the merge at the end.
            pd = new PeriodsData(pjName);
            cdNameIdx = new ItemCodeNameIndex();
            PeriodsData _subTotalPd = new PeriodsData(pjName);
            finaTotal = new PeriodsData(pjName);
            for (int rowIdx = 0; rowIdx < dt.Rows.Count; rowIdx++)
            {
                DataRow dr = dt.Rows[rowIdx];

                double itemValue = (double)dr["ITEM_VAL"];
                String period_to = (String)dr["PERIOD_TO"];
                String std_item_cd = (String)dr["STD_ITEM_CD"];
                String std_item_name = (String)dr["STD_ITEM_NAME"];
                String debitOrCredit = (String)dr["DEBIT_CREDIT_CD"];
                int outputSeq = (short)dr["OUTPUT_SEQ"];
                String finaName = (String)dr["FINA_ITEM_NAME"];

                //  親財務勘定科目コードと共に借方・貸方の値が違う場合は値を符号を変える
                if (debitOrCredit != null && !debitOrCredit.Equals(finaDbtType) && itemValue != 0)
                {
                    itemValue = -itemValue;
                }

                //  科目リストに加える
                if (excludeStdCd == null || !excludeStdCd.ContainsKey(std_item_cd))
                {
                    cdNameIdx.Add(std_item_cd, outputSeq, std_item_name);
                    // The parent code is registered with sequence -1 alongside each kept row.
                    cdNameIdx.Add(finaCd, -1, finaName);
                    // The prefix here has five digits, unlike the three used in
                    // GetStdItemsUnderFinalItem. For example, seq 120 and "X" give "00120-X".
                    std_item_cd = outputSeq.ToString("00000") + "-" + std_item_cd;

                    pd.SumAccountItem(period_to, period_to, std_item_cd, itemValue);
                    // At this point std_item_cd holds the prefixed key. Subtotals are only
                    // collected when an exclusion dictionary was passed and the sequence is below
                    // 9000.
                    if (outputSeq < 9000 && excludeStdCd != null && !excludeStdCd.ContainsKey(std_item_cd))
                    {
                        // The key "08999-SubTotal" sorts after all five-digit keys below 08999.
                        // PrintWithDetail draws a top border on any key that begins with "08",
                        // which also catches items with sequence 8000 to 8999.
                        _subTotalPd.SumAccountItem(period_to, period_to, "08999-SubTotal", itemValue);
                        cdNameIdx.Add("SubTotal", 8999, "計");
                    }
                    // The parent total goes into pd as well as finaTotal, so pd holds both the
                    // detail keys and the finaCd key for each period.
                    pd.SumAccountItem(period_to, period_to, finaCd, itemValue);
                    finaTotal.SumAccountItem(period_to, period_to, finaCd, itemValue);
                }
            }
            // The subtotal set is merged into pd only when the index reports the subtotal code and
            // the caller asked for it with bSumSubTotal.
            if (cdNameIdx.ContainsCode("08999-SubTotal"))
            {
                if (bSumSubTotal) // サブトータルの出力が必要
                {
                    pd.Merge(_subTotalPd);
                }
            }
        }

        /// <summary>
        /// 指定科目＋明細をシートに印字する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="itemRowNo"></param>
        /// <param name="prtInfo"></param>
        /// <param name="finaCd"></param>
        /// <param name="fnaCdName"></param>
        /// <param name="pd"></param>
        /// <param name="stdNameIdx"></param>
        protected void PrintWithDetail(Worksheet sht, int itemRowNo, BasicPrtInfo prtInfo, string finaCd, string fnaCdName, PeriodsData pd, ItemCodeNameIndex stdNameIdx)
        {
            // Detail rows are assigned from the row just below the summary line, which itself
            // stays on itemRowNo.
            AllocRowNo(itemRowNo + 1, stdNameIdx);
            int mainRow = itemRowNo;
            sht.Cells[mainRow, prtInfo.ItemColNo].Value = fnaCdName;
            sht.Range[sht.Cells[mainRow, prtInfo.ItemColNo], sht.Cells[mainRow, prtInfo.ItemColNo]].Font.Bold = true;

            // 期間と項目のリスト
            //  項目の半年単位に計算額プリント
            List<String> periodList = pd.GetPeriodList();
            // Used only for names that were not tagged with a row by AllocRowNo. Those continue
            // downward from the summary row.
            int rowIndex = mainRow;
            //  半年単位のリストを回って
            for (int periodIdx = 0; periodIdx < periodList.Count; periodIdx++)
            {
                // 事業期間/年度ヘッダーから列番号を得る
                PeriodItems perItems = pd.GetPeriodItems(periodList[periodIdx]);
                List<String> itemCdList = perItems.ListItemCode();
                itemCdList.Sort();
                //  項目のリスト
                for (int itemIdx=0; itemIdx <itemCdList.Count; itemIdx++)
                {
                    double value = perItems.GetAccountItemValue(itemCdList[itemIdx]);
                    int colIdx = GetColIdx(sht, periodList[periodIdx], prtInfo.HeadRowNo, prtInfo.PeriodStartCol);
                    // The finaCd key carries the summary value, which goes on the bold summary row
                    // and not on a detail row.
                    if (itemCdList[itemIdx].Equals(finaCd))
                    {
                        // Summary
                        sht.Cells[mainRow, colIdx].Value = value;
                        sht.Range[sht.Cells[mainRow, colIdx], sht.Cells[mainRow, colIdx]].Font.Bold = true;
                    }
                    else
                    {
                        string stdName = stdNameIdx.GetName(itemCdList[itemIdx]);
                        int pos = stdName.IndexOf(":");
                        Range rg = null;
                        if (pos < 0)
                        {
                            rowIndex += 1;
                            sht.Cells[rowIndex, prtInfo.ItemColNo].Value = stdName;
                            sht.Cells[rowIndex, colIdx].Value = value;
                            // rg spans from the first period column to the value's column and is
                            // used for the subtotal border.
                            rg = sht.Range[sht.Cells[rowIndex, prtInfo.PeriodStartCol], sht.Cells[rowIndex, colIdx]];
                            // Tags the name with its row so that later periods reuse this row.
                            stdNameIdx.ReplaceName(itemCdList[itemIdx], stdName + ":" + rowIndex);
                        }
                        else
                        {
                            int idx = int.Parse(stdName.Substring(pos + 1));
                            sht.Cells[idx, prtInfo.ItemColNo].Value = stdName.Substring(0, pos);
                            sht.Cells[idx, colIdx].Value = value;
                            rg = sht.Range[sht.Cells[idx, prtInfo.PeriodStartCol], sht.Cells[idx, colIdx]];
                        }

                        // 小計行には上罫線を引く
                        if (itemCdList[itemIdx].Substring(0,2).Equals("08"))
                        {
                            rg.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                            rg.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                            rg.Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// シート上の行情報を初期化する。指定行
        /// （行数を有効に扱う目的でレイアウト調整にも利用）
        /// </summary>
        /// <param name="startRowNo"></param>
        /// <param name="stdNameIdx"></param>
        private void AllocRowNo(int startRowNo, ItemCodeNameIndex stdNameIdx)
        {
            // Codes are numbered in the order GetPrtCodeList returns them.
            List<String> prtCodeList = stdNameIdx.GetPrtCodeList();
            //  印字対象コードの行数をセットする
            int rowIndex = startRowNo;
            // Appends consecutive row numbers. For example, starting at 20 with three codes gives
            // "A:20", "B:21" and "C:22". Calling this twice on the same index appends a second
            // suffix.
            for (int codeIndex = 0; codeIndex < prtCodeList.Count; codeIndex++)
            {
                String name = stdNameIdx.GetName(prtCodeList[codeIndex]);
                name = name + ":" + rowIndex;
                stdNameIdx.ReplaceName(prtCodeList[codeIndex], name);
                rowIndex++;
            }
        }

        /// <summary>
        /// 科目のみの単レベルサマリー集計を行い行を指定してExcel上に印字
        /// </summary>
        /// <param name="reptSheet"></param>
        /// <param name="reptInfo"></param>
        /// <param name="finaCd"></param>
        /// <param name="reptType"></param>
        /// <param name="itemRowNo"></param>
        /// <returns></returns>
        protected PeriodsData SetSummaryItems(ReptA1Sheet reptSheet, ReportInfo reptInfo, String finaCd, String finaDbtType, String reptType, int itemRowNo)
        {
            String pjName = reptInfo.ProjName;
            String periodFrom = reptInfo.FromPeriod;
            String periodTo = reptInfo.ToPeriod;
            DataTable dt = GetPerformItems(finaCd, reptType, pjName, periodFrom, periodTo);

            //  科目名称取得
            String exItemName = "";
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                exItemName = (String)dr["FINA_ITEM_NAME"];
            }
            else
            {
                exItemName = GetFinaItemName(finaCd);
            }

            //  半年単位に該当する科目の配列を作る
            PeriodsData _pdata = new PeriodsData(pjName);
            for (int rowIdx = 0; rowIdx < dt.Rows.Count; rowIdx++)
            {
                DataRow dr = dt.Rows[rowIdx];
                double itemValue = (double)dr["ITEM_VAL"];
                String period_to = (String)dr["PERIOD_TO"];
                String debitOrCredit = (String)dr["DEBIT_CREDIT_CD"];
                // DEBIT_CREDIT_CD must be a non-null string here, because there is no null test as
                // in SummaryFinaWithDetail. Mismatches flip the sign of non-zero values.
                if (!debitOrCredit.Equals(finaDbtType) && itemValue!=0)
                {
                    itemValue = -itemValue;
                }

                // The first row for a period creates the finaCd entry, and later rows add to it.
                // For example, rows of 100 and -30 in the same period give 70.
                PeriodItems pItems = _pdata.GetPeriodItems(period_to);
                if (pItems == null)
                {
                    _pdata.AddAccountItemCode(period_to, period_to, finaCd, itemValue);
                }
                else
                {
                    itemValue += (double)(pItems.GetAccountItemValue(finaCd));
                    pItems.SetAccountItemValue(finaCd, itemValue);
                }
            }

            // Prints the single summary line in normal, non-bold style.
            reptSheet.PrintSummaryPeriodsData(itemRowNo, finaCd, exItemName, _pdata, false);
            return _pdata;
        }

        /// <summary>
        /// 科目のみの単レベルサマリー集計を行い行を指定してExcel上に印字
        /// </summary>
        /// <param name="sht">Excelシート</param>
        /// <param name="pjName">事業名</param>
        /// <param name="periodFrom">From期間</param>
        /// <param name="periodTo">To期間</param>
        /// <param name="headRowNo">ヘッダ行番号</param>
        /// <param name="finaCd">科目CD</param>
        /// <param name="finaDbtType">科目CD-借方貸方区分</param>
        /// <param name="itemRowNo">明細行番号</param>
        /// <param name="itemColNo">明細列番号</param>
        /// <param name="periodStartColNo">期間開始列番号</param>
        /// <returns></returns>
        protected PeriodsData SetSummaryItems(Worksheet sht, string pjName, string periodFrom, string periodTo, int headRowNo, String finaCd, String finaDbtType, String reptType, int itemRowNo, int itemColNo, int periodStartColNo)
        {
            DataTable dt = GetPerformItems(finaCd, reptType, pjName, periodFrom, periodTo);

            //  科目名称取得
            String exItemName = "";
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                exItemName = (String)dr["FINA_ITEM_NAME"];
            }
            else
            {
                exItemName = GetFinaItemName(finaCd);
            }

            //  半年単位に該当する科目の配列を作る
            PeriodsData _pdata = new PeriodsData(pjName);
            for (int rowIdx = 0; rowIdx < dt.Rows.Count; rowIdx++)
            {
                DataRow dr = dt.Rows[rowIdx];
                double itemValue = (double)dr["ITEM_VAL"];
                String period_to = (String)dr["PERIOD_TO"];
                String debitOrCredit = (String)dr["DEBIT_CREDIT_CD"];
                // Same sign rule as the ReptA1Sheet overload, and the same requirement for a
                // non-null DEBIT_CREDIT_CD.
                if (!debitOrCredit.Equals(finaDbtType) && itemValue != 0)
                {
                    itemValue = -itemValue;
                }

                // Accumulates each period's total under finaCd in the same way as the ReptA1Sheet
                // overload.
                PeriodItems pItems = _pdata.GetPeriodItems(period_to);
                if (pItems == null)
                {
                    _pdata.AddAccountItemCode(period_to, period_to, finaCd, itemValue);
                }
                else
                {
                    itemValue += (double)(pItems.GetAccountItemValue(finaCd));
                    pItems.SetAccountItemValue(finaCd, itemValue);
                }
            }

            // Prints in non-bold style with no yellow fill, looking up each period column in
            // headRowNo.
            PrintSummaryPeriodsData(sht, itemRowNo, headRowNo, itemColNo, periodStartColNo, finaCd, exItemName, _pdata, false);
            return _pdata;
        }

        /// <summary>
        /// 指定位置で指定された列より右端に向けて検索し、期間に相当するシートの列位置を探す
        /// 見つかれば列番号が返り、見つからなければ-1を返す
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="period"></param>
        /// <param name="rowNo"></param>
        /// <param name="startColNo"></param>
        /// <returns></returns>
        protected int GetColIdx(Worksheet sht, String period, int rowNo, int startColNo)
        {
            int colIdx = -1;
            // The search limit is the number of columns in the used range, not the index of the
            // last used column.
            int columuEndIdx = sht.UsedRange.Columns.Count;
            // Stops at the first match, so if a period header appears twice, the leftmost one
            // starting from startColNo wins.
            for (int cIdx = startColNo; cIdx <= columuEndIdx && colIdx < 0; cIdx++)
            {
                String cName = sht.Cells[rowNo, cIdx].Value;
                // Header text is trimmed before comparing, so padded header cells still match.
                // Empty cells are skipped.
                if (cName != null && period.Equals(cName.Trim()))
                {
                    colIdx = cIdx;
                }
            }
            return colIdx;
        }

        /// <summary>
        /// 住民向け参考資料に対応した汎用的な集計印刷メソッド（科目＋１レベル）
        /// 
        /// </summary>
        /// <param name="iPrtRowNo"></param>
        /// <param name="itmCd"></param>
        /// <param name="itmNm"></param>
        /// <param name="pd"></param>
        protected void PrintSummaryPeriodsData(Worksheet sht, int iPrtRowNo, int titleRowNo, int titleColNo, int periodStartColNo, String itmCd, String itmNm, PeriodsData pd, bool fontBold = true)
        {
            //  明細を印字
            sht.Cells[iPrtRowNo, titleColNo].Value = itmNm;
            // With fontBold true, the title cell is made bold and filled yellow.
            if (fontBold == true)
            {
                sht.Range[sht.Cells[iPrtRowNo, titleColNo], sht.Cells[iPrtRowNo, titleColNo]].Font.Bold = fontBold;
                sht.Range[sht.Cells[iPrtRowNo, titleColNo], sht.Cells[iPrtRowNo, titleColNo]].Interior.Color = System.Drawing.Color.Yellow;
            }

            //  項目の半年単位に計算額プリント
            List<String> periodList = pd.GetPeriodList();
            for (int periodIdx = 0; periodIdx < periodList.Count; periodIdx++)
            {
                // GetPeriodItems cannot return null here, because the periods come from pd's own
                // list.
                double value = pd.GetPeriodItems(periodList[periodIdx]).GetAccountItemValue(itmCd);
                int pickColumnIndex = GetColIdx(sht, periodList[periodIdx], titleRowNo, periodStartColNo);
                // GetColIdx returns -1 for a missing period, so this test skips periods that have
                // no header column.
                if (pickColumnIndex > 0)
                {
                    sht.Cells[iPrtRowNo, pickColumnIndex].Value = value;
                    if (fontBold == true)
                    {
                        // Bolds and fills the span from the value column back to column 2.
                        sht.Range[sht.Cells[iPrtRowNo, pickColumnIndex], sht.Cells[iPrtRowNo, 2]].Font.Bold = fontBold;
                        sht.Range[sht.Cells[iPrtRowNo, pickColumnIndex], sht.Cells[iPrtRowNo, 2]].Interior.Color = System.Drawing.Color.Yellow;
                    }
                }
            }
        }

        /// <summary>
        /// 指定データセットを演算し、結果のデータセットを返す
        /// </summary>
        /// <param name="srcCd">元データセットのキー</param>
        /// <param name="destCd">先データセットのキー</param>
        /// <param name="rstCd">結果を格納するデータセットのキー</param>
        /// <param name="opr">演算方法の指定</param>
        /// <returns></returns>
        protected PeriodsData SummaryPeriodsData(PeriodsData srcPd, String srcCd, PeriodsData destPd, String destCd, String rstCd, string opr)
        {
            List<String> periodList = srcPd.GetPeriodList();
            List<String> destPeriodList = destPd.GetPeriodList();
            // Builds the union of periods: srcPd's periods first, then any period that only destPd
            // has.
            for (int i = 0; i < destPeriodList.Count; i++)
            {
                if (srcPd.GetPeriodItems(destPeriodList[i]) == null)
                {
                    periodList.Add(destPeriodList[i]);
                }
            }

            PeriodsData _pdata = new PeriodsData(srcPd.ProjectName);
            //  半年単位のリストを取得
            for (int keyIdx = 0; keyIdx < periodList.Count; keyIdx++)
            {
                PeriodItems srcItems = srcPd.GetPeriodItems(periodList[keyIdx]);
                PeriodItems destItems = destPd.GetPeriodItems(periodList[keyIdx]);
                // A period missing on either side counts as 0 for that side.
                double srcValue = 0, destValue = 0;
                if (srcItems != null)
                {
                    srcValue = srcItems.GetAccountItemValue(srcCd);
                }
                if (destItems != null)
                {
                    destValue = destItems.GetAccountItemValue(destCd);
                }
                double rstValue = 0;
                // For example, with src 500 and dest 200, "sub" gives 300 and "add" gives 700. Any
                // other opr leaves 0.
                if (opr.Equals(OPERATION_SUB))
                {
                    rstValue = srcValue - destValue;
                }
                else if (opr.Equals(OPERATION_ADD))
                {
                    rstValue = srcValue + destValue;
                }

                // Each result is stored under rstCd, using the period as both the start and the
                // end key.
                _pdata.AddAccountItemCode(periodList[keyIdx], periodList[keyIdx], rstCd, rstValue);
            }
            return _pdata;
        }
    }
}
