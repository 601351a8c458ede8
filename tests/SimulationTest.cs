using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.guiComp;
using MelbeNor.utils;
using SOLDEVIA.AppLogic;
using Xunit;

namespace MelbeNor.Tests
{
    public class SimulationTest
    {
        [Fact]
        public void Prep()
        {
            string dir = TestEnv.Setup();
            TestData.NewProjectWithActuals("PJ", "2011/03", "2012/03", "2013/03");
            Console.WriteLine("PREPDIR " + dir);
        }

        [Fact]
        public void Explore()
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
            Console.WriteLine("periods " + string.Join(",", ri.ToPeriodList));
            t.GetMethod("CreateReport").Invoke(rept, new object[] { ri, new InProcProgressUtil("") });
            string path = (string)t.GetMethod("GetReportFilePath").Invoke(rept, new object[] { ri });
            Console.WriteLine("A6 " + path + " " + File.Exists(path));
            SimMngApp app = TestEnv.App<SimMngApp>();
            PjInfo sp = new PjInfo();
            sp.ProjectName = "PJ"; sp.FromPeriod = pj.FromPeriod; sp.ToPeriod = pj.ToPeriod; sp.SheetsFilePath = path;
            Assert.True(app.InsertSimResult(sp, "S1", "c1"));
            List<SimResult> rs = app.getSimResults("PJ");
            Console.WriteLine("results " + rs.Count + " " + rs[0].XlsFilePath + " " + File.Exists(rs[0].XlsFilePath));
            ExcelApp xls = new ExcelApp(rs[0].XlsFilePath, false);
            xls.Open(false);
            A6ParamSet ps = app.LoadA6Params("PJ", "S1");
            Console.WriteLine("params " + ps.GetParams().Count);
            List<EstTabPage> pages = app.LoadDataFromDb("PJ", "S1", xls);
            foreach (EstTabPage p in pages)
            {
                Console.WriteLine("page " + p.Title + " " + p.GetSheetContents().MaxRowNo + "x" + p.GetSheetContents().MaxColNo);
            }
            xls.Quit();
        }
    }
}
