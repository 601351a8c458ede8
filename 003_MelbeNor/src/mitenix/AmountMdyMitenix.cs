/*
 * Stores and reads adjusting journal entries, each a pair of a debit and a credit account item
 * identified by the keys of their amount rows. SaveData first removes the pairs in the delete
 * data, then upserts each pair in the edit data. Before an upsert, a side with no amount row gets
 * one through RegDmyItem, which registers a zero amount and a display order and then reads the new
 * key back through GetAmountMdyItemInfo. GetProjectMdyInfo rebuilds the pairs of one period from a
 * single query, and ReadItem maps the columns of either side by prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dto;

using MelbeNor.beans;
using MelbeNor.dao;


namespace MelbeNor.mitenix
{
    /// <summary>
    /// 修正処理（借方・貸方の仕訳による金額修正）の保存と読込を行う。
    /// 仕訳の借方・貸方は T_PERFORM_VALUES のキーで T_ITEM_MDY_AMOUNT に保存する。
    /// </summary>
    class AmountMdyMitenix : BaseBusinessLogic
    {
        /// <summary>
        /// 削除データの仕訳を先に削除し、修正データの仕訳を更新（無ければ追加）する。
        /// 科目の金額行が未登録の場合は金額0で登録してからキーを使う。
        /// </summary>
        /// <param name="mdyInfo">修正データ</param>
        /// <param name="delData">削除データ</param>
        /// <returns>登録できなかった科目があれば false</returns>
        public bool SaveData(AmountMdyInfo mdyInfo, AmountMdyInfo delData)
        {
            // ret becomes false only when a pair's key cannot be obtained, and that ends the
            // upsert loop; deletions already run and pairs already saved earlier in the loop are
            // not undone by this method.
            bool ret = true;
            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            // delete
            for (int i = 0; i < delData.GetCountAll(); i++)
            {
                ItemInfo dbtItem = delData.GetBebtItemDirect(i);
                ItemInfo crdtItem = delData.GetCerditItemDirect(i);
                // 片側が未設定の仕訳はDBに存在しない
                if (dbtItem == null || crdtItem == null || dbtItem.ItemValueKey < 0 || crdtItem.ItemValueKey < 0)
                {
                    continue;
                }
                List<SqlParam> pList = new List<SqlParam>();
                // A pair is identified only by its two amount-row keys, so the delete and update
                // statements both match on CRDI_KEY and DBT_KEY.
                pList.Add(new SqlParam("CRDI_KEY", crdtItem.ItemValueKey.ToString(), "N", true));
                pList.Add(new SqlParam("DBT_KEY", dbtItem.ItemValueKey.ToString(), "N", true));
                ssDao.ExecUpdate("del_amount_mdy_item", pList);
            }

            // insert or update
            for (int i = 0; i < mdyInfo.GetCountAll() && ret; i++)
            {
                ItemInfo dbtItem = mdyInfo.GetBebtItemDirect(i);
                ItemInfo crdtItem = mdyInfo.GetCerditItemDirect(i);
                // Unlike the delete loop, this loop dereferences both sides without a null check,
                // so every pair in mdyInfo must have both items set; a negative key (-1 from
                // GetAmountMdyItemInfo when ITEM_VALUE_KEY is null) means the period has no amount
                // row for that item yet.
                if (dbtItem.ItemValueKey < 0)
                {
                    // The key is written back into the item, so after the save the caller's
                    // mdyInfo carries the registered key, and a later save of the same data takes
                    // the update path.
                    dbtItem.ItemValueKey = RegDmyItem(mdyInfo.ProjectName, dbtItem);
                }
                if (crdtItem.ItemValueKey < 0)
                {
                    crdtItem.ItemValueKey = RegDmyItem(mdyInfo.ProjectName, crdtItem);
                }
                // If registration still gives no key, the method returns false and stops at this
                // pair; pairs later in the list are not processed.
                if (dbtItem.ItemValueKey < 0 || crdtItem.ItemValueKey < 0)
                {
                    ret = false;
                    break;
                }

                // 参照番号・説明・修正額は借方側が保持する
                List<SqlParam> pList = new List<SqlParam>();
                pList.Add(new SqlParam("CRDI_KEY", crdtItem.ItemValueKey.ToString(), "N", true));
                pList.Add(new SqlParam("DBT_KEY", dbtItem.ItemValueKey.ToString(), "N", true));
                // The credit side's ItemValue, Comment, Comment2 and RefNo are not sent;
                // GetProjectMdyInfo copies the stored values back onto both sides when reading.
                pList.Add(new SqlParam("MDY_VAL", dbtItem.ItemValue.ToString(), "N", true));
                // A null comment is stored as an empty string.
                pList.Add(new SqlParam("DESC1", dbtItem.Comment ?? "", "S", false));
                pList.Add(new SqlParam("DESC2", dbtItem.Comment2 ?? "", "S", false));
                pList.Add(new SqlParam("REF_NO", dbtItem.RefNo.ToString(), "N", true));

                // The update is tried first with the same parameter list. For a new pair it
                // affects 0 rows, so the same list is then used for the insert.
                int insCnt = ssDao.ExecUpdate("upd_amount_mdy_item", pList);
                if (insCnt == 0)
                {
                    ssDao.ExecUpdate("insert_amount_mdy_item", pList);
                }
            }
            return ret;
        }

        /// <summary>
        /// 科目をプロジェクトの期に金額0で登録し、表示順が無ければ追加して、登録した金額行のキーを返す。
        /// 取得できない場合は -1。
        /// </summary>
        private long RegDmyItem(string pjName, ItemInfo item)
        {
            AccountItemDao aDao = (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));

            int projKey = -1;
            aDao.GetProjectKey(pjName, out projKey);

            // The item is registered for its own PeriodFrom to PeriodTo range with amount 0, so
            // the row only makes a key available and adds no amount.
            aDao.RegisterAccountItem(projKey, item.PeriodFrom, item.PeriodTo, item.ItemCd, item.SubCd, 0, "1", AccountItemDao.REG_TYPE.AUTO);

            // 投影勘定科目がない場合、表示順を当年度表示順で追加しておく
            AccountItemSeqDao seqDao = (AccountItemSeqDao)CreateDaoInstance(typeof(AccountItemSeqDao));
            int seqNo = seqDao.GetProjItemSeq(projKey, item.ItemCd, item.SubCd);
            if (seqNo < 0)
            {
                seqNo = seqDao.GetItemSeq(projKey, item.ItemCd, item.SubCd);
                // UserName must not be null here, because its Length is read before ItemName is
                // used as the fallback for an empty user name.
                string visualItemName = item.UserName;
                if (visualItemName.Length == 0)
                {
                    visualItemName = item.ItemName;
                }
                aDao.RegisterItemSeq(projKey, item.ItemCd, item.SubCd, seqNo, visualItemName);
            }

            // 登録後のキーを再取得する
            ItemInfo regItem = GetAmountMdyItemInfo(pjName, item.PeriodTo, item);
            return regItem.ItemValueKey;
        }

        /// <summary>
        /// プロジェクトの期の修正仕訳を取得する。行が無ければ空の修正データ。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">会計期（終了年月）</param>
        /// <returns>修正データ</returns>
        public AmountMdyInfo GetProjectMdyInfo(string pjName, string period)
        {
            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> pList = new List<SqlParam>();
            pList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            pList.Add(new SqlParam("PERIOD_TO", period, "S", true));
            // Each row holds one pair: the item columns are prefixed DBT_ and CRDT_, and the
            // entry's shared columns (REF_NO, DESC1, DESC2, MDY_VAL) have no prefix.
            DataTable dt = ssDao.ExecSelect("get_project_mdy_item_list", pList);

            AmountMdyInfo ret = new AmountMdyInfo(pjName);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                ItemInfo dbtItem = ReadItem(row, "DBT_");
                ItemInfo crdtItem = ReadItem(row, "CRDT_");
                // The key columns are read with Convert.ToInt32, which throws on DBNull, so the
                // query must return non-null keys. The credit key column is named CRDI_, the same
                // as the parameter in SaveData.
                dbtItem.ItemValueKey = Convert.ToInt32(row["DBT_ITEM_VALUE_KEY"]);
                crdtItem.ItemValueKey = Convert.ToInt32(row["CRDI_ITEM_VALUE_KEY"]);

                // 仕訳の共通情報は借方・貸方の両方に持たせる
                ItemInfo[] pair = { dbtItem, crdtItem };
                foreach (ItemInfo item in pair)
                {
                    // A null REF_NO or MDY_VAL becomes 0, and a null DESC column becomes ""
                    // because DBNull.ToString() returns an empty string.
                    item.RefNo = row["REF_NO"] is DBNull ? 0 : Convert.ToInt32(row["REF_NO"]);
                    item.Comment = row["DESC1"].ToString();
                    item.Comment2 = row["DESC2"].ToString();
                    item.ItemValue = row["MDY_VAL"] is DBNull ? 0 : Convert.ToDouble(row["MDY_VAL"]);
                }
                // Pairs are grouped under the debit item's PeriodTo.
                ret.AddRecombineInfo(dbtItem.PeriodTo, dbtItem, crdtItem);
            }
            return ret;
        }

        /// <summary>
        /// 修正入力用の科目情報を返す。修正額は0、元の金額は ItemOrgVal。
        /// 期に金額行がなければキーは -1、科目が無ければ空の科目情報。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">会計期（終了年月）</param>
        /// <param name="basicItemInfo">科目（ItemCd, SubCd）</param>
        /// <returns>科目情報</returns>
        public ItemInfo GetAmountMdyItemInfo(string pjName, string period, ItemInfo basicItemInfo)
        {
            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> pList = new List<SqlParam>();
            pList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            pList.Add(new SqlParam("PERIOD_TO", period, "S", true));
            pList.Add(new SqlParam("ITEM_CD", basicItemInfo.ItemCd, "S", false));
            pList.Add(new SqlParam("SUB_CD", basicItemInfo.SubCd, "S", false));
            DataTable dt = ssDao.ExecSelect("get_amount_mdy_item", pList);

            ItemInfo ret = new ItemInfo();
            // Only the first row is used if the query returns several. With no row, the result is
            // a plain new ItemInfo with empty codes.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                ret = ReadItem(row, "");
                // A null ITEM_VALUE_KEY becomes -1, which makes SaveData call RegDmyItem for that
                // side.
                ret.ItemValueKey = row["ITEM_VALUE_KEY"] is DBNull ? -1 : Convert.ToInt32(row["ITEM_VALUE_KEY"]);
                ret.ItemValue = 0;
            }
            return ret;
        }

        /// <summary>
        /// 行から科目情報を読む（列名は接頭辞 + ITEM_CD 等）
        /// </summary>
        private ItemInfo ReadItem(DataRow row, string prefix)
        {
            // The prefix is "" for the single-item query and "DBT_" or "CRDT_" for the pair query.
            // A column that is missing from the row makes the DataRow indexer throw
            // ArgumentException, and null text columns become "".
            ItemInfo item = new ItemInfo();
            item.ItemCd = row[prefix + "ITEM_CD"].ToString();
            item.SubCd = row[prefix + "ITEM_SUB_CD"].ToString();
            item.ItemName = row[prefix + "ITEM_NM"].ToString();
            item.PeriodFrom = row[prefix + "PERIOD_FROM"].ToString();
            item.PeriodTo = row[prefix + "PERIOD_TO"].ToString();
            item.ItemOrgVal = row[prefix + "ITEM_VAL"] is DBNull ? 0 : Convert.ToDouble(row[prefix + "ITEM_VAL"]);
            item.AnalyItemClsCd = row[prefix + "ANALY_ITEM_CD"].ToString();
            item.AnalyItemClsName = row[prefix + "ANALY_ITEM_NM"].ToString();
            item.DebitCreditCd = row[prefix + "DEBIT_CREDIT_CD"].ToString();
            item.DebitCreditCdName = row[prefix + "DEBIT_CREDIT_NM"].ToString();
            item.ClsCd = row[prefix + "VAL_CLS_CD"].ToString();
            item.ClsName = row[prefix + "VAL_CLS_NAME"].ToString();
            return item;
        }
    }
}
