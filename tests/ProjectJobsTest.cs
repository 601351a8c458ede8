using System.IO;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;
using OfficeOpenXml;
using Xunit;

namespace MelbeNor.Tests
{
    /// <summary>メイン画面のプロジェクト操作（作成・変更・編集ロック・削除）とDBの最新化</summary>
    public class ProjectJobsTest
    {
        [Fact]
        public void StartUpgradesTheShippedSchemaToTheLatestVersion()
        {
            TestEnv.Setup();
            Assert.Equal("1.0.9", TestEnv.App<DbUpdateApp>().GetDbVer());
        }

        [Fact]
        public void ProjectIsCreatedRenamedLockedAndDeletedAsTheMainWindowDoes()
        {
            TestEnv.Setup();
            MainFrmApp app = TestEnv.App<MainFrmApp>();
            string ioPath = ProjectPathUtil.GetIoPath("PJ-A");
            Assert.True(ProjectPathUtil.CreateFolder(ioPath));
            PjInfo pj = new PjInfo();
            pj.ProjectName = "PJ-A";
            pj.SheetsFilePath = Path.Combine(ioPath, ProjectPathUtil.GetInputFileName("PJ-A"));
            pj.UnitValue = 1000;
            pj.UnitName = "千円";

            Assert.True(app.CreateProject(pj));
            using (ExcelPackage book = new ExcelPackage(new FileInfo(pj.SheetsFilePath)))
            {
                Assert.NotNull(book.Workbook.Worksheets[CommonConst.SHEET_NAME_ACCOUNT_ITEM_INPUT]);
            }
            Assert.Equal(new[] { "PJ-A" }, TestEnv.App<ProjectApp>().GetProjectList());

            app.UpdateProject("PJ-A", "PJ-B", 1000000, "百万円");
            Assert.Equal(new[] { "PJ-B" }, TestEnv.App<ProjectApp>().GetProjectList());
            PjInfo stored = app.GetProjectInfo("PJ-B");
            Assert.Equal(1000000, stored.UnitValue);
            Assert.Equal("百万円", stored.UnitName);

            app.LockProject("PJ-B", "PC1:user1");
            Assert.Equal("PC1:user1", app.GetLockUser("PJ-B"));
            app.UnlockProject("PJ-B");
            Assert.Equal("", app.GetLockUser("PJ-B"));

            app.DeleteProject("PJ-B");
            Assert.Empty(TestEnv.App<ProjectApp>().GetProjectList());
        }

        [Fact]
        public void QuoteInAProjectNameIsStoredAsTyped()
        {
            TestEnv.Setup();
            PjInfo pj = new PjInfo();
            pj.ProjectName = "O'Neil";
            pj.SheetsFilePath = "";
            pj.UnitValue = 1;
            pj.UnitName = "円";

            Assert.True(TestEnv.App<MainFrmApp>().CreateProject(pj));
            Assert.Equal(new[] { "O'Neil" }, TestEnv.App<ProjectApp>().GetProjectList());
        }
    }
}
