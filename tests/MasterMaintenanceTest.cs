/*
 * Runs the master-maintenance jobs through MstMtnApp and the FrmMstEditer form in the same way the
 * screens do. A test exports the masters to a workbook, edits a copy of it with EPPlus, and feeds
 * it back through Refresh. It then changes cells in the editor's grids and saves them. Each test
 * starts from TestEnv.Setup, and a fresh FrmMstEditer is opened after each save so the grids are
 * read back from what was stored. Edited, Grid and Dgv build the changed workbooks, find grids by
 * control name, and bundle the five grids the way SaveMstData receives them.
 */
using System.IO;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.frm;
using OfficeOpenXml;
using Xunit;

namespace MelbeNor.Tests
{
    /// <summary>マスタ管理（Excelからの更新・エクスポート・編集画面）を、マスタ更新画面と編集画面が呼ぶとおりに MstMtnApp で行う</summary>
    public class MasterMaintenanceTest
    {
        [Fact]
        public void ExportedNameChangedInExcelIsRefreshedAndARowEditedInTheEditorIsSaved()
        {
            string dir = TestEnv.Setup();
            string exported = Path.Combine(dir, "MelbenorMaster.xls");
            Assert.True(TestEnv.App<MstMtnApp>().ExportMst(exported));

            // 利用者はエクスポートされたブックを別名保存し、標準科目の名称を書き換える
            string book = Path.Combine(dir, "master.xlsx");
            // The refresh reads this .xlsx copy, so the exported file stays as it was.
            File.Copy(exported, book);
            using (ExcelPackage p = new ExcelPackage(new FileInfo(book)))
            {
                ExcelWorksheet sht = p.Workbook.Worksheets["M_STD_ITEM"];
                // Row 3 holds the column names and data starts at row 4, so cell (4,2) is the name
                // of the first standard item, the one with code STD-101.
                Assert.Equal("STD_ITEM_NAME", sht.Cells[3, 2].Value);
                Assert.Equal("STD-101", sht.Cells[4, 1].Value);
                sht.Cells[4, 2].Value = "現金預金（改）";
                p.Save();
            }
            // A result of 0 means every row was loaded; a non-zero result is the sheet row that
            // failed, as the second test shows.
            Assert.Equal(0, Refresh(book, "M_STD_ITEM"));

            int accounts;
            // A new editor loads every grid from the database, so row 0 shows the name that the
            // refresh stored.
            using (FrmMstEditer editer = new FrmMstEditer())
            {
                DataGridView std = Grid(editer, "_dgvStdItem");
                Assert.Equal("現金預金（改）", std["STD_ITEM_NAME", 0].Value);
                // The account row count is kept so the reloaded editor can show that the save
                // neither dropped nor duplicated accounts.
                accounts = Grid(editer, "_dgvAccount").Rows.Count;
                std["STD_ITEM_NAME", 1].Value = "売上債権";
                // 基礎分析科目 BASITM-02 の価値区分を、利用者と同じく一覧（名称の表示）から選び直す
                editer.Show();
                // The form is shown and the basis-item tab selected so the grid is on screen when
                // its cell enters edit mode, as it would be for a user.
                DataGridView bas = Grid(editer, "_dgvBasItem");
                ((TabControl)editer.Controls.Find("_tabMst", true)[0]).SelectedTab = (TabPage)bas.Parent;
                Assert.Equal("BASITM-02", bas["ANALY_ITEM_CD", 1].Value);
                // The cell stores a code while its combo box lists "code:name" texts, so the
                // current choice is checked by its display text and the new one is picked by exact
                // text.
                bas.CurrentCell = bas["VAL_CLS_CD", 1];
                Assert.True(bas.BeginEdit(true));
                ComboBox cmb = (ComboBox)bas.EditingControl;
                Assert.Equal("VAL-CLS01:事業", cmb.Text);
                cmb.SelectedIndex = cmb.FindStringExact("VAL-CLS02:非事業");
                bas.EndEdit();
                // 未入力があれば保存せずメッセージを出す（勘定科目はすべての区分が入っていること）
                bool saved = false;
                // SaveMstData can show a message box, for example on an empty cell, so it runs
                // inside CloseDialogs to keep the test from waiting on a modal dialog.
                TestEnv.CloseDialogs(() => saved = TestEnv.App<MstMtnApp>().SaveMstData(Dgv(editer)));
                Assert.True(saved);
            }
            using (FrmMstEditer editer = new FrmMstEditer())
            {
                Assert.Equal("売上債権", Grid(editer, "_dgvStdItem")["STD_ITEM_NAME", 1].Value);
                Assert.Equal(accounts, Grid(editer, "_dgvAccount").Rows.Count);
                DataGridViewCell valCls = Grid(editer, "_dgvBasItem")["VAL_CLS_CD", 1];
                // Checking the value and the formatted value together shows that the grid stores
                // the bare code VAL-CLS02 and displays it with its name.
                Assert.Equal(new object[] { "VAL-CLS02", "VAL-CLS02:非事業" }, new[] { valCls.Value, valCls.FormattedValue });
            }
        }

