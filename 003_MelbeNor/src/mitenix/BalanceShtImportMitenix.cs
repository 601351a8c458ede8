/*
 * Imports financial-statement sheets and stores them per project. LoadFqCodeModel reads conversion
 * definitions into an FqCodeModel. ImportFqSheet uses that model on a worksheet: FindUnitInfo
 * first looks for the amount unit, then each row with a valid code is read, one period per column,
 * into an FqImportData. RegImportedData writes that data through AccountItemDao. For each period
 * it registers the period with a tax rate, can delete items the import no longer holds, and
 * inserts or updates each item. Item sequences and user names are saved only at the end.
 */
using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dto;
using System;
using System.Collections.Generic;
using System.Data;
using MelbeNor.eppxls;
using MelbeNor.beans;
using MelbeNor.dao;
using MelbeNor.utils;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// バランス取込を行うロジック
    /// </summary>
    public class BalanceShtImportMitenix : BaseBusinessLogic
    {
        /// <summary>
        /// 財務諸表科目コード情報の読み込み
        /// </summary>
        /// <returns></returns>
        public FqCodeModel LoadFqCodeModel()
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)base.CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> param = new List<SqlParam>();
            // Runs the named query load_fq_convert_def with no parameters. Each row becomes one
            // FqCodeConvertInfo.
            DataTable dt = dao.ExecSelect("load_fq_convert_def", param);

            FqCodeModel codeModel = new FqCodeModel();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                String fqCode = dr["FQ_CODE"].ToString();
                String fqItemCode = dr["ITEM_CODE"].ToString();
                int seq = 0;
                // A null REG_SEQ becomes 0. Any other value must already be an int, or the cast
                // throws.
                if (dr["REG_SEQ"] is DBNull)
                {
                    seq = 0;
                }
                else
                {
                    seq = (int)dr["REG_SEQ"];
                }
                String childCd = "";
                if (!(dr["CHILDREN_CD"] is DBNull))
                {
                    childCd = dr["CHILDREN_CD"].ToString();
                }
                double prtTd = 0;
                if (!(dr["PARENT_SEL_TD"] is DBNull))
                {
                    // PARENT_SEL_TD must be a double when present. A null value leaves UsingTd at
                    // 0.
                    prtTd = (double)dr["PARENT_SEL_TD"];
                }
                String debitCreditCd = dr["DEBIT_CREDIT_CD"].ToString();

                String belongsToGroup = "";
                if (dr["BELONE_TO_GRP"] is DBNull)
                {
                    belongsToGroup = "";
                }
                else
                {
                    belongsToGroup = dr["BELONE_TO_GRP"].ToString();
                }
                // Group names are split on colons, so "A:B" gives two groups.
                string[] grpNmAry = belongsToGroup.Split(':');
                // Splitting an empty string yields one empty element, so it is swapped for an
                // empty array, which means no group.
                if (belongsToGroup.Length == 0)
                {
                    grpNmAry = new string[0];
                }
                FqCodeConvertInfo fqCodeConvert = new FqCodeConvertInfo(fqCode, fqItemCode, debitCreditCd, childCd, seq);
                fqCodeConvert.UsingTd = prtTd;
                fqCodeConvert.GroupName = grpNmAry;

                codeModel.AddCode(fqCodeConvert);
            }
            return codeModel;

        }

        /// <summary>
        /// 財務諸表情報シートの取込を行う
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="mdl"></param>
        /// <param name="impData"></param>
        /// <returns></returns>
        public List<String> ImportFqSheet(EppXlsWorkSheet sht, FqCodeModel mdl, out FqImportData impData)
        {

            // The out value is built first, so the caller gets an FqImportData carrying the sheet
            // name as company name even when nothing is read.
            impData = new FqImportData(mdl);
            impData.CompanyName = sht.GetSheetName();
            List<String> elemList = new List<string>();

            // 単位を探す
            bool execFlg = FindUnitInfo(sht, impData);

            // 取り込む
            int rw = 7;
            // Data starts at row 7 and runs until column 1 is empty. If FindUnitInfo found no
            // unit, execFlg is already false and no row is read.
            object cellToken = sht.GetCellValue(rw, 1);
            while (cellToken != null && cellToken.ToString().Length > 0 && execFlg != false)
            {

                // The account code is in column 4.
                String tCode = (String)sht.GetCellValue(rw, 4);
                // 先頭の'をはずす
                int idx = tCode.IndexOf("'");
                // When an apostrophe appears after the first character, it and everything before
                // it are dropped. For example, "x'B01021" becomes "B01021".
                if (idx > 0)
                {
                    tCode = tCode.Substring(idx + 1);
                }

                // 登録対象かチェック
                if (mdl.IsValidSrcCode(tCode))
                {
                    // 値を取り込む
                    double unitInfo = MathUtil.GetAmtUnit((String)sht.GetCellValue(rw, 5));
                    int col = 6;
                    // Period columns start at column 6 and continue while row 1 has a heading.
                    // Column 6 is period 0 and column 8 is period 2, as passed by col - 6.
                    object sellToken = sht.GetCellValue(1, col);
                    while (sellToken != null && sellToken.ToString().Length > 0 && execFlg != false)
                    {
                        object obj = sht.GetCellValue(rw, col);
                        String tVal = "";
                        if (obj != null)
                        {
                            tVal = obj.ToString();
                        }
                        // Empty cells and "-" mean no amount and are skipped.
                        if (!tVal.Equals("-") && tVal.Length>0 )
                        {
                            // 科目名を取得
                            String tName = (String)sht.GetCellValue(rw, 3);

                            bool dupFlg = false;
                            // A false result from ImportData ends both loops. A duplicate period
                            // also adds a message for the caller.
                            execFlg = impData.ImportData(col - 6, tCode, tName, tVal, unitInfo, out dupFlg );
                            if (dupFlg)
                            {
                                elemList.Add("    シート名：" + sht.GetSheetName() + "に決算期が重複しています。取込処理は中止します。");
                            }
                        }
                        col++;
                        sellToken = sht.GetCellValue(1, col);
                    }
                }
                rw++;
                cellToken = sht.GetCellValue(rw, 1);
            }
            return elemList;
        }

        /// <summary>
        /// 取り込んだデータのうち、金額単位情報を探して格納する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="impData"></param>
        /// <returns></returns>
        private bool FindUnitInfo(EppXlsWorkSheet sht, FqImportData impData)
        {

            // Scans from row 7, like the import, and stops at the first row with code B01021 whose
            // column 5 gives a positive unit. Returns false if the rows run out first.
            bool findFlg = false;
            int rw = 7;
            object cellToken = sht.GetCellValue(rw, 1);
            while (cellToken != null && cellToken.ToString().Length > 0 && findFlg == false)
            {
                String tCode = (String)sht.GetCellValue(rw, 4);
                // 先頭の'をはずす
                int idx = tCode.IndexOf("'");
                if (idx > 0)
                {
                    tCode = tCode.Substring(idx + 1);
                }

                if (tCode.Equals("B01021"))
                {
                    double unitInfo = MathUtil.GetAmtUnit((String)sht.GetCellValue(rw, 5));
                    if (unitInfo > 0.0)
                    {
                        impData.UnitValue = unitInfo;
                        // The raw column 5 text is kept as the unit name beside the parsed value.
                        impData.UnitName = (String)sht.GetCellValue(rw, 5);
                        findFlg = true;
                    }

                }
                rw++;
                cellToken = sht.GetCellValue(rw, 1);


            }
            return findFlg;
        }

        /// <summary>
        /// 取り込んだ財務諸表の登録を行う
        /// </summary>
        /// <param name="impData"></param>
        /// <returns></returns>
        public bool RegImportedData(FqImportData impData, bool delOldData, out int itemCnt)
        {
            // Counts every valid item sent for registration across all periods.
            itemCnt = 0;

            AccountItemDao dao = (AccountItemDao)base.CreateDaoInstance(typeof(AccountItemDao));
            ProjProcesser proc = new ProjProcesser();
            // The processor shares this logic's connection _conn, so tax-rate lookups use the same
            // database connection.
            proc.SetDbConnection(_conn);

            int pjKey;
            // If no project key is found, execFlg is false, no period is processed and the method
            // returns false.
            bool execFlg = dao.GetProjectKey(impData.CompanyName, out pjKey);

            double unitInfo = impData.UnitValue;
            int pdCnt = impData.GetPeriodCount();

            // Codes already stored for the company decide whether each item is updated or
            // inserted.
            PeriodsData regedPds = dao.GetRegisteredCodes(impData.CompanyName);

            AccountItemSeqDao seqDao = (AccountItemSeqDao)base.CreateDaoInstance(typeof(AccountItemSeqDao));


            // Both maps are keyed by item code. When a code appears in several periods, the last
            // period's values win.
            Dictionary<String, int> seqDic = new Dictionary<string, int>();
            Dictionary<String, String> userNamePool = new Dictionary<string, string>();
            for (int i = 0; i < pdCnt && execFlg != false ; i++)
            {

                ImportPiData impPi = impData.GetImportPeriodData(i);
                String fromYm = impPi.FromYm;
                String toYm = impPi.ToYm;
                int cnt = 0;

                // Only periods whose end month is exactly 7 characters long are registered. Others
                // are skipped without changing the result.
                if (toYm!= null &&  toYm.Length == 7)
                {
                    double taxRate;
                    // The project's tax rate for the end month is used when one is found;
                    // otherwise the period gets 0.40.
                    bool foundFlg = proc.GetTaxRate(impData.CompanyName, toYm, out taxRate);
                    if (foundFlg)
                    {
                        dao.RegisterPeriod(pjKey, fromYm, toYm, taxRate);
                    }
                    else
                    {
                        dao.RegisterPeriod(pjKey, fromYm, toYm, 0.40);
                    }

                    // Stale items are removed before the new ones are written, so an item that the
                    // import keeps is registered again rather than deleted.
                    if (delOldData)
                    {
                        DeleteUnusedItems(impData.CompanyName, pjKey, impPi);
                    }

                    List<FqItemData> itemList = impPi.GetItems();
                    List<SqlParam> sqlParam = new List<SqlParam>();

                    for (int j = 0; j < itemList.Count && execFlg != false ; j++)
                    {
                        FqItemData fItem = itemList[j];
                        if (fItem.IsValid)
                        {

                            // The sequence and user name are looked up with sub code "00". An
                            // empty stored name falls back to the name from the sheet.
                            int seq = seqDao.GetItemSeq(pjKey, fItem.ItemCode, "00");
                            seqDic[fItem.ItemCode] = seq;
                            String userName = seqDao.GetProjItemUserName(pjKey, fItem.ItemCode, "00");
                            if (userName.Length == 0)
                            {
                                userName = fItem.FqItemName;
                            }
                            userNamePool[fItem.ItemCode] = userName;

                            double value = fItem.Value;

                            itemCnt = itemCnt + 1;
                            cnt++;
                            bool updFlg = regedPds.ContainsItem(toYm, fItem.ItemCode);

                            AccountItemDao.REG_TYPE rgType = AccountItemDao.REG_TYPE.INSERT;
                            if (updFlg)
                            {
                                rgType = AccountItemDao.REG_TYPE.UPDATE;
                            }

                            // Each write must report exactly one affected row. Any other count
                            // stops all remaining items and periods and skips the sequence step.
                            int ret = dao.RegisterAccountItem(pjKey, fromYm, toYm, fItem.ItemCode, "00", value, "2",  rgType);
                            if( ret != 1 )
                            {
                                execFlg = false;
                            }

                        }
                    }
                }
            }

            // Sequences and user names are written only when every item was registered, once per
            // distinct code.
            if (execFlg)
            {
                foreach (KeyValuePair<String, int> item in seqDic)
                {
                    String itemCd = item.Key;
                    String userName = userNamePool[item.Key];
                    dao.RegisterItemSeq(pjKey, itemCd, "00", item.Value, userName);
                }
            }
            return execFlg;
        }

        /// <summary>
        /// データ取込で不要になった科目情報の削除を行う
        /// </summary>
        /// <param name="pjName"></param>
        /// <returns></returns>
        public bool DeleteUnusedItems(String pjName, ImportPiData impPiData )
        {
            AccountItemDao dao = (AccountItemDao)base.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            // When no project key is found, nothing is deleted and false is returned.
            bool execFlg = dao.GetProjectKey(pjName, out pjKey);
            if (execFlg)
            {
                DeleteUnusedItems(pjName, pjKey, impPiData);
            }
            return execFlg;
        }

        /// <summary>
        /// データ取込で不要になった科目情報の削除を行う
        /// </summary>
        /// <param name="pjName"></param>
        private void DeleteUnusedItems(String pjName, int pjKey, ImportPiData impPiData)
        {
            String fromYm = impPiData.FromYm;
            String toYm = impPiData.ToYm;
            AccountItemDao dao = (AccountItemDao)base.CreateDaoInstance(typeof(AccountItemDao));

            // Loads what is stored for the period. No stored items for the end month means there
            // is nothing to delete.
            PeriodsData preRes = dao.GetPeriodsData(pjName, impPiData.FromYm, impPiData.ToYm);
            PeriodItems preItems = preRes.GetPeriodItems(impPiData.ToYm);
            if (preItems != null)
            {
                // 取込対象期間
                List<FqItemData> fItems = impPiData.GetItems();
                // Builds the set of imported codes, each with sub code "00", to compare with the
                // stored set.
                PeriodItems impItems = new PeriodItems(impPiData.FromYm, impPiData.ToYm);
                for(int i=0;i<fItems.Count;i++)
                {
                    ItemInfo item = new ItemInfo();
                    item.ItemCd = fItems[i].ItemCode;
                    item.SubCd = "00";
                    impItems.SetAccountItem(item);
                }

                // The items GetDiffItems returns from comparing the stored set against the
                // imported set go to DeletePeriod.
                PeriodItems delCode = preItems.GetDiffItems(impItems);
                // 削除する
                dao.DeletePeriod(pjKey, delCode);

            }
        }




    }
}
