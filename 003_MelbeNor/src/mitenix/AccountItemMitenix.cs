/*
 * Moves an account-item sheet's data between an Excel worksheet and the database through the DAO
 * objects built by CreateDaoInstance. SaveInputData and DeleteInputData take a PeriodsData filled
 * from the sheet. They resolve the project key first, then walk each period and each
 * "itemCd/subCd" key. SetPeriodDataToSheet goes the other way: it writes period headers into rows
 * 2–3 from column 6, item rows from row 5, and values at the row/column where the two meet. It
 * reads from either the named project or a reused one. The remaining public methods are single DAO
 * or SQL lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dto;

using MelbeNor.beans;
using MelbeNor.dao;
using MelbeNor.utils;

using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.mitenix {
    /// <summary>
    /// 勘定連絡表 業務クラス
    /// </summary>
    public class AccountItemMitenix : BaseBusinessLogic {

        /// <summary>
        /// 入力データ削除
        /// </summary>
        /// <param name="pd"></param>
        public void DeleteInputData(PeriodsData pd) {

            // Removes each stored account item that pd lists, period by period; items stored but
            // absent from pd are not touched.
            AccountItemDao dao = (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));

            //工事NOを取得する
            int key = 0;
            // If the project name has no key, the method returns before any delete is issued.
            bool ok = dao.GetProjectKey(pd.ProjectName, out key);

            if (!ok) {
                return;
            }

            List<string> sortedKeys = pd.GetPeriodList();
            for (int i = 0; i < sortedKeys.Count && ok != false; i++) {
                PeriodItems data = pd.GetPeriodItems(sortedKeys[i]);
                List<string> codeKeys = data.ListItemCode();
                for (int j = 0; j < codeKeys.Count; j++) {
                    // Keys split at the first "/": "5110/01" gives cd "5110" and subCd "01". A key
                    // with no "/" makes IndexOf return -1, and Substring(0, -1) throws out of this
                    // method.
                    int pos = codeKeys[j].IndexOf("/");
                    string cd = codeKeys[j].Substring(0, pos);
                    string subCd = codeKeys[j].Substring(pos + 1);

                    // Rows are matched by period end (PeriodTo) only; PeriodFrom is not passed.
                    dao.DeleteAccountItem(key, data.PeriodTo, cd, subCd);
                }
            }


        }

        /// <summary>
        ///入力データ保存
        /// </summary>
        /// <param name="pd">保存する鑑定書データ</param>
        /// <returns>true=保存成功、false=保存失敗</returns>
        public bool SaveInputData(PeriodsData pd) {

            // Registers each period and its items, deletes program-created items no longer
            // present, then writes a display sequence and name per item key; ok reports whether
            // every registration succeeded.
            bool ok = true;

            AccountItemDao dao = (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));
            int key = 0;
            //工事NOを取得する
            ok = dao.GetProjectKey(pd.ProjectName, out key);
            if (!ok) {
                return ok;
            }

            //期一覧を取得する
            List<string> sortedPeriodKeys = pd.GetPeriodList();

            //科目CDとSEQの組み合わせ
            Dictionary<string, int> seqItems = new Dictionary<string, int>();
            //科目CDごとに、表示名称を取得するためのディクショナリ
            Dictionary<string, string> itemNameDetail = new Dictionary<string, string>();

            // ok is checked only when each loop iteration starts, so a failure ends the remaining
            // periods but not the steps already underway in the current one.
            for (int i = 0; i < sortedPeriodKeys.Count && ok != false; i++) {
                //期の情報を取りだす
                PeriodItems periodItems = pd.GetPeriodItems(sortedPeriodKeys[i]);
                List<string> sortedCodeKeys = periodItems.ListItemCode();

                // 期情報を登録する
                int ret = dao.RegisterPeriod(key, periodItems.PeriodFrom, periodItems.PeriodTo, periodItems.TaxRate);
                // A failed period registration still lets the old-data lookup and the deletion
                // below run for this period; only the item loop is skipped.
                if (ret < 0) {
                    ok = false;
                }

                //変更前の期のデータを取得する
                PeriodsData oldPeriods = dao.GetPeriodsData(pd.ProjectName, periodItems.PeriodFrom, periodItems.PeriodTo);

                // Old data is looked up by PeriodTo; null means nothing was stored for this
                // period, so there is nothing to delete.
                PeriodItems oldPeriodItems = oldPeriods.GetPeriodItems(periodItems.PeriodTo);


                // Items that the sheet shows (CRT_BY_PG "2") and that were stored before but are no
                // longer present are deleted, so a removed entry does not survive the save. Items that
                // the later steps registered are not on the sheet and stay.
                if (oldPeriodItems != null) {
                    //削除対象の科目を取得する
                    PeriodItems diffItems = oldPeriodItems.GetDiffItems(periodItems);
                    foreach (string cd in diffItems.ListItemCode()) {
                        if (!diffItems.GetAccountItem(cd).IsCreatedByProgram()) {
                            diffItems.RemoveItem(cd);
                        }
                    }

                    //差分を削除る
                    dao.DeletePeriod(key, diffItems);
                }

                //科目ごとループを回す
                for (int j = 0; j < sortedCodeKeys.Count && ok != false; j++) {
                    try {

                        // Any exception here, such as a key without "/", is caught below and turns
                        // ok false instead of escaping.
                        double val = periodItems.GetAccountItemValue(sortedCodeKeys[j]);
                        int pos = sortedCodeKeys[j].IndexOf("/");
                        string cd = sortedCodeKeys[j].Substring(0, pos);
                        string subCd = sortedCodeKeys[j].Substring(pos + 1);

                        // The first period that contains a key fixes its sequence as its 1-based
                        // position in that period's list. With period 1 = [A, B] and period 2 =
                        // [A, C, B], A gets 1, B gets 2 and C also gets 2.
                        if (!seqItems.ContainsKey(sortedCodeKeys[j])) {
                            seqItems[sortedCodeKeys[j]] = j + 1;
                        }


                        ItemInfo item = periodItems.GetAccountItem(sortedCodeKeys[j]);
                        // A non-empty UserName is preferred over ItemName, and later periods
                        // overwrite earlier ones, so the last period's name is the one saved.
                        if (item.UserName == null || item.UserName.Length == 0) {
                            itemNameDetail[sortedCodeKeys[j]] = item.ItemName;
                        } else {
                            itemNameDetail[sortedCodeKeys[j]] = item.UserName;
                        }

                        //科目情報を登録
                        ret = dao.RegisterAccountItem(key, periodItems.PeriodFrom, periodItems.PeriodTo,
                            cd, subCd, val, "2", AccountItemDao.REG_TYPE.AUTO);
                        if (ret < 0) {
                            ok = false;
                        }
                    } catch (Exception) {
                        // Setting ok false stops this item loop and the period loop at their next
                        // check.
                        ok = false;
                    }
                }
            }

            // 表示順を更新する
            foreach (KeyValuePair<string, int> item in seqItems) {
                // The sequence pass runs even when ok is false, covering every key collected
                // before the failure, including one whose registration returned an error.
                int pos = item.Key.IndexOf("/");
                string cd = item.Key.Substring(0, pos);
                string subCd = item.Key.Substring(pos + 1);

                string userName = itemNameDetail[item.Key];

                dao.RegisterItemSeq(key, cd, subCd, item.Value, userName);
            }

            // true only if the key was found and no period or item registration returned a
            // negative result or threw.
            return ok;
        }

        /// <summary>
        /// 年度別のデータをシートに設定する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="pjName"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <param name="reusedPjName"></param>
        public void SetPeriodDataToSheet(Excel.Worksheet sht, string pjName, string periodFrom, string periodTo, string reusedPjName) {

            //引用工事名が未指定もしくは、工事名と工事名が同じであれば、自分の工事名から参照する
            if (reusedPjName.Length == 0 || pjName.Equals(reusedPjName)) {
                // An empty reusedPjName, or one equal to pjName, reads the project's own stored
                // values; any other name copies only the item rows of that project.
                SetPeriodDataFromOwnProject(sht, pjName, periodFrom, periodTo);
            } else {
                SetPeriodDataFromReusedProject(sht, pjName, periodFrom, periodTo, reusedPjName);
            }
        }

        /// <summary>
        /// 勘定連絡表ワーク用の、会計年度を計算する。
        /// </summary>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        /// <returns></returns>
        private Dictionary<string, string> CalPeriodRange(string periodFrom, string periodTo) {

            // Maps each period end "yyyy/MM" to its start. From "2016/03" to "2018/03" it gives
            // 2016/03→2015/04, 2017/03→2016/04 and 2018/03→2017/04.
            Dictionary<string, string> priodRange = new Dictionary<string, string>();

            int yFrom = int.Parse(periodFrom.Substring(0, 4));
            int yTo = int.Parse(periodTo.Substring(0, 4));
            // Both inputs must start with a four-digit year, and the month is read from index 5
            // onward. Only periodFrom's month is used, so every key shares it; if yFrom exceeds
            // yTo the result is empty.
            int m = int.Parse(periodFrom.Substring(5));

            for (int i = yFrom; i <= yTo; i++) {
                string m2 = m.ToString("00");
                string year = i.ToString();
                string nextY = "";
                string nextM = "";

                // A December end starts in January of the same year, for example 2016/12→2016/01.
                // Any other month starts the month after, one year earlier.
                if (m == 12) {
                    nextY = i.ToString();
                    nextM = "01";
                } else {
                    int k = i - 1;
                    nextY = k.ToString();
                    nextM = (m + 1).ToString("00");
                }
                // Add cannot meet a duplicate here, because each iteration has a different year.
                priodRange.Add(year + "/" + m2, nextY + "/" + nextM);
            }

            return priodRange;
        }

        /// <summary>
        /// 引用工事の情報で、勘定連絡表ワークシートを設定する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        private void SetPeriodDataFromReusedProject(Excel.Worksheet sht, string pjName, string periodFrom, string periodTo, string reusedPjName) {

            //一度、科目を表示している箇所をクリアする
            int rows = sht.UsedRange.Rows.Count;
            // The used-range row count is the last row cleared, starting from row 5. Rows 1-4
            // (headers and the tax-rate row) are kept.
            int cols = sht.UsedRange.Columns.Count;

            // Only rows below the header block are cleared, and only when the used range reaches
            // past row 4.
            if (rows > 4) {
                Excel.Range r1 = sht.Range[sht.Cells[5, 1], sht.Cells[rows, cols]];
                r1.Clear();
            }

            //会計年度の一覧
            Dictionary<string, string> priodRange = CalPeriodRange(periodFrom, periodTo);

            //会計年度ヘッダを作成する
            SetPeriodHeader(sht, priodRange);

            //科目CDとSEQの組み合わせ
            Dictionary<string, int> seqItems = new Dictionary<string, int>();

            AccountItemDao dao = (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));

            //引用工事の工事情報を取得する
            List<ItemInfo> itemInfo1 = dao.GetProjectItems(reusedPjName);
            Dictionary<string, ItemRelInfo> relInfo1 = dao.GetItemRelateMap();

            //SEQ順に並べ替える
            List<string> seqStr = new List<string>();
            //科目CDごとに、表示名称を取得するためのディクショナリ
            Dictionary<string, string> itemNameDetail = new Dictionary<string, string>();

            // Only program-created items become rows. The sort key pads ExportSeq to six digits,
            // so string order follows number order: seq 12 of "5110/01" becomes "000012/5110/01".
            for (int i = 0; i < itemInfo1.Count; i++) {
                if (itemInfo1[i].IsCreatedByProgram()) {
                    string itemKey = itemInfo1[i].ItemCd + "/" + itemInfo1[i].SubCd;
                    string compKey = itemInfo1[i].ExportSeq.ToString("000000") + "/" + itemKey;
                    seqStr.Add(compKey);

                    if (!itemNameDetail.ContainsKey(itemKey)) {
                        itemNameDetail.Add(itemKey, itemInfo1[i].ItemName);
                    }
                }
            }
            // After sorting, the first "/" separates the padded sequence from the item key, which
            // keeps its own "/".
            seqStr.Sort();

            //科目部分を設定する
            int r = 5;
            for (int i = 0; i < seqStr.Count; i++) {
                int pos = seqStr[i].IndexOf("/");
                string itemKey = seqStr[i].Substring(pos + 1);

                // A key that appears under several sequences gets one row, at the lowest sequence.
                // Its name is the one met first in the unsorted list.
                if (!seqItems.ContainsKey(itemKey)) {
                    seqItems.Add(itemKey, r);

                    sht.Cells[r, 1].Value = itemKey;
                    sht.Cells[r, 2].Value = itemNameDetail[itemKey];
                    if (relInfo1.ContainsKey(itemKey)) {
                        ItemRelInfo relInfoItem1 = relInfo1[itemKey];
                        sht.Cells[r, 4].Value = relInfoItem1.StandardItemName;
                        sht.Cells[r, 5].Value = relInfoItem1.BasicAnalyName;
                    }

                    r += 1;
                }
            }

            // Borders cover the tax-rate row 4 from column 3, and the item block from row 5,
            // column 2, out to the used range's column and row counts.
            int lineMax = sht.UsedRange.Columns.Count;
            int rowMax = sht.UsedRange.Rows.Count;

            Excel.Range rng1 = sht.Range[sht.Cells[4, 3], sht.Cells[4, lineMax]];
            rng1.Borders.Color = System.Drawing.Color.Blue;
            rng1.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            rng1.Borders.Weight = Excel.XlBorderWeight.xlMedium;

            Excel.Range rng2 = sht.Range[sht.Cells[5, 2], sht.Cells[rowMax, lineMax]];
            rng2.Borders.Color = System.Drawing.Color.Black;
            rng2.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            rng2.Borders.Weight = Excel.XlBorderWeight.xlThin;

        }

        /// <summary>
        /// 工事情報から、勘定連絡ワークシートを設定する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="periodFrom"></param>
        /// <param name="periodTo"></param>
        private void SetPeriodDataFromOwnProject(Excel.Worksheet sht, string pjName, string periodFrom, string periodTo) {

            //科目CDとSEQの組み合わせ
            Dictionary<string, int> seqItems = new Dictionary<string, int>();
            // Builds the sheet from the project's stored periods. Rows come from program-created
            // items in ExportSeq order, then each stored value goes into the row for its key and
            // the column whose row-3 header matches its period.
            AccountItemDao dao = (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));

            //会計年度リスト、2016-->2016/04になる
            PeriodsData pd = dao.GetPeriodsData(pjName, periodFrom, periodTo);

            //科目一覧を取得する
            Dictionary<string, ItemRelInfo> relInfo = dao.GetItemRelateMap();

            //期リストを取得する
            Dictionary<string, string> range = pd.GetPeriodRanges();

            //入力画面で期の指定があるが、入力なし、生成時のケースの対応
            List<string> periodKeys = GetPeriodList(periodFrom, periodTo);
            // Requested periods with no stored data still get a column, with an empty start cell
            // in row 2. For a request of 2016/04–2018/04 with only 2017/04 stored, 2016/04 and
            // 2018/04 are added with "".
            for(int i=0; i<periodKeys.Count; i++) {
                if (!range.ContainsKey(periodKeys[i])) {
                    range.Add(periodKeys[i], "");
                }
            }

            //会計年度ヘッダを作成する
            SetPeriodHeader(sht, range);

            List<string> periodList = new List<string>();
            foreach (KeyValuePair<string, string> item in range) {
                periodList.Add(item.Key);
            }
            // periodList is taken before pd may be replaced below, so it always reflects the
            // requested and stored periods.
            periodList.Sort();

            {
                //入力なしの状態で、勘定連絡表を生成した際は以下のフラグでスキップする
                bool skipFlg = false;
                // With no stored codes, pd is replaced by the registered codes only. skipFlg then
                // suppresses the tax rate and the values of rows appended later.
                if (pd.GetCodeList().Count == 0) {
                    //期の値がない場合は、集約CDだけで勘定連絡表を生成する
                    pd = dao.GetRegisteredCodes(pjName);

                    skipFlg = true;
                }

                //工事情報を取得する
                List<ItemInfo> itemInfo = dao.GetProjectItems(pjName);

                //工事を作成したプログラムが作成した科目を取得する
                List<string> itemKeys = new List<string>();
                Dictionary<string, string> itemNames = new Dictionary<string, string>();

                // Same ordering rule as the reused-project path: a six-digit padded ExportSeq
                // prefix, sorted as strings, with only program-created items kept.
                for (int i = 0; i < itemInfo.Count; i++) {
                    if(itemInfo[i].IsCreatedByProgram()) {
                        string itemKey = itemInfo[i].ItemCd + "/" + itemInfo[i].SubCd;
                        string compKey = itemInfo[i].ExportSeq.ToString("000000") + "/" + itemKey;
                        itemKeys.Add(compKey);

                        if (!itemNames.ContainsKey(itemKey)) {
                            itemNames.Add(itemKey, itemInfo[i].ItemName);
                        }
                    }
                }
                itemKeys.Sort();

                int key = 0;
                // The returned flag is not checked, so key keeps its initial 0 if the lookup
                // fails.
                dao.GetProjectKey(pjName, out key);
                AccountItemSeqDao itemSeqDao = (AccountItemSeqDao)CreateDaoInstance(typeof(AccountItemSeqDao));

                //科目部分を設定する  ItemCd
                int r = 5;
                for (int i = 0; i < itemKeys.Count; i++) {
                    int pos = itemKeys[i].IndexOf("/");
                    string itemKey = itemKeys[i].Substring(pos + 1);

                    if (!seqItems.ContainsKey(itemKey)) {
                        seqItems.Add(itemKey, r);
                        sht.Cells[r, 1].Value = itemKey;
                        sht.Cells[r, 2].Value = itemNames[itemKey];

                        if (relInfo.ContainsKey(itemKey)) {
                            ItemRelInfo relInfoItem = relInfo[itemKey];
                            sht.Cells[r, 4].Value = relInfoItem.StandardItemName;
                            sht.Cells[r, 5].Value = relInfoItem.BasicAnalyName;
                        }

                        //累積消費税を割り出す
                        int po = itemKey.IndexOf("/");
                        string itemCd = itemKey.Substring(0, po);
                        //工事情報を取得する。
                        string cumTx = itemSeqDao.GetProjItemUserName(key, itemCd, "00");
                        if (cumTx.Length > 0) {
                            sht.Cells[r, 3].Value = cumTx;
                        } else {
                            sht.Cells[r, 3].Value = "";
                        }

                        r += 1;
                    }
                }

                // Periods are visited in sorted order; a period with no PeriodItems in pd leaves
                // its column empty.
                for (int i = 0; i < periodList.Count; i++) {
                    string period = periodList[i];
                    PeriodItems item = pd.GetPeriodItems(period);
                    if (item != null) {
                        //勘定繰入期を指定するためのヘッダを検索し、そのヘッダの列位置を返却する。
                        //該当の期の値が存在しない時は -1 を返却する。
                        int col = FindPeriodColumn(sht, period);

                        //入力画面で入力が無い場合は生成時は、消費税は設定をスキップする
                        if (!skipFlg) {
                            // Row 4 of the period's column holds its tax rate.
                            sht.Cells[4, col].Value = item.TaxRate;
                        }

                        //期情報部分に値を設定する
                        List<string> itemCodeKeys = item.GetOrderdItemCodes();
                        for (int j = 0; j < itemCodeKeys.Count; j++) {
                            string codeKey = itemCodeKeys[j];
                            ItemInfo infoItem = item.GetAccountItem(codeKey);
                            // Only program-created items are placed, matching the rows built
                            // above.
                            if (infoItem.IsCreatedByProgram()) {
                                int row = -1;
                                if (seqItems.ContainsKey(codeKey)) {
                                    row = seqItems[codeKey];
                                }

                                // Rows in seqItems start at 5, so -1 means the key has no row yet.
                                if (row > 0) {
                                    //行があれば、セルに値を設定する
                                    sht.Cells[row, col].Value = infoItem.ItemValue;

                                } else {
                                    //行が無ければ、科目名、科目金額を設定していく
                                    int row2 = sht.UsedRange.Rows.Count + 1;
                                    // A missing key gets a new row just below the used range and
                                    // is recorded, so later periods write into that same row.
                                    seqItems.Add(codeKey, row2);

                                    //生成時は値１、科目名は設定をスキップする
                                    if (!skipFlg) {
                                        // skipFlg only affects this append branch; rows already in
                                        // seqItems receive ItemValue above even when skipFlg is
                                        // set.
                                        sht.Cells[row2, col].Value = item.GetAccountItemValue(codeKey);
                                    }

                                    sht.Cells[row2, 1].Value = codeKey;
                                    sht.Cells[row2, 2].Value = item.GetAccountItemName(codeKey);
                                }
                            }
                        }
                    }
                }
                
                // Same border layout as the reused-project path, measured after any appended rows.
                int lineMax = sht.UsedRange.Columns.Count;
                int rowMax = sht.UsedRange.Rows.Count;

                Excel.Range rng1 = sht.Range[sht.Cells[4, 3], sht.Cells[4, lineMax]];
                rng1.Borders.Color = System.Drawing.Color.Blue;
                rng1.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                rng1.Borders.Weight = Excel.XlBorderWeight.xlMedium;

                Excel.Range rng2 = sht.Range[sht.Cells[5, 2], sht.Cells[rowMax, lineMax]];
                rng2.Borders.Color = System.Drawing.Color.Black;
                rng2.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                rng2.Borders.Weight = Excel.XlBorderWeight.xlThin;
            }
        }

        /// <summary>
        /// 会計年度ごとに、配置先の列位置を見つける。
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="period"></param>
        /// <returns>会計年度の入る列位置。すでに登録されている年度なら既存位置。無ければ-1</returns>
        private int FindPeriodColumn(Excel.Worksheet sht, string period) {

            // Scans row 1 from column 6, the first column SetPeriodHeader fills, while cells read
            // "A". It returns the first column whose row-3 text equals period, or -1 if none
            // matches.
            int col = -1;

            int r = 6;

            //末尾まで検索する
            string str1 = sht.Cells[1, r].Value;
            // The scan ends at the first column whose row-1 cell is empty or not "A", or as soon
            // as a match is found.
            while (str1 != null && str1.Trim() == "A" && col < 0) {
                string str2 = sht.Cells[3, r].Value;
                if (str2 != null && str2.Trim().Equals(period)) {
                    col = r;
                }
                r = r + 1;

                str1 = sht.Cells[1, r].Value;
            }

            return col;
        }

        /// <summary>
        /// 会計年度ヘッダを作成する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="periodRng"></param>
        private void SetPeriodHeader(Excel.Worksheet sht, Dictionary<string, string> periodRng) {

            //会計年度をソートする
            List<string> yearPeriods = new List<string>();
            foreach (KeyValuePair<string, string> item in periodRng) {
                yearPeriods.Add(item.Key);
            }
            // Sorting the "yyyy/MM" keys as strings orders them by date, so columns run from
            // oldest to newest.
            yearPeriods.Sort();

            //期のヘッダを作成する
            for (int i = 0; i < yearPeriods.Count; i++) {
                // Column 6+i gets the start period in row 2 and the end period in row 3;
                // FindPeriodColumn matches on row 3.
                int c = 6 + i;
                sht.Cells[2, c].Value = periodRng[yearPeriods[i]];
                sht.Cells[3, c].Value = yearPeriods[i];

                //枠線
                ExcelUtil.DrawFrame(sht, 2, 3, c, c, "A", System.Drawing.Color.DarkBlue);

            }
        }

        /// <summary>
        /// 開始期から終了日までの期間をセットしたリストを返却する
        /// </summary>
        /// <param name="fromPeriod"></param>
        /// <param name="toPeriod"></param>
        /// <returns></returns>
        public List<string> GetPeriodList(String fromPeriod, string toPeriod) {
            // Inputs use "yyyy/MM". Each year gets one entry with fromPeriod's month: "2016/04" to
            // "2018/04" yields 2016/04, 2017/04 and 2018/04. The same keys are produced by
            // CalPeriodRange.
            int fromYear = int.Parse(fromPeriod.Substring(0, 4));
            int fromMonth = int.Parse(fromPeriod.Substring(5));
            int toYear = int.Parse(toPeriod.Substring(0, 4));
            int toMonth = int.Parse(toPeriod.Substring(5));

            List<string> periodList = new List<string>();

            int monthStart = fromMonth;
            for (int year = fromYear; year <= toYear; year++) {
                periodList.Add(year.ToString("0000") + "/" + monthStart.ToString("00"));
            }
            return periodList;
        }


        /// <summary>
        /// 組み替え元の科目情報を取得する
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="period"></param>
        /// <param name="itemCd"></param>
        /// <param name="subCd"></param>
        /// <returns></returns>
        public ItemInfo GetRecombineSrcItem(string pjName, string period, string itemCd, string subCd) {
            // Creates a new DAO per call and returns the DAO's result unchanged.
            AccountItemDao dao = (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));

            //組み替えた科目情報の情報SRCを取得する
            ItemInfo srcInfo = dao.GetRecombineSrcItem(pjName, period, itemCd, subCd);

            return srcInfo;
        }

        /// <summary>
        /// 組み替えるの移動先の科目情報を取得する
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="period"></param>
        /// <param name="srcItem"></param>
        /// <param name="destItem"></param>
        /// <returns></returns>
        public ItemInfo GetRecombineDestItem(string pjName, string period, ItemInfo srcItem, ItemInfo destItem) {
            // Creates a new DAO per call and returns the DAO's result unchanged.
            AccountItemDao dao = (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));

            //組み替えた科目情報を取得する
            ItemInfo itemInfo = dao.GetRecombineDestItem(pjName, period, srcItem, destItem);

            return itemInfo;
        }


        /// <summary>
        /// 振替元科目の貸借区分コードを返却する
        /// </summary>
        /// <param name="itemCd"></param>
        /// <param name="dbtCd"></param>
        /// <returns></returns>
        public bool GetItemDebitCreditCode(string itemCd, out string dbtCd) {
            // Looks up the item through the named select "get_account_info", binding itemCd as
            // ITEM_CD.
            SimpleSqlExecDao simpleDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> prm = new List<SqlParam>();
            prm.Add(new SqlParam("ITEM_CD", itemCd, "S", true));

            DataTable dt = simpleDao.ExecSelect("get_account_info", prm);

            bool exist = false;
            dbtCd = "";
            // Only exactly one row counts as found; zero or several rows return false, with dbtCd
            // left as "".
            if (dt.Rows.Count == 1) {
                exist = true;
                DataRow r = dt.Rows[0];
                dbtCd = (string)r["DEBIT_CREDIT_CD"];
            }

            return exist;
        }
    }
}
