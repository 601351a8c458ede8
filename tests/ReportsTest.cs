/*
 * Builds one shared project through the same application classes the screens use, then generates
 * each report from A1 to A5 and reads the output workbook back with EPPlus to check its figures
 * against hand-traced values. xUnit creates the Project fixture once for the class, so its
 * constructor's order matters: actuals come first, then a recombination, a fixed/variable
 * exchange, a modification and two adjustments, all dated to the last period, and the processing
 * status last. Report fills a ReportInfo, checks the period range, lets the app set it up when
 * asked, creates the report and opens the file. N reads cells by address and Row finds them by
 * label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.oprFixVarExchg.app;
using MelbeNor.utils;
using OfficeOpenXml;
using Xunit;

namespace MelbeNor.Tests
{
    /// <summary>
    /// 帳票 A1～A5（FrmOpr のレポート出力）。3 期の実績を入力し、2013/03 に組替・固変振替・修正・調整を
    /// 各 1 件（画面と同じくアプリクラスで）行ったプロジェクトを一度作り、各帳票をアプリクラスで作って EPPlus で読み直す。
    /// </summary>
    public class ReportsTest : IClassFixture<ReportsTest.Project>
    {
        /// <summary>
        /// Project name shared by the fixture, the output file paths and the database lookups.
        /// </summary>
        private const string PJ = "PJ";
        /// <summary>
        /// Last period of the actuals. Every move and adjustment in the fixture is dated to it,
        /// which is why earlier periods keep their first figures in the asserts.
        /// </summary>
        private const string LAST = "2013/03";

        /// <summary>
        /// xUnit constructs this once for the class. No test takes it as a parameter, so its only
        /// effect is the data its constructor writes.
        /// </summary>
        public class Project
        {
            public Project()
            {
                // The environment must be prepared before any app class is fetched through
                // TestEnv.
                TestEnv.Setup();
                TestData.NewProjectWithActuals(PJ, "2011/03", "2012/03", LAST);
                // 2. 組替: 給料手当 300 を労務費（売上原価）へ  3. 固変: 広告宣伝費（変動）100 をその他販管費（固定）へ
                Exchange(TestEnv.App<RecombineApp>(), "241", "232", 300);
                // Both exchanges share one helper because each app class passes as a
                // BaseRecombineApl.
                Exchange(TestEnv.App<FixVarExchgApp>(), "242", "245", 100);
                // 4. 修正: 借方 商品売上原価 / 貸方 商品及び製品 150
                AmountMdyApp mdy = TestEnv.App<AmountMdyApp>();
                // The info collects debit/credit pairs per period. Here a single pair for LAST is
                // added and saved.
                AmountMdyInfo mi = new AmountMdyInfo(PJ);
                ItemInfo dr = mdy.GetAmountMdyItemInfo(PJ, LAST, Sel("221"));
                ItemInfo cr = mdy.GetAmountMdyItemInfo(PJ, LAST, Sel("105"));
                // Only the debit side carries the reference number and the two comments. Both
                // sides carry the same amount, 150.
                dr.ItemValue = 150; dr.RefNo = 1; dr.Comment = "棚卸評価損"; dr.Comment2 = "修正";
                cr.ItemValue = 150;
                mi.AddRecombineInfo(LAST, dr, cr);
                // The input check must return an empty message before SaveData runs. The second
                // SaveData argument is a fresh, empty info for the same project.
                Assert.Equal("", mdy.CheckInputData(mi));
                Assert.True(mdy.SaveData(mi, new AmountMdyInfo(PJ)));
                // 5. 調整: 広告宣伝費 -80（臨時）、売掛金 -200（不良債権）
                AmountAdjApp adj = TestEnv.App<AmountAdjApp>();
                // Both adjustments are negative amounts with distinct reference numbers, 2 and 3.
                // They pass one check and are saved in a single call.
                List<ItemInfo> al = new List<ItemInfo>();
                al.Add(Adj(adj, "242", -80, 2));
                al.Add(Adj(adj, "103", -200, 3));
                Assert.Equal("", adj.CheckInputData(al));
                Assert.True(adj.SaveData(PJ, al, new List<ItemInfo>()));
                TestEnv.App<ProjectApp>().SetProcStatus(PJ, "adjusted");
            }

            /// <summary>
            /// Builds the minimal selector the apps take: an item code, sub code "00" and the
            /// period LAST.
            /// </summary>
            private static ItemInfo Sel(string itemCd)
            {
                ItemInfo i = new ItemInfo();
                i.ItemCd = itemCd;
                i.SubCd = "00";
                i.PeriodTo = LAST;
                return i;
            }

            // FrmRecombine（HlpItemExchg）と同じ: 元科目を足し、先科目を選び、金額を入れて保存する
            private static void Exchange(BaseRecombineApl app, string from, string to, double amount)
            {
                // GetDestItem takes the stored source item, so AddSrcItem must run first.
                // UpdateDestItem at index 0 pairs the destination with that first source before
                // the check and save.
                ItemRecombineInfo info = new ItemRecombineInfo(PJ);
                info.AddSrcItem(LAST, app.GetSrcItem(PJ, LAST, from, "00"));
                ItemInfo dest = app.GetDestItem(PJ, LAST, info.GetSrcItemAt(LAST, 0), Sel(to));
                dest.ItemValue = amount;
                info.UpdateDestItem(LAST, 0, dest);
                Assert.Equal("", app.CheckInputData(info));
                Assert.True(app.SaveData(info, new ItemRecombineInfo(PJ)));
            }

            private static ItemInfo Adj(AmountAdjApp app, string itemCd, double amount, int refNo)
            {
                // The adjustment item is fetched from the app, so only its value, reference number
                // and comments are overwritten here.
                ItemInfo a = app.GetAdjItemInfo(PJ, LAST, Sel(itemCd));
                a.ItemValue = amount;
                a.RefNo = refNo;
                a.Comment = "調整";
                a.Comment2 = "-";
                return a;
            }
        }

        /// <summary>FrmOpr.PrepareReportInfo と同じ中身（出力単位は千円）で帳票を作り、出力ファイルを開く</summary>
        private static ExcelPackage Report(BaseReptApp app, string name, string file, Dictionary<string, bool> sheets,
                                           string from = "2011/03", string to = LAST, bool setupFirst = false)
        {
            // The fields mirror the screen's report info. The range defaults to all three periods,
            // ending at LAST.
            ReportInfo ri = new ReportInfo();
            ri.ReptName = name;
            ri.ProjName = PJ;
            ri.ProjPath = ProjectPathUtil.GetIoPath(PJ);
            ri.FromPeriod = from;
            ri.ToPeriod = to;
            ri.UnitValue = 1000;
            ri.UnitName = "千円";
            ri.ReportFileName = file;
            ri.ReportSheets = sheets;
            // The range must pass this check before any report is built. The last test shows the
            // cases where it fails.
            Assert.True(TestEnv.App<GenApp>().checkPeriod(ri));
            if (setupFirst)
            {
                // A5 は期の数を調べるために先に期間を設定する（FrmOpr._btnPrtA5_Click）
                app.SetupReportInfo(ref ri);
            }
            // The report is written into the project's IO folder as the project name, an
            // underscore and the report file name, which the next line rebuilds in order to find
            // it.
            app.CreateReport(ri, new InProcProgressUtil(""));
            string path = Path.Combine(ri.ProjPath, PJ + "_" + file);
            Assert.True(File.Exists(path), path);
            // The caller owns the returned package and disposes it through using.
            return new ExcelPackage(new FileInfo(path));
        }

        private static double N(ExcelWorksheet ws, string addr)
        {
            return Convert.ToDouble(ws.Cells[addr].Value);
        }

        /// <summary>A1 で明細行を挿入したあとの行は、項目名で探す</summary>
        private static int Row(ExcelWorksheet ws, int col, string label)
        {
            // Scans column col from top to bottom, up to the last used row. It returns the first
            // row whose trimmed text equals the label, or -1 when none does.
            for (int r = 1; r <= ws.Dimension.End.Row; r++)
            {
                if (label.Equals(ws.Cells[r, col].Text.Trim()))
                {
                    return r;
                }
            }
            return -1;
        }

        [Fact]
        public void A1FinancialStatementsHoldEachPeriodInItsColumn()
        {
            using (ExcelPackage p = Report(TestEnv.App<ReptA1App>(), "A1", CommonConst.REPORT_FILE_A1, CommonConst.getSheetsA1()))
            {
                ExcelWorksheet pl = p.Workbook.Worksheets["1-1 PL"];
                // Row 4 holds the period headers, with E to G running from the oldest period to
                // LAST.
                Assert.Equal(new object[] { "2011/03", "2012/03", LAST }, new[] { pl.Cells["E4"].Value, pl.Cells["F4"].Value, pl.Cells["G4"].Value });
                // On the PL sheet the labels sit in column 4 (D). The BS sheet below uses column 6
                // (F), with its values in G to I.
                int sales = Row(pl, 4, "売上高合計");
                Assert.Equal(new[] { 10000.0, 11000, 12000 }, new[] { N(pl, "E" + sales), N(pl, "F" + sales), N(pl, "G" + sales) });
                ExcelWorksheet bs = p.Workbook.Worksheets["1-2 BS"];
                int recv = Row(bs, 6, "受取手形及び売掛金");
                Assert.Equal(new[] { 2000.0, 2200, 2400 }, new[] { N(bs, "G" + recv), N(bs, "H" + recv), N(bs, "I" + recv) });
                int total = Row(bs, 6, "資産合計"), liab = Row(bs, 6, "負債純資産合計");
                // Balance check on the LAST column: total assets must equal total liabilities plus
                // net assets.
                Assert.Equal(N(bs, "I" + total), N(bs, "I" + liab));
            }
        }

        [Fact]
        public void A2RecombinedStatementsMoveTheRecombinedAmount()
        {
            using (ExcelPackage p = Report(TestEnv.App<ReptA2App>(), "A2", CommonConst.REPORT_FILE_A2, CommonConst.getSheetsA2()))
            {
                ExcelWorksheet pl = p.Workbook.Worksheets["2-1 組替PL"];
                // 売上原価: 商品売上原価 6000+600i、2013/03 は組替の 300 が加わる。販管費はその分減る
                Assert.Equal(new[] { 6000.0, 6600, 7500 }, new[] { N(pl, "F6"), N(pl, "G6"), N(pl, "H6") });
                Assert.Equal(2000.0, N(pl, "H8"));
                ExcelWorksheet bs = p.Workbook.Worksheets["2-2 組替BS"];
                // The receivables row on the recombined BS shows the same 2000, 2200 and 2400 as
                // A1.
                Assert.Equal(new[] { 2000.0, 2200, 2400 }, new[] { N(bs, "G6"), N(bs, "H6"), N(bs, "I6") });
            }
        }

        [Fact]
        public void A3_1SplitsCostsByTheirVariableOrFixedClassAfterTheExchange()
        {
            using (ExcelPackage p = Report(TestEnv.App<ReptA3App>(), "A3_1", CommonConst.REPORT_FILE_A3_1, CommonConst.SHEETS_A3_1))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets["3-1 変動固定分析"];
                Assert.Equal(7200.0, N(ws, "H7"));   // 売上原価（変動費）
                Assert.Equal(200.0, N(ws, "H8"));    // 販管費（変動費）: 広告宣伝費 300 − 固変振替 100
                Assert.Equal(300.0, N(ws, "H12"));   // 売上原価（固定費）: 組替で入った労務費
                Assert.Equal(1800.0, N(ws, "H13"));  // 販管費（固定費）: 2000 − 300 + 100
                // The earlier periods keep the full 300 of variable SG&A because the exchange of
                // 100 was dated to LAST only.
                Assert.Equal(new[] { 300.0, 300 }, new[] { N(ws, "F8"), N(ws, "G8") });
            }
        }

        [Fact]
        public void A3_2NetAssetsTakeTheModificationAfterTax()
        {
            // From and to are both LAST, so this report covers a single period.
            using (ExcelPackage p = Report(TestEnv.App<ReptA3App>(), "A3_2", CommonConst.REPORT_FILE_A3_2, CommonConst.SHEETS_A3_2, LAST, LAST))
            {
                ExcelWorksheet res = p.Workbook.Worksheets["3-2.2 純資産分析結果"];
                Assert.Equal(1400.0, N(res, "F7"));
                // G7 carries the modification of 150 as a negative amount.
                Assert.Equal(-150.0, N(res, "G7"));
                ExcelWorksheet sum = p.Workbook.Worksheets["3-2.1 純資産分析（サマリ）"];
                // Worked example: the summary takes F19 less 150 × (1 − 0.4) = 90, the
                // modification after a 40% rate. It is compared to six decimal places.
                Assert.Equal(N(res, "F19") - 150 * (1 - 0.4), N(sum, "I17"), 6);
            }
        }

        [Fact]
        public void A4_1NormalEarningsAgreeBetweenSummaryAndDetailAndAreStored()
        {
            using (ExcelPackage p = Report(TestEnv.App<ReptA4App>(), "A4_1", CommonConst.REPORT_FILE_A4_1, CommonConst.getSheetsA4_1()))
            {
                // 報告営業利益 2100 − 修正 150 + 調整 80
                ExcelWorksheet sum = p.Workbook.Worksheets["4-1.1 正常収益力分析(サマリ）"];
                // The −80 adjustment to advertising expense raises normal earnings by 80, which
                // gives 2030 in column K.
                Assert.Equal(2030.0, N(sum, "K30"));
                ExcelWorksheet ne = p.Workbook.Worksheets[SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN];
                Assert.Equal(new[] { 10000.0, 11000, 12000 }, new[] { N(ne, "E96"), N(ne, "F96"), N(ne, "G96") });
                // Row 96 holds sales and row 102 holds normal earnings for the three periods. The
                // last value agrees with the summary's 2030.
                Assert.Equal(new[] { 1300.0, 1700, 2030 }, new[] { N(ne, "E102"), N(ne, "F102"), N(ne, "G102") });
            }
            // Once the package is disposed, the same sheet must also be found in the database,
            // with its name passed for both arguments. Its cell at row 5, column 7 holds the text
            // 12000.
            SheetContent stored = TestEnv.App<SimMngApp>().LoadSheetContentFromDB(PJ, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN);
            Assert.Equal("12000", stored.GetCellContent(5, 7).getContext());
        }

        [Fact]
        public void A4_2AdjustedWorkingCapitalTakesModificationsAndAdjustmentsByAnalysisItem()
        {
            using (ExcelPackage p = Report(TestEnv.App<ReptA4App>(), "A4_2", CommonConst.REPORT_FILE_A4_2, CommonConst.getSheetsA4_2()))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets[SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY];
                Assert.Equal(new[] { 2000.0, 2200, 2400 }, new[] { N(ws, "I5"), N(ws, "J5"), N(ws, "K5") });
                Assert.Equal(2200.0, N(ws, "K32"));  // 売上債権 2400 − 調整 200
                Assert.Equal(1250.0, N(ws, "K33"));  // 棚卸資産 1400 − 修正 150
                // Worked example: K38 is K11 less 200 + 150 = 350, the adjustment plus the
                // modification.
                Assert.Equal(N(ws, "K11") - 350, N(ws, "K38"));
            }
            // Building the report also stores the working-capital sheet in the database.
            Assert.NotNull(TestEnv.App<SimMngApp>().LoadSheetContentFromDB(PJ, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY));
        }

        [Fact]
        public void A5ComparesReportedAndNormalRatiosOfTheLastPeriodAndIsStored()
        {
            // setupFirst makes Report call SetupReportInfo before CreateReport, so the period list
            // exists when the report is built.
            using (ExcelPackage p = Report(TestEnv.App<ReptA5App>(), "A5", CommonConst.REPORT_FILE_A5, CommonConst.getSheetsA5(), setupFirst: true))
            {
                ExcelWorksheet fin = p.Workbook.Worksheets["5-1 分析指標（財務比率）"];
                // Reported ratio: 2100 / 12000 = 0.175, compared to nine decimal places.
                Assert.Equal(2100.0 / 12000, N(fin, "H6"), 9);
                // Normal ratio: 2030 / 12000 ≈ 0.169167.
                Assert.Equal(2030.0 / 12000, N(fin, "I6"), 9);   // 正常（比較）は最終期
                ExcelWorksheet q = p.Workbook.Worksheets[SheetConst.SIM_NAME_A5_VALUE_EST];
                // 12000 / 11000 − 1 ≈ 0.0909.
                Assert.Equal(12000.0 / 11000 - 1, N(q, "I6"), 9); // 正常の売上高成長率は前期比
                Assert.Equal(0.0, N(q, "I9"), 9);
            }
            Assert.NotNull(TestEnv.App<SimMngApp>().LoadSheetContentFromDB(PJ, SheetConst.SIM_NAME_A5_VALUE_EST, SheetConst.SIM_NAME_A5_VALUE_EST));
        }

        [Fact]
        public void PeriodChecksRefuseARangeWithoutDataAndA5OnOnePeriod()
        {
            // FrmOpr: checkPeriod が false なら ERR_015、A5 で期が 2 つ未満なら ERR_016
            ReportInfo ri = new ReportInfo();
            // A reversed range, from LAST back to 2011/03, must be refused.
            ri.ProjName = PJ;
            ri.FromPeriod = LAST;
            ri.ToPeriod = "2011/03";
            Assert.False(TestEnv.App<GenApp>().checkPeriod(ri));
            // A range lying entirely after the last actual period has no data, so it is refused
            // too.
            ri.FromPeriod = "2014/03";
            ri.ToPeriod = "2015/03";
            Assert.False(TestEnv.App<GenApp>().checkPeriod(ri));

            ri.FromPeriod = LAST;
            ri.ToPeriod = LAST;
            // A single period passes the range check, but SetupReportInfo then yields a list
            // holding only LAST, which is fewer than the two periods A5 compares.
            Assert.True(TestEnv.App<GenApp>().checkPeriod(ri));
            TestEnv.App<ReptA5App>().SetupReportInfo(ref ri);
            Assert.Equal(new List<string> { LAST }, ri.ToPeriodList);
        }
    }
}
