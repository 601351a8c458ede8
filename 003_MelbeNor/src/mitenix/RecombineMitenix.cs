/*
 * Loads, saves and deletes recombination pairs for a project and period through named
 * SimpleSqlExecDao queries. Loading pairs a source item with an exchange item on each row and
 * subtracts each exchange amount from a running balance kept per ItemValueKey. Saving checks every
 * pair before writing anything, then writes each pair with an update and falls back to an insert.
 * Deleting removes rows by value key, item code and sub code. Both save and delete skip pairs
 * whose exchange ItemCd is empty.
 */
using System;
using System.Collections.Generic;

using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.MitenixLogic;
using SOLDEVIA.Dto;
using System.Data;
using MelbeNor.dao;
using MelbeNor.beans;

namespace MelbeNor.mitenix
{
    public class RecombineMitenix : BaseBusinessLogic
    {

        public ItemRecombineInfo GetProjectRecombineItems(string pjName, string period)
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> prms = new List<SqlParam>();
            prms.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            prms.Add(new SqlParam("PERIOD_TO", period, "S", true));
            DataTable tab = dao.ExecSelect("get_project_recombine_item_list", prms);
            // Holds the running remainder for each ItemValueKey across the rows of the result; the
            // int keys widen to long here.
            Dictionary<long, double> dic = new Dictionary<long, double>();
            
            ItemRecombineInfo rInfo = new ItemRecombineInfo(pjName);
            
            for(int i = 0; i < tab.Rows.Count; i++) {
                DataRow row = tab.Rows[i];
                
                ItemInfo itemInfo = new ItemInfo();
                itemInfo.AnalyItemClsCd = (string)row["ANALY_ITEM_CD"];
                itemInfo.AnalyItemClsName = (string)row["ANALY_ITEM_NAME"];
                itemInfo.DebitCreditCd = (string)row["DEBIT_CREDIT_CD"];
                itemInfo.DebitCreditCdName = (string)row["DEBIT_CREDIT_NAME"];
                itemInfo.ItemCd = (string)row["ITEM_CD"];
                itemInfo.ItemName = (string)row["ITEM_NM"];


                // A non-null modified value takes precedence over the raw ITEM_VAL.
                if (row["ITEM_MDY_VAL"] is System.DBNull)
                {
                    itemInfo.ItemValue = (double)row["ITEM_VAL"];
                }
                else
                {
                    itemInfo.ItemValue = (double)row["ITEM_MDY_VAL"];
                }

                // ItemOrgVal keeps the value from before any exchange is subtracted, because
                // ItemValue is overwritten below.
                itemInfo.ItemOrgVal = itemInfo.ItemValue;
                itemInfo.ItemValueKey = (int)row["ITEM_VALUE_KEY"];
                itemInfo.SubCd = (string)row["SUBSID"];
                itemInfo.ClsCd = (string)row["VAL_CLS_CD"];
                itemInfo.ClsName = (string)row["VAL_CLS_NAME"];
                
                
                ItemInfo exchgInfo = new ItemInfo();
                exchgInfo.AnalyItemClsCd = (string)row["EXCHG_ANALY_CD"];
                exchgInfo.AnalyItemClsName = (string)row["EXCHG_ANALY_ITEM_NAME"];
                exchgInfo.DebitCreditCd = (string)row["EXCHG_DEBIT_CREDIT_CD"]; 
                exchgInfo.DebitCreditCdName = (string)row["EXCHG_DEBIT_CREDIT_NAME"];
                exchgInfo.ItemCd = (string)row["EXCHG_ITEM_CD"];
                exchgInfo.ItemName = (string)row["EXCHG_ITEM_NAME"];
                exchgInfo.ItemValue = (double)row["EXCHG_VAL"];
                exchgInfo.ItemValueKey = (int)row["EXCHG_ITEM_VALUE_KEY"];
                exchgInfo.SubCd = (string)row["EXCHG_ITEM_SUB_CD"];
                exchgInfo.ClsCd = (string)row["EXCHG_VAL_CLS_CD"];
                exchgInfo.ClsName = (string)row["EXCHG_VAL_CLS_NAME"];
                exchgInfo.Comment = (string)row["EXCHG_CMT"];

                // Only the first row for a key seeds the balance from its own value, and later
                // rows with that key continue from the remainder. A value of 1000 with exchanges
                // of 300 and then 200 gives ItemValue 700 on the first pair and 500 on the second.
                if (!dic.ContainsKey(itemInfo.ItemValueKey))
                {
                    dic.Add(itemInfo.ItemValueKey, itemInfo.ItemValue);
                }

                double ass = dic[itemInfo.ItemValueKey] - exchgInfo.ItemValue;
                itemInfo.ItemValue = ass;
                // Remove followed by Add replaces the stored remainder with the new one.
                dic.Remove(itemInfo.ItemValueKey);
                dic.Add(itemInfo.ItemValueKey, ass);

                rInfo.AddRecombineInfo(period, itemInfo, exchgInfo);
            }
            
