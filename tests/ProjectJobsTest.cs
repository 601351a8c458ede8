/*
 * Covers the main window's project jobs through MainFrmApp and ProjectApp: the schema upgrade at
 * start-up, creating a project, renaming it with a new unit, locking and unlocking it, and
 * deleting it. It also checks that deleting a project removes its rows from every step table while
 * another project's rows stay. Count reads row counts straight from the SQLite file under the
 * setup directory.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.oprFixVarExchg.app;
using MelbeNor.utils;
using Mono.Data.Sqlite;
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
            // TestEnv.Setup leaves the database at schema version 1.0.9, as read back through
            // DbUpdateApp.
            Assert.Equal("1.0.9", TestEnv.App<DbUpdateApp>().GetDbVer());
        }

        [Fact]
        public void ProjectIsCreatedRenamedLockedAndDeletedAsTheMainWindowDoes()
        {
            TestEnv.Setup();
            MainFrmApp app = TestEnv.App<MainFrmApp>();
            string ioPath = ProjectPathUtil.GetIoPath("PJ-A");
            // The project folder is created first; CreateProject writes the input workbook into
            // it, and the test then opens that workbook to find the account input sheet.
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

            // One call renames the project and changes its unit, after which the list holds only
            // the new name.
            app.UpdateProject("PJ-A", "PJ-B", 1000000, "百万円");
            Assert.Equal(new[] { "PJ-B" }, TestEnv.App<ProjectApp>().GetProjectList());
            PjInfo stored = app.GetProjectInfo("PJ-B");
            Assert.Equal(1000000, stored.UnitValue);
            Assert.Equal("百万円", stored.UnitName);

            app.LockProject("PJ-B", "PC1:user1");
            Assert.Equal("PC1:user1", app.GetLockUser("PJ-B"));
            app.UnlockProject("PJ-B");
            // After unlocking, the lock user is an empty string, not null.
            Assert.Equal("", app.GetLockUser("PJ-B"));

            app.DeleteProject("PJ-B");
            Assert.Empty(TestEnv.App<ProjectApp>().GetProjectList());
        }

        [Fact]
        public void DeletingAProjectRemovesTheRowsOfEveryStepAndKeepsAnotherProjectsRows()
        {
            // Both projects get identical data, so after one is deleted every table should hold
            // exactly half its rows.
            string dir = TestEnv.Setup();
            string period = ActualsStepsTest.PERIOD;
            // 2つの同じプロジェクト：組替・固変・修正（借方・貸方）・調整の行は、どれも最初ではない科目値の行にある
            foreach (string pj in new[] { "PJ-A", "PJ-B" })
            {
                TestData.NewProjectWithActuals(pj, period);
                RecombineApp rcb = TestEnv.App<RecombineApp>();
                Assert.True(rcb.SaveData(ActualsStepsTest.Exchange(rcb, "241", "232", true, pj), new ItemRecombineInfo(pj)));
                FixVarExchgApp fix = TestEnv.App<FixVarExchgApp>();
                ItemRecombineInfo fixInfo = ActualsStepsTest.Exchange(fix, "221", "233", false, pj);
                // The fixed/variable exchange gets an amount of 600 at index 0, so a value row is
                // stored for it.
                fixInfo.UpdateAmountAt(period, 0, 600);
                Assert.True(fix.SaveData(fixInfo, new ItemRecombineInfo(pj)));
                AmountMdyApp mdy = TestEnv.App<AmountMdyApp>();
                AmountMdyInfo mdyInfo = new AmountMdyInfo(pj);
                mdyInfo.AddRecombineInfo(period, ActualsStepsTest.MdyItem(mdy, "103", 1, 300, pj), ActualsStepsTest.MdyItem(mdy, "201", 0, 300, pj));
                Assert.True(mdy.SaveData(mdyInfo, new AmountMdyInfo(pj)));
                AmountAdjApp adj = TestEnv.App<AmountAdjApp>();
                List<ItemInfo> adjItems = new List<ItemInfo> { ActualsStepsTest.AdjItem(adj, "244", 1, -50, pj) };
                // An empty string from CheckInputData means the -50 adjustment passed the checks,
                // which has to happen before it is saved.
                Assert.Equal("", adj.CheckInputData(adjItems));
                Assert.True(adj.SaveData(pj, adjItems, new List<ItemInfo>()));
            }
            // DeleteProj が消す表と、削除したプロジェクトの行（親の無くなった行）の条件
            string values = " NOT IN (SELECT ITEM_VALUE_KEY FROM T_PERFORM_VALUES)";
            // Each condition finds orphans, rows whose parent key no longer exists in
            // T_PERFORM_VALUES or T_PROJECT; in the modification table either the credit key or
            // the debit key counts.
            string[][] tables =
            {
                new[] { "T_ADJ_VALUE", "ITEM_VALUE_KEY" + values },
                new[] { "T_ITEM_FIX_VAR_EXCHG", "ITEM_VALUE_KEY" + values },
                new[] { "T_ITEM_MDY_AMOUNT", "CRDI_ITEM_VALUE_KEY" + values + " OR DBT_ITEM_VALUE_KEY" + values },
                new[] { "T_ITEM_RECOMBINE", "ITEM_VALUE_KEY" + values },
                new[] { "T_PJ_PERIOD", "PJ_KEY NOT IN (SELECT PJ_KEY FROM T_PROJECT)" },
                new[] { "T_PERFORM_VALUES", "PJ_KEY NOT IN (SELECT PJ_KEY FROM T_PROJECT)" },
                new[] { "T_PROJ_ITEM_SEQ", "PROJ_KEY NOT IN (SELECT PJ_KEY FROM T_PROJECT)" },
            };
            // The condition 1 = 1 counts all rows of each table before the delete.
            long[] before = tables.Select(t => Count(dir, t[0], "1 = 1")).ToArray();

            TestEnv.App<MainFrmApp>().DeleteProject("PJ-A");

            Assert.Equal(new[] { "PJ-B" }, TestEnv.App<ProjectApp>().GetProjectList());
            for (int i = 0; i < tables.Length; i++)
            {
                // A non-zero starting count shows the table was really filled, so a table that
                // started empty cannot pass the check.
                Assert.True(before[i] > 0, tables[i][0]);
                // The expected text is "table:half/0". For example, 4 rows before give
                // "T_ADJ_VALUE:2/0", meaning two rows remain and none is an orphan; the table name
                // makes a failure show which table it was.
                Assert.Equal(tables[i][0] + ":" + before[i] / 2 + "/0",
                    tables[i][0] + ":" + Count(dir, tables[i][0], "1 = 1") + "/" + Count(dir, tables[i][0], tables[i][1]));
            }
        }

        private static long Count(string dir, string table, string where)
        {
            // The file is DB/MelbeNor.db under the setup directory, and COUNT(*) comes back from
            // SQLite as a long.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "DB", "MelbeNor.db")))
            {
                conn.Open();
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    // The table and the condition are pasted into the SQL text, so callers pass
                    // SQL fragments, not values.
                    cmd.CommandText = "SELECT COUNT(*) FROM " + table + " WHERE " + where;
                    return (long)cmd.ExecuteScalar();
                }
            }
        }

        [Fact]
        public void QuoteInAProjectNameIsStoredAsTyped()
        {
            TestEnv.Setup();
            PjInfo pj = new PjInfo();
            // The single quote is SQL's string delimiter, and the name must still come back
            // unchanged from the project list; an empty SheetsFilePath is also accepted.
            pj.ProjectName = "O'Neil";
            pj.SheetsFilePath = "";
            pj.UnitValue = 1;
            pj.UnitName = "円";

            Assert.True(TestEnv.App<MainFrmApp>().CreateProject(pj));
            Assert.Equal(new[] { "O'Neil" }, TestEnv.App<ProjectApp>().GetProjectList());
        }
    }
}
