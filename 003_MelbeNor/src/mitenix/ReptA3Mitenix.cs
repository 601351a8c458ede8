/*
 * Reads report amounts for a project through SimpleSqlExecDao and turns each result row into
 * signed amounts on ItemInfo objects. GetReptA3_2_2Data and GetPlData run the same stored query,
 * get_rept_analy_data, with the analysis codes joined into one quoted list using EscapeSqlLiteral.
 * The first of them sums rows per code into a dictionary; the second hands every row to
 * PeriodsData.SumAccountItem. GetModifyData reads modification rows from get_rept3_mdy_data into a
 * list. Each method creates its own DAO and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using MelbeNor.dao;
using SOLDEVIA.Dto;
using System.Data;

using System.Windows.Forms;
using MelbeNor.beans;
using MelbeNor.constant;
using System.Data.SqlClient;

namespace MelbeNor.mitenix
{
    class ReptA3Mitenix : BaseReportMitenix
    {

        /**
         * 3-3&4用データを取得する
         * pjName：PJ名
         * period：決算日
         */
        public Dictionary<string, ItemInfo> GetReptA3_2_2Data(string pjName, string period, List<string> analyCdList) {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            paramList.Add(new SqlParam("PERIOD_FROM", period, "S", true));
            paramList.Add(new SqlParam("PERIOD_TO", period, "S", true));

            //分析項目コードの生成
            string cds = "'" + EscapeSqlLiteral(analyCdList[0]) + "'";
            for (int i = 1; i < analyCdList.Count; i++)
            {
                cds += ",'" + EscapeSqlLiteral(analyCdList[i]) + "'";
            }

            // analyCdList must hold at least one code, since element 0 is read before the loop.
            // Codes are quoted and joined, so A and B'C become 'A','B''C'.
            paramList.Add(new SqlParam("ANALY_CD_LIST", cds, "N", true));

            // PERIOD_FROM and PERIOD_TO are both set to the same date here, while GetPlData passes
            // a range.
            DataTable dt = dao.ExecSelect("get_rept_analy_data", paramList);

            Dictionary<string,ItemInfo> reptValues = new Dictionary<string,ItemInfo>();
            // This map is shared across all codes and rows. Only the first row with a given
            // ITEM_VALUE_KEY adds its ITEM_VAL; later rows with that key add 0 but still apply
            // their exchange and modification values.
            Dictionary<int, int> itemValueMap = new Dictionary<int, int>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];

                string analyCd = (string)row["ANALY_ITEM_CD"];
                ItemInfo item;
                // A code's debit/credit side is taken from the first row seen for it, and every
                // later row is summed against that side.
                if (!reptValues.ContainsKey(analyCd))
                {
                    item = new ItemInfo();
                    item.ItemCd = analyCd;
                    item.ItemOrgVal = 0;
                    item.ItemValue = 0;
                    item.DebitCreditCd = (string)row["ANALY_DBT_CRDT_CD"];
                    reptValues.Add(analyCd, item);
                }
                int itemKey = (int)row["ITEM_VALUE_KEY"]; 
                double val = 0;
                //同じ詳細がある場合、重複取得金額を削除、そのため、１回のみ取得する
                if (!itemValueMap.ContainsKey(itemKey))
                {
                    val = (double)row["ITEM_VAL"];
                    itemValueMap.Add(itemKey, itemKey);
                }
                else {
                    val = 0;
                }
                string val_dbt_crdt = (string)row["ITEM_DBT_CRDT"];
                //期ズレ修正
                if (!(row["EXCHG_VAL"] is DBNull))
                {
                    // EXCHG_VAL is subtracted even on duplicate rows whose val was reset to 0, so
                    // val can end up negative.
                    val -= (double)row["EXCHG_VAL"];
                }

                //修正内容が金額修正場合
                double mdyVal = 0;
                if (!(row["MDY_VAL"] is DBNull))
                {
                    string val_flag = "";
                    int itemKey_crdt = (int)row["MDY_CRDI_VALUE_KEY"];
                    int itemKey_dbt = (int)row["MDY_DBT_VALUE_KEY"];
                    // The modification side is credit when this row's key is the credited key and
                    // debit when it is the debited key. If neither matches, the side stays empty
                    // and MDY_VAL keeps its sign.
                    if (itemKey == itemKey_crdt)
                    {
                        //貸方
                        val_flag = CODE_CREDIT;
                    }
                    else if (itemKey == itemKey_dbt)
                    {
                        //借方
                        val_flag = CODE_DEBIT;
                    }
                    mdyVal = (double)row["MDY_VAL"];
                    if (val_flag.Length > 0)
                    {
                        // The modification is negated when the row's own side differs from the
                        // modification side.
                        if (!val_dbt_crdt.Equals(val_flag))
                        {
                            mdyVal *= -1;
                        }
                    }
                }

                int refNo = 0;
                if (!(row["REF_NO"] is DBNull))
                {
                    refNo = int.Parse(row["REF_NO"].ToString());
                }
                // Rows on the same side as the code add to both totals, and other rows subtract.
                // For example, with the code on one side and the row on the other, ITEM_VAL 100
                // and EXCHG_VAL 10 reduce ItemOrgVal by 90.
                item = reptValues[analyCd];
                //合算金額
                if (item.DebitCreditCd.Equals(val_dbt_crdt))
                {
                    item.ItemOrgVal += val;
                    item.ItemValue += mdyVal;
                }
                else {
                    item.ItemOrgVal -= val;
                    item.ItemValue -= mdyVal;
                }
                // RefNo is overwritten on each row, so a code ends with the last row's REF_NO, or
                // 0 when that row's REF_NO is null.
                item.RefNo = refNo;
            }

            return reptValues;
        }

        /**
         * 3-3&4用戻契約情報を取得する
         * pjName：PJ名
         * period：決算日
         */
        public List<ItemInfo> GetModifyData(string pjName, string period)
        {
            // This query takes no period start and no code list.
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            paramList.Add(new SqlParam("PERIOD_TO", period, "S", true));

            DataTable dt = dao.ExecSelect("get_rept3_mdy_data", paramList);

            List<ItemInfo> reptValues = new List<ItemInfo>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];

                ItemInfo item = new ItemInfo();
                // REF_NO is unboxed as short, so the column must come back as a 16-bit integer or
                // the cast throws.
                item.RefNo = (short)row["REF_NO"];
                item.Comment = (string)row["DESC1"];
                item.Comment2 = (string)row["DESC2"];
                //分析項目に変手金額
                item.ItemValue = (double)row["MDY_VAL"];
                //項目名を取得する
                item.ItemName = (string)row["ITEM_NM"];
                //分析項目区分名を取得する
                item.AnalyItemClsName = (string)row["ANALY_NAME"];
                int cd = (int)row["CRDI_ITEM_VALUE_KEY"];
                int dbt = (int)row["ITEM_VALUE_KEY"];
                // When the credited key equals the row's own key the amount is negated; for
                // example, MDY_VAL 500 becomes -500.
                if(cd == dbt)
                    item.ItemValue = item.ItemValue * -1;

                reptValues.Add(item);
            }

            return reptValues;
        }

        /// <summary>
        /// 3-3&4用情報を取得する
        /// </summary>
        /// <param name="pjName">PJ号数</param>
        /// <param name="periodFrom">期間（前）</param>
        /// <param name="periodTo">決算日</param>
        /// <param name="analyCdList">分析項目cdルスト</param>
        /// <param name="fixVarCd">変固区分</param>
        /// <param name="mergeMdy">修正情報を金額に合算するかどううか</param>
        /// <returns>各期の金額などを含んだ計算情報</returns>
        public PeriodsData GetPlData(string pjName, string periodFrom, string periodTo, List<string> analyCdList, string fixVarCd, bool mergeMdy)
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            paramList.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            paramList.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));
            // The fixed/variable filter is sent only when fixVarCd is non-null and not blank.
            if (fixVarCd != null && fixVarCd.Trim().Length > 0)
            {
                paramList.Add(new SqlParam("VAR_FIX_CD", fixVarCd, "S", true));
            }

            //分析項目コードの生成
            string cds = "'" + EscapeSqlLiteral(analyCdList[0]) + "'";
            for(int i=1; i<analyCdList.Count; i++){
                cds += ",'" + EscapeSqlLiteral(analyCdList[i]) + "'";
            }

            paramList.Add(new SqlParam("ANALY_CD_LIST", cds, "N", true));

            DataTable dt = dao.ExecSelect("get_rept_analy_data", paramList);

            PeriodsData plData = new PeriodsData(pjName);
            // This map uses the same first-row-only rule per ITEM_VALUE_KEY as GetReptA3_2_2Data,
            // applied across every row of the result.
            Dictionary<int, int> itemValueMap = new Dictionary<int, int>();
            // The key joins ITEM_VALUE_KEY and FV_ITEM_CD with a slash, so each FV_ITEM_VAL is
            // subtracted once per pair.
            Dictionary<string, string> fvItemMap = new Dictionary<string, string>();
            for (int i = 0; i < dt.Rows.Count; i++) {
                DataRow row = dt.Rows[i];
                string pf = (string)row["PERIOD_FROM"];
                string pt = (string)row["PERIOD_TO"];
                string analyCd = (string)row["ANALY_ITEM_CD"];
                string analyName = (string)row["ANALY_NAME"];
                string analyDcCd = (string)row["ANALY_DBT_CRDT_CD"];
                string val_dbt_crdt = (string)row["ITEM_DBT_CRDT"];
                int itemKey = (int)row["ITEM_VALUE_KEY"];
                double val = 0;
                //同じ詳細がある場合、重複取得金額を削除、そのため、１回のみ取得する
                if (!itemValueMap.ContainsKey(itemKey))
                {
                    val = (double)row["ITEM_VAL"];
                    itemValueMap.Add(itemKey, itemKey);
                }
                else {
                    val = 0;
                }
                
                //期ズレの場合、差引く
                if (!(row["EXCHG_VAL"] is DBNull))
                {
                    val -= (double)row["EXCHG_VAL"];
                }

                //外貨の場合
                if (!(row["FV_ITEM_VAL"] is DBNull))
                {
                    string fvKey = row["ITEM_VALUE_KEY"].ToString()+"/"+row["FV_ITEM_CD"].ToString();
                    if (!fvItemMap.ContainsKey(fvKey))
                    {
                        val -= (double)row["FV_ITEM_VAL"];
                        fvItemMap.Add(fvKey, "");
                    }
                }

                //修正金額を合算
                if (!(row["MDY_VAL"] is DBNull))
                {
                    // When mergeMdy is false, MDY_VAL is ignored entirely.
                    if(mergeMdy){
                        int cd = (int)row["MDY_CRDI_VALUE_KEY"];

                        // The modification counts as credit only when this row's key is the
                        // credited key; otherwise it counts as debit.
                        string mdy_dbt_crdt = CODE_DEBIT;
                        if (itemKey == cd)
                        {
                            mdy_dbt_crdt = CODE_CREDIT;
                        }
                        //借方・貸方が一致の場合、取得金額にプラスする
                        if (mdy_dbt_crdt.Equals(val_dbt_crdt))
                        {
                            val += (double)row["MDY_VAL"];
                        }
                        else
                        {
                            val -= (double)row["MDY_VAL"];
                        }
                    
                    }
                }

                //分析項目区分の貸借と詳細の貸借が異なる場合、金額正負を反転させる
                if (!analyDcCd.Equals(val_dbt_crdt))
                {
                    // Worked case: row side debit, code side credit, ITEM_VAL 200, EXCHG_VAL 20,
                    // FV_ITEM_VAL 30 and a credit modification of 50. This gives 200-20-30-50 =
                    // 100, which becomes -100 after this flip.
                    val *= -1;
                }

                ItemInfo item = new ItemInfo();
                item.ItemCd = analyCd;
                item.ItemName = analyName;
                item.ItemValue = val;
                item.PeriodFrom = pf;
                item.PeriodTo = pt;
                item.DebitCreditCd = analyDcCd;
                // Every row, including duplicates whose ITEM_VAL was skipped, is passed to
                // SumAccountItem with its own period range.
                plData.SumAccountItem(item);
            }
            return plData;
        }

        //SQLリテラル内の引用符をエスケープする
        private static string EscapeSqlLiteral(string value)
        {
            if (value == null)
            {
                return value;
            }
            // Doubles single quotes, so a code like O'K becomes O''K inside the quoted list. A
            // null is returned unchanged, and the callers' string concatenation treats it as
            // empty, giving ''.
            return value.Replace("'", "''");
        }
    }
}
