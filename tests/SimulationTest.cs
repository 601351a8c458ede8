/*
 * Drives the simple simulation screens the way a user would: it opens the result list and
 * estimation forms, clicks buttons, edits grid cells and picks combo items. It then checks the
 * grids, the stored results, and the files and folders. Each test builds its own project through
 * TestEnv and TestData, so the tests share no data. WithDialogs runs an action while a background
 * timer finds each newly opened window, records its title and message, and answers or closes it on
 * its own thread. Cell, Value, Edit and Choose address cells by 1-based sheet row and column, and
 * select the tab first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.frm;
using MelbeNor.guiComp;
using MelbeNor.utils;
using Xunit;

namespace MelbeNor.Tests
{
    /// <summary>
    /// 簡易シミュレーション：結果一覧（FrmSimResultSel）、見積ページ（FrmEstMain）、保存・別名保存・株主価値評価。
    /// 画面を開き、利用者と同じくボタン・グリッドのセル編集・コンボ選択で SimMngApp とアクションクラスを動かす。
    /// 見積ページは行・列ともシートの番号（6-2 予測PL：F=1年目、行6 売上高・行9 売上原価（変動費）・行20 営業利益、
    /// D7 売上原価のコンボ CbPL002・D6 売上高の CbPL001、6-1 予測BS の D19 は Comb017、7-2 の D6 は永久成長率）
    /// </summary>
    public class SimulationTest
    {
        private const string Pj = "PJ";
        /// <summary>
        /// Sheet titles are used to pick tabs in the estimation form, so they must match
        /// EstTabPage.Title exactly.
        /// </summary>
        private const string PL = "6-2 予測PL";
        private const string BS = "6-1 予測BS";
        private const string VALUE = "7-1 価値評価";
        private const string EVAL = "7-2 評価関連パラメータinput";

        [Fact]
        public void ResultListCreatesAResultFromTheActualsOpensAndDeletesIt()
        {
            // A fresh environment plus a project with three periods; the next test shows that one
            // period is not enough to create a result.
            TestEnv.Setup();
            TestData.NewProjectWithActuals(Pj, "2011/03", "2012/03", "2013/03");
            FrmSimResultSel list = OpenList();
            try
            {
                DataGridView grid = Find<DataGridView>(list, "_dgvSimList");
                Find<TextBox>(list, "_txtSimName").Text = "S1";
                Find<TextBox>(list, "_txtSimCmt").Text = "first";
                // The returned list holds one entry per window opened during the click, here only
                // the information box.
                Assert.Equal(new[] { "情報:" + CommonConst.INF_028 }, WithDialogs(() => Click(list, "_btnNew")));
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(new object[] { "S1", "2011/03", "2013/03", "first" },
                    new[] { "rstName", "fromDt", "toDt", "cmt" }.Select(c => grid[c, 0].Value));
                // xlsPath is the result's own folder followed by the project's file name. It is
                // kept so its folder can be checked after the deletion.
                string xls = (string)grid["xlsPath", 0].Value;
                Assert.Equal(ProjectPathUtil.GetSimResultFolderPath(Pj, "S1") + ProjectPathUtil.GetSimResultFileName(Pj), xls);
                Assert.True(File.Exists(xls));
                // 同じ画面で続けて作成した結果も、自分の結果フォルダに計算書を持つ（プロジェクトフォルダに残さない）
                Find<TextBox>(list, "_txtSimName").Text = "S2";
                Assert.Equal(new[] { "情報:" + CommonConst.INF_028 }, WithDialogs(() => Click(list, "_btnNew")));
                Assert.Equal(new object[] { "S1", "S2" }, new[] { 0, 1 }.Select(r => grid["rstName", r].Value));
                Assert.Equal(ProjectPathUtil.GetSimResultFolderPath(Pj, "S2") + ProjectPathUtil.GetSimResultFileName(Pj), grid["xlsPath", 1].Value);
                Assert.True(File.Exists((string)grid["xlsPath", 1].Value));
                Assert.True(File.Exists(xls));
                // No A6 report file may remain in the project's IO folder after the two creations.
                Assert.Empty(Directory.GetFiles(ProjectPathUtil.GetIoPath(Pj), "*" + CommonConst.REPORT_FILE_A6));
                // Row 0 (S1) is selected, so Open and Delete below act on it, as the asserts after
                // the deletion confirm.
                grid.Rows[0].Selected = true;

                // 表示：見積ページがシート毎のタブで開く
                List<string> pages = null;
                // The answer callback reads the tab titles on the form's own thread and then
                // closes the form, which lets the click return.
                WithDialogs(() => Click(list, "_btnOpen"), f =>
                {
                    pages = Find<TabControl>(f, "_tabPages").TabPages.Cast<EstTabPage>().Select(p => p.Title).ToList();
                    f.Close();
                });
                // The titles must match exactly, including the trailing space in the 8-1 sheet's
                // title.
                Assert.Equal(new[] { BS, PL, "6-3 予測CF", "6-4 予測FSサマリ", "6-5 個別計画input", VALUE, EVAL,
                    "8-1 分析指標（財務比率） ", "8-2 分析指標 (利益の質)" }, pages);

                // DialogResult.Yes answers the confirmation. S2 then moves up to row 0, and S1's
                // folder and stored parameters are gone.
                Assert.Equal(new[] { "警告:" + CommonConst.INF_015 }, WithDialogs(() => Click(list, "_btnDelete"), null, DialogResult.Yes));
                Assert.Equal("S2", grid["rstName", 0].Value);
                Assert.False(Directory.Exists(Path.GetDirectoryName(xls)));
                Assert.Empty(TestEnv.App<SimMngApp>().LoadA6Params(Pj, "S1").GetParams());
            }
            finally
            {
                // Forms are disposed in finally so that a failed assertion does not leave windows
                // open.
                list.Dispose();
            }
        }

        [Fact]
        public void ResultListRefusesANewResultWithoutANameOrWithoutTwoPeriods()
        {
            TestEnv.Setup();
            // There is only one period of actuals, so creation must fail on the period count once
            // a name is given.
            TestData.NewProjectWithActuals(Pj, "2013/03");
            FrmSimResultSel list = OpenList();
            try
            {
                // With no name, the name error comes first. The period error only appears after a
                // name is typed.
                Assert.Equal(new[] { "エラー:" + CommonConst.ERR_037 }, WithDialogs(() => Click(list, "_btnNew")));
                Find<TextBox>(list, "_txtSimName").Text = "S1";
                Assert.Equal(new[] { "エラー:" + CommonConst.ERR_016 }, WithDialogs(() => Click(list, "_btnNew")));
                Assert.Equal(0, Find<DataGridView>(list, "_dgvSimList").Rows.Count);
                // Neither refused attempt adds a grid row or a stored result.
                Assert.Empty(TestEnv.App<SimMngApp>().getSimResults(Pj));
            }
            finally
            {
                list.Dispose();
            }
        }

        [Fact]
        public void RenameMovesTheResultWithItsFolderAndParameters()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(Pj, "2011/03", "2012/03", "2013/03");
            // S1 is created by the shared step, not through the list screen, so this test
            // exercises only the rename.
            McTestSteps.NewSimResult(Pj, "S1");
            FrmSimResultSel list = OpenList();
            try
            {
                DataGridView grid = Find<DataGridView>(list, "_dgvSimList");
                // The rename dialog is filled in and confirmed with OK from inside the answer
                // callback.
                WithDialogs(() => Click(list, "_btnRename"), f =>
                {
                    Find<TextBox>(f, "_txtSimName").Text = "S3";
                    Find<TextBox>(f, "_txtCmt").Text = "renamed";
                    Click(f, "_btnOk");
                });
                string xls = ProjectPathUtil.GetSimResultFolderPath(Pj, "S3") + ProjectPathUtil.GetSimResultFileName(Pj);
                Assert.Equal(new object[] { "S3", "renamed", xls }, new[] { "rstName", "cmt", "xlsPath" }.Select(c => grid[c, 0].Value));
                SimResult stored = TestEnv.App<SimMngApp>().getSimResults(Pj).Single();
                Assert.Equal(new[] { "S3", "renamed", xls }, new[] { stored.ResultName, stored.Comment, stored.XlsFilePath });
                Assert.True(File.Exists(xls));
                // Renaming moves the folder: the S1 folder is gone, and the parameters are now
                // stored under S3.
                Assert.False(Directory.Exists(ProjectPathUtil.GetSimResultFolderPath(Pj, "S1")));
                Assert.NotEmpty(TestEnv.App<SimMngApp>().LoadA6Params(Pj, "S3").GetParams());
            }
            finally
            {
                list.Dispose();
            }
        }

        [Fact]
        public void ValueAndComboChangesRecalculateTheEstimationPages()
        {
            NewResult();
            FrmEstMain frm = Open("S1");
            try
            {
                // 永久成長率 1% → 2%（パーセント表示のセルは入力値を100で割る）：価値評価が再計算される
                double value = Value(frm, VALUE, 62, 7);
                // Inside Edit, D6 maps to grid column 3, row 5.
                Edit(frm, EVAL, 6, 4, "2");
                Assert.Equal(0.02, Value(frm, EVAL, 6, 4), 10);
                // G12 of the valuation sheet follows D6 of the parameter sheet.
                Assert.Equal(0.02, Value(frm, VALUE, 12, 7), 10);
                Assert.True(Value(frm, VALUE, 62, 7) > value);

                // 売上原価「比率入力」：原価率の入力画面で変動比率50%（実績は60%）を確定すると、予測PLの原価と利益が再計算される
                double profit = Value(frm, PL, 20, 6);
                // Index 2 on the cost combo opens the ratio input form. Row 1 of its grid, columns
                // 2 to 6, receives 50 before OK is clicked.
                List<string> seen = WithDialogs(() => Choose(frm, PL, 7, 4, 2), f =>
                {
                    DataGridView g = Find<DataGridView>(f, "m_dgvInput");
                    for (int c = 2; c <= 6; c++)
                    {
                        g[c, 1].Value = "50";
                    }
                    Click(f, "btn_Ok");
                });
                // Only that input form appeared. Its entry ends in a colon with no text because it
                // is not a message box.
                Assert.Equal(new[] { "売上原価:" }, seen);
                // Worked example: forecast cost in F9 equals F6 sales × 0.5, compared to six
                // decimal places.
                Assert.Equal(Value(frm, PL, 6, 6) * 0.5, Value(frm, PL, 9, 6), 6);
                Assert.True(Value(frm, PL, 20, 6) > profit);
                // The combo cell's content stores the chosen index as text.
                Assert.Equal("2", Cell(frm, PL, 7, 4).getContext());

                // アクションクラスの無いコンボ
                Assert.Equal(new[] { "エラー:" + CommonConst.ERR_033.Replace("{%0}", "Comb017") }, WithDialogs(() => Choose(frm, BS, 19, 4, 1)));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void SavedChangesAreFoundWhenTheResultIsOpenedAgain()
        {
            NewResult();
            FrmEstMain frm = Open("S1");
            double sales;
            try
            {
                Edit(frm, EVAL, 6, 4, "2");
                // 売上原価を2つ目の「実績ベース（標準）」に（入力画面なし）、売上高の「比率入力」は入力画面で取消
                Assert.Empty(WithDialogs(() => Choose(frm, PL, 7, 4, 1)));
                // Cancelling the input form leaves the sales combo at index 0.
                Assert.Equal(new[] { "売上高:" }, WithDialogs(() => Choose(frm, PL, 6, 4, 2), f => Click(f, "btn_Cancel")));
                Assert.Equal("0", Cell(frm, PL, 6, 4).getContext());
                // F6 sales after these changes, compared again after reopening.
                sales = Value(frm, PL, 6, 6);
                Assert.Equal(new[] { "情報:" + CommonConst.INF_029 }, WithDialogs(() => Click(frm, "_btnSave")));
                // Closing right after the save opens no window.
                Assert.Empty(WithDialogs(() => frm.Close()));
            }
            finally
            {
                frm.Dispose();
            }

            // A new form reopens S1 from storage, and every value set before the save must be
            // found again.
            frm = Open("S1");
            try
            {
                Assert.Equal(0.02, Value(frm, EVAL, 6, 4), 10);
                Assert.Equal(0.02, Value(frm, VALUE, 12, 7), 10);
                Assert.Equal("1", Cell(frm, PL, 7, 4).getContext());
                Assert.Equal("0", Cell(frm, PL, 6, 4).getContext());
                Assert.Equal(sales, Value(frm, PL, 6, 6), 6);
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void SaveAsStoresACopyUnderANewNameAndRefusesReservedAndEmptyNames()
        {
            NewResult();
            FrmEstMain frm = Open("S1");
            try
            {
                // An edit made before Save As must appear in the copy.
                Edit(frm, EVAL, 6, 4, "2");
                List<string> listed = null;
                List<string> seen = WithDialogs(() => Click(frm, "_btnSaveAs"), f =>
                {
                    DataGridView g = Find<DataGridView>(f, "_dgvSimList");
                    // The Save As list shows the existing results, which at this point is only S1.
                    listed = g.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["rstName"].Value).ToList();
                    TextBox name = Find<TextBox>(f, "_txtSimName");
                    // Three names are tried in turn: a reserved name, a blank one, then a valid
                    // one. The first two raise errors and leave the form open for the next try.
                    foreach (string n in new[] { "新規作成", " ", "S1B" })
                    {
                        name.Text = n;
                        Click(f, "_btnOk");
                    }
                });
                Assert.Equal(new[] { "S1" }, listed);
                // seen starts with the Save As form's own title, so that entry is skipped before
                // the three message boxes are compared.
                Assert.Equal(new[] { "エラー:" + CommonConst.ERR_039, "エラー:" + CommonConst.ERR_040,
                    "情報:" + CommonConst.INF_031.Replace("{%0}", "S1B") }, seen.Skip(1));
                // The form now works on the copy, whose name ends its title.
                Assert.EndsWith("S1B", frm.Text);
                Assert.Equal(0.02, Value(frm, EVAL, 6, 4), 10);
                List<SimResult> results = TestEnv.App<SimMngApp>().getSimResults(Pj);
                // Both the original and the copy are stored, and each has an existing workbook.
                Assert.Equal(new[] { "S1", "S1B" }, results.Select(r => r.ResultName).OrderBy(n => n));
                Assert.All(results, r => Assert.True(File.Exists(r.XlsFilePath)));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void ImpliedValueFindsTheGrowthRateThatReachesTheTargetShareholderValue()
        {
            NewResult();
            FrmEstMain frm = Open("S1");
            try
            {
                // G71 of the valuation sheet, the current shareholder value, which must lie below
                // the 200000 target.
                double value = Value(frm, VALUE, 71, 7);
                string[] labels = null;
                WithDialogs(() => Click(frm, "_btnImplied"), f =>
                {
                    Find<TextBox>(f, "_txtTargetValue").Text = "200000";
                    Click(f, "_btnCal");
                    // The labels are read before closing: the original factor, the result factor
                    // and the formatted final value.
                    labels = new[] { "_lblFactorOrg", "_lblFactorResult", "_lblFinalValue" }.Select(n => Find<Label>(f, n).Text).ToArray();
                    f.Close();
                });
                Assert.True(value < 200000);
                Assert.Equal("200,000", labels[2]);
                // Percent signs are trimmed so the two factors can be compared; reaching the
                // higher target needs a larger factor.
                Assert.True(double.Parse(labels[1].TrimEnd('%')) > double.Parse(labels[0].TrimEnd('%')));
                // 見積ページの計算書は変わらない
                Assert.Equal(value, Value(frm, VALUE, 71, 7), 6);
            }
            finally
            {
                frm.Dispose();
            }
        }

        /// <summary>実績3期のプロジェクトと、その計算書を保存した結果「S1」</summary>
        private static void NewResult()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals(Pj, "2011/03", "2012/03", "2013/03");
            // Stores result S1 so that Open can find it by name.
            McTestSteps.NewSimResult(Pj, "S1");
        }

        /// <summary>FrmOpr の「6. 簡易シミュレーション」と同じく結果一覧を開く</summary>
        private static FrmSimResultSel OpenList()
        {
            PjInfo pj = TestEnv.App<MainFrmApp>().GetProjectInfo(Pj);
            // The project root path is set to the IO folder before the list form is built from
            // this info.
            pj.ProjectRootPath = ProjectPathUtil.GetIoPath(Pj);
            FrmSimResultSel list = new FrmSimResultSel(FrmSimResultSel.MODE.RECAL, pj);
            // Show rather than ShowDialog, so the test keeps control and drives the form directly.
            list.Show();
            return list;
        }

        /// <summary>結果一覧の「表示」と同じく結果を見積ページで開く</summary>
        private static FrmEstMain Open(string simName)
        {
            // First throws when no stored result has the name, which fails the test early.
            SimResult sim = TestEnv.App<SimMngApp>().getSimResults(Pj).First(s => s.ResultName == simName);
            FrmEstMain frm = new FrmEstMain(Pj, sim);
            frm.Show();
            return frm;
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls and takes the first match. A missing name throws an
            // index error.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>ボタンをクリックする（利用者のクリックと同じくフォーカスも移す）</summary>
        internal static void Click(Control parent, string button)
        {
            Button b = Find<Button>(parent, button);
            // Focus moves before the click, so the previously focused control, such as a grid or
            // text box, leaves focus as it would for a user.
            b.Select();
            b.PerformClick();
        }

        private static EstTabPage Page(FrmEstMain frm, string title)
        {
            TabControl tabs = Find<TabControl>(frm, "_tabPages");
            // Selecting the tab mirrors the user switching to it before its grid is read or
            // edited.
            EstTabPage page = tabs.TabPages.Cast<EstTabPage>().First(p => p.Title == title);
            tabs.SelectedTab = page;
            return page;
        }

        private static CellContent Cell(FrmEstMain frm, string title, int row, int col)
        {
            // row and col are 1-based sheet numbers, passed unchanged to the sheet contents.
            return Page(frm, title).GetSheetContents().GetCellContent(row, col);
        }

        /// <summary>ページに表示されたセルの値</summary>
        private static double Value(FrmEstMain frm, string title, int row, int col)
        {
            // Parses the cell's displayed text, so a non-numeric cell throws.
            return double.Parse(Cell(frm, title, row, col).getContext());
        }

        /// <summary>利用者と同じくセルを編集して確定する</summary>
        private static void Edit(FrmEstMain frm, string title, int row, int col, string text)
        {
            DataGridView g = Page(frm, title).GridInstance;
            // Sheet numbers are 1-based and grid indexes 0-based: for example, sheet D7 (row 7,
            // col 4) becomes grid[3, 6].
            g.CurrentCell = g[col - 1, row - 1];
            // Fails at once if the cell cannot enter edit mode.
            Assert.True(g.BeginEdit(true));
            g.EditingControl.Text = text;
            // EndEdit commits the text through the grid's normal end-of-edit path, after which the
            // asserts see recalculated pages.
            g.EndEdit();
        }

        /// <summary>利用者と同じくコンボボックスの選択を変える</summary>
        private static void Choose(FrmEstMain frm, string title, int row, int col, int index)
        {
            DataGridView g = Page(frm, title).GridInstance;
            g.CurrentCell = g[col - 1, row - 1];
            Assert.True(g.BeginEdit(true));
            ((ComboBox)g.EditingControl).SelectedIndex = index;
            // Ending the edit commits the new index. Any input form or message this opens is
            // handled by WithDialogs in the caller.
            g.EndEdit();
        }

        /// <summary>
        /// 処理中に開いた画面を answer で操作し（無ければ閉じ）、メッセージボックスには reply で答え（無ければ閉じ）ながら
        /// 処理を実行する。開いた画面の表題とメッセージボックスの本文を開いた順に返す
        /// </summary>
        internal static List<string> WithDialogs(Action action, Action<Form> answer = null, DialogResult reply = DialogResult.None)
        {
            // Filled on the UI thread and read after the action returns.
            List<string> seen = new List<string>();
            // Forms already open, such as the form under test, are never handled.
            List<Form> handled = Application.OpenForms.Cast<Form>().ToList();
            // The timer first fires after 300 ms and then every 300 ms on a pool thread, so it
            // still runs while the action waits on a modal window. Disposing it after the action
            // stops the polling.
            using (new System.Threading.Timer(_ =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // FrmInProc windows are skipped and left open.
                    if (handled.Contains(f) || f is FrmInProc)
                    {
                        continue;
                    }
                    // The window is marked before invoking, so a later tick does not handle it
                    // twice.
                    handled.Add(f);
                    // The work is marshalled to the form's own thread, the only thread allowed to
                    // touch the window.
                    f.BeginInvoke((Action)(() =>
                    {
                        // Mono の MessageBox の画面は本文をこのフィールドに持つ
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        // Each entry is the title, a colon, then the message text; ordinary forms
                        // have nothing after the colon.
                        seen.Add(f.Text + ":" + (text == null ? "" : text.GetValue(f)));
                        if (text != null && reply != DialogResult.None)
                        {
                            // Setting DialogResult on a modal box closes it with that answer.
                            f.DialogResult = reply;
                        }
                        else if (text == null && answer != null)
                        {
                            // answer is responsible for closing the form; the callbacks in this
                            // file do so through Close or an OK or cancel button.
                            answer(f);
                        }
                        else
                        {
                            // Message boxes with no reply, and forms with no answer, are simply
                            // closed.
                            f.Close();
                        }
                    }));
                }
            }, null, 300, 300))
            {
                action();
            }
            return seen;
        }
    }
}
