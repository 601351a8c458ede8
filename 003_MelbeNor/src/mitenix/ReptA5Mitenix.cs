/*
 * Runs get_a5_mdy_pl_data for a project, a period and a list of analysis codes. It corrects the
 * sign of each row's MDY_VAL from the row's debit/credit codes and passes each row to
 * PeriodsData.SumAccountItem as an ItemInfo identified by its analysis code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelbeNor.beans;
using MelbeNor.dao;
using SOLDEVIA.MitenixLogic;
using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dto;

namespace MelbeNor.mitenix
{
    class ReptA5Mitenix : BaseReportMitenix
    {

        public PeriodsData GetPlMdyData(string pjName, string period, List<string> analyCdList)
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> prms = new List<SqlParam>();
            prms.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            prms.Add(new SqlParam("PERIOD_TO", period, "S", true));

            // Builds a quoted, comma-separated list with single quotes doubled, so ["A1","B'2"]
            // becomes 'A1','B''2'. Index 0 is read directly, so the list must hold at least one
            // code.
            string codes = "'" + EscapeLiteral(analyCdList[0]) + "'";

            for (int i = 1; i < analyCdList.Count; i++)
            {
                codes += ",'" + EscapeLiteral(analyCdList[i]) + "'";
            }

            prms.Add(new SqlParam("ANALY_CD_LIST", codes, "N", true));

            DataTable pl = dao.ExecSelect("get_a5_mdy_pl_data", prms);

            PeriodsData data = new PeriodsData(pjName);

            for (int i = 0; i < pl.Rows.Count; i++)
            {
                DataRow row = pl.Rows[i];

                string periodFrom = (string)row["PERIOD_FROM"];
                string periodTo = (string)row["PERIOD_TO"];
                string code = (string)row["ANALY_ITEM_CD"];
                string name = (string)row["ANALY_NAME"];
                string dbtCre = (string)row["ANALY_DBT_CRDT_CD"];
                string itemDbtCre = (string)row["ITEM_DEBIT_CREDIT_CD"];
                int itemKey = (int)row["ITEM_VALUE_KEY"];
                double val = 0;
                val = (double)row["MDY_VAL"];
                int debtKey = (int)row["DBT_ITEM_VALUE_KEY"];

                // The expected side is credit unless this row's item key equals the debit item
                // key. The value is negated once if the item's code differs from that side, and
                // once more if the analysis code differs from the item's. When both differ, the
                // two negations cancel and the sign is unchanged.
                string unBal = CODE_CREDIT;

                if (itemKey == debtKey)
                {
                    unBal = CODE_DEBIT;
                }

                if (!itemDbtCre.Equals(unBal))
                {
                    val = val * -1;
                }

                if (!dbtCre.Equals(itemDbtCre))
                {
                    val = val * -1;
                }

                ItemInfo info = new ItemInfo();
                info.PeriodFrom = periodFrom;
                info.PeriodTo = periodTo;
                info.AnalyItemClsCd = code;
                info.AnalyItemClsName = name;
                info.DebitCreditCd = dbtCre;
                info.ItemValue = val;
                // ItemCd and ItemName take the analysis code and name, so the item handed to
                // SumAccountItem is identified by its analysis code rather than an account code.
                info.ItemCd = code;
                info.ItemName = name;

                data.SumAccountItem(info);
            }

            return data;
        }

        private static string EscapeLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
