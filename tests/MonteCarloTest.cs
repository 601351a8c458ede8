using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.app.mc;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.helper.mc;
using MelbeNor.utils;
using SOLDEVIA.AppLogic;
using Xunit;

namespace MelbeNor.Tests
{
    public class MonteCarloTest
    {
        [Fact]
        public void Explore()
        {
            Environment.SetEnvironmentVariable("Path", Environment.GetEnvironmentVariable("PATH"));
            TestEnv.Setup();
            TestData.NewProjectWithActuals("PJ", "2011/03", "2012/03", "2013/03");
            PjInfo pj = TestEnv.App<MainFrmApp>().GetProjectInfo("PJ");
            string root = ProjectPathUtil.GetIoPath("PJ");
            object rept = AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA6App");
            Type t = rept.GetType();
            ReportInfo ri = new ReportInfo();
            ri.ReptName = "A6"; ri.ProjName = "PJ"; ri.ProjPath = root;
            ri.FromPeriod = pj.FromPeriod; ri.ToPeriod = pj.ToPeriod; ri.UnitValue = 1000; ri.UnitName = "千円";
            ri.ReportFileName = CommonConst.REPORT_FILE_A6; ri.ReportSheets = CommonConst.getSheetsA6();
            ri.IsCreateNew = true;
            object[] args = new object[] { ri };
            t.GetMethod("SetupReportInfo").Invoke(rept, args);
            ri = (ReportInfo)args[0];
            t.GetMethod("CreateReport").Invoke(rept, new object[] { ri, new InProcProgressUtil("") });
            string path = (string)t.GetMethod("GetReportFilePath").Invoke(rept, new object[] { ri });
            SimMngApp sim = TestEnv.App<SimMngApp>();
            PjInfo sp = new PjInfo();
            sp.ProjectName = "PJ"; sp.FromPeriod = pj.FromPeriod; sp.ToPeriod = pj.ToPeriod; sp.SheetsFilePath = path;
            Assert.True(sim.InsertSimResult(sp, "S1", "c1"));
            string xlsPath = sim.getSimResults("PJ")[0].XlsFilePath;
            Console.WriteLine("xls " + xlsPath);

            string msg;
            McParam p = McParamGenerator.GetDefaultMcParameter("PJ", "S1", out msg);
            Console.WriteLine("first: " + (p == null) + " " + msg);
            InProcProgressUtil prog = new InProcProgressUtil("");
            TestEnv.App<ReptA4App>().CreateMcDefaultParam("PJ", "S1", prog);
            TestEnv.App<ReptA5App>().CreateMcDefaultParam("PJ", "S1", prog);
            foreach (string sn in new[] { SheetConst.SIM_NAME_A5_VALUE_EST, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY })
            {
                SheetContent sc = sim.LoadSheetContentFromDB("PJ", sn, sn);
                Console.WriteLine("sheet " + sn + " " + sc.MaxRowNo + "x" + sc.MaxColNo);
                foreach (int r in new[] { 3, 4, 5, 6, 9, 57, 58, 59, 60, 61, 96, 97, 98, 100, 101, 150, 151, 152, 153, 155 })
                {
                    string line = "";
                    for (int c = 1; c <= sc.MaxColNo; c++) { CellContent cc = sc.GetCellContent(r, c); line += "|" + (cc == null ? "" : cc.getContext()); }
                    Console.WriteLine("  r" + r + " " + line);
                }
            }
            p = McParamGenerator.GetDefaultMcParameter("PJ", "S1", out msg);
            Console.WriteLine("second: " + (p == null) + " " + msg);
            foreach (DistriParamDef d in p.ParameterDefinitions)
                Console.WriteLine(" in " + d.Name + " " + d.SheetId + " r" + d.RowIndex + " " + d.ParameterValues.getDescription(3));
            p.ParameterDefinitions[1].ParameterValues = new ParamUnifyDistri(0.5, 0.7);
            p.ParameterDefinitions[2].ParameterValues = new ParamPoisDistri(3);
            p.ParameterDefinitions[3].ParameterValues = new ParamExpDistri(2);
            p.ParameterDefinitions[4].ParameterValues = new ParamYesNoDistri(0.4);
            ExcelApp xls = new ExcelApp(xlsPath, false);
            EvalItems ev = new EvalItems(p.GetClone(), xls);
            for (int k = 0; k < 3; k++) { InputItem it = ev.getInputCandItemAt(0); ev.addEvalInpItem(it); ev.removeInpCandItem(it); }
            A6ParamSet a6 = sim.LoadA6Params("PJ", "S1");
            TestEnv.CloseDialogs(() => TestEnv.App<McExecApp>().ExecuteByMc(ev, 50, a6, new Label()));
            foreach (InputItem it in ev.GetEvalInputItems()) Console.WriteLine(" eval " + it.Title + " n=" + it.Value.Length + " avg " + it.Avg);
            foreach (OutputItem o in ev.GetOutputItems()) Console.WriteLine(" out " + o.Title + " n=" + o.Value.Count + " " + o.MinValue + ".." + o.MaxValue);
            List<TornadoElement> tl = TestEnv.App<McExecApp>().CreateTornadoElements(xlsPath, ev, 50, a6, 3);
            foreach (TornadoElement te in tl) Console.WriteLine(" tornado " + te.OutputLeftValue + " " + te.OutputRightValue);
            Assert.True(TestEnv.App<McExecApp>().SaveMcResult("PJ", "S1", "MC1", "cmt", ev, 50));
            McParam back = TestEnv.App<McExecApp>().LoadMcParam("PJ", "S1", "MC1");
            Console.WriteLine("back " + back.ParameterDefinitions.Count + " outs " + back.OutputDefinitions.Count + " n " + back.SampleCount);
            foreach (DistriParamDef d in back.ParameterDefinitions)
                Console.WriteLine(" back " + d.Name + " " + d.EvalFlag + " " + d.ParameterValues.getDescription(3) + " " + d.DistriDatas.Count);
            Console.WriteLine("list " + TestEnv.App<McExecApp>().GetMcResultBaseInfo("PJ", "S1").Count);
            TestEnv.App<McExecApp>().DeleteMcResult("PJ", "S1", "MC1");
            Console.WriteLine("list after " + TestEnv.App<McExecApp>().GetMcResultBaseInfo("PJ", "S1").Count);
            ev.ReleaseRes();
        }

