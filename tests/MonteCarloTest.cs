/*
 * Runs Monte Carlo simulation work the way the screens do, with all tests sharing one prepared
 * project through the xUnit class fixture McFixture. The fixture's constructor creates three
 * periods of actuals, an A6 simple simulation workbook saved as result S1, and the A4-1 and A5
 * default parameter sheets. Run then computes once, on first use, with three inputs and 60
 * samples, and caches the EvalItems for later tests. The shared EvalItems can be changed by a
 * test, for example when candidate distributions are set before saving, and any test that runs
 * later sees those changes. McTestSteps holds the steps the tests share: creating the result,
 * moving an input from candidates to evaluated items, lookups by title, a parameter-sheet row
 * search, text comparison of doubles, and a correlation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.app.mc;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.frm;
using MelbeNor.frm.mc;
using MelbeNor.helper.mc;
using MelbeNor.utils;
using OfficeOpenXml;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.Tests
{
    /// <summary>
    /// モンテカルロ用のプロジェクト：実績3期、簡易シミュレーション計算書（A6）を作って結果「S1」として保存し、
    /// A4-1/A5 のデフォルトパラメータも作ってある（FrmOpr と FrmSimResultSel、FrmSimParamEdit の道筋）。
    /// 計算（3入力×60回）は最初に使うテストで1回だけ行う。
    /// </summary>
    public class McFixture
    {
        /// <summary>
        /// Project name shared by every test in the class.
        /// </summary>
        public const string Pj = "MCPJ";
        public const string Sim = "S1";
        /// <summary>
        /// Number of draws per input. Truncated distributions can end up with fewer.
        /// </summary>
        public const int Samples = 60;
        /// <summary>
        /// Path of the A6 workbook saved as S1, set once in the constructor.
        /// </summary>
        public readonly string XlsPath;
        /// <summary>
        /// Stays null until the first call to Run computes the shared result.
        /// </summary>
        private EvalItems _run;

        public McFixture()
        {
            // RSysは環境変数Pathに追記する（起動コマンドと同じ）
            Environment.SetEnvironmentVariable("Path", Environment.GetEnvironmentVariable("PATH"));
            TestEnv.Setup();
            // The project must exist before NewSimResult reads its info, and the result must exist
            // before default parameters are made for it.
            TestData.NewProjectWithActuals(Pj, "2011/03", "2012/03", "2013/03");
            XlsPath = McTestSteps.NewSimResult(Pj, Sim);
            McTestSteps.CreateDefaultParams(Pj, Sim);
        }

        /// <summary>売上成長率（正規・範囲つき）、売上原価率-変動費分（一様）、売上債権回転率（三角）で計算した結果</summary>
        public EvalItems Run()
        {
            if (_run == null)
            {
                string msg;
                // The run works on a clone of the stored default parameters.
                McParam param = McParamGenerator.GetDefaultMcParameter(Pj, Sim, out msg).GetClone();
                _run = new EvalItems(param, new ExcelApp(XlsPath, false));
                // The normal distribution has mean 0.09 and standard deviation 0.01, limited to
                // 0.08 to 0.10, which is one standard deviation each side. Roughly 68% of 60,
                // about 41 draws, are expected to remain, and the test asserts between 30 and 60.
                ParamNormalDistri growth = new ParamNormalDistri(0.09, 0.01);
                growth.LowerLimit = 0.08;
                growth.UpperLimit = 0.10;
                McTestSteps.Pick(_run, McParam.PARAM_ID_SalesGrowthRate, growth);
                McTestSteps.Pick(_run, McParam.PARAM_ID_CostOfSalesRatio_VariableCost, new ParamUnifyDistri(0.55, 0.65));
                // 0.2 matches the MaxLikelihood that the default parameter test expects for this
                // input.
                McTestSteps.Pick(_run, McParam.PARAM_ID_AccountReceivable_Turnover, new ParamTriangleDistri(0.19, 0.21, 0.2));
                A6ParamSet a6ps = TestEnv.App<SimMngApp>().LoadA6Params(Pj, Sim);
                // 計算時間のメッセージボックスが出る
                TestEnv.CloseDialogs(() => TestEnv.App<McExecApp>().ExecuteByMc(_run, Samples, a6ps, new Label()));
            }
            return _run;
        }
    }

    internal static class McTestSteps
    {
        /// <summary>FrmOpr の簡易シミュレーション作成と FrmSimResultSel の新規保存。保存先の計算書のパスを返す</summary>
        public static string NewSimResult(string pjName, string simName)
        {
            PjInfo pj = TestEnv.App<MainFrmApp>().GetProjectInfo(pjName);
            ReptA6App a6 = TestEnv.App<ReptA6App>();
            // The A6 report covers the project's full period range in thousands of yen, with
            // UnitValue 1000. SetupReportInfo takes the info by ref before CreateReport.
            ReportInfo ri = new ReportInfo();
            ri.ReptName = "A6";
            ri.ProjName = pjName;
            ri.ProjPath = ProjectPathUtil.GetIoPath(pjName);
            ri.FromPeriod = pj.FromPeriod;
            ri.ToPeriod = pj.ToPeriod;
            ri.UnitValue = 1000;
            ri.UnitName = "千円";
            ri.ReportFileName = CommonConst.REPORT_FILE_A6;
            ri.ReportSheets = CommonConst.getSheetsA6();
            a6.SetupReportInfo(ref ri);
            a6.CreateReport(ri, new InProcProgressUtil(""));

            // The result record points at the generated workbook, and its path is returned for Run
            // to open.
            PjInfo sim = new PjInfo();
            sim.ProjectName = pjName;
            sim.FromPeriod = pj.FromPeriod;
            sim.ToPeriod = pj.ToPeriod;
            sim.SheetsFilePath = a6.GetReportFilePath(ri);
            Assert.True(TestEnv.App<SimMngApp>().InsertSimResult(sim, simName, ""));
            return sim.SheetsFilePath;
        }

        /// <summary>FrmSimParamEdit.CreateMcDefaultParam と同じ順に A4-1、A5 のパラメータ用シートを作る</summary>
        public static void CreateDefaultParams(string pjName, string simName)
        {
            // A4-1 is made before A5. The defaults test shows that both must exist before default
            // parameters load.
            TestEnv.App<ReptA4App>().CreateMcDefaultParam(pjName, simName, new InProcProgressUtil(""));
            TestEnv.App<ReptA5App>().CreateMcDefaultParam(pjName, simName, new InProcProgressUtil(""));
        }

        /// <summary>設定編集で分布を変えて「>>」で計算対象にする</summary>
        public static void Pick(EvalItems items, string title, IfParamDistri param)
        {
            for (int i = 0; i < items.getInputCandCount(); i++)
            {
                // Candidates are searched by index. The loop returns right after the match,
                // because removing the item shifts the remaining indexes.
                InputItem item = items.getInputCandItemAt(i);
                if (item.Title == title)
                {
                    item.Parameter = param;
                    items.addEvalInpItem(item);
                    items.removeInpCandItem(item);
                    return;
                }
            }
            // Thrown when no candidate has the title, for example when it was already picked.
            throw new ArgumentException(title);
        }

        public static InputItem Input(EvalItems items, string title)
        {
            // First throws InvalidOperationException when no evaluated input has the title.
            return items.GetEvalInputItems().First(i => i.Title == title);
        }

        public static OutputItem Output(EvalItems items, string title)
        {
            return items.GetOutputItems().First(o => o.Title == title);
        }

        /// <summary>6-A2 パラメータ一覧で B 列が A6No の行</summary>
        public static int ParamSheetRow(Excel.Worksheet sht, int a6No)
        {
            // Rows 4 to 200 of column B are compared as text with the number. An ArgumentException
            // is thrown when none match.
            for (int r = 4; r <= 200; r++)
            {
                object v = ((Excel.Range)sht.Cells[r, 2]).Value;
                if (v != null && v.ToString() == a6No.ToString())
                {
                    return r;
                }
            }
            throw new ArgumentException("A6No " + a6No);
        }

        /// <summary>DBには double.ToString() の文字列で入るので、15桁で比べる</summary>
        public static void AssertSameValues(IEnumerable<double> expected, IEnumerable<double> actual)
        {
            // Length and order must match as well as each value's text.
            Assert.Equal(expected.Select(v => v.ToString()), actual.Select(v => v.ToString()));
        }

        public static double Correlation(double[] x, List<double> y)
        {
            // Pearson correlation over the first n pairs, n being the shorter length. Inputs can
            // hold 60 draws while outputs hold fewer. Worked case: x {1,2,3} and y {3,2,1} give
            // sxy = -2, sxx = syy = 2, and -2 / sqrt(4) = -1. Zero spread in either series gives
            // 0/0, which is NaN.
            int n = Math.Min(x.Length, y.Count);
            double ax = x.Take(n).Average();
            double ay = y.Take(n).Average();
            double sxy = 0, sxx = 0, syy = 0;
            for (int i = 0; i < n; i++)
            {
                sxy += (x[i] - ax) * (y[i] - ay);
                sxx += (x[i] - ax) * (x[i] - ax);
                syy += (y[i] - ay) * (y[i] - ay);
            }
            return sxy / Math.Sqrt(sxx * syy);
        }
    }

    /// <summary>モンテカルロシミュレーション（FrmSimParamEdit とその結果画面）の仕事を、画面が呼ぶとおりに行う</summary>
    public class MonteCarloTest : IClassFixture<McFixture>
    {
        private readonly McFixture _f;

        public MonteCarloTest(McFixture f)
        {
            _f = f;
            // xUnit makes a new instance for every test, so the Path copy done in the fixture is
            // repeated here.
            Environment.SetEnvironmentVariable("Path", Environment.GetEnvironmentVariable("PATH"));
        }

        [Fact]
        public void DefaultParametersAskForTheReportsFirstThenComeFromTheStoredSheets()
        {
            // A fresh project MCPJ2 has actuals but no simulation reports yet.
            TestData.NewProjectWithActuals("MCPJ2", "2011/03", "2012/03", "2013/03");
            string msg;
            // With neither report made, A5 is asked for first. After A5 exists, A4-1 is asked for.
            Assert.Null(McParamGenerator.GetDefaultMcParameter("MCPJ2", McFixture.Sim, out msg));
            Assert.Equal("「A5.会計の質評価」を実行してからシミュレーションを再度実行してください。", msg);
            TestEnv.App<ReptA5App>().CreateMcDefaultParam("MCPJ2", McFixture.Sim, new InProcProgressUtil(""));
            Assert.Null(McParamGenerator.GetDefaultMcParameter("MCPJ2", McFixture.Sim, out msg));
            Assert.Equal("「A4-1.正常収益力分析」を実行してからシミュレーションを再度実行してください。", msg);
            TestEnv.App<ReptA4App>().CreateMcDefaultParam("MCPJ2", McFixture.Sim, new InProcProgressUtil(""));

            McParam param = McParamGenerator.GetDefaultMcParameter("MCPJ2", McFixture.Sim, out msg);
            Assert.Equal("", msg);
            Assert.Equal(new[] { "FCF", "期末現金残高", "事業価値", "株主価値" }, param.OutputDefinitions.Select(o => o.Name));
            // Eleven parameters are defined, and four outputs.
            Assert.Equal(11, param.ParameterDefinitions.Count);
            // 実績（TestData.Amounts）：売上 10000/11000/12000、売上原価（変動費）は売上の60%、給料（固定費）2000
            ParamNormalDistri growth = (ParamNormalDistri)param.GetParameterById(McParam.PARAM_ID_SalesGrowthRate).ParameterValues;
            // Growth comes from the last two sales figures: 12000 / 11000 - 1 ≈ 0.0909, checked to
            // 6 decimal places.
            Assert.Equal(12000.0 / 11000 - 1, growth.Avg, 6);
            ParamNormalDistri cost = (ParamNormalDistri)param.GetParameterById(McParam.PARAM_ID_CostOfSalesRatio_VariableCost).ParameterValues;
            Assert.Equal(0.6, cost.Avg, 6);
            ParamNormalDistri sga = (ParamNormalDistri)param.GetParameterById(McParam.PARAM_ID_SellingAndAdminExpenses_FixedCost).ParameterValues;
            // 2000 / 12000 ≈ 0.1667.
            Assert.Equal(2000.0 / 12000, sga.Avg, 6);
            // 売上債権回転期間 = 売掛金 / 月商 = 2.4か月 → 12で割って年
            ParamTriangleDistri ar = (ParamTriangleDistri)param.GetParameterById(McParam.PARAM_ID_AccountReceivable_Turnover).ParameterValues;
            // 2.4 months / 12 = 0.2.
            Assert.Equal(0.2, ar.MaxLikelihood, 6);
        }

        [Fact]
        public void RunWritesEachSampleIntoTheWorkbookAndReadsTheOutputsBack()
        {
            EvalItems run = _f.Run();
            // Input titles are the parameter IDs.
            InputItem growth = McTestSteps.Input(run, McParam.PARAM_ID_SalesGrowthRate);
            InputItem cost = McTestSteps.Input(run, McParam.PARAM_ID_CostOfSalesRatio_VariableCost);
            InputItem ar = McTestSteps.Input(run, McParam.PARAM_ID_AccountReceivable_Turnover);
            // 範囲外を捨てた正規分布の数に合わせて計算する
            Assert.All(growth.Value, v => Assert.InRange(v, 0.08, 0.10));
            int n = growth.Value.Length;
            // The truncated normal keeps only draws inside its limits, while the uniform cost
            // input keeps all 60.
            Assert.InRange(n, 30, McFixture.Samples);
            Assert.Equal(McFixture.Samples, cost.Value.Length);
            // Every output holds one value per computed sample, n in all.
            Assert.All(run.GetOutputItems(), o => Assert.Equal(n, o.Value.Count));
            OutputItem fcf = McTestSteps.Output(run, "FCF");
            Assert.Equal(n, fcf.getHistogram(fcf.DivideCount).TotalCount);
            // 0〜1 の狭い範囲でも、10区間の度数は区間ごとに分かれる
            OutputItem narrow = new OutputItem(fcf.SheetInfo, "FCF");
            // The ten values 0.05, 0.15, …, 0.95 fall one in each tenth of 0 to 1.
            narrow.Value = Enumerable.Range(0, 10).Select(i => i / 10.0 + 0.05).ToList();
            Assert.Equal(10, narrow.getHistogram(10).Histogram.Count);
            // 原価率が上がればFCFは下がる
            Assert.True(McTestSteps.Correlation(cost.Value, fcf.Value) < -0.8);

            // 計算後、6-A2 の数式は元に戻っている。最後のサンプルを手で入れるとFCFは計算結果と同じ
            A6ParamSet a6ps = TestEnv.App<SimMngApp>().LoadA6Params(McFixture.Pj, McFixture.Sim);
            Excel.Worksheet sht = run.GetXlsApp().GetSheet(SheetConst.SHEET_PARAM_ORG);
            // Index n - 1 is the last sample that has an output. The cost input holds 60 values,
            // of which only the first n are paired with outputs.
            int last = n - 1;
            Dictionary<Excel.Range, string> formulas = new Dictionary<Excel.Range, string>();
            foreach (InputItem input in new[] { growth, cost, ar })
            {
                Excel.Range cell = (Excel.Range)sht.Cells[McTestSteps.ParamSheetRow(sht, a6ps.GetParamByRowNo(input.SheetInfo.RowNo).A6No), 5];
                // Each formula is saved so it can be restored after the manual check. That keeps
                // the shared workbook as the run left it.
                formulas[cell] = (string)cell.Formula;
                Assert.StartsWith("=", formulas[cell]);
                cell.Value2 = input.Value[last];
            }
            // Entering the last draw of each input by hand must reproduce the last FCF to 6
            // decimal places.
            Assert.Equal(fcf.Value[last], fcf.SheetInfo.getCellValueDouble(), 6);
            foreach (KeyValuePair<Excel.Range, string> f in formulas)
            {
                f.Key.Formula = f.Value;
            }
        }

        [Fact]
        public void TornadoAnalysisSetsEachInputToItsSampledMinimumAndMaximum()
        {
            EvalItems run = _f.Run();
            // Tornado elements are built for the FCF output only.
            int fcfIndex = run.GetOutputItems().FindIndex(o => o.Title == "FCF");
            A6ParamSet a6ps = TestEnv.App<SimMngApp>().LoadA6Params(McFixture.Pj, McFixture.Sim);
            List<TornadoElement> elements = TestEnv.App<McExecApp>().CreateTornadoElements(
                _f.XlsPath, run, McFixture.Samples, a6ps, fcfIndex);

            // One element per evaluated input.
            Assert.Equal(3, elements.Count);
            InputItem cost = McTestSteps.Input(run, McParam.PARAM_ID_CostOfSalesRatio_VariableCost);
            int n = McTestSteps.Input(run, McParam.PARAM_ID_SalesGrowthRate).Value.Length;
            TornadoElement costEle = elements.Single(e => e.ElementName == McParam.PARAM_ID_CostOfSalesRatio_VariableCost);
            // The left and right values are the minimum and maximum of the first n cost draws.
            Assert.Equal(cost.Value.Take(n).Min(), costEle.ParamLeftValue);
            Assert.Equal(cost.Value.Take(n).Max(), costEle.ParamRightValue);
            // A higher cost ratio lowers FCF, so the output at the minimum is larger than at the
            // maximum.
            Assert.True(costEle.OutputLeftValue > costEle.OutputRightValue);
            // No copy of the workbook with the same file name is left in the temp folder.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), Path.GetFileName(_f.XlsPath))));
        }

        [Fact]
        public void SensitivityListsTheInputsByTheirCorrelationWithTheOutput()
        {
            EvalItems run = _f.Run();
            SenstiveDispForm form = new SenstiveDispForm();
            form.Show(run, run.GetOutputItems().FindIndex(o => o.Title == "FCF"));
            DataGridView grid = (DataGridView)form.Controls.Find("_dgvSens", true)[0];
            // One grid row per evaluated input.
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal(McParam.PARAM_ID_CostOfSalesRatio_VariableCost, grid.Rows[0].Cells[0].Value);
            // The correlation cell holds text, which is parsed before it is compared with -0.8.
            Assert.True(double.Parse((string)grid.Rows[0].Cells[1].Value) < -0.8);
            form.Close();
        }

        [Fact]
        public void SavedRunReloadsWithItsParametersAndResultsAndIsDeleted()
        {
            EvalItems run = _f.Run();
            McExecApp app = TestEnv.App<McExecApp>();
            // 候補に残った入力にも、ほかの分布（ポアソン、指数、Yes/No）を持たせて保存する
            run.getInputCandItemAt(0).Parameter = new ParamPoisDistri(3);
            run.getInputCandItemAt(1).Parameter = new ParamExpDistri(2);
            run.getInputCandItemAt(2).Parameter = new ParamYesNoDistri(0.4);
            Assert.True(app.SaveMcResult(McFixture.Pj, McFixture.Sim, "MC1", "3入力", run, McFixture.Samples));
            // Saving again under MC1 replaces the comment. Single below proves only one record
            // remains.
            Assert.True(app.SaveMcResult(McFixture.Pj, McFixture.Sim, "MC1", "上書き", run, McFixture.Samples));

            McResultInfo info = app.GetMcResultBaseInfo(McFixture.Pj, McFixture.Sim).Single(r => r.McName == "MC1");
            Assert.Equal("上書き", info.McComment);
            Assert.Equal(McFixture.Samples, info.SamplesCount);

            McParam back = app.LoadMcParam(McFixture.Pj, McFixture.Sim, "MC1");
            Assert.Equal(McFixture.Samples, back.SampleCount);
            List<InputItem> saved = run.GetEvalInputItems();
            // The saved definitions cover the evaluated inputs followed by the remaining
            // candidates.
            for (int i = 0; i < run.getInputCandCount(); i++)
            {
                saved.Add(run.getInputCandItemAt(i));
            }
            Assert.Equal(saved.Count, back.ParameterDefinitions.Count);
            foreach (InputItem item in saved)
            {
                DistriParamDef def = back.GetParameterById(item.Title);
                Assert.Equal(item.Parameter.getDistriType(), def.ParameterValues.getDistriType());
                // Distribution type and a 6-digit description must survive the round trip.
                Assert.Equal(item.Parameter.getDescription(6), def.ParameterValues.getDescription(6));
                if (run.GetEvalInputItems().Contains(item))
                {
                    Assert.Equal("Y", def.EvalFlag);
                    // Evaluated inputs are flagged "Y" and keep their draws, compared as text.
                    McTestSteps.AssertSameValues(item.Value, def.DistriDatas);
                }
                else
                {
                    Assert.Equal("N", def.EvalFlag);
                    // Candidates are flagged "N" and store no draws.
                    Assert.Empty(def.DistriDatas);
                }
            }
            // 呼び出した条件で画面を開き直すと、計算対象と計算結果がそのまま戻る
            EvalItems reopened = new EvalItems(back, run.GetXlsApp());
            Assert.Equal(run.GetEvalInputItems().Select(i => i.Title), reopened.GetEvalInputItems().Select(i => i.Title));
            McTestSteps.AssertSameValues(McTestSteps.Output(run, "株主価値").Value, McTestSteps.Output(reopened, "株主価値").Value);

            app.DeleteMcResult(McFixture.Pj, McFixture.Sim, "MC1");
            Assert.DoesNotContain(app.GetMcResultBaseInfo(McFixture.Pj, McFixture.Sim), r => r.McName == "MC1");
            // After deletion, LoadMcParam returns null for MC1.
            Assert.Null(app.LoadMcParam(McFixture.Pj, McFixture.Sim, "MC1"));
        }

        [Fact]
        public void SavedRunOpensAgainFromTheEstimationPages()
        {
            // MC2 is saved with 7 samples, not 60, so the count shown on reopening can be told
            // apart.
            Assert.True(TestEnv.App<McExecApp>().SaveMcResult(McFixture.Pj, McFixture.Sim, "MC2", "", _f.Run(), 7));
            SimResult sim = TestEnv.App<SimMngApp>().getSimResults(McFixture.Pj).First(s => s.ResultName == McFixture.Sim);
            FrmEstMain est = new FrmEstMain(McFixture.Pj, sim);
            est.Show();
            string count = null;
            try
            {
                // Each form that opens is handled in turn. The list form selects MC2 and presses
                // open, and any other form reports its run count and closes.
                SimulationTest.WithDialogs(() => SimulationTest.Click(est, "_btnMcResult"), f =>
                {
                    if (f is FrmMcResultList)
                    {
                        DataGridView runs = SimulationTest.Find<DataGridView>(f, "_dgvMcList");
                        runs.Rows.Cast<DataGridViewRow>().First(r => "MC2".Equals(r.Cells["mcName"].Value)).Selected = true;
                        SimulationTest.Click(f, "_btnOpen");
                    }
                    else
                    {
                        count = SimulationTest.Find<TextBox>(f, "_txtExecCnt").Text;
                        f.Close();
                    }
                });
            }
            finally
            {
                // The form is disposed and MC2 deleted even when a step above throws.
                est.Dispose();
                TestEnv.App<McExecApp>().DeleteMcResult(McFixture.Pj, McFixture.Sim, "MC2");
            }
            Assert.Equal("7", count);
        }

        [Fact]
        public void SaveButtonUsesTheDefaultNameForTheDefaultSimulationAndNeedsAWholeCount()
        {
            // The default simulation name is used, and IsValid must hold before saving.
            FrmSimParamEdit form = new FrmSimParamEdit(McFixture.Pj, McFixture.Sim, _f.XlsPath, CommonConst.DFT_SIM_NAME);
            Assert.True(form.IsValid());
            TextBox count = (TextBox)form.Controls.Find("_txtExecCnt", true)[0];
            // The private click handler is invoked by reflection with a null sender.
            MethodInfo save = typeof(FrmSimParamEdit).GetMethod("_btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            McExecApp app = TestEnv.App<McExecApp>();

            // "1.5" is not a whole number, so nothing is saved under the default name.
            count.Text = "1.5";
            TestEnv.CloseDialogs(() => save.Invoke(form, new object[] { null, EventArgs.Empty }));
            Assert.DoesNotContain(app.GetMcResultBaseInfo(McFixture.Pj, McFixture.Sim), r => r.McName == CommonConst.DFT_SIM_NAME);

            // "20" saves under the default name with the default comment and 20 samples.
            count.Text = "20";
            TestEnv.CloseDialogs(() => save.Invoke(form, new object[] { null, EventArgs.Empty }));
            McResultInfo info = app.GetMcResultBaseInfo(McFixture.Pj, McFixture.Sim).Single(r => r.McName == CommonConst.DFT_SIM_NAME);
            Assert.Equal(CommonConst.DFT_SIM_CMT, info.McComment);
            Assert.Equal(20, info.SamplesCount);
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void ReportPutsTheTextAndTheChartImageIntoTheWorkbook()
        {
            EvalItems run = _f.Run();
            ExcelApp excel = new ExcelApp("", false);
            ReportForm report = new ReportForm(excel);
            // 画面の「保存」を押す
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) => ((Button)report.Controls.Find("btnSave", true)[0]).PerformClick();
            timer.Start();
            report.ShowHistReport(McTestSteps.Output(run, "FCF"), run, new Bitmap(320, 200));
            timer.Stop();
            Assert.True(report.IsSaved());

            // A GUID in "N" format keeps the temp file name unique.
            string path = Path.Combine(Path.GetTempPath(), "mc-report-" + Guid.NewGuid().ToString("N") + ".xlsx");
            excel.SaveAs(path);
            excel.Quit();
            using (ExcelPackage book = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet sheet = book.Workbook.Worksheets[1];
                // Cell A2 holds the title of the first evaluated input.
                Assert.Equal(run.getInputEvalItemAt(0).Title, sheet.Cells[2, 1].Text);
                Assert.Equal(1, sheet.Drawings.Count);
                // The chart image starts below the last row used by the text.
                Assert.True(sheet.Drawings[0].From.Row > sheet.Dimension.End.Row);
            }
            // The temp workbook is removed after reading.
            File.Delete(path);
        }
    }
}
