/*
 * Builds the figures behind the A4 reports. Each Get method fills a SqlParam list with the project
 * name, the period range and single-quoted, comma-joined code lists, then runs a named query
 * through SimpleSqlExecDao. It turns each row into an ItemInfo whose sign is flipped by
 * debit/credit comparisons before adding it to a PeriodsDescData or PeriodsData. CalAdj and
 * GetAfterAdjData combine a before-adjustment set with an adjustment set, matching items by period
 * and code. GetA4_1_2BasicData splits one query into base values and modification values, using
 * two dictionaries so that each source value and each modification key is counted once over the
 * whole result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using MelbeNor.dao;
using MelbeNor.constant;
using SOLDEVIA.Util;
using SOLDEVIA.Dto;
using SOLDEVIA.Dao;

using MelbeNor.mitenix;
using MelbeNor.beans;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// CreateDaoInstance, CODE_DEBIT and CODE_CREDIT are not declared here and come from
    /// BaseReportMitenix; no DAO is kept in a field, so each query method creates its own.
    /// </summary>
    class ReptA4Mitenix : BaseReportMitenix
    {
        // 修正増加額計算
        //前第３：対象の品目キーが存在する場合は加算し、存在しない場合は前第３の値をそのまま使用
        public PeriodsData CalAdj(PeriodsData beforeAdj, PeriodsData adj)
        {
            //修正後
            PeriodsData AfterAdjSrc = new PeriodsData(beforeAdj.ProjectName);

            //修正前に存在する期間を取得し、修正後に同じ期間のデータを入れる
            List<string> beforeAdjPeriodList = beforeAdj.GetPeriodList();
            // Every pair of a period and a code taken from beforeAdj is tried; pairs for which
            // Find returns null are skipped, so adj entries whose period and code pair is not in
            // beforeAdj never reach the result.
            List<string> beforeAdjItemCdList = beforeAdj.GetCodeList();


            for (int i = 0; i < beforeAdjPeriodList.Count; i++)
            {
                for (int j = 0; j < beforeAdjItemCdList.Count; j++)
                {
                    //修正前
                    ItemInfo beforeAdjItem = beforeAdj.Find(beforeAdjPeriodList[i], beforeAdjItemCdList[j]);

                    //修正増加額を抽出する際に同じ期間が同じアイテムがあるか探す
                    if (beforeAdjItem != null)
                    {
                        //修正後の同じ期間が同じアイテムがあったら探す
                        //修正増加額
                        ItemInfo AdjItem = adj.Find(beforeAdjPeriodList[i], beforeAdjItemCdList[j]);

                        //そのpkが存在している場合は加算する
                        if (AdjItem != null)
                        {
                            // The addition changes the object Find returned rather than a new copy
                            // (GetAfterAdjData copies first); example: a before value of 100 with
                            // an adjustment of 30 becomes 130.
                            beforeAdjItem.ItemValue += AdjItem.ItemValue;
                        }

                        // Items without a matching adjustment are still passed on with their
                        // unchanged value.
                        AfterAdjSrc.SumAccountItem(beforeAdjItem);
                    }
                }
            }

            //修正後を返す
            return AfterAdjSrc;
        }


        /// <summary>
        /// 根拠データ増加額の取得
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="periodFrom">集計期間自</param>
        /// <param name="periodTo">集計期間至</param>
        /// <param name="ele5CdList">メイン科目リスト</param>
        /// <param name="valCdList">主要価値Cdリスト</param>
        /// <param name="sqlId">SQLID</param>
        /// <returns>品目別金額情報</returns>
        public PeriodsDescData GetA4_1_1_AdjData(string pjName, string periodFrom, string periodTo, List<string> ele5CdList, List<string> valCdList, string sqlId)
        {
            // 簡易SQL実行DAOの取得
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            // The three leading parameters are the same in every query method here; the code lists
            // after them are built as quoted literal text rather than as single values.
            List<SqlParam> sqlList = new List<SqlParam>();
            //プロジェクト名
            sqlList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            // 集計期間自
            sqlList.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            // 集計期間至
            sqlList.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));

            // ELE5項目CDカンマ区切文字列生成
            string cds = "'" + EscapeSqlValue(ele5CdList[0]) + "'";
            // Joins the codes as quoted literals: ["A", "B'C"] becomes 'A','B''C'. Index 0 is read
            // before the loop, so an empty list throws ArgumentOutOfRangeException and a null list
            // throws NullReferenceException before the query runs.
            for (int i = 1; i < ele5CdList.Count; i++)
            {
                cds = cds + ",'" + EscapeSqlValue(ele5CdList[i]) + "'";
            }
            // ELE5項目CD
            sqlList.Add(new SqlParam("ELE5_CD_LIST", cds, "N", true));

            // 取得した主要品目マスタの項目CD群をカンマ区切で1つの文字列にして取得
            string valCds = "'" + EscapeSqlValue(valCdList[0]) + "'";
            for (int i = 1; i < valCdList.Count; i++)
            {
                valCds = valCds + ",'" + EscapeSqlValue(valCdList[i]) + "'";
            }
            // 主要項目CDリスト
            sqlList.Add(new SqlParam("VAL_CD_LIST", valCds, "N", true));

            // 品目別金額情報の取得
            // 最終消費目的別品目別地域別取得に項目を追加
            DataTable table = dao.ExecSelect(sqlId, sqlList);

            // デビット金額を計算する
            // 額は貸借の上で保持する
            PeriodsDescData pd = new PeriodsDescData(pjName);
            //最終取得結果
            for (int i = 0; i < table.Rows.Count; i++)
            {
                //1レコードの取得
                DataRow row = (DataRow)table.Rows[i];

                // Each column is cast directly, so a DBNull or a value of another type (REF_NO
                // must arrive as short, ADJ_VAL as double) throws InvalidCastException and aborts
                // the whole read.
                ItemInfo item = new ItemInfo();
                item.PeriodFrom = (string)row["PERIOD_FROM"];
                item.PeriodTo = (string)row["PERIOD_TO"];
                item.ItemCd = (string)row["ITEM_CD"];
                item.SubCd = (string)row["ITEM_SUB_CD"];
                item.ItemName = (string)row["ITEM_NM"];
                item.ItemValue = (double)row["ADJ_VAL"];
                item.AnalyItemClsCd = (string)row["ANALY_ITEM_CD"];
                item.AnalyItemClsName = (string)row["ANALY_NM"];
                item.Comment = (string)row["DESC1"];
                item.Comment2 = (string)row["DESC2"];
                item.RefNo = (short)row["REF_NO"];

                // Only the debit type flips the sign: with ITEM_DBT_TYPE equal to CODE_DEBIT an
                // ADJ_VAL of 500 is stored as -500, and any other type keeps 500.
                string debtCrt = (string)row["ITEM_DBT_TYPE"];

                //借方の場合は取得した後にマイナスする
                if (debtCrt.Equals(CODE_DEBIT))
                {
                    item.ItemValue *= -1;
                }
                //期間の作成
                pd.AddDescItem(item);
            }

            // Each row was passed to AddDescItem in query order; an empty result table returns a
            // PeriodsDescData with nothing added.
            return pd;
        }


        /// <summary>
        /// 根拠データ修正額の取得
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="periodFrom">集計期間自</param>
        /// <param name="periodTo">集計期間至</param>
        /// <param name="ele5CdList">メイン科目リスト</param>
        /// <param name="valCdList">主要価値Cdリスト</param>
        /// <param name="sqlId">SQLID</param>
        /// <returns>品目別金額情報</returns>
        public PeriodsDescData GetA4_1_1_MdyData(string pjName, string periodFrom, string periodTo, List<string> ele5CdList, List<string> valCdList, string sqlId)
        {
            // 簡易SQL実行DAOの取得
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            // Parameters and code lists are built exactly as in GetA4_1_1_AdjData; only the value
            // column and the sign rule differ.
            List<SqlParam> sqlList = new List<SqlParam>();
            //プロジェクト名
            sqlList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            // 集計期間自
            sqlList.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            // 集計期間至
            sqlList.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));

            // ELE5項目CDカンマ区切文字列生成
            string cds = "'" + EscapeSqlValue(ele5CdList[0]) + "'";
            // Same joining rule as above, so an empty ele5CdList or valCdList throws before the
            // query runs.
            for (int i = 1; i < ele5CdList.Count; i++)
            {
                cds = cds + ",'" + EscapeSqlValue(ele5CdList[i]) + "'";
            }
            // ELE5項目CD
            sqlList.Add(new SqlParam("ELE5_CD_LIST", cds, "N", true));

            // 取得した主要品目マスタの項目CD群をカンマ区切で1つの文字列にして取得
            string valCds = "'" + EscapeSqlValue(valCdList[0]) + "'";
            for (int i = 1; i < valCdList.Count; i++)
            {
                valCds = valCds + ",'" + EscapeSqlValue(valCdList[i]) + "'";
            }
            // 主要項目CDリスト
            sqlList.Add(new SqlParam("VAL_CD_LIST", valCds, "N", true));

            // 品目別金額情報の取得
            // 最終消費目的別品目別地域別取得に項目を追加
            DataTable table = dao.ExecSelect(sqlId, sqlList);

            // デビット金額を計算する
            // 額は貸借の上で保持する
            PeriodsDescData pd = new PeriodsDescData(pjName);
            //最終取得結果
            for (int i = 0; i < table.Rows.Count; i++)
            {
                //1レコードの取得
                DataRow row = (DataRow)table.Rows[i];

                // MDY_VAL is the value read here, with the same direct casts; ITEM_VALUE_KEY and
                // DBT_ITEM_VALUE_KEY must also arrive as int.
                ItemInfo item = new ItemInfo();
                item.PeriodFrom = (string)row["PERIOD_FROM"];
                item.PeriodTo = (string)row["PERIOD_TO"];
                item.ItemCd = (string)row["ITEM_CD"];
                item.SubCd = (string)row["ITEM_SUB_CD"];
                item.ItemName = (string)row["ITEM_NM"];
                item.ItemValue = (double)row["MDY_VAL"];
                item.AnalyItemClsCd = (string)row["ANALY_ITEM_CD"];
                item.AnalyItemClsName = (string)row["ANALY_NM"];
                item.Comment = (string)row["DESC1"];
                item.Comment2 = (string)row["DESC2"];
                item.RefNo = (short)row["REF_NO"];
                // The sign is decided by key equality, not by a type code: when ITEM_VALUE_KEY
                // equals DBT_ITEM_VALUE_KEY an MDY_VAL of 200 becomes -200, otherwise it stays
                // 200.
                int itemValue = (int)row["ITEM_VALUE_KEY"];
                int DbtItemValue = (int)row["DBT_ITEM_VALUE_KEY"];

                //借方の修正額はマイナスする
                if (itemValue == DbtItemValue)
                {
                    item.ItemValue *= -1;
                }
                //期間の作成
                pd.AddDescItem(item);
            }

            return pd;
        }


        /// <summary>
        /// 根拠データの取得
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="periodFrom">集計期間自</param>
        /// <param name="periodTo">集計期間至</param>
        /// <param name="ele5CdList">メイン科目リスト</param>
        /// <param name="valCdList">主要価値Cdリスト</param>
        /// <param name="sqlId">SQLID</param>
        /// <param name="anlyCdList">管理項目CDリスト</param>
        /// <returns>品目別金額情報</returns>
        public PeriodsDescData GetDescData(string pjName, string periodFrom, string periodTo, List<string> ele5CdList, List<string> valCdList, string sqlId, List<string> anlyCdList = null)
        {
            // 簡易SQL実行DAOの取得
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            // Same parameters as the other description queries, plus an optional ANALY_CD_LIST
            // that is added only when anlyCdList is non-null and non-empty, so the named query is
            // run both with and without it.
            List<SqlParam> sqlList = new List<SqlParam>();
            //プロジェクト名
            sqlList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            // 集計期間自
            sqlList.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            // 集計期間至
            sqlList.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));

            // ELE5項目CDカンマ区切文字列生成
            string cds = "'" + EscapeSqlValue(ele5CdList[0]) + "'";
            for (int i = 1; i < ele5CdList.Count; i++)
            {
                cds = cds + ",'" + EscapeSqlValue(ele5CdList[i]) + "'";
            }
            // ELE5項目CD
            sqlList.Add(new SqlParam("ELE5_CD_LIST", cds, "N", true));

            // 取得した主要品目マスタの項目CD群をカンマ区切で1つの文字列にして取得
            string valCds = "'" + EscapeSqlValue(valCdList[0]) + "'";
            for (int i = 1; i < valCdList.Count; i++)
            {
                valCds = valCds + ",'" + EscapeSqlValue(valCdList[i]) + "'";
            }

            //アイテムコードを指定する場合はそちらも追加する
            if (anlyCdList != null && anlyCdList.Count > 0)
            {
                string anayCds = "'" + EscapeSqlValue(anlyCdList[0]) + "'";
                for (int i = 0; i < anlyCdList.Count; i++)
                {
                    anayCds = anayCds + ",'" + EscapeSqlValue(anlyCdList[i]) + "'";
                }
                sqlList.Add(new SqlParam("ANALY_CD_LIST", anayCds, "N", true));
            }

            // 主要項目CDリスト
            sqlList.Add(new SqlParam("VAL_CD_LIST", valCds, "N", true));


            // 品目別金額情報の取得
            // 最終消費目的別品目別地域別取得に項目を追加
            DataTable table = dao.ExecSelect(sqlId, sqlList);

            // デビット金額を計算する
            // 額は貸借の上で保持する
            PeriodsDescData pd = new PeriodsDescData(pjName);
            //最終取得結果
            for (int i = 0; i < table.Rows.Count; i++)
            {
                //1レコードの取得
                DataRow row = (DataRow)table.Rows[i];

                ItemInfo item = new ItemInfo();
                item.PeriodFrom = (string)row["PERIOD_FROM"];
                item.PeriodTo = (string)row["PERIOD_TO"];
                item.ItemCd = (string)row["ITEM_CD"];
                item.SubCd = (string)row["ITEM_SUB_CD"];
                item.ItemName = (string)row["ITEM_NM"];
                // ITEM_VAL is first stored as read and is overwritten after the two sign checks
                // below by the adjusted itemVal.
                item.ItemValue = (double)row["ITEM_VAL"];
                item.AnalyItemClsCd = (string)row["ANALY_ITEM_CD"];
                item.AnalyItemClsName = (string)row["ANALY_NM"];
                item.Comment = (string)row["DESC1"];
                item.Comment2 = (string)row["DESC2"];
                item.RefNo = (short)row["REF_NO"];
                item.DebitCreditCd = (string)row["ITEM_DBT_CD"];
                item.DebitCreditCdName = (string)row["ITEM_DBT_NM"];

                //貸借も見て判断する
                double itemVal = (double)row["ITEM_VAL"];
                string itemDebitCreditCd = (string)row["ITEM_DBT_CD"];

                // Any failure reading the three key columns, such as DBNull or a non-int value, is
                // caught and ignored, leaving itemVal without this first flip; the second flip
                // below still runs.
                try
                {
                    int itemValueKey     = (int)row["ITEM_VALUE_KEY"];
                    int mdyCrdiValueKey  = (int)row["MDY_CRDI_VALUE_KEY"];
                    int mdyDbtValueKey   = (int)row["MDY_DBT_VALUE_KEY"];
                    // A key equal to MDY_CRDI_VALUE_KEY marks the modification as credit,
                    // otherwise a match with MDY_DBT_VALUE_KEY marks it as debit; credit is tested
                    // first, so it wins when both match, and no match leaves the code empty and
                    // skips the flip.
                    string diffCreDebtCd = "";

                    //貸方判定
                    if (itemValueKey == mdyCrdiValueKey)
                    {
                        diffCreDebtCd = CODE_CREDIT;
                    }
                    else if (itemValueKey == mdyDbtValueKey)
                    {
                        diffCreDebtCd = CODE_DEBIT;
                    }

                    //修正情報が存在する場合は判定
                    if (diffCreDebtCd.Length > 0)
                    {
                        //修正情報の貸借が項目の貸借と一致しない場合はマイナスする
                        if (!itemDebitCreditCd.Equals(diffCreDebtCd))
                        {
                            itemVal *= -1;
                        }
                    }

                }catch(Exception e)
                {
                }

                String anlyItemDebitCreditCd = (string)row["ANALY_DBT_TYPE"];

                // This flip is independent of the first, so two mismatches cancel: an item of 300
                // with a credit code, a debit modification and an ANALY_DBT_TYPE of debit goes to
                // -300 and back to 300.
                if (!anlyItemDebitCreditCd.Equals(itemDebitCreditCd))
                {
                    //修正の貸借が管理費目の貸借と一致しない場合
                    //貸借を出力する関係上出力値を反転する
                    itemVal *= -1;
                }
                item.ItemValue = itemVal;

                //期間の作成
                pd.AddDescItem(item);
            }

            return pd;
        }

        /// <summary>
        /// 要因回転対応管理の項目で囲んだ修正項目を取得する
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="periodFrom">集計期間自</param>
        /// <param name="periodTo">集計期間至</param>
        /// <param name="analyCdList">管理項目idリスト</param>
        /// <param name="varFixCd">変動費固定費変更コード</param>
        /// <returns>修正金額情報</returns>
        public PeriodsData GetAdjData(string pjName, string periodFrom, string periodTo, List<string> analyCdList,string varFixCd)
        {
            // 簡易SQL実行DAOの取得
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            // Unlike the description queries this runs the fixed query get_reptA3_1_adj_data and
            // returns PeriodsData, feeding SumAccountItem one item per row.
            List<SqlParam> sqlList = new List<SqlParam>();
            //プロジェクト名
            sqlList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            // 集計期間自
            sqlList.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            // 集計期間至
            sqlList.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));
            //変動費固定費変更ｺｰﾄﾞ
            if(varFixCd != null)
            {
                // VAR_FIX_CD is added whenever varFixCd is not null, including an empty or blank
                // string; GetA4_1_2BasicData leaves blank values out instead.
                sqlList.Add(new SqlParam("VAR_FIX_CD", varFixCd, "S", true));
            }

            // ELE5項目CDカンマ区切文字列生成
            string cds = "'" + EscapeSqlValue(analyCdList[0]) + "'";
            // analyCdList must hold at least one code, because index 0 is read before the loop.
            for (int i = 1; i < analyCdList.Count; i++)
            {
                cds = cds + ",'" + EscapeSqlValue(analyCdList[i]) + "'";
            }
            // ANALY_ITEM_CD
            sqlList.Add(new SqlParam("ANALY_CD_LIST", cds, "N", true));

            // 品目別金額情報の取得
            DataTable table = dao.ExecSelect("get_reptA3_1_adj_data", sqlList);

            // デビット金額を計算する
            // 額は貸借の上で保持する
            PeriodsData pd = new PeriodsData(pjName);
            //最終取得結果
            for (int i = 0; i < table.Rows.Count; i++)
            {
                //1レコードの取得
                DataRow row = (DataRow)table.Rows[i];

                //承認に設定されている管理科目
                string anlyCdType = (string)row["ANALY_DBT_CRDT_CD"];
                //世代の基礎となった科目の貸借
                string srcAcntCd  = (string)row["ITEM_DBT_CRDT"];

                // ItemCd is set to the analysis item code rather than a source item code, so rows
                // of several source items under one analysis code carry the same ItemCd and
                // period.
                ItemInfo item = new ItemInfo();
                item.PeriodFrom = (string)row["PERIOD_FROM"];
                item.PeriodTo   = (string)row["PERIOD_TO"];
                item.ItemCd    = (string)row["ANALY_ITEM_CD"];
                item.ItemName  = (string)row["ANALY_NAME"];
                item.DebitCreditCd = anlyCdType;

                //管理科目の貸借と修正科目の貸借が一致しない場合はマイナスする
                double itemValue = (double)row["ADJ_VAL"];

                // Example: ANALY_DBT_CRDT_CD credit with ITEM_DBT_CRDT debit turns an ADJ_VAL of
                // 80 into -80; equal codes keep 80.
                if(!anlyCdType.Equals(srcAcntCd))
                {
                    itemValue *= -1;
                }

                item.ItemValue = itemValue;

                //期間マージ
                pd.SumAccountItem(item);
            }

            //返却
            return pd;
        }

        /// <summary>
        /// 最終的に出力される管理科目マージ後の金額査定
        /// </summary>
        /// <param name="analyCdList">管理項目</param>
        /// <param name="beforeAdj">見直し前金額情報</param>
        /// <param name="adjData">修正金額情報</param>
        /// <returns>修正増加額情報</returns>
        public PeriodsData GetAfterAdjData(List<string> analyCdList, PeriodsData beforeAdj, PeriodsData adjData)
        {
            //修正後
            PeriodsData AfterAdjSrc = new PeriodsData(beforeAdj.ProjectName);

            //修正前に存在する期間を取得し、修正後に同じ期間のデータを入れる
            List<string> beforeAdjPeriodList = beforeAdj.GetPeriodList();

            //期間数分ループする
            for (int i = 0; i < beforeAdjPeriodList.Count; i++)
            {
                //ある期間の科目一覧の取得
                beforeAdj.GetPeriodItems(beforeAdjPeriodList[i]);

                //管理項目数分のループ
                for (int j = 0; j < analyCdList.Count; j++)
                {
                    //修正前
                    ItemInfo item = beforeAdj.Find(beforeAdjPeriodList[i], analyCdList[j] + "/00");

                    //キーが存在した場合は修正増加額があるか探す
                    if (item != null)
                    {
                        //修正後の同じ期間が同じアイテムがあったら探す
                        //修正増加額
                        ItemInfo AdjItem = adjData.Find(beforeAdjPeriodList[i], analyCdList[j] + "/00");

                        //明細を作成する
                        ItemInfo srcItem = new ItemInfo();
                        // A new ItemInfo is filled from the found item, so the adjustment is added
                        // to the copy and the object Find returned keeps its value; only these
                        // seven fields are carried over.
                        srcItem.DebitCreditCd     = item.DebitCreditCd;
                        srcItem.DebitCreditCdName = item.DebitCreditCdName;
                        srcItem.ItemCd            = item.ItemCd;
                        srcItem.ItemName          = item.ItemName;
                        srcItem.ItemValue         = item.ItemValue;
                        srcItem.PeriodFrom        = item.PeriodFrom;
                        srcItem.PeriodTo          = item.PeriodTo;

                        //そのpkが存在している場合は加算する
                        if (AdjItem != null)
                        {
                            // Both lookups use the analysis code with "/00" appended; a code with
                            // no before-adjustment entry under that key is skipped even if adjData
                            // holds one. Example: before 1000 and adjustment -150 give 850.
                            srcItem.ItemValue += AdjItem.ItemValue;
                        }

                        AfterAdjSrc.SumAccountItem(srcItem);
                    }
                }
            }

            return AfterAdjSrc;
        }

     


        /// <summary>
        /// A4_1_2の基礎データを取得する
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="periodFrom">集計期間自</param>
        /// <param name="periodTo">集計期間至</param>
        /// <param name="analyCdList">管理項目idリスト</param>
        /// <param name="fixVarCd">変動費固定費変更コード</param>
        /// <param name="analyData">管理科目情報</param>
        /// <param name="mdyData">修正情報</param>
        public void GetA4_1_2BasicData(string pjName, string periodFrom, string periodTo, List<string> analyCdList, string fixVarCd, out PeriodsData analyData, out PeriodsData mdyData)
        {
            // 簡易SQL実行DAOの取得
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            // Both out collections are filled from the single query get_rept_analy_data, and
            // SumAccountItem is called on each of them for every row, even when the value is zero.
            List<SqlParam> sqlList = new List<SqlParam>();
            //プロジェクト名
            sqlList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            // 集計期間自
            sqlList.Add(new SqlParam("PERIOD_FROM", periodFrom, "S", true));
            // 集計期間至
            sqlList.Add(new SqlParam("PERIOD_TO", periodTo, "S", true));
            // VAR_FIX_CD is sent only for a non-blank code, so null, empty and whitespace-only
            // values all leave it out.
            if (fixVarCd != null && fixVarCd.Trim().Length > 0)
            {
                // 変動費固定費変更ｺｰﾄﾞ
                sqlList.Add(new SqlParam("VAR_FIX_CD", fixVarCd, "S", true));
            }

            // ELE5項目CDカンマ区切文字列生成
            string cds = "'" + EscapeSqlValue(analyCdList[0]) + "'";
            // Same joining as elsewhere; an empty analyCdList throws before the query.
            for (int i = 1; i < analyCdList.Count; i++)
            {
                cds = cds + ",'" + EscapeSqlValue(analyCdList[i]) + "'";
            }
            // ANALY_ITEM_CD
            sqlList.Add(new SqlParam("ANALY_CD_LIST", cds, "N", true));

            // 品目別金額情報の取得
            DataTable table = dao.ExecSelect("get_rept_analy_data", sqlList);


            // Assigned only after the query has returned; if ExecSelect throws, the method exits
            // by exception without values for either out argument.
            analyData = new PeriodsData(pjName);
            mdyData   = new PeriodsData(pjName);

            //管理項目IDリスト
            Dictionary<int, int> AccCount = new Dictionary<int, int>();

            //出力済の修正キー
            Dictionary<string, string> accCountCreate = new Dictionary<string, string>();

            // デビット金額を計算する
            // 額は貸借の上で保持する
            for (int i = 0; i < table.Rows.Count; i++)
            {
                //1レコードの取得
                DataRow row = (DataRow)table.Rows[i];

                string rowPeriodFrom = (string)row["PERIOD_FROM"];
                string rowPeriodTo   = (string)row["PERIOD_TO"];
                //管理項目ID
                string itemCd     = (string)row["ANALY_ITEM_CD"];

                //管理項目名
                string itemName   = (string)row["ANALY_NAME"];
                //管理項目の貸借
                string itemDbtCrd = (string)row["ANALY_DBT_CRDT_CD"];
                //出力科目の貸借
                string iDebitCrd  = (string)row["ITEM_DBT_CRDT"];
                //出力科目のid
                int srcItemKey    = (int)row["ITEM_VALUE_KEY"];


                //出力科目のキー、科目IDは一つしかとらないため取得済かチェック
                //明細の取得
                double itemVal = 0;
                // ITEM_VAL is taken only from the first row seen with a given ITEM_VALUE_KEY
                // across the whole result, whatever its period or analysis code; later rows with
                // that key start from 0. Example: keys 7, 7, 9 with ITEM_VAL 100, 100, 50 start
                // from 100, 0, 50.
                if (!AccCount.ContainsKey(srcItemKey))
                {
                    //初入力の場合
                    itemVal = (double)row["ITEM_VAL"];
                    AccCount.Add(srcItemKey, srcItemKey);
                }
                else
                {
                    itemVal = 0;
                }

                //管理科目修正値は減算
                if (row["EXCHG_VAL"] as System.DBNull == null)
                {
                    // EXCHG_VAL and FV_ITEM_VAL are subtracted on every row where they are not
                    // DBNull, including rows whose ITEM_VAL was zeroed above.
                    itemVal -= (double)row["EXCHG_VAL"];
                }
                //変動費固定費修正額は減算
                if (row["FV_ITEM_VAL"] as System.DBNull == null)
                {
                    itemVal -= (double)row["FV_ITEM_VAL"];
                }

                //最新の修正値
                //受け取ったデータ毎に「修正科目ID_貸方修正科目ID_借方修正科目ID」のIDがキーで未出力かをチェックする。
                //「このため、科目IDキーが貸方か借方かを取得する必要がある」
                //明細データ
                double itemValMdy = 0;
                // A DBNull MDY_VAL leaves itemValMdy at 0 and skips the key bookkeeping.
                if (row["MDY_VAL"] as System.DBNull == null)
                {
                    //出力ID取得
                    int diffCrditValueKey = (int)row["MDY_CRDI_VALUE_KEY"];
                    int diffDebtValueKey = (int)row["MDY_DBT_VALUE_KEY"];
                    // The key joins the source key with both modification keys, e.g. 7/12/15, so
                    // one modification is counted once per source value even when the query
                    // returns it on several rows.
                    string accDiffCountKey = srcItemKey.ToString() + "/" + diffCrditValueKey.ToString() + "/" + diffDebtValueKey;

                    if (!accCountCreate.ContainsKey(accDiffCountKey))
                    {
                        accCountCreate.Add(accDiffCountKey, "");

                        //貸借情報を取得 初期は借方でそこに出力先が貸方と一致する場合は貸方
                        string crein = CODE_DEBIT;
                        // The direction defaults to debit and becomes credit only when the source
                        // key is the credit side of the modification.
                        if (srcItemKey == diffCrditValueKey)
                        {
                            crein = CODE_CREDIT;
                        }

                        //修正情報は 出力項目と、貸借が一致する場合はそのまま出力、逆の場合は減算する
                        if (crein.Equals(iDebitCrd))
                        {
                            itemValMdy = (double)row["MDY_VAL"];
                        }
                        else
                        {
                            // itemValMdy is still 0 here, so subtracting stores the negated value:
                            // an MDY_VAL of 40 stays 40 when the direction matches ITEM_DBT_CRDT
                            // and becomes -40 when it does not.
                            itemValMdy -= (double)row["MDY_VAL"];
                        }
                    }
                    else
                    {
                        itemValMdy = 0;
                    }
                }

                //出力貸借と管理科目の貸借が一致しない場合はマイナスにする
                if (!itemDbtCrd.Equals(iDebitCrd))
                {
                    // Both values flip together: with a debit analysis item over a credit output
                    // item, itemVal 100 and itemValMdy -40 become -100 and 40.
                    itemVal    *= -1;
                    itemValMdy *= -1;
                }


                // The analysis code is used as ItemCd, so every source row under one analysis code
                // and period goes to SumAccountItem with that same code.
                ItemInfo item = new ItemInfo();
                item.ItemCd            = itemCd;
                item.ItemName          = itemName;
                item.ItemValue         = itemVal;
                item.PeriodFrom        = rowPeriodFrom;
                item.PeriodTo          = rowPeriodTo;
                item.DebitCreditCd     = itemDbtCrd;
                //管理科目情報
                analyData.SumAccountItem(item);


                ItemInfo itemMdy = new ItemInfo();
                itemMdy.ItemCd      = itemCd;
                itemMdy.ItemName    = itemName;
                itemMdy.ItemValue   = itemValMdy;
                itemMdy.PeriodFrom  = rowPeriodFrom;
                itemMdy.PeriodTo    = rowPeriodTo;
                itemMdy.DebitCreditCd = itemDbtCrd;
                //修正情報
                mdyData.SumAccountItem(itemMdy);

            }
        }

        /// <summary>
        /// SQLに埋め込む値の引用符をエスケープする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ後の値</returns>
        private static string EscapeSqlValue(string value)
        {
            // A null value is returned as is; otherwise each single quote is doubled, e.g. a'b
            // becomes a''b, matching the quoting used where the code lists are joined.
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }
    }
}