        [Fact]
        public void PrepareGui()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals("PJ", "2011/03", "2012/03", "2013/03");
            PjInfo pj = TestEnv.App<MainFrmApp>().GetProjectInfo("PJ");
            string root = ProjectPathUtil.GetIoPath("PJ");
            object rept = AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA6App");
            Type t = rept.GetType();
            ReportInfo ri = new ReportInfo();
            ri.ReptName = "A6"; ri.ProjName = "PJ"; ri.ProjPath = root;
            ri.FromPeriod = pj.FromPeriod; ri.ToPeriod = pj.ToPeriod; ri.UnitValue = 1000; ri.UnitName = "千円";
            ri.ReportFileName = CommonConst.REPORT_FILE_A6; ri.ReportSheets = CommonConst.getSheetsA6();
            ri.IsCreateNew = true;
            object[] args = new object[] { ri };
            t.GetMethod("SetupReportInfo").Invoke(rept, args);
            ri = (ReportInfo)args[0];
            t.GetMethod("CreateReport").Invoke(rept, new object[] { ri, new InProcProgressUtil("") });
            string path = (string)t.GetMethod("GetReportFilePath").Invoke(rept, new object[] { ri });
            SimMngApp sim = TestEnv.App<SimMngApp>();
            PjInfo sp = new PjInfo();
            sp.ProjectName = "PJ"; sp.FromPeriod = pj.FromPeriod; sp.ToPeriod = pj.ToPeriod; sp.SheetsFilePath = path;
            Assert.True(sim.InsertSimResult(sp, "S1", "c1"));
            Console.WriteLine("root " + root + " xls " + sim.getSimResults("PJ")[0].XlsFilePath);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            string baseDir = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(root.TrimEnd('/')))));
            Console.WriteLine("base " + baseDir);
            File.WriteAllText("/tmp/h9/guibase.txt", baseDir);
        }
    }
}
