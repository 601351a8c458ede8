/*
 * Loads project figures for the given period range through a SimpleSqlExecDao query and turns each
 * result row into ItemInfo entries that are summed into a PeriodsData for the project.
 * GetDirectCfData reads direct-method cash-flow items and also records any exchange gain or loss
 * as its own direct item. GetPlData reads analysis items and deducts exchange amounts from them.
 * Both methods build a quoted, comma-separated code list with EscapeSqlLiteral, drop the base
 * value of rows repeated for the same item, and flip a value's sign when the row's debit/credit
 * code differs from the target item's.
 */
using System;
using System.Collections.Generic;
using SOLDEVIA.Dto;
using MelbeNor.dao;
using System.Data;
using MelbeNor.beans;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// 資料-1レポートに関する業務ロジック処理クラス。
    /// </summary>
    class ReptA2Mitenix : BaseReportMitenix
    {
        /// <summary>
        /// Get direct items for cash flow.
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="directCdList"></param>
        /// <returns></returns>
        public PeriodsData GetDirectCfData(string pjName, string periodFrom, string periodTo, List<string> directCdList, string reptType, List<string> cfDbtTypeList)
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            paramList.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            paramList.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));
            // The first code is read directly, so directCdList must hold at least one element; the
            // result has the form 'A','B' with any single quote doubled.
            string drtCdList = "'" + EscapeSqlLiteral(directCdList[0]) + "'";
            for (int i = 1; i < directCdList.Count; i++)
            {
                drtCdList += ",'" + EscapeSqlLiteral(directCdList[i]) + "'";
            }
            // The whole quoted list goes in as one parameter value, unlike the single string
            // values above.
            paramList.Add(new SqlParam("DRT_CD_LST", drtCdList, "N", true));
            paramList.Add(new SqlParam("PL_BS_TYPE", reptType, "S", true));
            DataTable dataTable = dao.ExecSelect("get_rept2_direct_items", paramList);

            Dictionary<string, string> directCfDbtCrdtMap = new Dictionary<string, string>();
            // Pairs codes with debit/credit types by index, so cfDbtTypeList must be at least as
            // long as directCdList, and a repeated code makes Add throw.
            for (int i = 0; i < directCdList.Count; i++)
            {
                directCfDbtCrdtMap.Add(directCdList[i], cfDbtTypeList[i]);
            }

            Dictionary<string, string> distinctItemMap = new Dictionary<string, string>();
            PeriodsData periodsData = new PeriodsData(pjName);
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];

                // A null exchange value counts as zero here, and the same null check below decides
                // whether a separate exchange item is added.
                double exchangeVal = 0;
                if (!(dataRow["EXCHG_VAL"] is System.DBNull))
                {
                    exchangeVal = (double)dataRow["EXCHG_VAL"];
                }

                string itemCd = (string)dataRow["ITEM_CD"];
                string debitCreditCd = (string)dataRow["DEBIT_CREDIT_CD"];
                string cfDirectClsCd = (string)dataRow["CF_DIRECT_CLS_CD"];

                // Each CF_DIRECT_CLS_CD in the result must appear in directCdList, or this lookup
                // throws.
                string cfDbtCrdt = directCfDbtCrdtMap[cfDirectClsCd];
                ItemInfo itemInfo = new ItemInfo();
                itemInfo.ItemCd = cfDirectClsCd;
                itemInfo.PeriodFrom = (string)dataRow["PERIOD_FROM"];
                itemInfo.PeriodTo = (string)dataRow["PERIOD_TO"];

                double itemValue = 0;
                // The key joins the period end with the account item code, so the same account in
                // different periods is counted separately.
                if (distinctItemMap.ContainsKey(itemInfo.PeriodTo + "/" + itemCd))
                { //同項目で２レコード連結されているので、為替の方の重複処理外しをする
                    // A repeated row adds only the negated exchange amount, so ITEM_VAL is counted
                    // once; for example ITEM_VAL 1000 with EXCHG_VAL 200 gives 800 on the first
                    // row, and a later row with EXCHG_VAL 50 gives -50.
                    itemValue = -exchangeVal;
                }
                else
                {
                    itemValue = (double)dataRow["ITEM_VAL"] - exchangeVal;
                    distinctItemMap.Add(itemInfo.PeriodTo + "/" + itemCd, "");
                }

                // When the account's side differs from the direct item's configured side, the
                // value is negated; for example 800 on the opposite side becomes -800.
                if (!cfDbtCrdt.Equals(debitCreditCd)) {
                    itemValue = itemValue * -1;
                }
                itemInfo.ItemName = (string)dataRow["DRT_NAME"];
                itemInfo.DebitCreditCd = cfDbtCrdt;
                itemInfo.ItemValue = itemValue;
                periodsData.SumAccountItem(itemInfo);

                // 為替取引損益がある場合、為替の直接法項目として登録する。
                if (!(dataRow["EXCHG_VAL"] is System.DBNull))
                {
                    // The exchange amount is posted to its own direct item, with the sign set by
                    // that item's configured side, and its code must also be in directCdList.
                    debitCreditCd = (string)dataRow["EXCHG_IN_DBT_CD"];
                    itemInfo = new ItemInfo();
                    itemInfo.ItemCd = (string)dataRow["EXCHG_IN_DIRECT_CD"];
                    itemInfo.ItemName = (string)dataRow["EXCHG_IN_DIRECT_NM"];
                    cfDbtCrdt = directCfDbtCrdtMap[itemInfo.ItemCd];
                    if (!cfDbtCrdt.Equals(debitCreditCd)) 
                    {
                        exchangeVal = exchangeVal * -1;
                    }
                    itemInfo.DebitCreditCd = cfDbtCrdt;
                    itemInfo.ItemValue = exchangeVal;
                    itemInfo.PeriodFrom = (string)dataRow["PERIOD_FROM"];
                    itemInfo.PeriodTo = (string)dataRow["PERIOD_TO"];
                    periodsData.SumAccountItem(itemInfo);
                }

            }
            return periodsData;
        }

        /// <summary>
        /// Get analysis item data
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="analyCdList"></param>
        /// <returns></returns>
        public PeriodsData GetPlData(string pjName, string periodFrom, string periodTo, List<string> analyCdList)
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            paramList.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            paramList.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));
            string productCdList = "'" + EscapeSqlLiteral(analyCdList[0]) + "'";
            for (int i = 1; i < analyCdList.Count; i++)
            {
                productCdList += ",'" + EscapeSqlLiteral(analyCdList[i]) + "'";
            }
            paramList.Add(new SqlParam("ANALY_CD_LIST", productCdList, "N", true));
            DataTable dataTable = dao.ExecSelect("get_rept_analy_data", paramList);

            // Repeats are detected by the row's ITEM_VALUE_KEY rather than by period and code.
            Dictionary<int, int> distinctItemMap = new Dictionary<int, int>();
            PeriodsData periodsData = new PeriodsData(pjName);
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                string periodFrm = (string)dataRow["PERIOD_FROM"];
                string periodT = (string)dataRow["PERIOD_TO"];
                string analyItemCd = (string)dataRow["ANALY_ITEM_CD"];
                string analyName = (string)dataRow["ANALY_NAME"];
                string analyDbtCrdtCd = (string)dataRow["ANALY_DBT_CRDT_CD"];
                string itemDbtCrdt = (string)dataRow["ITEM_DBT_CRDT"];
                double itemValue = (double)dataRow["ITEM_VAL"];
                int itemValueKey = (int)dataRow["ITEM_VALUE_KEY"];
                if (distinctItemMap.ContainsKey(itemValueKey))
                { //同項目で２レコード連結されているので、為替の方の重複処理外しをする
                    // A repeated row contributes nothing from ITEM_VAL, but its exchange amount is
                    // still deducted below.
                    itemValue = 0;
                }
                else
                {
                    distinctItemMap.Add(itemValueKey, itemValueKey);
                }

                if (!(dataRow["EXCHG_VAL"] is System.DBNull)) { //為替取引損益がある場合は、加算対象額から控除する
                    // For example ITEM_VAL 500 with EXCHG_VAL 100 gives 400, which becomes -400 if
                    // the debit/credit codes differ.
                    itemValue = itemValue - (double)dataRow["EXCHG_VAL"];
                }

                if (!analyDbtCrdtCd.Equals(itemDbtCrdt))
                {
                    itemValue = itemValue * -1;
                }
                ItemInfo itemInfo = new ItemInfo();

                itemInfo.PeriodFrom = periodFrm;
                itemInfo.PeriodTo = periodT;
                itemInfo.AnalyItemClsCd = analyItemCd;
                itemInfo.AnalyItemClsName = analyName;
                itemInfo.DebitCreditCd = analyDbtCrdtCd;
                itemInfo.ItemValue = itemValue;
                // The analysis code and name also serve as the item code and name, so summing
                // groups values by analysis item.
                itemInfo.ItemCd = analyItemCd;
                itemInfo.ItemName = analyName;
                periodsData.SumAccountItem(itemInfo);
            }
            return periodsData;
        }

        /// <summary>
        /// SQL文字列リテラル用に単一引用符をエスケープする
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
