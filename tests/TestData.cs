/*
 * Builds a test project with balanced actual figures by driving the same app classes the screens
 * use. It creates the project, opens its input workbook, writes the account rows and per-period
 * amounts into the input sheet, then checks and saves them and marks the project inputed. Amounts
 * derives every figure from the period index alone, and Cell and Text wrap Excel's 1-based cell
 * access.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.Tests
{
    /// <summary>テストで使うプロジェクトを、利用者が画面で作るのと同じ道筋で作る</summary>
    internal static class TestData
    {
        /// <summary>
        /// NewProjectWithActuals("PJ", "2011/03", "2012/03", "2013/03"): 単位千円のプロジェクトを作り（メイン画面の新規作成と同じ）、
        /// 連続する決算期（yyyy/MM、昇順）の実績を入力シートで入力・保存して（FrmOpr と HlpInpSheetSetter の道筋）状態を inputed にする。
        /// 期 i（0 始まり）の金額は Amounts(i) のとおり（貸借一致、税率 40%）。
        /// </summary>
        public static void NewProjectWithActuals(string pjName, params string[] periods)
        {
            string ioPath = ProjectPathUtil.GetIoPath(pjName);
            ProjectPathUtil.CreateFolder(ioPath);
            PjInfo pj = new PjInfo();
            pj.ProjectName = pjName;
            pj.SheetsFilePath = Path.Combine(ioPath, ProjectPathUtil.GetInputFileName(pjName));
            pj.UnitValue = 1000;
            pj.UnitName = "千円";
            TestEnv.App<MainFrmApp>().CreateProject(pj);

            ExcelApp xls = new ExcelApp(pj.SheetsFilePath, false);
            object o = xls.GetActiveBook().Worksheets[CommonConst.SHEET_NAME_ACCOUNT_ITEM_INPUT];
            Excel.Worksheet sht = (Excel.Worksheet)o;
            InputSheetApp app = TestEnv.App<InputSheetApp>();
            // Only the first and last entries of periods are passed as the range, so periods must
            // be in ascending order. The sheet is rebuilt for that span before any cell is
            // written.
            app.RefreshInputSheet(sht, pjName, periods[0], periods[periods.Length - 1], "");

            // 科目行（5 行目から）: A 列に 科目CD/補助CD、B 列に科目名。期の列は 6 列目から（3 行目が決算期）
            List<string[]> items = Items();
            for (int r = 0; r < items.Count; r++)
            {
                // Each account goes on its own row from row 5, in the order Items returns them,
                // with the auxiliary code fixed to 00 after the slash (for example 101/00).
                Cell(sht, 5 + r, 1).Value = items[r][0] + "/00";
                Cell(sht, 5 + r, 2).Value = items[r][1];
            }
            // Period columns start at column 6 and continue while row 1 reads A. The first column
            // whose row 1 holds anything else, including an empty cell, ends the scan.
            for (int c = 6; Text(sht, 1, c) == "A"; c++)
            {
                // The index is the position in periods, not the column number, so Amounts(0) goes
                // to the first period passed. Columns whose row 3 period is not in the list are
                // left untouched.
                int i = System.Array.IndexOf(periods, Text(sht, 3, c));
                if (i < 0)
                {
                    continue;
                }
                // 2 行目（期首年月）と 4 行目（実効税率）は利用者が入力する
                System.DateTime to = System.DateTime.ParseExact(periods[i], "yyyy/MM", CultureInfo.InvariantCulture);
                // The opening month is eleven months before the closing month, so 2012/03 gives
                // 2011/04.
                Cell(sht, 2, c).Value = to.AddMonths(-11).ToString("yyyy/MM", CultureInfo.InvariantCulture);
                Cell(sht, 4, c).Value = 0.4;
                Dictionary<string, double> amounts = Amounts(i);
                for (int r = 0; r < items.Count; r++)
                {
                    // Every code from Items must be a key in Amounts, or the indexer throws.
                    Cell(sht, 5 + r, c).Value = amounts[items[r][0]];
                }
            }
            // The workbook is saved only when the check passes and the app-side save succeeds.
            // Because of short-circuiting, the save is not attempted after a failed check. Either
            // way, the workbook is quit and the status is set to inputed.
            if (app.CheckInputData(sht) && app.SaveInputData(sht, pjName))
            {
                xls.Save();
            }
            xls.Quit();
            TestEnv.App<ProjectApp>().SetProcStatus(pjName, "inputed");
        }

        /// <summary>入力する科目（同梱マスタの M_ACCOUNT_TITLE、補助CD 00）</summary>
        public static List<string[]> Items()
        {
            return new List<string[]>
            {
                new[] { "101", "現金及び預金" }, new[] { "103", "売掛金" }, new[] { "105", "商品及び製品" },
                new[] { "111", "建物及び構築物" }, new[] { "113", "土地" },
                new[] { "152", "買掛金" }, new[] { "154", "短期借入金" }, new[] { "157", "未払法人税等" },
                new[] { "161", "長期借入金" }, new[] { "185", "資本金" }, new[] { "190", "利益剰余金" },
                new[] { "201", "製品売上高" }, new[] { "221", "商品売上原価" }, new[] { "241", "給料手当" },
                new[] { "242", "広告宣伝費" }, new[] { "244", "減価償却費" }, new[] { "255", "支払利息" },
                new[] { "271", "法人税、住民税及び事業税" },
            };
        }

        /// <summary>
        /// 期 i の金額。売上 10000+1000i、原価 60%、販管費 2700（うち償却 400）、利息 100、税 40%
        /// （税引前 1200+400i、当期純利益 720+240i）。利益剰余金は前期末＋当期純利益（配当なし）、現金は貸借を合わせる額。
        /// </summary>
        public static Dictionary<string, double> Amounts(int i)
        {
            // Tax is 40% of pretax profit (1200+400i), which makes net profit 720+240i. For
            // example, i=1 gives a tax of 640 and a net profit of 960.
            double tax = 480 + 160 * i;
            // Closed form: 3000 at i=0, plus the net profit of each later period, since
            // retained(i) − retained(i−1) = 720+240i. This gives 3000, 3960, 5160 for i = 0, 1, 2.
            double retained = 3000 + 720 * i + 120 * i * (i + 1);
            // Buildings fall by the 400 of depreciation each period and reach 0 at i=10.
            Dictionary<string, double> a = new Dictionary<string, double>
            {
                { "103", 2000 + 200 * i }, { "105", 1200 + 100 * i }, { "111", 4000 - 400 * i }, { "113", 3000 },
                { "152", 1500 + 150 * i }, { "154", 1000 }, { "157", tax }, { "161", 3000 }, { "185", 2000 },
                { "190", retained },
                { "201", 10000 + 1000 * i }, { "221", 6000 + 600 * i }, { "241", 2000 }, { "242", 300 },
                { "244", 400 }, { "255", 100 }, { "271", tax },
            };
            double credit = a["152"] + a["154"] + a["157"] + a["161"] + a["185"] + a["190"];
            // Cash is the plug that makes assets equal liabilities plus equity. For i=0, credits
            // total 10980 and the other assets 10200, so cash is 780.
            a.Add("101", credit - a["103"] - a["105"] - a["111"] - a["113"]);
            return a;
        }

        /// <summary>
        /// Rows and columns are both 1-based. The cast gives a Range whose Value can be read or
        /// assigned.
        /// </summary>
        private static Excel.Range Cell(Excel.Worksheet sht, int row, int col)
        {
            object o = sht.Cells[row, col];
            return (Excel.Range)o;
        }

        private static string Text(Excel.Worksheet sht, int row, int col)
        {
            object v = Cell(sht, row, col).Value;
            // Empty cells read as an empty string, and text is trimmed, so the A and period
            // comparisons ignore surrounding spaces.
            return v == null ? "" : v.ToString().Trim();
        }
    }
}