        [Fact]
        public void RefreshRejectsAForbiddenHeaderAndRollsBackAFailingRow()
        {
            string dir = TestEnv.Setup();
            string exported = Path.Combine(dir, "MelbenorMaster.xls");
            // The export result is not checked here, because the first test covers it.
            TestEnv.App<MstMtnApp>().ExportMst(exported);

            // 3行目の列名に英数字と_以外の文字：表は消さずに 3
            string badHeader = Edited(exported, Path.Combine(dir, "header.xlsx"), 3, 2, "STD-ITEM NAME", 4, 2, "名称A");
            // Edited takes (row, column, value) triples. Here the header at (3,2) gets a hyphen
            // and a space, and (4,2) gets a new name. The refresh returns 3, the header row, and
            // the editor later still shows the original name, so the table was left as it was.
            Assert.Equal(3, Refresh(badHeader, "M_STD_ITEM"));
            // 6行目がキー重複で失敗：その行番号を返し、表の削除も先の行の登録も戻す
            string dupRow = Edited(exported, Path.Combine(dir, "dup.xlsx"), 6, 1, "STD-101", 4, 2, "名称B");
            Assert.Equal(6, Refresh(dupRow, "M_STD_ITEM"));

            using (FrmMstEditer editer = new FrmMstEditer())
            {
                DataGridView std = Grid(editer, "_dgvStdItem");
                Assert.Equal("現金及び預金", std["STD_ITEM_NAME", 0].Value);
                Assert.Equal("STD-105", std["STD_ITEM_CD", 2].Value);
            }
        }

        [Fact]
        public void EditorSaveWithAnEmptyCellSavesNoMaster()
        {
            TestEnv.Setup();
            bool saved = true;
            using (FrmMstEditer editer = new FrmMstEditer())
            {
                // 先に保存されるコード名称対応表の変更も、標準科目の未入力で取り消される
                Grid(editer, "_dgvNameRef")["NAME", 0].Value = "変更";
                // The empty name in row 1 is the missing input that makes SaveMstData refuse to
                // save.
                Grid(editer, "_dgvStdItem")["STD_ITEM_NAME", 1].Value = "";
                TestEnv.CloseDialogs(() => saved = TestEnv.App<MstMtnApp>().SaveMstData(Dgv(editer)));
            }
            // saved starts as true, so this assertion passes only if SaveMstData really ran and
            // returned false.
            Assert.False(saved);
            using (FrmMstEditer editer = new FrmMstEditer())
            {
                // NotEqual is enough here, because only the absence of the edit matters, not the
                // earlier name.
                Assert.NotEqual("変更", Grid(editer, "_dgvNameRef")["NAME", 0].Value);
                Assert.Equal("受取手形及び売掛金", Grid(editer, "_dgvStdItem")["STD_ITEM_NAME", 1].Value);
            }
        }

        /// <summary>マスタ更新画面の「更新」：同名のシートを MstMtnApp.RefreshMstData に渡し、ブックを保存して閉じる</summary>
        private static int Refresh(string path, string table)
        {
            // The sheet is looked up by the table name, so the workbook's sheet must carry exactly
            // that name.
            ExcelApp xls = new ExcelApp(path, false);
            int ret = TestEnv.App<MstMtnApp>().RefreshMstData(table, xls.GetSheet(table));
            xls.Save();
            xls.Quit();
            return ret;
        }

        /// <summary>
        /// cells is read in triples of row, column and value. Row and column must be boxed ints for
        /// the casts to succeed; for example, (3, 2, "X") sets row 3, column 2.
        /// </summary>
        private static string Edited(string src, string dest, params object[] cells)
        {
            File.Copy(src, dest);
            using (ExcelPackage p = new ExcelPackage(new FileInfo(dest)))
            {
                ExcelWorksheet sht = p.Workbook.Worksheets["M_STD_ITEM"];
                for (int i = 0; i < cells.Length; i += 3)
                {
                    sht.Cells[(int)cells[i], (int)cells[i + 1]].Value = cells[i + 2];
                }
                p.Save();
            }
            return dest;
        }

        /// <summary>
        /// Controls.Find with true searches all nested controls; with no match the array is empty
        /// and [0] throws IndexOutOfRangeException.
        /// </summary>
        private static DataGridView Grid(Form form, string name)
        {
            return (DataGridView)form.Controls.Find(name, true)[0];
        }

        /// <summary>編集画面が MstMtnApp に渡すのと同じ5つの表</summary>
        private static MstViewDgv Dgv(Form editer)
        {
            // The live grids are handed over, so SaveMstData sees the cell values edited in the
            // form, not values reloaded from the database.
            MstViewDgv dgv = new MstViewDgv();
            dgv.NameRefMst = Grid(editer, "_dgvNameRef");
            dgv.FsCodeMst = Grid(editer, "_dgvFsCode");
            dgv.StdItemMst = Grid(editer, "_dgvStdItem");
            dgv.BasItemMst = Grid(editer, "_dgvBasItem");
            dgv.AccountMst = Grid(editer, "_dgvAccount");
            return dgv;
        }
    }
}
