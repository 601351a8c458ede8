/*
 * Each test writes import files into new folders under the directory that TestEnv.Setup returns.
 * Workbooks are written with EPPlus, and CSV files in Shift_JIS with CRLF line ends. Each test
 * then runs an importer app class and checks three things: the messages it returns, the project's
 * row as ProjectApp.SetProjectList fills a grid, and the amounts that
 * MstMtnApp.GetBaseAnalyItemDtl lists. The amounts are looked up by base analysis code, item code
 * and period end. The mapping files are read from the Models folder under the current directory,
 * so the tests depend on the working directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.constant;
using MelbeNor.utils;
using OfficeOpenXml;
using Xunit;

namespace MelbeNor.Tests
{
    /// <summary>データ取込（FQ・TSR・S&amp;P）を、取込画面が呼ぶとおりにアプリクラスで行う</summary>
    public class ImportTest
    {
        /// <summary>
        /// The CSV files and the mapping line appended below are written in this encoding.
        /// </summary>
        private static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");

        [Fact]
        public void FqWorkbookCreatesItsProjectListedWithItsPeriods()
        {
            string dir = TestEnv.Setup();
            string folder = Folder(dir, "fq");
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Path.Combine(folder, "fq.xlsx"))))
            {
                // 1枚目は読まない。2枚目以降のシート名が会社（プロジェクト）名
                p.Workbook.Worksheets.Add("説明").Cells[7, 1].Value = "1";
                // On the company sheet, row 1 holds the period ends in columns 6 and 7. The data
                // rows start at row 7, with the row number in column 1, the name in 3, the code in
                // 4, the unit in 5 and one amount per period from column 6.
                ExcelWorksheet s = p.Workbook.Worksheets.Add("FQ社");
                s.Cells[1, 6].Value = "2012/03";
                s.Cells[1, 7].Value = "2013/03";
                object[][] rows = {
                    new object[] { "1", "", "決算期", "ACC", "", "2012/03", "2013/03" },
                    new object[] { "2", "", "現金及び預金", "A01001", "百万円", 120, 150 },
                    new object[] { "3", "", "製品売上高", "B01021", "百万円", 500, 560 },
                    new object[] { "4", "", "変換表にない科目", "Z99999", "百万円", 1, 1 } };
                for (int r = 0; r < rows.Length; r++)
                {
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        s.Cells[7 + r, 1 + c].Value = rows[r][c];
                    }
                }
                p.Save();
            }

            // The Z99999 row has no conversion, yet the import still reports success for the
            // sheet, with one message per company sheet.
            List<string> msgs = TestEnv.App<BalanceShtImporterApp>().ImportFqData(folder, new InProcProgressUtil("取込"));

            Assert.Equal(new[] { Path.Combine(folder, "fq.xlsx") + "のFQ社データは取り込まれました。" }, msgs);
            Assert.Equal(new[] { "FQ社", "2012/03", "2013/03", "百万円" }, ListedRow("FQ社"));
            // The A01001 row's 150 in the 2013/03 column arrives as item 101 under BASITM-01.
            Assert.Equal(150, Amount("FQ社", "BASITM-01", "101", "2013/03"));
            Assert.Equal("inputed", TestEnv.App<MainFrmApp>().GetProjectStatus("FQ社"));
        }

        [Fact]
        public void TsrCsvCreatesTheConsolidatedProjectAndCompanyDataAddsItsDividends()
        {
            string dir = TestEnv.Setup();
            string folder = Folder(dir, "tsr");
            // C1001 is the company code, C1002 the name, C2004 the period and C2006 the unit. The
            // remaining columns are amounts. A period written as "2012/3" is listed as "2012/03".
            Csv(folder, "data.csv",
                "C1001,C1002,C2004,C2006,B1001,B3005,P1001",
                "1234,東京社,2012/3,千円,12000,4000,50000",
                "1234,東京社,2013/3,千円,15000,7000,56000");
            TsrImportApl app = TestEnv.App<TsrImportApl>();

            List<string> msgs = app.Import(folder, Mapping("TSRマッピングシート（連結）.csv"), false, TsrImportApl.TSR_DATA_TYPE_UNION);

            Assert.Equal("下記ファイルのデータ取込は完了しました。", msgs[0]);
            // The consolidated import names the project after the company with "_連結" appended.
            Assert.Equal(new[] { "東京社_連結", "2012/03", "2013/03", "千円" }, ListedRow("東京社_連結"));
            // The B3005 amount of the 2013/03 line, 7000, arrives as item 190 under BASITM-72.
            Assert.Equal(7000, Amount("東京社_連結", "BASITM-72", "190", "2013/03"));

            // 企業情報（配当金総額 C3001、千円）は同じ会社の単体・連結のうちあるほうに入る
            string info = Folder(dir, "info");
            Csv(info, "info.csv",
                "C1001,C1002,C2004,C2006,C3001",
                "1234,東京社,2012/3,千円,500",
                "1234,東京社,2013/3,千円,600");
            // 画面と同じく、同じインスタンスで未取込チェックのあとに取込む
            Assert.Empty(app.FindUnImportedProject(info));
            msgs = app.ImportFnlData(info);
            // The single message names the info file and the project that received it, and ends in
            // a newline.
            Assert.Equal(new[] { "ファイル「" + Path.Combine(info, "info.csv") + "」の内容はプロジェクト「東京社_連結」に取込まれました。\n" }, msgs);
            // The C3001 dividend of 600 for 2013/3 arrives as item 278 under BASITM-77.
            Assert.Equal(600, Amount("東京社_連結", "BASITM-77", "278", "2013/03"));
        }

        [Fact]
        public void SpWorkbookCreatesItsProjectWithOpeningRetainedEarnings()
        {
            string dir = TestEnv.Setup();
            string folder = Folder(dir, "sp");
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Path.Combine(folder, "sp.xlsx"))))
            {
                // The sheet is named by the CIQ Auto data type constant. The same constant selects
                // the import type below.
                ExcelWorksheet s = p.Workbook.Worksheets.Add(LanvoraImportApl.TSR_DATA_TYPE_CIQ_AUTO);
                // C3 holds the company name. D6 "(Thousand)" and H4 "JPY" together give the unit,
                // listed as "Thousand JPY". Column A labels the rows read: revenue in row 10, cash
                // in row 20 and retained earnings in row 46.
                s.Cells[3, 3].Value = "SP社";
                s.Cells[6, 4].Value = "(Thousand)";
                s.Cells[4, 8].Value = "JPY";
                s.Cells[10, 1].Value = "Total Revenue";
                s.Cells[20, 1].Value = "Cash And Equivalents";
                s.Cells[46, 1].Value = "Retained Earnings";
                // 決算期は3列おき、新しい期が左
                int[] cols = { 5, 8 };
                DateTime[] ends = { new DateTime(2013, 3, 31), new DateTime(2012, 3, 31) };
                for (int i = 0; i < cols.Length; i++)
                {
                    s.Cells[5, cols[i]].Value = "FISCAL YEAR END";
                    // Row 5 marks each period column and row 7 holds its end date as an OLE
                    // Automation date number.
                    s.Cells[7, cols[i]].Value = ends[i].ToOADate();
                    s.Cells[10, cols[i]].Value = 5500 - 500 * i;
                    s.Cells[20, cols[i]].Value = 1300 - 100 * i;
                    // i = 1 writes 2012/03's retained earnings as 500 - 100 = 400. That is the 400
                    // expected below as 2013/03's opening figure.
                    s.Cells[46, cols[i]].Value = 500 - 100 * i;
                }
                // Column 11 is the next column in the three-column step, and it holds END instead
                // of a period marker.
                s.Cells[5, 11].Value = "END";
                p.Save();
            }

            List<string> msgs = TestEnv.App<LanvoraImportApl>().Import(folder, Mapping("AIGマッピングシート(CIQ_Auto).csv"),
                false, LanvoraImportApl.TSR_DATA_TYPE_CIQ_AUTO);

            Assert.Equal("下記ファイルのデータ取込は完了しました。", msgs[0]);
            Assert.Equal(new[] { "SP社", "2012/03", "2013/03", "Thousand JPY" }, ListedRow("SP社"));
            Assert.Equal(1300, Amount("SP社", "BASITM-01", "101", "2013/03"));
            // 期首利益剰余金は前期末の利益剰余金。最初の期にはない
            Assert.Equal(400, Amount("SP社", "BASITM-76", "277", "2013/03"));
            Assert.Null(AmountOrNull("SP社", "BASITM-76", "277", "2012/03"));
        }

        [Fact]
        public void TsrFileWithAnUnknownUnitIsNamedAndCreatesNoProject()
        {
            string dir = TestEnv.Setup();
            string folder = Folder(dir, "tsr");
            Csv(folder, "bad.csv",
                "C1001,C1002,C2004,C2006,B1001",
                "999,単位不明社,2012/3,ペソ,100");

            List<string> msgs = TestEnv.App<TsrImportApl>().Import(folder, Mapping("TSRマッピングシート（連結）.csv"), false, TsrImportApl.TSR_DATA_TYPE_UNION);

            // An unknown unit yields two messages: the first names the unit and its column C2006,
            // the second names the failed file.
            Assert.Equal(new[] { "金額単位「ペソ」（C2006）は認識できません。\n",
                Path.Combine(folder, "bad.csv") + "の取込は失敗しました。データのフォーマットを再確認してください。" }, msgs);
            Assert.Empty(TestEnv.App<ProjectApp>().GetProjectList());
        }

        [Fact]
        public void MissingAccountsFilesAndProjectsAnswerWithTheirMessages()
        {
            string dir = TestEnv.Setup();
            string folder = Folder(dir, "tsr");
            Csv(folder, "data.csv",
                "C1001,C1002,C2004,C2006,B1001",
                "1234,東京社,2012/3,千円,12000");
            // マッピングにマスタにない勘定科目があれば、どのファイルも取込まない
            string mapping = Path.Combine(dir, "mapping.csv");
            File.Copy(Mapping("TSRマッピングシート（単体）.csv"), mapping);
            // The appended mapping line uses the same Shift_JIS encoding and CRLF ending as the
            // copied file. Its item 999 has no master entry.
            File.AppendAllText(mapping, "999,存在しない科目,,B9999,,0,99\r\n", SJIS);
            TsrImportApl app = TestEnv.App<TsrImportApl>();
            // An unknown account stops the whole import before any file is read. The two messages
            // are a heading and an indented code:name line, so the valid data.csv creates no
            // project.
            Assert.Equal(new[] { "下記の勘定科目はマスタに登録されていないため、変換処理は実行できません。\n", "    999:存在しない科目\n" },
                app.Import(folder, mapping, false, TsrImportApl.TSR_DATA_TYPE_SINGLE));
            Assert.Empty(TestEnv.App<ProjectApp>().GetProjectList());

            // CSVのないフォルダ：データ取込は空の結果（画面は「取込対象のCSVファイルはありません。」）、企業情報はERR_044
            string empty = Folder(dir, "empty");
            // An empty data folder gives an empty list, not a message. Company information in an
            // empty folder gives ERR_044 instead.
            Assert.Empty(app.Import(empty, Mapping("TSRマッピングシート（単体）.csv"), false, TsrImportApl.TSR_DATA_TYPE_SINGLE));
            Assert.Equal(new[] { CommonConst.ERR_044 }, app.FindUnImportedProject(empty));

            // 単体・連結どちらのプロジェクトもない会社の企業情報
            string info = Folder(dir, "info");
            Csv(info, "info.csv",
                "C1001,C1002,C2004,C2006,C3001",
                "1234,東京社,2012/3,千円,500");
            // ERR_043 carries the company name in place of {%0}.
            Assert.Equal(new[] { CommonConst.ERR_043.Replace("{%0}", "東京社") }, TestEnv.App<TsrImportApl>().FindUnImportedProject(info));
        }

        private static string Folder(string dir, string name)
        {
            string folder = Path.Combine(dir, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void Csv(string folder, string name, params string[] lines)
        {
            // Lines are joined with CRLF and end with one, so the last line is terminated too.
            File.WriteAllText(Path.Combine(folder, name), string.Join("\r\n", lines) + "\r\n", SJIS);
        }

        /// <summary>取込画面と同じく、カレントフォルダの Models のマッピングファイル</summary>
        private static string Mapping(string name)
        {
            // The path is relative to the current directory, not to the test assembly.
            return Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "Models" + Path.DirectorySeparatorChar + name;
        }

        /// <summary>メイン画面のプロジェクト一覧（取込画面が最新化する表）のその行</summary>
        private static string[] ListedRow(string pjName)
        {
            // The grid gets only the four columns the result reads, in the order of its positional
            // reads.
            DataGridView grid = new DataGridView();
            foreach (string col in new[] { "PROJ_NM", "BEGIN_PERIOD", "END_PERIOD", "UNIT" })
            {
                grid.Columns.Add(col, col);
            }
            TestEnv.App<ProjectApp>().SetProjectList(grid);
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Returns the first row whose PROJ_NM is equal to pjName, or null when the project
                // is not listed. A cell that is not a string never matches.
                if (pjName.Equals(row.Cells["PROJ_NM"].Value))
                {
                    return new[] { (string)row.Cells[0].Value, (string)row.Cells[1].Value, (string)row.Cells[2].Value, (string)row.Cells[3].Value };
                }
            }
            return null;
        }

        private static double Amount(string pjName, string analyCd, string itemCd, string periodTo)
        {
            double? amount = AmountOrNull(pjName, analyCd, itemCd, periodTo);
            // The assertion message names the item and period, so a missing amount fails clearly
            // instead of throwing on Value.
            Assert.True(amount.HasValue, itemCd + " " + periodTo);
            return amount.Value;
        }

        /// <summary>基礎分析科目の明細（FrmBaseItemDtl の表）から科目の金額を読む</summary>
        private static double? AmountOrNull(string pjName, string analyCd, string itemCd, string periodTo)
        {
            DataTable dt = TestEnv.App<MstMtnApp>().GetBaseAnalyItemDtl(analyCd, pjName);
            foreach (DataRow row in dt.Rows)
            {
                if (itemCd.Equals(row["ITEM_CD"]) && periodTo.Equals(row["PERIOD_TO"]))
                {
                    return Convert.ToDouble(row["ITEM_VAL"]);
                }
            }
            return null;
        }
    }
}
