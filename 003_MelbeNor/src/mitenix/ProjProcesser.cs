/*
 * Project-level operations: looking up, locking, unlocking, updating, deleting and creating a
 * project record, plus reading its status, unit value, tax rate and registered periods. Each
 * public method asks the base class's CreateDaoInstance for a fresh DAO and discards it when it
 * returns. Operations with dedicated methods go through ProjDao. The rest go through
 * SimpleSqlExecDao, which runs a SQL statement chosen by key with a list of SqlParam values. The
 * class declares no fields. CreateProject first writes a new Excel workbook and stores its saved
 * path in the PjInfo it then inserts, so the file step must finish before the insert.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using ExcelX = Microsoft.Office.Interop.Excel;
using System;

using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dto;

using MelbeNor.beans;
using MelbeNor.dao;
using MelbeNor.utils;
using MelbeNor.constant;


namespace MelbeNor.mitenix
{
    public class ProjProcesser : BaseBusinessLogic
    {

        /// <summary>
        /// プロジェクトの情報を取得する
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <returns>プロジェクト情報</returns>
        public PjInfo GetProjectInfo(string pjName)
        {
            // The cast assumes CreateDaoInstance returns an instance of the requested type; a
            // different type would throw InvalidCastException here.
            ProjDao projDao =
                (ProjDao)this.CreateDaoInstance(typeof(ProjDao));
            PjInfo projInfo = projDao.GetProjectInfo(pjName);

            return projInfo;
        }

        /// <summary>
        /// プロジェクトの編集中情報を取得する
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <returns>編集中ユーザー</returns>
        public string GetProjectEditingUser(string pjName)
        {
            ProjDao projDao =
                (ProjDao)this.CreateDaoInstance(typeof(ProjDao));
            string editingUser = projDao.GetEditingUser(pjName);

            return editingUser;
        }

        /// <summary>
        /// 指定プロジェクトのロックを行う
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="lockInfo">ロック情報</param>
        public void LockProject(string pjName, string lockInfo)
        {
            ProjDao projDao =
                (ProjDao)this.CreateDaoInstance(typeof(ProjDao));
            projDao.LockProject(pjName, lockInfo);
        }

        /// <summary>
        /// 指定プロジェクトのロック解除を行う
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        public void UnlockProject(string pjName)
        {
            ProjDao projDao =
                (ProjDao)this.CreateDaoInstance(typeof(ProjDao));
            projDao.UnlockProject(pjName);
        }

        /// <summary>
        /// プロジェクト一覧を取得する
        /// </summary>
        public DataTable GetProjectList()
        {
            SimpleSqlExecDao simpleSqlExecDao =
                (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> sqlParamList = new List<SqlParam>();

            // The parameter list is empty, so the "get_project_list" statement runs unfiltered,
            // and its table is returned as is.
            DataTable dataTable = simpleSqlExecDao.ExecSelect("get_project_list", sqlParamList);
            return dataTable;

        }



        /// <summary>
        /// 指定したプロジェクトの税率を取得する
        /// </summary>
        public bool GetTaxRate(string pjName,string toPeriod, out double taxRate)
        {
            bool result = true;
            SimpleSqlExecDao simpleSqlExecDao =
                (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> sqlParamList = new List<SqlParam>();

            // PERIOD_FROM and PERIOD_TO are both bound to toPeriod, so the query is asked about
            // the single period that value names.
            sqlParamList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
            sqlParamList.Add(new SqlParam("PERIOD_FROM", toPeriod, "S", true));
            sqlParamList.Add(new SqlParam("PERIOD_TO", toPeriod, "S", true));


            DataTable dataTable = simpleSqlExecDao.ExecSelect("get_period_info_list", sqlParamList);
            // Only the first row is read. With no rows the out value is 0.0 and the method returns
            // false, since the out parameter must be set on every path.
            if (dataTable.Rows.Count > 0)
            {
                DataRow row = dataTable.Rows[0];
                try
                {
                    // Unboxing to double throws if TAX_RATE is DBNull or stored as another numeric
                    // type such as decimal; the catch turns either case into (0.0, false).
                    taxRate = (double)row["TAX_RATE"];
                }
                catch (Exception)
                {
                    taxRate = 0.0;
                    result = false;
                }
            }
            else
            {
                taxRate = 0.0;
                result = false;
            }

            return result;

        }


        /// <summary>
        /// プロジェクト情報の更新を行う
        /// </summary>
        public bool UpdateProject(string oldPjName,string newPjName, double unitValue, string unitName)
        {
            SimpleSqlExecDao simpleSqlExecDao =
                (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> sqlParamList = new List<SqlParam>();

            sqlParamList.Add(new SqlParam("OLD_NAME", oldPjName, "S", true));
            sqlParamList.Add(new SqlParam("NEW_NAME", newPjName, "S", true));
            // The number is sent as text formatted with the current culture, so 1000.5 may become
            // "1000.5" or "1000,5"; the "N" marks it for the DAO as numeric.
            sqlParamList.Add(new SqlParam("UNIT_VALUE", unitValue.ToString(), "N", true));
            sqlParamList.Add(new SqlParam("UNIT_NAME", unitName, "S", true));

            int updateCount = simpleSqlExecDao.ExecUpdate("update_project", sqlParamList);

            // Success means at least one row changed; an oldPjName that matches nothing gives 0
            // and therefore false.
            return updateCount > 0;
        }


        /// <summary>
        /// プロジェクトに登録されている期間情報を取得する
        /// </summary>
        public PeriodsData GetPeriodesList(string pjName)
        {
            SimpleSqlExecDao simpleSqlExecDao =
                (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> sqlParamList = new List<SqlParam>();

            sqlParamList.Add(new SqlParam("PROJ_NAME", pjName, "S", true));

            DataTable dataTable = simpleSqlExecDao.ExecSelect("get_project_periodes", sqlParamList);

            // With no rows the result holds only the project name and no periods.
            PeriodsData data = new PeriodsData(pjName);

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow p_row = dataTable.Rows[i];
                // Each row adds one period with an empty code and 0, in query order; a DBNull in
                // either column would make the string cast throw.
                string fromPeriod = (string)p_row["PERIOD_FROM"];
                string toPeriod = (string)p_row["PERIOD_TO"];
                data.AddAccountItemCode(fromPeriod, toPeriod, "", 0);
            }

            return data;
        }

        /// <summary>
        /// プロジェクトのステータスを登録する
        /// </summary>
        public void SetProjectStatus(string pjName, string status)
        {
            ProjDao projDao =
                (ProjDao)this.CreateDaoInstance(typeof(ProjDao));
            projDao.RegisterProjectStatus(pjName, status);

        }


        /// <summary>
        /// プロジェクトのステータスを取得する
        /// </summary>
        public string GetProjectStatus(string pjName)
        {
            SimpleSqlExecDao simpleSqlExecDao =
                (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> sqlParamList = new List<SqlParam>();

            sqlParamList.Add(new SqlParam("PROJ_NAME", pjName, "S", true));

            DataTable dataTable = simpleSqlExecDao.ExecSelect("get_project_info", sqlParamList);

            // A missing project, or a null table, yields an empty string rather than null, so
            // callers can compare the result without a null check.
            if (dataTable == null || dataTable.Rows.Count == 0) return "";

            DataRow projInfoRow = dataTable.Rows[0];

            string status = (string)projInfoRow["PROC_STATUS"];

            return status;
        }


        /// <summary>
        /// プロジェクトの単位数値を取得する
        /// </summary>
        public double GetProjectUnitValue(string pjName)
        {
            SimpleSqlExecDao simpleSqlExecDao =
                (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            List<SqlParam> sqlParamList = new List<SqlParam>();

            sqlParamList.Add(new SqlParam("PROJ_NAME", pjName, "S", true));

            DataTable dataTable = simpleSqlExecDao.ExecSelect("get_project_info", sqlParamList);

            // With no project row the unit defaults to 1.0, so scaling by it leaves amounts
            // unchanged.
            if (dataTable == null || dataTable.Rows.Count == 0) return 1.0d;

            DataRow projInfoRow = dataTable.Rows[0];

            // Unboxing throws if VAL_UNIT is DBNull or not stored as double; nothing here catches
            // it.
            double unitValue = (double)projInfoRow["VAL_UNIT"];

            return unitValue;
        }


        /// <summary>
        /// プロジェクトの削除を行う
        /// </summary>
        public void DeleteProject(string pjName)
        {
            ProjDao projDao =
                (ProjDao)this.CreateDaoInstance(typeof(ProjDao));
            projDao.DeleteProj(pjName);
        }


        /// <summary>
        /// プロジェクトの作成を行う
        /// </summary>
        public bool CreateProject(PjInfo pjInfo)
        {
            bool result = true;

            //まずexcelのワークシートを作成する必要有
            if (pjInfo.SheetsFilePath.Length > 0)
            {
                // An existing file at the path is deleted first so the save below writes a fresh
                // workbook. result is reset afterwards because File.Exists only decides whether to
                // delete.
                result = File.Exists(pjInfo.SheetsFilePath);
                if (result)
                {
                    File.Delete(pjInfo.SheetsFilePath);
                }
                result = true;

                // A hidden Excel instance is started for this call and quit at the end of the
                // block.
                ExcelX.Application xlApp = new ExcelX.Application();
                xlApp.Visible = false;


                ExcelX.Workbook xlBook = xlApp.Workbooks.Add(System.Reflection.Missing.Value);                
                // The first sheet of the new workbook becomes the input sheet and gets its fixed
                // name before the header is drawn.
                ExcelX.Worksheet inputSheet = xlBook.Sheets[1];
                inputSheet.Name = CommonConst.SHEET_NAME_ACCOUNT_ITEM_INPUT;

                CreateTitleFrame(inputSheet);

                try
                {
                    // On a save failure the error is shown and result becomes false, but execution
                    // continues, so the workbook is still closed and Excel still quit.
                    xlBook.SaveAs(pjInfo.SheetsFilePath,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        ExcelX.XlSaveAsAccessMode.xlNoChange,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value);
                }
                catch (Exception e)
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_028,
                        "エラー", e.Message);
                    result = false;
                }

                // After a successful save FullName is the saved file's full path, which is what
                // the record will store. After a failed save it is not a saved path, but the
                // insert is skipped then.
                pjInfo.SheetsFilePath = xlBook.FullName;

                // Passing false closes without prompting to save further changes.
                xlBook.Close(false,
                    System.Reflection.Missing.Value,
                    System.Reflection.Missing.Value);

                xlApp.Quit();

            }

            if (result)
            {
                ProjDao projDao =
                    (ProjDao)this.CreateDaoInstance(typeof(ProjDao));
                // Only exactly one inserted row counts as success; zero or more than one returns
                // false.
                int updateCount = projDao.InsertProj(pjInfo);
                if (updateCount == 1)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the header block of the input sheet: rows 2 to 4, columns 1 to 5.
        /// </summary>
        private void CreateTitleFrame(ExcelX.Worksheet sht)
        {
            ExcelUtil.DrawFrame(sht, 2, 4, 2, 5, "T", System.Drawing.Color.DarkBlue);

            // Column A of rows 2 to 4 holds the marker "T", the same string passed to DrawFrame
            // above.
            sht.Cells[2, 1].Value = "T";
            sht.Cells[3, 1].Value = "T";
            sht.Cells[4, 1].Value = "T";


            // Each of the four column headings in columns B to E is merged over rows 2 and 3,
            // leaving row 4 free for the tax rate row.
            sht.Cells[2, 2].Value = "登録科目名";
            sht.Range[sht.Cells[2, 2], sht.Cells[3, 2]].Merge();



            sht.Cells[2, 3].Value = "登録前科目名";
            sht.Range[sht.Cells[2, 3], sht.Cells[3, 3]].Merge();



            sht.Cells[2, 4].Value = "決算書科目名";
            sht.Range[sht.Cells[2, 4], sht.Cells[3, 4]].Merge();


            sht.Cells[2, 5].Value = "組替計算書科目名";
            sht.Range[sht.Cells[2, 5], sht.Cells[3, 5]].Merge();

            // Row 4 column B labels the effective tax rate row, whose values are formatted as
            // percentages below.
            sht.Cells[4, 2].Value = "実効税率";


            ExcelX.Range rg = sht.Range[sht.Cells[2, 1], sht.Cells[2, 1]];
            // The whole of row 2 is set to text format "@", so values typed there stay strings
            // instead of being converted to numbers or dates.
            rg.EntireRow.NumberFormatLocal = "@";

            rg = sht.Range[sht.Cells[4, 1], sht.Cells[4, 1]];
            // Row 4 shows two-decimal percentages; for example, 0.3062 displays as 30.62%.
            rg.EntireRow.NumberFormatLocal = "0.00%";

        }





    }
}