            return rInfo;
        }

        public bool SaveData(ItemRecombineInfo recombInfo)
        {
            
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            bool ret = true;
            int num = recombInfo.GetCount();
            // Validation pass: it stops at the first pair whose exchange value is 0, and in that
            // case nothing is written. Empty comments on the pairs it reaches become "-" along the
            // way, so they are set before the write pass.
            for(int i = 0; i < num && ret != false;i++ ) {                
                ItemInfo itemInfo = null;
                ItemInfo exchgInfo = null;
                string period = "";
                recombInfo.GetRecombineInfo(i, out period, out itemInfo, out exchgInfo);
                double val = exchgInfo.ItemValue;
                if (val.ToString().Length == 0) {
                    ret = false;
                }
                if (exchgInfo.Comment.Length == 0) {
                    exchgInfo.Comment = "-";
                }
                if (exchgInfo.ItemValue == 0) {
                    ret = false;
                }
            }
            if (!ret) {
                return ret;
            }
            
            // The write pass runs only when every pair passed validation.
            for (int i = 0; i < num; i++)
            {
                ItemInfo itemInfo = null;
                ItemInfo exchgInfo = null;
                string period = "";
                recombInfo.GetRecombineInfo(i, out period, out itemInfo, out exchgInfo);
                if (exchgInfo.ItemCd.Length > 0)
                {
                    List<SqlParam> prms = new List<SqlParam>();
                    prms.Add(new SqlParam("VALUE_KEY", itemInfo.ItemValueKey.ToString(), "N", true));
                    prms.Add(new SqlParam("ITEM_CD", exchgInfo.ItemCd, "S", true));
                    prms.Add(new SqlParam("SUB_CD", exchgInfo.SubCd, "S", true));
                    prms.Add(new SqlParam("ITEM_VAL", exchgInfo.ItemValue.ToString(), "N", true));
                    prms.Add(new SqlParam("CMT", exchgInfo.Comment, "S", true));
                    int num2 = dao.ExecUpdate("update_recombine_item", prms);
                    // When no row was updated the pair is treated as new and inserted with the
                    // same parameters plus CRT_BY_PG set to "".
                    if (num2 == 0)
                    {
                        prms.Add(new SqlParam("CRT_BY_PG", "", "S", true));
                        dao.ExecUpdate("insert_recombine_item", prms);
                    }

                }
            }
            // Reaching this line returns true; false is returned only from the validation exit
            // above.
            return ret;
        }

        public void DeleteRecombinedData(ItemRecombineInfo delInfo)
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            int num = delInfo.GetCount();
            for(int i= 0; i < num; i++) {
                ItemInfo itemInfo = null;
                ItemInfo exchgInfo = null;
                string period = null;
                delInfo.GetRecombineInfo(i, out period, out itemInfo, out exchgInfo);
                // Pairs without an exchange item code are skipped, matching SaveData, which never
                // writes them.
                if (exchgInfo.ItemCd.Length > 0) {
                    List<SqlParam> prms  = new List<SqlParam>();
                    prms.Add(new SqlParam("VALUE_KEY", itemInfo.ItemValueKey.ToString(), "N", true));
                    prms.Add(new SqlParam("ITEM_CD", exchgInfo.ItemCd, "S", true));
                    prms.Add(new SqlParam("SUB_CD", exchgInfo.SubCd, "S", true));
                    dao.ExecUpdate("del_recombine_item", prms);
                }
            }
            
        }
    }
}
