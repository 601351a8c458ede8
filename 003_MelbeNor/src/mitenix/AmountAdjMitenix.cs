/*
 * Saves and loads a project's amount adjustment items through DAOs from CreateDaoInstance and
 * named SQL statements. SaveData checks that each adjustment is complete, deletes the given items,
 * then updates each adjustment or inserts it when no row was updated. An item with a negative key
 * first gets an account item from RegDmyItem and takes its new key. GetProjectMdyInfo lists a
 * project's adjustments for a period, and GetAdjItemInfo reads one item's adjustment with database
 * nulls replaced by defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dto;

using MelbeNor.beans;
using MelbeNor.dao;


namespace MelbeNor.mitenix
{
    class AmountAdjMitenix : BaseBusinessLogic
    {
        public bool SaveData(string pjName, List<ItemInfo> adjInfo, List<ItemInfo> delData)
        {
            // required check
            bool ret = true;
            // Validation stops at the first item with an empty comment, second comment, reference
            // number or value, and then nothing is deleted or written. An empty adjInfo passes.
            for (int i = 0; i < adjInfo.Count && ret != false; i++)
            {
                ItemInfo item = adjInfo[i];
                if ((item.Comment.ToString().Length > 0) &&
                    (item.Comment2.ToString().Length > 0) &&
                    (item.RefNo.ToString().Length > 0) &&
                    (item.ItemValue.ToString().Length > 0))
                {
                    // nothing
                }
                else
                {
                    ret = false;
                }
            }

            if (!ret) return ret;

            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            // Deletes run before the update/insert pass, one ExecUpdate per item keyed only by
            // ITEM_VALUE_KEY.
            for (int i = 0, imax = delData.Count; i < imax; i++)
            {
                ItemInfo item = delData[i];
                List<SqlParam> pList = new List<SqlParam>();
                pList.Add(new SqlParam("ITEM_VALUE_KEY", item.ItemValueKey.ToString(), "N", true));
                ssDao.ExecUpdate("del_amount_adj_item", pList);
            }

            // insert or update
            for (int i = 0; i < adjInfo.Count; i++)
            {
                ItemInfo item = adjInfo[i];
                // A negative key marks an item without a stored value row. The item in adjInfo is
                // updated in place with the key RegDmyItem returns, which is -1 if its lookup
                // finds no match.
                if (item.ItemValueKey < 0)
                {
                    long itemValKey = RegDmyItem(pjName, item);
                    item.ItemValueKey = itemValKey;
                }

                List<SqlParam> pList = new List<SqlParam>();
                pList.Add(new SqlParam("ITEM_VALUE_KEY", item.ItemValueKey.ToString(), "N", true));
                pList.Add(new SqlParam("DESC1", item.Comment.ToString(), "S", true));
                pList.Add(new SqlParam("DESC2", item.Comment2, "S", true));
                pList.Add(new SqlParam("REF_NO", item.RefNo.ToString(), "N", true));
                pList.Add(new SqlParam("ADJ_VAL", item.ItemValue.ToString(), "N", true));

                // A zero row count means no adjustment row exists for this key, so the same
                // parameters are reused to insert one.
                int insCnt = ssDao.ExecUpdate("upd_amount_adj_item", pList);
                if (insCnt == 0)
                {
                    insCnt = ssDao.ExecUpdate("insert_amount_adj_item", pList);
                }

            }
            return ret;
        }

         
        /// <summary>
        /// Registers an automatic account item with value 0 for the item's project, periods and
        /// codes, and makes sure a display sequence entry exists. It then reads back the value key
        /// for the item's end period, or returns -1 when no match is found.
        /// </summary>
        private long RegDmyItem(string pjName, ItemInfo item)
        {
            long ret = -1;

            AccountItemDao aDao = (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));

            List<SqlParam> paramList = new List<SqlParam>();

            int projKey = -1;
            aDao.GetProjectKey(pjName, out projKey);

            aDao.RegisterAccountItem(projKey, item.PeriodFrom, item.PeriodTo, item.ItemCd, item.SubCd, 0, "1", AccountItemDao.REG_TYPE.AUTO); 

            // 投影勘定科目(XXXXA)がない場合、まず追加しておく
            AccountItemSeqDao seqDao = (AccountItemSeqDao)CreateDaoInstance(typeof(AccountItemSeqDao));
            int seqNo = seqDao.GetProjItemSeq(projKey, item.ItemCd, item.SubCd);
            // A negative number means no sequence entry exists yet. The current-year order from
            // GetItemSeq is used, and the display name is the item's user name or, if that is
            // empty, its item name.
            if (seqNo < 0)
            {
                // 通常の手入力の場合、表示順指定は登録順になる。ここでは登録しない場合だけ使うので、表示順は当年度表示順にする
                seqNo = seqDao.GetItemSeq(projKey, item.ItemCd, item.SubCd);
                string visualItemName = item.UserName;
                if (visualItemName.Length == 0)
                {
                    visualItemName = item.ItemName;
                }
                aDao.RegisterItemSeq(projKey, item.ItemCd, item.SubCd, seqNo, visualItemName);
            }

            // 当期(足切年度)のキーがILLEGAL_KEY＝-1の場合は未登録状態なので、登録後値の再取得を行う。（このときは計算をすると値が０になるので、未定義の状態が好ましいため）
            PeriodsData pData = aDao.GetPeriodsData(pjName, item.PeriodTo, item.PeriodTo);
            // Matched by end period, item code and sub code.
            ItemInfo matchItem = pData.Find(item.PeriodTo, item.ItemCd + "/" + item.SubCd);
            if (matchItem != null)
            {
                ret = matchItem.ItemValueKey;
            }
            return ret;

        }

        /// <summary>
        /// Maps every row of get_project_adj_item_list for the project and end period with direct
        /// casts. Every column read must be non-null and of exactly the cast type, e.g.
        /// ITEM_VALUE_KEY int and REF_NO Int16.
        /// </summary>
        public List<ItemInfo> GetProjectMdyInfo(string pjName, string period)
        {
            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> pList = new List<SqlParam>();
            pList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            pList.Add(new SqlParam("PERIOD_TO", period, "S", true));
            DataTable dt = ssDao.ExecSelect("get_project_adj_item_list", pList);
            List<ItemInfo> ret = new List<ItemInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                ItemInfo item = new ItemInfo();
                item.ItemValueKey = (int)row["ITEM_VALUE_KEY"];
                item.RefNo = (Int16)row["REF_NO"];
                item.Comment = (string)row["DESC1"];
                item.Comment2 = (string)row["DESC2"];
                item.ItemValue = (double)row["ADJ_VAL"];
                item.ItemOrgVal = (double)row["ORG_VAL"];
                item.ItemCd = (string)row["ITEM_CD"];
                item.SubCd = (string)row["ITEM_SUB_CD"];
                item.ItemName = (string)row["ITEM_NM"];
                item.DebitCreditCd = (string)row["ITEM_TYPE_CD"];
                item.DebitCreditCdName = (string)row["ITEM_TYPE"];
                item.AnalyItemClsCd = (string)row["ANALY_CD"];
                item.AnalyItemClsName = (string)row["ANALY_NAME"];
                item.ClsCd = (string)row["CLS_CD"];
                item.ClsName = (string)row["CLS_NAME"];
                item.PeriodFrom = (string)row["PERIOD_FROM"];
                item.PeriodTo = (string)row["PERIOD_TO"];
                ret.Add(item);
            }
            return ret;
        }

        /// <summary>
        /// Looks up one adjustment by project, end period, item code and sub code, using only the
        /// first row. With no rows it returns a newly constructed ItemInfo with none of these
        /// fields set. A null ORG_VAL, REF_NO or ADJ_VAL becomes 0, a null DESC1 or DESC2 an empty
        /// string, and a null ITEM_VALUE_KEY -1, the negative key that makes SaveData register the
        /// item through RegDmyItem.
        /// </summary>
        public ItemInfo GetAdjItemInfo(string pjName, string period, ItemInfo basicItemInfo)
        {
            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> pList = new List<SqlParam>();
            pList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            pList.Add(new SqlParam("PERIOD_TO", period, "S", true));
            pList.Add(new SqlParam("ITEM_CD", basicItemInfo.ItemCd, "S", true));
            pList.Add(new SqlParam("SUB_CD", basicItemInfo.SubCd, "S", true));
            DataTable dt = ssDao.ExecSelect("get_amount_adj_item", pList);
            ItemInfo ret = new ItemInfo();
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                ret.ItemCd = (string)row["ITEM_CD"];
                ret.SubCd = (string)row["ITEM_SUB_CD"];
                ret.PeriodFrom = (string)row["PERIOD_FROM"];
                ret.PeriodTo = (string)row["PERIOD_TO"];
                if (row["ORG_VAL"] is DBNull)
                {
                    ret.ItemOrgVal = 0;
                }
                else
                {
                    ret.ItemOrgVal = (double)row["ORG_VAL"];
                }
                if (row["ITEM_VALUE_KEY"] is DBNull)
                {
                    ret.ItemValueKey = -1;
                }
                else
                {
                    ret.ItemValueKey = (int)row["ITEM_VALUE_KEY"];
                }
                // This query's column names differ from get_project_adj_item_list's, such as
                // ANALY_ITEM_CD for ANALY_CD and DEBIT_CREDIT_CD for ITEM_TYPE_CD, but they fill
                // the same ItemInfo fields.
                ret.AnalyItemClsCd = (string)row["ANALY_ITEM_CD"];
                ret.AnalyItemClsName = (string)row["ANALY_ITEM_NM"];
                ret.DebitCreditCd = (string)row["DEBIT_CREDIT_CD"];
                ret.ItemName = (string)row["ITEM_NM"];
                ret.DebitCreditCdName = (string)row["DEBIT_CREDIT_NM"];
                ret.ClsCd = (string)row["VAL_CLS_CD"];
                ret.ClsName = (string)row["VAL_CLS_NAME"];
                if (row["REF_NO"] is DBNull)
                {
                    ret.RefNo = 0;
                }
                else
                {
                    ret.RefNo = (Int16)row["REF_NO"];
                }
                if (row["DESC1"] is DBNull)
                {
                    ret.Comment = "";
                }
                else
                {
                    ret.Comment = (string)row["DESC1"];
                }
                if (row["DESC2"] is DBNull)
                {
                    ret.Comment2 = "";
                }
                else
                {
                    ret.Comment2 = (string)row["DESC2"];
                }
                if (row["ADJ_VAL"] is DBNull)
                {
                    ret.ItemValue = 0;
                }
                else
                {
                    ret.ItemValue = (double)row["ADJ_VAL"];
                }
            }

            return ret;
        }
    }
}
