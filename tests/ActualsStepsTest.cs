/*
 * Drives the actuals workflow through the application classes the screens call. TestData first
 * creates a project with actuals. The input worksheet is then opened in Excel, refreshed, edited,
 * and checked or saved. Recombination, fixed/variable exchange, modification and adjustment rows
 * are built with the static helpers Exchange, MdyItem and AdjItem, saved, and read back from
 * storage. Every test begins with TestEnv.Setup and a project named PJ. Form behaviour is checked
 * through the forms' controls, or by reflection on private members through Get, Set and a private
 * method call.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.frm;
using MelbeNor.helper;
using MelbeNor.oprFixVarExchg.app;
using MelbeNor.utils;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.Tests
{
    /// <summary>
    /// 実績データ処理（入力シート・組替・固変・修正・調整）を、画面が呼ぶとおりにアプリクラスで行う
    /// </summary>
    public class ActualsStepsTest
    {
        /// <summary>
        /// Project name used by every test here, and the default pj argument of the row-building
        /// helpers.
        /// </summary>
        private const string PJ = "PJ";
        /// <summary>
        /// Every row built by Exchange, MdyItem and AdjItem belongs to this period, so it must be
        /// one of the periods passed to TestData.NewProjectWithActuals.
        /// </summary>
        internal const string PERIOD = "2013/03";

        [Fact]
        public void ActualsEnteredOnTheInputSheetReopenWithTheirRows()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(PJ, "2012/03", PERIOD);

            // With two periods of actuals, the period list comes back oldest first, and the
            // project status reads "inputed".
            Assert.Equal(new List<string> { "2012/03", PERIOD }, TestEnv.App<ProjectApp>().GetPeriodList(PJ).GetPeriodList());
            Assert.Equal("inputed", TestEnv.App<MainFrmApp>().GetProjectStatus(PJ));
            // 入力シートを開き直すと、科目の行と金額・税率が戻る
            ExcelApp xls;
            Excel.Worksheet sht = OpenInputSheet(out xls);
            // The sheet is refreshed for the range "2012/03" to PERIOD, so it shows two amount
            // columns.
            TestEnv.App<InputSheetApp>().RefreshInputSheet(sht, PJ, "2012/03", PERIOD, "");
            // Cells are addressed as (row, column). Column 6 holds the first period and column 7
            // the second, as the 10000 and 11000 for item 201 below show.
            Assert.Equal(PERIOD, Text(sht, 3, 7));
            Assert.Equal("0.4", Text(sht, 4, 7));
            // RowOf matches column 1 against the item code and sub code joined by a slash.
            int row = RowOf(sht, "201/00");
            Assert.Equal("製品売上高", Text(sht, row, 2));
            Assert.Equal("10000", Text(sht, row, 6));
            Assert.Equal("11000", Text(sht, row, 7));
            xls.Quit();
        }

        [Fact]
        public void InputSheetChecksAnswerMistakesAndSaveNothing()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(PJ, PERIOD);
            InputSheetApp app = TestEnv.App<InputSheetApp>();
            ExcelApp xls;
            Excel.Worksheet sht = OpenInputSheet(out xls);
            // From and to are the same period, so the sheet has a single amount column, column 6.
            app.RefreshInputSheet(sht, PJ, PERIOD, PERIOD, "");

            // 期首年月を 2012-03 と打った
            Cell(sht, 2, 6).Value = "2012-03";
            // ok starts true, so Assert.False proves that CheckInputData really returned false.
            bool ok = true;
            TestEnv.CloseDialogs(() => ok = app.CheckInputData(sht));
            Assert.False(ok);
            // The same hyphenated text is refused by FormatUtil.CheckPeriod, which is the period
            // format rule the sheet check is expected to apply.
            Assert.False(FormatUtil.CheckPeriod("2012-03"));

            // 金額の欄に文字を打った：保存されない
            Cell(sht, 2, 6).Value = "2012/04";
            Cell(sht, RowOf(sht, "201/00"), 6).Value = "abc";
            TestEnv.CloseDialogs(() => ok = app.SaveInputData(sht, PJ));
            Assert.False(ok);

            // 文字列書式でない期末年月の行に年月を打つと、Excel は日付にする：保存されない
            Cell(sht, RowOf(sht, "201/00"), 6).Value = 12000;
            Cell(sht, 3, 6).Value = new System.DateTime(2013, 3, 1);
            TestEnv.CloseDialogs(() => ok = app.SaveInputData(sht, PJ));
            Assert.False(ok);
            xls.Quit();
            // After both refused saves, item 201 in BASITM-29 still holds 10000, the value stored
            // when the project was created, so nothing was written. Excel is quit before storage
            // is read.
            Assert.Equal(10000, Value("201", TestEnv.App<MstMtnApp>().GetBaseAnalyItemDtl("BASITM-29", PJ)));
        }

        [Fact]
        public void InputSheetSavedAgainKeepsTheRowsOfLaterStepsAndDeletesTheItemsDeletedOnIt()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(PJ, PERIOD);
            // 組替 広告宣伝費→労務費、固変 給料手当→荷造運賃、修正 借方 荷造運賃 / 貸方 未払金（荷造運賃・未払金はシートに無い）
            RecombineApp rcb = TestEnv.App<RecombineApp>();
            // With takeOverAmount true, the whole amount of item 242 moves to 232. The second
            // argument to SaveData is an empty info for the same project.
            Assert.True(rcb.SaveData(Exchange(rcb, "242", "232", true), new ItemRecombineInfo(PJ)));
            FixVarExchgApp fix = TestEnv.App<FixVarExchgApp>();
            ItemRecombineInfo fixInfo = Exchange(fix, "241", "243", false);
            // The fixed/variable exchange moves 600 in row 0 of PERIOD.
            fixInfo.UpdateAmountAt(PERIOD, 0, 600);
            Assert.True(fix.SaveData(fixInfo, new ItemRecombineInfo(PJ)));
            AmountMdyApp mdy = TestEnv.App<AmountMdyApp>();
            AmountMdyInfo mdyInfo = new AmountMdyInfo(PJ);
            // The first item is the debit and carries reference number 1; the credit passes 0.
            mdyInfo.AddRecombineInfo(PERIOD, MdyItem(mdy, "243", 1, 120), MdyItem(mdy, "155", 0, 120));
            Assert.True(mdy.SaveData(mdyInfo, new AmountMdyInfo(PJ)));

            // 入力シートを開き直し、現金及び預金を変えて広告宣伝費を Del にし、確定する（HlpInpSheetSetter.ConfirmSetting の手順）
            InputSheetApp app = TestEnv.App<InputSheetApp>();
            ExcelApp xls;
            Excel.Worksheet sht = OpenInputSheet(out xls);
            app.RefreshInputSheet(sht, PJ, PERIOD, PERIOD, "");
            // 9999 replaces the amount of item 101, and "Del" in the amount cell of 242 marks that
            // item for deletion.
            Cell(sht, RowOf(sht, "101/00"), 6).Value = 9999;
            Cell(sht, RowOf(sht, "242/00"), 6).Value = "Del";
            bool ok = false;
            // Because of &&, SaveInputData runs only when CheckInputData passes, which is the
            // order the confirm step follows.
            TestEnv.CloseDialogs(() => ok = app.CheckInputData(sht) && app.SaveInputData(sht, PJ));
            xls.Quit();

            Assert.True(ok);
            // The edited amount reaches storage under BASITM-01.
            Assert.Equal(9999, Value("101", TestEnv.App<MstMtnApp>().GetBaseAnalyItemDtl("BASITM-01", PJ)));
            // The exchange row of items 241 and 243, neither of which was deleted, is kept after
            // the sheet is saved again.
            Assert.Equal(1, TestEnv.App<FixVarExchgApp>().GetProjectRecombineItems(PJ, PERIOD).GetCount(PERIOD));
            AmountMdyInfo storedMdy = TestEnv.App<AmountMdyApp>().GetAmountMdyItems(PJ, PERIOD);
            Assert.Equal(1, storedMdy.GetCount(PERIOD));
            // The modification row survives, and its credit item 155 is one the sheet does not
            // show.
            Assert.Equal("155", storedMdy.GetCerditItemAt(PERIOD, 0).ItemCd);
            // シートで消した科目は組替の行とともに消える
            Assert.Equal(0, TestEnv.App<RecombineApp>().GetProjectRecombineItems(PJ, PERIOD).GetCount(PERIOD));
            // Value returns NaN when no row matches, so item 242 is gone from BASITM-41.
            Assert.Equal(double.NaN, Value("242", TestEnv.App<MstMtnApp>().GetBaseAnalyItemDtl("BASITM-41", PJ)));
        }

        [Fact]
        public void RecombinationIsSavedAndReopenedWithItsRows()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(PJ, "2012/03", PERIOD);
            RecombineApp app = TestEnv.App<RecombineApp>();
            // 給料手当から労務費へ 500 を組み替える（HlpRecombineItemSetter の手順）
            ItemRecombineInfo info = Exchange(app, "241", "232", true);
            // A zero amount is refused with the message below. An empty string from CheckInputData
            // means no error.
            info.UpdateAmountAt(PERIOD, 0, 0);
            Assert.Equal("組替金額に0以外の数値を入力してください。", app.CheckInputData(info));
            info.UpdateAmountAt(PERIOD, 0, 500);
            info.UpdateCommentAt(PERIOD, 0, "memo");
            Assert.Equal("", app.CheckInputData(info));
            Assert.True(app.SaveData(info, new ItemRecombineInfo(PJ)));

            ItemRecombineInfo stored = TestEnv.App<RecombineApp>().GetProjectRecombineItems(PJ, PERIOD);
            Assert.Equal(1, stored.GetCount(PERIOD));
            Assert.Equal("232", stored.GetDestItemAt(PERIOD, 0).ItemCd);
            // Item 241 starts at 2000. Moving 500 to 232 leaves 2000 - 500 = 1500 on the source
            // row.
            Assert.Equal(500, stored.GetDestItemAt(PERIOD, 0).ItemValue);
            Assert.Equal(1500, stored.GetSrcItemAt(PERIOD, 0).ItemValue);
            Assert.Equal("memo", stored.GetCommentAt(PERIOD, 0));
            // The project has two periods, so the period combo has the second entry the helper
            // switches to. One deleted row is still gone after switching back.
            Assert.Equal(1, RowsGoneAfterDeletingAndSwitchingPeriods(new FrmRecombine(PJ, new HlpRecombineItemSetter(PJ), false, "千円"), "_gdItemList", 1));

            // 全額を組み替えた給料手当にもう一行足すと、残りは元の金額に戻らずマイナスになる
            ItemRecombineInfo twice = Exchange(app, "241", "232", true);
            // A second source row for the same item 241 is added and given destination 233 with
            // 500.
            twice.AddSrcItem(PERIOD, app.GetSrcItem(PJ, PERIOD, "241", "00"));
            twice.UpdateDestItem(PERIOD, 1, app.GetDestItem(PJ, PERIOD, twice.GetSrcItemAt(PERIOD, 1), new ItemInfo { ItemCd = "233", SubCd = "00" }));
            twice.UpdateAmountAt(PERIOD, 1, 500);
            // Row 0 passed its full 2000 to 232, so its source shows 0. Row 1 then starts from 0
            // and shows 0 - 500 = -500.
            Assert.Equal(0, twice.GetSrcItemAt(PERIOD, 0).ItemValue);
            Assert.Equal(-500, twice.GetSrcItemAt(PERIOD, 1).ItemValue);
        }

        [Fact]
        public void FixedVariableExchangeIsSavedAndReopenedWithItsRows()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(PJ, PERIOD);
            FixVarExchgApp app = TestEnv.App<FixVarExchgApp>();
            // 変動費の商品売上原価から固定費の製造経費へ 600 を振り替える（HlpFixVarExchgSetter の手順）
            ItemRecombineInfo info = Exchange(app, "221", "233", false);
            Assert.Equal("組替金額に0以外の数値を入力してください。", app.CheckInputData(info));
            info.UpdateAmountAt(PERIOD, 0, 600);
            Assert.Equal("", app.CheckInputData(info));
            Assert.True(app.SaveData(info, new ItemRecombineInfo(PJ)));

            ItemRecombineInfo stored = TestEnv.App<FixVarExchgApp>().GetProjectRecombineItems(PJ, PERIOD);
            Assert.Equal(1, stored.GetCount(PERIOD));
            Assert.Equal("233", stored.GetDestItemAt(PERIOD, 0).ItemCd);
            Assert.Equal(600, stored.GetDestItemAt(PERIOD, 0).ItemValue);
            // 6000 - 600 = 5400 remains on the source row.
            Assert.Equal(5400, stored.GetSrcItemAt(PERIOD, 0).ItemValue);
        }

        [Fact]
        public void ModificationIsSavedAndADuplicateReferenceNumberIsRefused()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(PJ, "2012/03", PERIOD);
            AmountMdyApp app = TestEnv.App<AmountMdyApp>();
            // 借方 売掛金 / 貸方 製品売上高 300（HlpAmountMdy の手順）
            AmountMdyInfo info = new AmountMdyInfo(PJ);
            info.AddRecombineInfo(PERIOD, MdyItem(app, "103", 1, 300), MdyItem(app, "201", 0, 300));
            // The second debit also carries reference number 1, so the check reports a duplicate,
            // with a message ending in a newline.
            info.AddRecombineInfo(PERIOD, MdyItem(app, "221", 1, 100), MdyItem(app, "101", 0, 100));
            Assert.Equal("参照番号1は重複定義されています。\n", app.CheckInputData(info));
            // Renumbering entry 1 to 2 clears the duplicate.
            info.UpdateRefNoAt(PERIOD, 1, 2);
            Assert.Equal("", app.CheckInputData(info));
            Assert.True(app.SaveData(info, new AmountMdyInfo(PJ)));

            AmountMdyInfo stored = TestEnv.App<AmountMdyApp>().GetAmountMdyItems(PJ, PERIOD);
            Assert.Equal(2, stored.GetCount(PERIOD));
            ItemInfo dbt = stored.GetBebtItemAt(PERIOD, 0);
            // ItemValue is compared as 300d because it is a double.
            Assert.Equal(new object[] { "103", 1, 300d }, new object[] { dbt.ItemCd, dbt.RefNo, dbt.ItemValue });
            Assert.Equal("201", stored.GetCerditItemAt(PERIOD, 0).ItemCd);

            // 画面で期の行をすべて削除し、別の期へ移って戻っても、削除した行は戻らない
            Assert.Equal(2, RowsGoneAfterDeletingAndSwitchingPeriods(new FrmItemModify(PJ, "千円"), "_gdDbtCrdtList", 2));
        }

        [Fact]
        public void AdjustmentIsSavedAndZeroAmountsAndDuplicateReferenceNumbersAreRefused()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(PJ, PERIOD);
            AmountAdjApp app = TestEnv.App<AmountAdjApp>();
            // 減価償却費 -50 と 支払利息 0（HlpAmountAdj の手順）
            List<ItemInfo> list = new List<ItemInfo> { AdjItem(app, "244", 1, -50), AdjItem(app, "255", 1, 0) };
            // Both errors are reported, each ending in a newline: first the duplicate reference
            // number, then the zero amount.
            Assert.Equal("参照番号1は重複入力されています。\n調整金額欄に0以外の金額を入力してください。\n", app.CheckInputData(list));
            list[1].RefNo = 2;
            list[1].ItemValue = 20;
            Assert.Equal("", app.CheckInputData(list));
            // The list is saved against an empty list of earlier items.
            Assert.True(app.SaveData(PJ, list, new List<ItemInfo>()));

            List<ItemInfo> stored = TestEnv.App<AmountAdjApp>().GetProjectAdjItems(PJ, PERIOD);
            Assert.Equal(2, stored.Count);
            // The order of the stored list is not fixed, so each row is found with Contains.
            Assert.Contains(stored, i => i.ItemCd == "244" && i.ItemValue == -50 && i.RefNo == 1);
            Assert.Contains(stored, i => i.ItemCd == "255" && i.ItemValue == 20 && i.RefNo == 2);
        }

        [Fact]
        public void StepButtonsFollowEveryStoredStatusInWorkflowOrder()
        {
            TestEnv.Setup();
            // The form is never shown; its private _fromPeriod is written directly before
            // RefreshBtn is invoked by reflection.
            using (FrmOpr frm = new FrmOpr(null))
            {
                Set(frm, "_fromPeriod", PERIOD);
                string[] statuses = { "new", "inputed", "rebined", "varfix", "modified", "adjusted" };
                string[] buttons = { "_btnRecombin", "_btnFixVar", "_btnModify", "_btnAdjust", "_btnPrtA5" };
                // Worked case: for "varfix" (s = 3) the expected pattern is {true, true, true,
                // true, false}, so A5 opens only at "modified" or later.
                for (int s = 0; s < statuses.Length; s++)
                {
                    typeof(FrmOpr).GetMethod("RefreshBtn", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { statuses[s] });
                    bool[] enabled = new bool[buttons.Length];
                    for (int b = 0; b < buttons.Length; b++)
                    {
                        enabled[b] = ((Button)Get(frm, buttons[b])).Enabled;
                    }
                    // 状況 s までの段階のボタンが押せる（修正と調整は固変の後、A5 は修正・調整の後）
                    Assert.Equal(new[] { s >= 1, s >= 2, s >= 3, s >= 3, s >= 4 }, enabled);
                }
            }
        }

        /// <summary>
        /// Builds a one-row ItemRecombineInfo in PERIOD. The source is looked up with sub code
        /// "00", and the destination comes from GetDestItem given that source. When takeOverAmount
        /// is set, the destination carries the whole source amount. It serves both RecombineApp and
        /// FixVarExchgApp through BaseRecombineApl.
        /// </summary>
        internal static ItemRecombineInfo Exchange(BaseRecombineApl app, string srcCd, string destCd, bool takeOverAmount, string pj = PJ)
        {
            ItemRecombineInfo info = new ItemRecombineInfo(pj);
            info.AddSrcItem(PERIOD, app.GetSrcItem(pj, PERIOD, srcCd, "00"));
            ItemInfo src = info.GetSrcItemAt(PERIOD, 0);
            ItemInfo dest = app.GetDestItem(pj, PERIOD, src, new ItemInfo { ItemCd = destCd, SubCd = "00" });
            if (takeOverAmount)
            {
                dest.ItemValue = src.ItemValue;
            }
            info.UpdateDestItem(PERIOD, 0, dest);
            return info;
        }

        internal static ItemInfo MdyItem(AmountMdyApp app, string itemCd, int refNo, double amount, string pj = PJ)
        {
            // Looks up the item with sub code "00", then overwrites its reference number and
            // amount with the arguments.
            ItemInfo item = app.GetAmountMdyItemInfo(pj, PERIOD, new ItemInfo { ItemCd = itemCd, SubCd = "00" });
            item.RefNo = refNo;
            item.ItemValue = amount;
            return item;
        }

        internal static ItemInfo AdjItem(AmountAdjApp app, string itemCd, int refNo, double amount, string pj = PJ)
        {
            // Same steps as MdyItem, using the adjustment app's lookup.
            ItemInfo item = app.GetAdjItemInfo(pj, PERIOD, new ItemInfo { ItemCd = itemCd, SubCd = "00" });
            item.RefNo = refNo;
            item.ItemValue = amount;
            return item;
        }

        /// <summary>画面で今の期の先頭から count 行を削除し、別の期へ移って戻ったときに減っているグリッドの行数</summary>
        private static int RowsGoneAfterDeletingAndSwitchingPeriods(Form frm, string gridName, int count)
        {
            // The using block disposes the form when the helper returns.
            using (frm)
            {
                frm.Show();
                // Controls.Find with true searches nested containers. Indexing [0] throws when no
                // control has the name.
                DataGridView grid = (DataGridView)frm.Controls.Find(gridName, true)[0];
                ComboBox period = (ComboBox)frm.Controls.Find("_cmbPeriod", true)[0];
                int rows = grid.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // Row 0 is selected each time, because every delete moves the remaining rows
                    // up.
                    grid.Rows[0].Selected = true;
                    ((Button)frm.Controls.Find("_btnDel", true)[0]).PerformClick();
                }
                // Switching to index 1 and back to 0 needs at least two periods in the combo. That
                // is why the callers' projects have two.
                period.SelectedIndex = 1;
                period.SelectedIndex = 0;
                // The result is the number of rows fewer than before the deletes.
                return rows - grid.Rows.Count;
            }
        }

        private static Excel.Worksheet OpenInputSheet(out ExcelApp xls)
        {
            // FrmOpr が開くのと同じ入力ブック
            xls = new ExcelApp(TestEnv.App<MainFrmApp>().GetProjectInfo(PJ).ProjectRootPath, false);
            // The worksheet is looked up by its constant name and cast from object.
            object o = xls.GetActiveBook().Worksheets[CommonConst.SHEET_NAME_ACCOUNT_ITEM_INPUT];
            return (Excel.Worksheet)o;
        }

        private static int RowOf(Excel.Worksheet sht, string code)
        {
            // Column 1 is scanned from row 5 down. When the code is absent, the scan stops at row
            // 100 and returns it.
            int row = 5;
            while (Text(sht, row, 1) != code && row < 100)
            {
                row++;
            }
            return row;
        }

        private static double Value(string itemCd, System.Data.DataTable dt)
        {
            foreach (System.Data.DataRow r in dt.Rows)
            {
                // The first row with a matching ITEM_CD wins. NaN comes back when no row matches,
                // which is what the deletion test relies on.
                if ((string)r["ITEM_CD"] == itemCd)
                {
                    return (double)r["ITEM_VAL"];
                }
            }
            return double.NaN;
        }

        private static Excel.Range Cell(Excel.Worksheet sht, int row, int col)
        {
            object o = sht.Cells[row, col];
            return (Excel.Range)o;
        }

        private static string Text(Excel.Worksheet sht, int row, int col)
        {
            object v = Cell(sht, row, col).Value;
            // An empty cell reads as "". Other values go through ToString, so numeric cells
            // compare as text such as "10000".
            return v == null ? "" : v.ToString();
        }

        private static object Get(object o, string field)
        {
            // Reads a private instance field by reflection. A wrong name makes GetField return
            // null, and the call then throws.
            return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Set(object o, string field, object value)
        {
            // Writes a private instance field the same way.
            o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }
    }
}
