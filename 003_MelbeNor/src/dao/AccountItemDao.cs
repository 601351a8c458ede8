/*
 * Reads and writes account item, fiscal period and output order records through named queries run
 * by the inherited BaseDao helpers. Each call builds its own fresh list of SqlParam values. Writes
 * use an update-then-insert pattern: the update runs first, and an insert with the same parameter
 * list runs only when the update touched no rows, unless REG_TYPE forces one path. Reads turn
 * DataTable rows into ItemInfo objects, either collected into a PeriodsData built for the project
 * name or into flat lists and maps deduplicated by item code and sub code. DeletePeriod chains
 * several delete queries per item and finishes each item with DeleteAccountItem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using SOLDEVIA.Dao;
using SOLDEVIA.Dto;
using SOLDEVIA.Util;

using MelbeNor.beans;

namespace MelbeNor.dao
{
    /// <summary>
    /// No fields are declared here, so the only state in any call is its local parameter list and
    /// the query result.
    /// </summary>
    class AccountItemDao : BaseDao
    {
        /// <summary>
        /// 勘定科目情報を削除します
        /// </summary>
        /// <param name="pjKey">プロジェクトキー</param>
        /// <param name="period">会計年度To</param>
        /// <param name="itemCd">勘定科目コード</param>
        /// <param name="subCd">勘定科目補助コード</param>
        public void DeleteAccountItem(int pjKey,string period, string itemCd, string subCd)
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            // Only the period end is sent, not the start, so the delete is identified by project
            // key, period end, item code and sub code.
            psLst.Add(new SqlParam("PROJ_KEY", pjKey.ToString(), "N",true));
            psLst.Add(new SqlParam("PERIOD", period, "S", true));
            psLst.Add(new SqlParam("ITEM_CD", itemCd, "S", true));
            psLst.Add(new SqlParam("SUB_CD", subCd, "S", true));

            base.ExecuteDelete("del_account_item", psLst);
        }

        /// <summary>
        /// プロジェクトキーを取得します
        /// </summary>
        /// <param name="pjName">プロジェクト名称</param>
        /// <param name="pjKey">プロジェクトキー</param>
        /// <returns>取得結果</returns>
        public bool GetProjectKey(string pjName, out int pjKey)
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            DataTable dt;
            psLst.Add(new SqlParam("PROJECT_NAME", pjName, "S", true));

            // The cast assumes the query result is a DataTable, and any other result type throws
            // InvalidCastException.
            dt = (DataTable)base.ExecuteQuery("get_project_key", psLst);
            // pjKey is set to -1 before the row check, so the out value is -1 whenever false is
            // returned, for example for an unknown project name.
            pjKey = -1;
            bool ret = false;
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // If several rows match the name, only the first is read, and the cast throws if
                // PJ_KEY is DBNull or not an Int32.
                pjKey = (int)row["PJ_KEY"];
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 会計年度を登録します
        /// </summary>
        /// <param name="pjKey">プロジェクトキー</param>
        /// <param name="periodFrom">会計年度From</param>
        /// <param name="periodTo">会計年度To</param>
        /// <param name="taxRate">税率</param>
        /// <returns>更新件数</returns>
        /// <remarks>該当データが存在しない場合は、新規登録を実施します</remarks>
        public int RegisterPeriod(int pjKey, string periodFrom, string periodTo, double taxRate )
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            psLst.Add(new SqlParam("PROJ_KEY", pjKey.ToString(), "N",true));
            psLst.Add(new SqlParam("PERIOD_FROM", periodFrom, "S",true));
            psLst.Add(new SqlParam("PERIOD_TO", periodTo, "S",true));
            // taxRate.ToString() formats with the current culture, so the decimal separator in the
            // sent text follows the machine settings.
            psLst.Add(new SqlParam("TAX_RATE", taxRate.ToString(), "N",true));

            // Example: with no row yet for this project and period, the update returns 0, the
            // insert runs with the same four parameters, and its count is returned. With an
            // existing row, the update count is returned and no insert runs.
            int ret = base.ExecuteUpdate("upd_period", psLst);
            //更新件数が０の場合、新規登録を実施
            if ( ret == 0 )
            {
                ret = base.ExecuteInsert("ins_period", psLst);
            }
            return ret;
        }


        /// <summary>
        /// 会計年度を削除します
        /// </summary>
        /// <param name="pjKey">プロジェクトキー</param>
        /// <param name="delItems">削除対象の情報リスト</param>
        public void DeletePeriod(int pjKey, PeriodItems delItems)
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            // psLst carries only the item value key for the *_by_key queries, and psLstC carries
            // project, period range, item code and sub code for the *_by_cd queries. Both are
            // cleared and refilled for each item.
            List<SqlParam> psLstC = new List<SqlParam>();

            // An empty code list means the loop body never runs and no query is executed.
            List<string> itemCodeLst = delItems.ListItemCode();

            //各勘定科目コードの値を更新
            for (int i = 0; i < itemCodeLst.Count; i++)
            {
                // For each item, dependent records are removed first by value key and by codes.
                // The account item row itself is deleted last through DeleteAccountItem, which
                // receives only PeriodTo from delItems.
                ItemInfo itemInfo = delItems.GetAccountItem(itemCodeLst[i]);
                //----------------------------------------------
                //良コン情報削除（編集実績）
                psLst.Clear();
                // This key is set once per item and reused by the four key-based queries, so they
                // all target the same ItemValueKey.
                psLst.Add(new SqlParam("KEY", itemInfo.ItemValueKey.ToString(), "N", true));
                base.ExecuteUpdate("del_recmb_by_key", psLst);
                psLstC.Clear();
                psLstC.Add(new SqlParam("PJ_KEY", pjKey.ToString(), "N", true));
                psLstC.Add(new SqlParam("PERIOD_FROM", delItems.PeriodFrom, "S", true));
                psLstC.Add(new SqlParam("PERIOD_TO", delItems.PeriodTo, "S", true));
                psLstC.Add(new SqlParam("ITEM_CD", itemInfo.ItemCd, "S", true));
                psLstC.Add(new SqlParam("SUB_CD", itemInfo.SubCd, "S", true));
                // These delete queries go through ExecuteUpdate, and their row counts are
                // discarded.
                base.ExecuteUpdate("del_recmb_by_cd", psLstC);

                //良コン情報削除（変固実績）
                base.ExecuteUpdate("del_fix_var_by_key", psLst);
                base.ExecuteUpdate("del_fix_var_by_cd", psLstC);

                //調整情報、の調整情報（見直実績）削除
                base.ExecuteUpdate("del_mdy_by_key", psLst);

                //個別損益情報等削除（見直実績）
                base.ExecuteUpdate("del_adj_by_key", psLst);

                //勘定科目情報削除
                DeleteAccountItem(pjKey, delItems.PeriodTo, itemInfo.ItemCd,itemInfo.SubCd );
            }

        }

        /// <summary>
        /// 入力済み情報を保存します
        /// </summary>
        /// <param name="createdByPg">データ作成プログラム</param>
        /// <param name="regType">登録区分</param>
        /// <returns>更新件数</returns>
        public int RegisterAccountItem(int pjKey, string periodFrom, string periodTo, string itemCd, string subCd, double val,string createdByPg = "2", REG_TYPE regType = REG_TYPE.AUTO )
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            // All seven parameters are shared by the update and the insert. createdByPg defaults
            // to "2", the same value the read methods substitute when CRT_BY_PG is DBNull.
            psLst.Add(new SqlParam("PROJ_KEY", pjKey.ToString(), "N", true));
            psLst.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            psLst.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));
            psLst.Add(new SqlParam("ITEM_CD", itemCd, "S", true));
            psLst.Add(new SqlParam("SUB_CD", subCd, "S", true));
            psLst.Add(new SqlParam("VALUE", val.ToString(), "N", true));
            psLst.Add(new SqlParam("CRT_BY_PG", createdByPg, "S", true));

            // AUTO runs the update and falls back to the insert only when it returns 0. UPDATE
            // runs the update alone and returns 0 if nothing matched. INSERT skips the update, so
            // cnt stays 0 until the insert sets it.
            int cnt = 0;
            if (regType == REG_TYPE.AUTO || regType == REG_TYPE.UPDATE)
            {
                cnt = base.ExecuteUpdate("upd_account_item", psLst);

            }
            //更新件数が０の場合、新規登録を実施
            if ( ( regType == REG_TYPE.AUTO  &&  cnt == 0 ) || regType == REG_TYPE.INSERT)
            {
                cnt = base.ExecuteInsert("ins_account_item", psLst);
            }
            return cnt;

        }

        /// <summary>
        /// 勘定科目の出力順を登録する
        /// </summary>
        /// <param name="pjKey">プロジェクトKey</param>
        /// <param name="itemCd">勘定科目コード</param>
        /// <param name="subCd">勘定科目補助コード</param>
        /// <param name="seq">出力順</param>
        /// <param name="userName">ユーザー名称</param>
        public void RegisterItemSeq(int pjKey, string itemCd, string subCd, int seq, string userName)
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            psLst.Add(new SqlParam("PROJ_KEY", pjKey.ToString(), "N", true));
            psLst.Add(new SqlParam("ITEM_CD", itemCd, "S", true));
            psLst.Add(new SqlParam("SUB_CD", subCd, "S", true));
            psLst.Add(new SqlParam("REG_SEQ", seq.ToString(), "N", true));
            psLst.Add(new SqlParam("ITEM_USER_NAME", userName, "S", false));

            // The update and insert counts are not returned, so callers cannot tell which path ran
            // or whether anything was written.
            int isCount = base.ExecuteUpdate("upd_item_reg_seq", psLst);
            if (isCount == 0){
                isCount = base.ExecuteInsert("insert_item_reg_seq", psLst);
            }         
        }

        /// <summary>
        /// 指定プロジェクトの勘定科目を取得する（存在しない票戸も含めた、２年分）
        /// </summary>
        /// <param name="pjName">プロジェクト名称</param>
        /// <returns>勘定科目情報リスト</returns>
        public PeriodsData GetRegisteredCodes(string pjName)
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            // Uses the same get_period_data query as GetPeriodsData and GetProjectItems, but sends
            // only the project name and no period bounds.
            psLst.Add(new SqlParam("PROJ_NAME", pjName, "S", true));

            DataTable dt = (DataTable)base.ExecuteQuery("get_period_data", psLst);

            PeriodsData periodsData = new PeriodsData(pjName);
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                //結果取得
                DataRow rec = dt.Rows[row];
                ItemInfo item = new ItemInfo();

                item.PeriodTo = (string)rec["PERIOD_TO"];
                item.PeriodFrom = (string)rec["PERIOD_FROM"];
                // taxRate stays 0, so SetTaxRate receives 0 for every period. Together with
                // ItemValue forced to 0, only codes, names, periods and value keys come from the
                // row.
                double taxRate = 0;
                item.ItemCd = (string)rec["ITEM_CD"];
                item.SubCd = (string)rec["ITEM_SUB_CD"];
                //・勘定科目金額　の該当科目を「0」補填する
                item.ItemValue = 0;
                item.ItemName = (string)rec["ITEM_NM"];
                item.ItemValueKey = (int)rec["ITEM_VALUE_KEY"];

                // Both calls happen once per row, so a period that appears on several rows is
                // passed to SetTaxRate several times.
                periodsData.SetTaxRate(item.PeriodFrom, item.PeriodTo, taxRate);
                periodsData.AddAccountItem(item);

            }
            return periodsData;
        }

        /// <summary>
        /// Builds a flat list with one ItemInfo per item code and sub code pair from the
        /// get_period_data rows, carrying amount, name, output order and creator but no period or
        /// value key.
        /// </summary>
        public List<ItemInfo> GetProjectItems(string pjName)
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            psLst.Add(new SqlParam("PROJ_NAME", pjName, "S", true));

            List<ItemInfo> itemList = new List<ItemInfo>();
            // Duplicate rows are dropped by item code plus sub code, and the first row returned
            // wins. Different sub codes under the same item code stay as separate entries.
            Dictionary<string, string> checkMap = new Dictionary<string, string>();

            DataTable dt = (DataTable)base.ExecuteQuery("get_period_data", psLst);
            //勘定科目ごとに集計
            for(int row = 0 ; row < dt.Rows.Count ; row++ ){
                //結果取得
                DataRow rec = dt.Rows[row];
                ItemInfo item = new ItemInfo();

                item.ItemCd = (string)rec["ITEM_CD"];
                item.SubCd = (string)rec["ITEM_SUB_CD"];
                // Unlike GetRegisteredCodes, the stored ITEM_VAL is read here, and a DBNull in
                // ITEM_VAL, ITEM_CD, ITEM_SUB_CD or ITEM_NM throws InvalidCastException.
                item.ItemValue = (double)rec["ITEM_VAL"];
                item.ItemName = (string)rec["ITEM_NM"];
                // A DBNull REG_SEQ becomes ExportSeq 0 and a DBNull CRT_BY_PG becomes "2", the
                // same defaults GetPeriodsData applies.
                if ( rec["REG_SEQ"] is System.DBNull ){
                    item.ExportSeq = 0;
                } else{
                    item.ExportSeq =  (int)rec["REG_SEQ"];
                }
                if (rec["CRT_BY_PG"] is System.DBNull)
                {
                    item.CreatedByProgram  = "2";
                }
                else
                {
                    item.CreatedByProgram = (string)rec["CRT_BY_PG"];
                }
                
                // Example: item "5110" with sub "01" gives the key "5110/01", and a later row with
                // the same pair is skipped even if its amount differs.
                string checkKey = item.ItemCd + "/" + item.SubCd;
                if ( !checkMap.ContainsKey( checkKey) ){
                    itemList.Add(item);
                    checkMap.Add(checkKey, checkKey);
                }
            }
            return itemList;
        }

        /// <summary>
        /// 勘定科目と費目の対応表を取得します
        /// </summary>
        /// <returns>対応情報リスト</returns>
        public Dictionary<string, ItemRelInfo> GetItemRelateMap()
        {
            //勘定科目から費目への逆引きマップ作成
            Dictionary<string, ItemRelInfo> itemRelateMap = new Dictionary<string, ItemRelInfo>();
            //Query
            List<SqlParam> psLst = new List<SqlParam>();

            // The parameter list is empty, so the query receives no filter from this method.
            DataTable dt = (DataTable)base.ExecuteQuery("get_item_rel_info", psLst);

            //対象データが存在する場合
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                DataRow rec = dt.Rows[row];
                // Every key gets the fixed suffix "/00", so ITEM_CD "5110" becomes "5110/00". This
                // matches the code/sub shape built in GetProjectItems, so lookups only hit pairs
                // with sub code "00". ItemCd on the stored entry keeps the suffix too.
                string itemCd = (string)rec["ITEM_CD"] + "/00";

                // For a repeated item code, only the names from the first row returned are kept.
                if ( !itemRelateMap.ContainsKey(itemCd ) )
                {
                    ItemRelInfo itemRelInfo = new ItemRelInfo();
                    itemRelInfo.StandardItemName = (string)rec["STD_ITEM_NAME"];
                    itemRelInfo.BasicAnalyName = (string)rec["ANALY_ITEM_NAME"];
                    itemRelInfo.ItemCd = itemCd;
                    itemRelInfo.ItemName = (string)rec["ITEM_NM"];

                    itemRelateMap.Add(itemCd, itemRelInfo );
                }
            }

            return itemRelateMap;
        }


        /// <summary>
        /// 指定プロジェクトの会計年度別　勘定科目のリストデータを取得します　（会計年度を２つ指定した場合）
        /// </summary>
        /// <param name="projName">プロジェクト名称</param>
        /// <param name="fromPeriod">開始の会計年度（指定しない場合nullを指定）</param>
        /// <param name="toPeriod">終了の会計年度（指定しない場合nullを指定）</param>
        /// <returns>リスト情報</returns>
        public PeriodsData GetPeriodsData(string projName, string fromPeriod, string toPeriod)
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            psLst.Add(new SqlParam("PROJ_NAME", projName, "S", true));
            // A period is sent only when it is non-null and not blank after Trim, so "  " is
            // treated like null. The value itself is sent untrimmed.
            if (fromPeriod != null &&  fromPeriod.Trim().Length > 0)
            {
                psLst.Add(new SqlParam("FROM_PERIOD", fromPeriod, "S", true));
            }
            if (toPeriod != null && toPeriod.Trim().Length > 0)
            {
                psLst.Add(new SqlParam("TO_PERIOD", toPeriod, "S", true));
            }
            DataTable dt = (DataTable)base.ExecuteQuery("get_period_data", psLst);

            PeriodsData periodsData = new PeriodsData(projName);
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                //結果取得
                DataRow rec = dt.Rows[row];
                ItemInfo item = new ItemInfo();

                item.PeriodTo = (string)rec["PERIOD_TO"];
                item.PeriodFrom = (string)rec["PERIOD_FROM"];
                // TAX_RATE, ITEM_VAL and ITEM_VALUE_KEY are cast directly, so a DBNull in any of
                // them throws InvalidCastException. Only REG_SEQ and CRT_BY_PG have fallbacks.
                double taxRate = (double)rec["TAX_RATE"];
                item.ItemCd = (string)rec["ITEM_CD"];
                item.SubCd = (string)rec["ITEM_SUB_CD"];
                item.ItemValue = (double)rec["ITEM_VAL"];
                item.ItemName = (string)rec["ITEM_NM"];
                item.ItemValueKey = (int)rec["ITEM_VALUE_KEY"];

                if (rec["REG_SEQ"] is System.DBNull)
                {
                    item.ExportSeq = 0;
                }
                else
                {
                    item.ExportSeq = (int)rec["REG_SEQ"];
                }
                if (rec["CRT_BY_PG"] is System.DBNull)
                {
                    item.CreatedByProgram = "2";
                }
                else
                {
                    item.CreatedByProgram = (string)rec["CRT_BY_PG"];
                }



                // Each row supplies its own tax rate to SetTaxRate before the item is added.
                periodsData.SetTaxRate(item.PeriodFrom, item.PeriodTo, taxRate);
                periodsData.AddAccountItem(item);

            }
            return periodsData;
        }

        /// <summary>
        /// 指定プロジェクトの会計年度別　勘定科目情報　（指定科目のみ）を取得します
        /// </summary>
        /// <param name="pjName">プロジェクト名称</param>
        /// <param name="period">会計年度To</param>
        /// <param name="itemCd">勘定科目コード</param>
        /// <param name="subCd">勘定科目補助コード</param>
        /// <returns>指定科目情報</returns>
        public ItemInfo GetRecombineSrcItem( string pjName, string period, string itemCd, string subCd )
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            psLst.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            psLst.Add(new SqlParam("PERIOD_TO", period, "S", true));
            psLst.Add(new SqlParam("ITEM_CD", itemCd, "S", true));
            psLst.Add(new SqlParam("SUB_CD", subCd, "S", true));

            DataTable dt = (DataTable)base.ExecuteQuery("get_recombine_src_item", psLst);

            // When no row matches, a new ItemInfo with default field values is returned, so a
            // missing item is not signalled by null.
            ItemInfo retInfo = new ItemInfo();
            //対象データが存在する場合
            if (dt.Rows.Count > 0)
            {
                DataRow rec = dt.Rows[0];

                retInfo.ItemCd = (string)rec["ITEM_CD"];
                // SubCd is copied from the argument rather than read from the row.
                retInfo.SubCd = subCd;
                retInfo.ItemName = (string)rec["ITEM_NM"];
                // The modified amount wins when present: ITEM_VAL 1000 with ITEM_MDY_VAL 800 gives
                // ItemValue 800, and ItemOrgVal then also holds 800. With ITEM_MDY_VAL DBNull,
                // both hold 1000.
                if ( rec["ITEM_MDY_VAL"] is System.DBNull ){
                    retInfo.ItemValue = (double)rec["ITEM_VAL"];
                }else{
                    retInfo.ItemValue = (double)rec["ITEM_MDY_VAL"];
                }

                retInfo.ItemOrgVal = retInfo.ItemValue;
                retInfo.AnalyItemClsCd = (string)rec["ANALY_ITEM_CD"];
                retInfo.AnalyItemClsName = (string)rec["ANALY_ITEM_NAME"];
                retInfo.DebitCreditCd = (string)rec["DEBIT_CREDIT_CD"];
                retInfo.DebitCreditCdName = (string)rec["DEBIT_CREDIT_NAME"];
                retInfo.ClsCd = (string)rec["VAL_CLS_CD"];
                retInfo.ClsName = (string)rec["VAL_CLS_NAME"];
                retInfo.ItemValueKey = (int)rec["ITEM_VALUE_KEY"];

            }
            return retInfo;
        }

        /// <summary>
        /// Reads one row from get_recombine_dest_item keyed by project name, period end, and the
        /// codes of both srcItem and destItem. Only their ItemCd and SubCd are used. Like the
        /// source lookup, it returns a default ItemInfo when no row comes back.
        /// </summary>
        public ItemInfo GetRecombineDestItem(string pjName, string period, ItemInfo srcItem, ItemInfo destItem)
        {
            //Query
            List<SqlParam> psLst = new List<SqlParam>();
            psLst.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            psLst.Add(new SqlParam("PERIOD_TO", period, "S", true));
            psLst.Add(new SqlParam("SRC_ITEM_CD", srcItem.ItemCd, "S", true));
            psLst.Add(new SqlParam("SRC_ITEM_SUB_CD", srcItem.SubCd, "S", true));
            psLst.Add(new SqlParam("DEST_ITEM_CD", destItem.ItemCd, "S", true));
            psLst.Add(new SqlParam("DEST_ITEM_SUB_CD", destItem.SubCd, "S", true));
            
            DataTable dt = (DataTable)base.ExecuteQuery("get_recombine_dest_item", psLst);

            ItemInfo retInfo = new ItemInfo();
            //対象データが存在する場合
            if (dt.Rows.Count > 0)
            {
                DataRow rec = dt.Rows[0];

                retInfo.ItemCd = (string)rec["ITEM_CD"];
                retInfo.SubCd = destItem.SubCd;
                retInfo.ItemName = (string)rec["ITEM_NM"];
                // A DBNull amount becomes 0 here, whereas the source lookup falls back from the
                // modified value to ITEM_VAL. ItemOrgVal and ItemValueKey are left unset on this
                // path.
                if (rec["ITEM_VAL"] is System.DBNull)
                {
                    retInfo.ItemValue = 0;
                }
                else
                {
                    retInfo.ItemValue = (double)rec["ITEM_VAL"];
                }
                retInfo.AnalyItemClsCd = (string)rec["ANALY_ITEM_CD"];
                retInfo.AnalyItemClsName = (string)rec["ANALY_ITEM_NAME"];
                retInfo.DebitCreditCd = (string)rec["DEBIT_CREDIT_CD"];
                retInfo.DebitCreditCdName = (string)rec["DEBIT_CREDIT_NAME"];
                retInfo.ClsCd = (string)rec["VAL_CLS_CD"];
                retInfo.ClsName = (string)rec["VAL_CLS_NAME"];

            }
            return retInfo;
        }

        /// <summary>
        /// データ登録区分
        /// </summary>
        /// <remarks>
        /// AUTO	登録ボタンを押した場合のデフォルト値。勘定科目金額が存在した場合は「UPDATE」購読一切「INSERT」で動作する.
        /// INSERT	「1_3入力」起動時のみ使用。既存情報を考慮せず無条件 insert を行う
        /// UPDATE	「1_3入力」起動時のみ使用。既存情報を考慮せず無条件 update を行う	
        /// </remarks>
        public enum REG_TYPE
        {
            /// <summary>
            /// AUTO is the default for RegisterAccountItem, and the effect of each value is decided
            /// by the two conditions in that method.
            /// </summary>
            AUTO,
            INSERT,
            UPDATE
        }

    }
}
