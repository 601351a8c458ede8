/*
 * Imports financial statement data from CSV files whose header row holds a TSR code for each
 * column. InitImportData must run on the first data row before SetItemValue, because SetItemValue
 * registers each row's period with the unit value that InitImportData stores in the import data.
 * SetItemValue normalises the period to yyyy/MM and hands every other non-empty value to
 * FqImportData.ImportData, which decides what is taken. A separate company-information CSV is read
 * into dividend data by GetFnlDataFromCsv and written to the project by ImportDividendData.
 * CalRetainedEarningDesc then carries each period-end retained earnings figure into the following
 * period as its opening balance.
 */
using SOLDEVIA.MitenixLogic.Logic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.dao;
using MelbeNor.utils;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// TSRデータ（CSV）取込を行うロジック。
    /// CSVの1行目は列ごとのTSRコード、2行目以降は1行が1決算期。
    /// </summary>
    public class TsrImportMitenix : BaseBusinessLogic
    {
        /// <summary>TSRコード：商号（企業名）</summary>
        public static readonly string TSR_CD_COMPANY_NAME = "C1002";
        /// <summary>TSRコード：決算期（yyyy/M）</summary>
        public static readonly string TSR_CD_PERIOD = "C2004";
        /// <summary>TSRコード：金額単位（千円、百万円 等）</summary>
        public static readonly string TSR_CD_UNIT = "C2006";
        /// <summary>TSRコード：配当金総額（企業情報ファイル）</summary>
        public static readonly string TSR_CD_DIVIDEND = "C3001";

        /// <summary>勘定科目コード：利益剰余金（期末）</summary>
        public static readonly string ITEM_CD_RETAINED_EARNING = "190";
        /// <summary>勘定科目コード：期首利益剰余金</summary>
        public static readonly string ITEM_CD_RETAINED_EARNING_BGN = "277";
        /// <summary>勘定科目コード：配当金</summary>
        public static readonly string ITEM_CD_DIVIDEND = "278";

        /// <summary>
        /// 1件目のデータ行から企業名と金額単位を設定する
        /// </summary>
        /// <param name="srcData">TSRコードと値</param>
        /// <param name="impData">取込データ</param>
        /// <returns>エラーメッセージ</returns>
        public List<string> InitImportData(Dictionary<string, string> srcData, FqImportData impData)
        {
            // Both checks always run, so one call can return both messages.
            List<string> errMsg = new List<string>();
            impData.CompanyName = GetValue(srcData, TSR_CD_COMPANY_NAME);
            impData.UnitName = GetValue(srcData, TSR_CD_UNIT);
            // A unit name that GetAmtUnit cannot convert is treated as unrecognised when the
            // result is zero or less.
            impData.UnitValue = MathUtil.GetAmtUnit(impData.UnitName);
            if (impData.CompanyName.Length == 0)
            {
                errMsg.Add("企業名（" + TSR_CD_COMPANY_NAME + "）がありません。\n");
            }
            if (impData.UnitValue <= 0.0d)
            {
                errMsg.Add("金額単位「" + impData.UnitName + "」（" + TSR_CD_UNIT + "）は認識できません。\n");
            }
            return errMsg;
        }

        /// <summary>
        /// 1行（1決算期）の値をマッピングに従って取込データに設定する。
        /// マッピングにないコードの列は取込まない。
        /// </summary>
        /// <param name="srcData">TSRコードと値</param>
        /// <param name="rowIdx">データ行の番号（決算期のインデックス）</param>
        /// <param name="impData">取込データ</param>
        /// <returns>エラーメッセージ</returns>
        public List<string> SetItemValue(Dictionary<string, string> srcData, int rowIdx, FqImportData impData)
        {
            List<string> errMsg = new List<string>();
            // GetValue returns "" for a missing column or a value that is only blanks or quotes,
            // so such rows count as empty here.
            string period = GetValue(srcData, TSR_CD_PERIOD);
            // 決算期のない行（空行）は読み飛ばす
            if (period.Length == 0)
            {
                return errMsg;
            }
            string ym = ToYm(period);
            bool isPeriodRedef = false;
            // When ToYm gives null, the || short-circuits before ImportData, so isPeriodRedef
            // stays false and the message is "invalid" rather than "duplicate".
            if (ym == null || !impData.ImportData(rowIdx, "ACC", "決算期", ym, impData.UnitValue, out isPeriodRedef))
            {
                if (isPeriodRedef)
                {
                    errMsg.Add("    " + (rowIdx + 2) + "行目：決算期「" + period + "」が重複しています。取込処理は中止します。\n");
                }
                else
                {
                    errMsg.Add("    " + (rowIdx + 2) + "行目：決算期「" + period + "」が不正です。\n");
                }
                return errMsg;
            }
            // This unit is read from the current row, so each row's amounts are scaled by that
            // row's own unit. The period call above used impData.UnitValue, which comes from the
            // first row.
            double unit = MathUtil.GetAmtUnit(GetValue(srcData, TSR_CD_UNIT));
            // The loop also passes the period, company name and unit codes to ImportData. The
            // return value and isPeriodRedef are ignored, so values that ImportData rejects are
            // dropped without any message.
            foreach (KeyValuePair<string, string> ent in srcData)
            {
                string val = GetValue(srcData, ent.Key);
                // マッピングにないコード、数値でない値はImportDataがfalseを返して取込まれない
                if (val.Length > 0)
                {
                    impData.ImportData(rowIdx, ent.Key, "", val, unit, out isPeriodRedef);
                }
            }
            return errMsg;
        }

        /// <summary>
        /// 企業情報CSV（Shift_JIS）から決算期ごとの配当金を読込む。
        /// 配当金の列がないファイルは決算期なしのデータを返す。
        /// </summary>
        /// <param name="filePath">CSVファイルパス</param>
        /// <returns>配当データ</returns>
        public TsrFnlData GetFnlDataFromCsv(string filePath)
        {
            TsrFnlData fnlData = new TsrFnlData();
            fnlData.FilePath = filePath;
            StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("shift_jis"));
            string line = sr.ReadLine();
            // An empty file gives no codes, so the dividend column is not found and the result has
            // no periods.
            string[] cdList = line == null ? new string[0] : line.Split(',');
            for (int i = 0; i < cdList.Length; i++)
            {
                cdList[i] = cdList[i].Trim();
            }
            if (Array.IndexOf(cdList, TSR_CD_DIVIDEND) >= 0)
            {
                line = sr.ReadLine();
                while (line != null)
                {
                    string[] items = line.Split(',');
                    Dictionary<string, string> srcData = new Dictionary<string, string>();
                    // Values beyond the header's column count are ignored. Short rows leave their
                    // trailing codes absent, and GetValue then returns "" for them.
                    for (int colIdx = 0; colIdx < items.Length && colIdx < cdList.Length; colIdx++)
                    {
                        // If a code appears twice in the header, the later column's value wins.
                        srcData[cdList[colIdx]] = items[colIdx];
                    }
                    string ym = ToYm(GetValue(srcData, TSR_CD_PERIOD));
                    string unitName = GetValue(srcData, TSR_CD_UNIT);
                    // 決算期または単位が読めない行は取込まない
                    if (ym != null && MathUtil.GetAmtUnit(unitName) > 0.0d)
                    {
                        // The company name comes from the first accepted row only.
                        if (fnlData.CompanyName.Length == 0)
                        {
                            fnlData.CompanyName = GetValue(srcData, TSR_CD_COMPANY_NAME);
                        }
                        double dividend = 0.0d;
                        // If parsing fails, TryParse sets dividend to 0, so a blank or non-numeric
                        // dividend is recorded as zero for that period.
                        double.TryParse(GetValue(srcData, TSR_CD_DIVIDEND), out dividend);
                        fnlData.AddPeriod(ym);
                        // The index Count - 1 refers to the period just added only if AddPeriod
                        // appends it to the end of GetPeriods().
                        fnlData.SetDividendAt(fnlData.GetPeriods().Count - 1, unitName, dividend);
                    }
                    line = sr.ReadLine();
                }
            }
            sr.Close();
            return fnlData;
        }

        /// <summary>
        /// 配当金をプロジェクトの各決算期に配当金科目として登録する。
        /// 配当データの決算期がひとつでもプロジェクトにない場合は何も登録しない。
        /// </summary>
        /// <param name="projName">プロジェクト名</param>
        /// <param name="tsrData">配当データ</param>
        /// <returns>エラーメッセージ（正常時は空文字）</returns>
        public string ImportDividendData(string projName, TsrFnlData tsrData)
        {
            AccountItemDao dao = (AccountItemDao)base.CreateDaoInstance(typeof(AccountItemDao));
            PeriodsData pds = dao.GetPeriodsData(projName, null, null);
            List<string> periods = tsrData.GetPeriods();
            for (int i = 0; i < periods.Count; i++)
            {
                if (!pds.ContainsPeriod(periods[i]))
                {
                    // The {%0} and {%1} placeholders of INF_033 are filled with the project name
                    // and the file name. The check runs over all periods before anything is
                    // registered.
                    return CommonConst.INF_033.Replace("{%0}", projName).Replace("{%1}", tsrData.FileName);
                }
            }

            int pjKey;
            dao.GetProjectKey(projName, out pjKey);
            ProjProcesser proc = new ProjProcesser();
            // ProjProcesser is given this logic's connection, so the unit value is read over the
            // same connection.
            proc.SetDbConnection(_conn);
            // 配当金は円単位で保持しているので、プロジェクトの金額単位に換算する
            double unitValue = proc.GetProjectUnitValue(projName);
            for (int i = 0; i < periods.Count; i++)
            {
                PeriodItems pItems = pds.GetPeriodItems(periods[i]);
                // The dividend is divided by the project's unit value. For example, 5,000,000 with
                // a unit value of 1000 is registered as 5000. Each period uses sub code "00" and
                // its PeriodFrom from the project's period data.
                dao.RegisterAccountItem(pjKey, pItems.PeriodFrom, periods[i], ITEM_CD_DIVIDEND, "00",
                    tsrData.GetDividendAmt(periods[i]) / unitValue, "2", AccountItemDao.REG_TYPE.AUTO);
            }
            // An empty string means success; any non-empty string is the error message.
            return "";
        }

        /// <summary>
        /// 期首利益剰余金を算定する。
        /// 直前の決算期がある決算期について、前期末の利益剰余金を当期の期首利益剰余金とする。
        /// </summary>
        /// <param name="projName">プロジェクト名</param>
        public void CalRetainedEarningDesc(string projName)
        {
            AccountItemDao dao = (AccountItemDao)base.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey;
            dao.GetProjectKey(projName, out pjKey);
            PeriodsData pds = dao.GetPeriodsData(projName, null, null);
            // Only adjacent entries in the order returned by GetPeriodList are compared, so the
            // first period never gets an opening balance.
            List<string> periods = pds.GetPeriodList();
            for (int i = 1; i < periods.Count; i++)
            {
                PeriodItems prePi = pds.GetPeriodItems(periods[i - 1]);
                PeriodItems curPi = pds.GetPeriodItems(periods[i]);
                // The previous period must end in the month just before the current period starts.
                // For example, a period starting 2021/04 matches a previous period ending 2021/03,
                // while a gap skips the carry. If PrevYm returns null, Equals is false. The
                // previous period must also hold retained earnings.
                if (periods[i - 1].Equals(PrevYm(curPi.PeriodFrom)) && prePi.GetAccountItem(ITEM_CD_RETAINED_EARNING) != null)
                {
                    dao.RegisterAccountItem(pjKey, curPi.PeriodFrom, periods[i], ITEM_CD_RETAINED_EARNING_BGN, "00",
                        prePi.GetAccountItemValue(ITEM_CD_RETAINED_EARNING), "2", AccountItemDao.REG_TYPE.AUTO);
                }
            }
        }

        /// <summary>
        /// 値を取得する（列がない場合は空文字、前後の空白と"は除く）
        /// </summary>
        private static string GetValue(Dictionary<string, string> srcData, string tsrCd)
        {
            string val;
            // A code that is present but mapped to null is treated the same as a missing code.
            if (!srcData.TryGetValue(tsrCd, out val) || val == null)
            {
                return "";
            }
            // Blanks are trimmed first, then quotes. For example, ` "abc" ` becomes `abc`, while
            // `" abc "` becomes ` abc `, because blanks inside the quotes are kept.
            return val.Trim().Trim('"');
        }

        /// <summary>
        /// 決算期（yyyy/M、yyyy/MM、yyyy/MM/dd）をyyyy/MMにする。読めない場合はnull
        /// </summary>
        private static string ToYm(string period)
        {
            // period must not be null; callers pass GetValue results, which are never null. For
            // example, "2020/3" and "2020/03/31" both give "2020/03", "20/3" gives null because
            // the year is not four characters, and "2020" gives null because it has no month. Any
            // day part is not checked.
            string[] ymd = period.Split('/');
            int year;
            int month;
            if (ymd.Length < 2 || ymd[0].Length != 4 || !Int32.TryParse(ymd[0], out year)
                || !Int32.TryParse(ymd[1], out month) || month < 1 || month > 12)
            {
                return null;
            }
            return year + "/" + month.ToString("00");
        }

        /// <summary>
        /// 前月（yyyy/MM）を返す。読めない場合はnull
        /// </summary>
        private static string PrevYm(string ym)
        {
            // Normalising through ToYm gives the fixed yyyy/MM layout, so the year is always at
            // offset 0 (length 4) and the month at offset 5 (length 2).
            string cur = ToYm(ym);
            if (cur == null)
            {
                return null;
            }
            int year = Int32.Parse(cur.Substring(0, 4));
            int month = Int32.Parse(cur.Substring(5, 2)) - 1;
            // 1月の前月は前年の12月
            if (month == 0)
            {
                month = 12;
                year--;
            }
            // For example, "2021/01" gives "2020/12" and "2021/04" gives "2021/03".
            return year + "/" + month.ToString("00");
        }
    }
}
