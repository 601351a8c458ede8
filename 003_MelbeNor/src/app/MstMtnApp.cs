/*
 * Moves master-table data between the database, the five maintenance grids of a MstViewDgv and
 * Excel workbooks. ExportMst writes each master table to its own sheet with a title in row 1,
 * labels in row 2, column names in row 3 and data from row 4. RefreshMstData reads that same
 * layout back, taking column names from row 3 and values from row 4 on. LoadMstToDgv fills the
 * grids and their combo-box lists, and SaveMstData writes them back through SaveGrid, which
 * empties each table and re-inserts the grid rows as quoted literals built with EscapeSqlValue.
 * Each public method that reaches the database first opens a transaction with BeginTransaction and
 * closes it with EndTransaction or RollbackTranscation.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Dto;
using SOLDEVIA.Util;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.mitenix;
using MelbeNor.eppxls;
using MelbeNor.utils;

namespace MelbeNor.app
{
    /// <summary>
    /// Holds no fields; each method creates the executor instances it needs through
    /// CreateMitenixInstance.
    /// </summary>
    class MstMtnApp : BaseAppLogic
    {
        /// <summary>
        /// Returns an empty string for any arguments.
        /// </summary>
        public override String Execute(object o, String s)
        {
            return "";
        }

        /// <summary>
        /// Reads the first row of get_ver_info and formats it as VER followed by UPD_DATE in
        /// parentheses, e.g. VER 2.1 and UPD_DATE U give "2.1 (U)". When the query returns no rows
        /// the placeholder text set below is returned unchanged.
        /// </summary>
        public String GetCurrentVersion()
        {
            string version = "未設定";
            BeginTransaction();
            SimpleSqlExecuterMitenix sqlExecuterMitenix = (SimpleSqlExecuterMitenix)CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
            List<SqlParam> prms = new List<SqlParam>();
            DataTable dt = sqlExecuterMitenix.ExecSelect("get_ver_info", prms);
            // Only the first row is used even if several come back.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                version = row["VER"].ToString() + " (" + row["UPD_DATE"].ToString() + ")";
            }
            EndTransaction();
            return version;
        }

        /// <summary>
        /// Runs get_analy_item_dtl with BASE_ANALY_CD and PROJ_NM and returns the table as is.
        /// baseAnalyCd is trimmed and so must not be null; pjNm is passed untrimmed.
        /// </summary>
        public DataTable GetBaseAnalyItemDtl(string baseAnalyCd, string pjNm)
        {
            this.BeginTransaction();
            SimpleSqlExecuterMitenix sqlExecuterMitenix = (SimpleSqlExecuterMitenix)this.CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
            List<SqlParam> prms = new List<SqlParam>();
            prms.Add(new SqlParam("BASE_ANALY_CD", baseAnalyCd.Trim(), "S", true));
            prms.Add(new SqlParam("PROJ_NM", pjNm, "S", true));
            DataTable dt = sqlExecuterMitenix.ExecSelect("get_analy_item_dtl", prms);
            this.EndTransaction();
            return dt;
        }

        /// <summary>
        /// Replaces the contents of tableNm with the data rows of a sheet laid out as ExportMst
        /// writes it. Returns 0 on success and 3 when the table name or a row-3 header is not a
        /// plain identifier. On a database error it rolls back and returns the sheet row being
        /// processed. That row is 4 or more, so it can't be mistaken for the 3 of a bad name.
        /// </summary>
        public int RefreshMstData(string tableNm, Worksheet sht)
        {
            LogHelper.MethodBegin();
            LogHelper.Info("TableName=" + tableNm);
            int failRow = 0;
            int maxCol = 1;
            // The INSERT is built by concatenation, which is why tableNm and each column name pass
            // IsSqlIdentifier before anything is executed.
            string sql = "insert into " + tableNm + "(";
            // UsedRange bounds both loops: maxCols for the header columns and maxRows for the data
            // rows.
            int maxCols = sht.UsedRange.Columns.Count;
            int maxRows = sht.UsedRange.Rows.Count;
            object o = sht.Cells[3, maxCol].Value;
            string lnol = "";
            if (null != o)
                lnol = o.ToString();
            if (!IsSqlIdentifier(tableNm))
            {
                LogHelper.Error("Invalid table name [" + tableNm + "]");
                LogHelper.MethodEnd();
                return 3;
            }
            // Walks row 3 across all used columns and skips blank header cells, so a column with
            // no header is left out of the INSERT. For A3=CD, B3=NAME, C3 empty and D3=CMT the
            // text becomes "insert into T(CD,NAME,CMT" before the closing parenthesis is added.
            while (maxCol <= maxCols)
            {
                if (lnol.Trim().Length > 0)
                {
                    string colNm = lnol.Trim();
                    if (!IsSqlIdentifier(colNm))
                    {
                        LogHelper.Error("Invalid column name [" + colNm + "]");
                        LogHelper.MethodEnd();
                        return 3;
                    }
                    if (maxCol == 1)
                        sql += colNm;
                    else
                        sql += "," + colNm;
                }
                // The next header is read before the loop test, so the last pass reads one cell
                // past maxCols, and that value is never used.
                ++maxCol;
                o = sht.Cells[3, maxCol].Value;
                lnol = "";
                if (null != o)
                    lnol = o.ToString();
            }
            sql += ")";
            // retry holds the current sheet row, starting at the first data row 4; the catch block
            // reports it as the failed row.
            int retry = 4;
            string currentSql = "";

            try
            {
                this.BeginTransaction();
                SimpleSqlExecuterMitenix sqlExecuterMitenix = (SimpleSqlExecuterMitenix)this.CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
                List<SqlParam> prms = new List<SqlParam>();
                prms.Add(new SqlParam("TABLE_NAME", tableNm, "N", true));
                // The table is emptied inside the transaction begun above, before any row is
                // inserted.
                sqlExecuterMitenix.ExecUpdate("clear_table", prms);
                retry = 4;
                object o1 = sht.Cells[retry, 1].Value;
                object o2 = sht.Cells[retry, 2].Value;
                string code = "";
                string name = "";
                // A row counts only when columns 1 and 2 both hold a value; if either cell is
                // null, both strings stay empty.
                if (null != o1 && null != o2)
                {
                    code = o1.ToString();
                    name = o2.ToString();
                }
                // Rows whose first two cells are blank after trimming are skipped, not treated as
                // the end, so gaps inside the used range are allowed.
                while (retry <= maxRows)
                {
                    if (code.Trim().Length > 0 && name.Trim().Length > 0)
                    {
                        // getSqlValuesDesc walks the same row-3 headers, so its value list lines
                        // up with the column list built above.
                        string dml = getSqlValuesDesc(sht, retry, maxCols);
                        // currentSql keeps the last statement sent, so the catch block can log it.
                        currentSql = sql + dml;
                        sqlExecuterMitenix.ExecUpdateSqlDirectly(currentSql);
                    }
                    ++retry;

                    o1 = sht.Cells[retry, 1].Value;
                    o2 = sht.Cells[retry, 2].Value;
                    code = "";
                    name = "";
                    if (null != o1 && null != o2)
                    {
                        code = o1.ToString();
                        name = o2.ToString();
                    }
                }
                // Commits only after every data row has been inserted.
                this.EndTransaction();

            }
            catch (Exception e)
            {
                // Any failure, including one in clear_table, logs the statement, rolls back the
                // whole refresh and reports the row retry had reached. A failure before the first
                // insert therefore reports 4 and logs an empty statement.
                LogHelper.Error("Error in executing of [" + currentSql + "]");
                this.RollbackTranscation();
                failRow = retry;
            }
            LogHelper.MethodEnd();
            return failRow;
        }

        /// <summary>
        /// Builds the " values(...)" part for one sheet row. It takes a cell only where the row-3
        /// header of its column is non-blank, as RefreshMstData does. Every value is sent as a
        /// quoted string literal and a blank cell becomes ''. For example, cells CD01 and a'b give
        /// " values('CD01', 'a''b')".
        /// </summary>
        private string getSqlValuesDesc(Worksheet sht, int row, int lastCol)
        {
            string sqlDtl = " values(";
            int col = 1;
            string dmlV = Convert.ToString(sht.Cells[3, col].Value);
            while (col <= lastCol)
            {
                if (null != dmlV && dmlV.Trim().Length > 0)
                {
                    object o = sht.Cells[row, col].Value;
                    string valTmp = "";
                    if (null != o)
                        valTmp = o.ToString();
                    if (col == 1)
                        sqlDtl += "'" + EscapeSqlValue(valTmp) + "'";
                    else
                        sqlDtl += ", '" + EscapeSqlValue(valTmp) + "'";
                }
                ++col;
                dmlV = Convert.ToString(sht.Cells[3, col].Value);
            }
            sqlDtl += ")";

            return sqlDtl;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' literal, e.g. it's becomes
        /// it''s. Null becomes the empty string.
        /// </summary>
        private static string EscapeSqlValue(string val)
        {
            return val == null ? "" : val.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only non-empty names made of letters, digits and underscores.
        /// char.IsLetterOrDigit also accepts non-ASCII letters, so names in other scripts pass,
        /// while spaces, dots, quotes and parentheses fail.
        /// </summary>
        private static bool IsSqlIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the five grids in a fixed order, because several combo-box lists are built while
        /// an earlier grid is filled. Financial-statement codes feed the standard-item grid, and
        /// standard items and basic analysis items feed the account grid. Each list is set on its
        /// column before that grid's cells get codes. Cells are read with (string) casts, so those
        /// columns must not hold DBNull.
        /// </summary>
        public void LoadMstToDgv(MstViewDgv mstDgv)
        {
            // MstMtnMitenix is created before the transaction opens; all queries below then run
            // inside it.
            MstMtnMitenix mitenix = (MstMtnMitenix)this.CreateMitenixInstance(typeof(MstMtnMitenix));
            this.BeginTransaction();

            //コード名称対応表
            NameRefMstItems nameMstItems = new NameRefMstItems();
            mitenix.GetCdNameRefMst(nameMstItems);
            DataGridView dgv = mstDgv.NameRefMst;
            dgv.Rows.Clear();
            for (int i = 0; i < nameMstItems.Count; i++)
            {
                if (i >= dgv.Rows.Count - 1)
                {
                    dgv.Rows.Add();
                }
                dgv["CD", i].Value = nameMstItems.GetCodeAt(i);
                dgv["NAME", i].Value = nameMstItems.GetNameAt(i);
                dgv["CMT", i].Value = nameMstItems.GetCmtAt(i);
            }

            //決算書分類マスタ
            DataTable dt = mitenix.GetMstTable("M_FIVE_ELE", "ELE5_CD");
            List<CodeNameParam> items5 = new List<CodeNameParam>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string itemCd = (string)dt.Rows[i]["ELE5_CD"];
                string itemName = (string)dt.Rows[i]["ELE5_NAME"];
                // Each entry pairs "code:name" text with the bare code, e.g. code 1 and name X
                // give "1:X" and "1".
                items5.Add(new CodeNameParam(itemCd + ":" + itemName, itemCd));

            }
            DataGridView dgv2 = mstDgv.FsCodeMst;
            // The ELE5 list is set before the rows are filled, so the ELE5_CD codes assigned below
            // are among the column's items.
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv2.Columns["ELE5"], items5);
            dt = mitenix.GetMstTable("M_FINA_STATE_ITEM", "FINA_STAT_CD");
            dgv2.Rows.Clear();
            List<CodeNameParam> items = new List<CodeNameParam>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dgv2.Rows.Count - 1 >= i)
                {
                    dgv2.Rows.Add();
                }
                dgv2["FINA_CD", i].Value = (string)dt.Rows[i]["FINA_STAT_CD"];
                dgv2["FINA_NAME", i].Value = (string)dt.Rows[i]["ITEM_NAME"];
                string key = (string)dt.Rows[i]["ELE5_CD"];
                dgv2["ELE5", i].Value = key;
                string itemCd = (string)dt.Rows[i]["FINA_STAT_CD"];
                string itemName = (string)dt.Rows[i]["ITEM_NAME"];
                // items gathers the financial-statement codes as they are loaded; it becomes the
                // FINA_STAT_CD list of the standard-item grid.
                items.Add(new CodeNameParam(itemCd + ":" + itemName, itemCd));

            }

            //標準科目マスタ
            List<CodeNameParam> dtlClsCds = nameMstItems.GetRefItems("DTL-TP");
            DataGridView dgv1 = mstDgv.StdItemMst;
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv1.Columns["FINA_STAT_CD"], items);
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv1.Columns["DTL_CLS_CD"], dtlClsCds);
            dt = mitenix.GetMstTable("M_STD_ITEM", "STD_ITEM_CD");
            dgv1.Rows.Clear();
            List<CodeNameParam> itemsSt = new List<CodeNameParam>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dgv1.Rows.Add();
                string itemCd = (string)dt.Rows[i]["STD_ITEM_CD"];
                string itemName = (string)dt.Rows[i]["STD_ITEM_NAME"];
                dgv1["STD_ITEM_CD", i].Value = itemCd;
                dgv1["STD_ITEM_NAME", i].Value = itemName;
                itemsSt.Add(new CodeNameParam(itemCd + ":" + itemName, itemCd));
                dgv1["FINA_STAT_CD", i].Value = (string)dt.Rows[i]["FINA_STAT_CD"];
                // Each _BAK column gets the same code as its visible partner, keeping the loaded
                // value next to the editable one. CreateValueStrFromDgv writes only visible
                // columns, so a hidden _BAK column is not saved.
                dgv1["FINA_STAT_CD_BAK", i].Value = (string)dt.Rows[i]["FINA_STAT_CD"];
                // OUTPUT_SEQ goes through ToString rather than a cast, so a non-string or DBNull
                // value is accepted; DBNull gives an empty cell.
                dgv1["OUTPUT_SEQ", i].Value = dt.Rows[i]["OUTPUT_SEQ"].ToString();
                dgv1["DTL_CLS_CD", i].Value = (string)dt.Rows[i]["DTL_CLS_CD"];
            }

            //基礎分析科目マスタ
            DataGridView dgv3 = mstDgv.BasItemMst;
            List<CodeNameParam> valCorNames = new List<CodeNameParam>();
            dt = mitenix.GetMstTable("M_VALUE_CLASS", "VAL_CLS_CD");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string itemCd = (string)dt.Rows[i]["VAL_CLS_CD"];
                string itemName = (string)dt.Rows[i]["VAL_CLS_NAME"];
                valCorNames.Add(new CodeNameParam(itemCd + ":" + itemName, itemCd));
            }
            // The DC- entries serve both the DEBIT_CREDIT_CD column here and DBT_CDT in the
            // account grid.
            List<CodeNameParam> debitVals = nameMstItems.GetRefItems("DC-");
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv3.Columns["ELE5_CD"], items5);
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv3.Columns["VAL_CLS_CD"], valCorNames);
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv3.Columns["DEBIT_CREDIT_CD"], debitVals);

            List<CodeNameParam> basicItems = new List<CodeNameParam>();
            dt = mitenix.GetMstTable("M_BASIC_ANALY_ITEM", "ANALY_ITEM_CD");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dgv3.Rows.Add();
                string itemCd = (string)dt.Rows[i]["ANALY_ITEM_CD"];
                string itemName = (string)dt.Rows[i]["ITEM_NAME"];
                // basicItems is built from the same rows that fill this grid and becomes the
                // BASIC_ITEM list of the account grid.
                basicItems.Add(new CodeNameParam(itemCd + ":" + itemName, itemCd));
                dgv3["ANALY_ITEM_CD", i].Value = itemCd;
                dgv3["ITEM_NAME", i].Value = itemName;
                dgv3["ELE5_CD", i].Value = (string)dt.Rows[i]["ELE5_CD"];
                dgv3["VAL_CLS_CD", i].Value = (string)dt.Rows[i]["VAL_CLS_CD"];
                dgv3["DEBIT_CREDIT_CD", i].Value = (string)dt.Rows[i]["DEBIT_CREDIT_CD"];
                dgv3["DEBIT_CREDIT_CD_BAK", i].Value = (string)dt.Rows[i]["DEBIT_CREDIT_CD"];
            }

            //勘定科目マスタ

            List<CodeNameParam> repts = nameMstItems.GetRefItems("REPT-");
            List<CodeNameParam> varfix = nameMstItems.GetRefItems("VARFIX");
            List<CodeNameParam> cfdir = nameMstItems.GetRefItems("CF-DIR");

            DataGridView dgv4 = mstDgv.AccountMst;
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv4.Columns["BASIC_ITEM"], basicItems);
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv4.Columns["STD_ITEM"], itemsSt);
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv4.Columns["DBT_CDT"], debitVals);
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv4.Columns["PL_BS"], repts);
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv4.Columns["VAR_FIX"], varfix);
            CreateGridColCombobox((DataGridViewComboBoxColumn)dgv4.Columns["CF_TYPE"], cfdir);

            // The account grid comes from the export_acc_items query, the same one ExportAccSheet
            // uses, so it needs a SimpleSqlExecuterMitenix created inside the open transaction.
            SimpleSqlExecuterMitenix mitenix2 = (SimpleSqlExecuterMitenix)this.CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
            dt = mitenix2.ExecSelect("export_acc_items", new List<SqlParam>());
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                dgv4.Rows.Add();
                dgv4["ITEM_CD", j].Value = (string)dt.Rows[j]["ITEM_CD"];
                dgv4["SUBSID", j].Value = (string)dt.Rows[j]["SUBSID"];
                dgv4["ITEM_NM", j].Value = (string)dt.Rows[j]["ITEM_NM"];
                dgv4["BASIC_ITEM", j].Value = (string)dt.Rows[j]["ANALY_ITEM_CD"];
                dgv4["BASIC_ITEM_BAK", j].Value = (string)dt.Rows[j]["ANALY_ITEM_CD"];
                dgv4["STD_ITEM", j].Value = (string)dt.Rows[j]["STD_ITEM_CD"];
                dgv4["STD_ITEM_BAK", j].Value = (string)dt.Rows[j]["STD_ITEM_CD"];
                dgv4["DBT_CDT", j].Value = (string)dt.Rows[j]["DEBIT_CREDIT_CD"];
                dgv4["DBT_CDT_BAK", j].Value = (string)dt.Rows[j]["DEBIT_CREDIT_CD"];
                dgv4["PL_BS", j].Value = (string)dt.Rows[j]["PL_BS_TYPE"];
                dgv4["PL_BS_BAK", j].Value = (string)dt.Rows[j]["PL_BS_TYPE"];
                dgv4["VAR_FIX", j].Value = (string)dt.Rows[j]["CF_VAR_FIX_CLS_CD"];
                dgv4["VAR_FIX_BAK", j].Value = (string)dt.Rows[j]["CF_VAR_FIX_CLS_CD"];
                dgv4["CF_TYPE", j].Value = (string)dt.Rows[j]["CF_DIRECT_CLS_CD"];
                dgv4["CF_TYPE_BAK", j].Value = (string)dt.Rows[j]["CF_DIRECT_CLS_CD"];
                // FS_NAME is shown but never saved: CreateValueStrFromDgv skips a column of that
                // name, and SaveMstData lets it be empty.
                dgv4["FS_NAME", j].Value = (string)dt.Rows[j]["FS_NAME"];
                dgv4["SORT_SEQ", j].Value = dt.Rows[j]["SORT_SEQ"].ToString();
            }

            this.EndTransaction();
        }

        /// <summary>
        /// Replaces a combo-box column's items with a blank entry followed by items, so an empty
        /// cell remains a valid choice. DisplayMember and ValueMember are set to Name and Value
        /// only when items is non-empty. With an empty list the column keeps just the blank entry
        /// and its previous member settings.
        /// </summary>
        public static void CreateGridColCombobox(DataGridViewComboBoxColumn cmb, List<CodeNameParam> items)
        {
            cmb.Items.Clear();
            cmb.Items.Add(new CodeNameParam("", ""));
            for (int j = 0; j < items.Count; j++)
            {
                cmb.Items.Add(items[j]);
            }

            if (items.Count > 0)
            {
                cmb.DisplayMember = "Name";
                cmb.ValueMember = "Value";
            }
        }

        /// <summary>
        /// Saves the grids in order (code/name reference, financial-statement codes, standard
        /// items, basic analysis items, accounts) inside one transaction. ret means a grid failed:
        /// each next grid runs only while ret is false. The transaction is committed only if all
        /// five succeed and is rolled back otherwise. Returns true on success.
        /// </summary>
        public bool SaveMstData(MstViewDgv mstDgv)
        {
            // SaveGrid replaces {@VAL} in each template with a row's quoted values. Each column
            // list must match, in order, column 0 plus the visible non-FS_NAME columns of the grid
            // it serves.
            string nameRef = "insert into M_CD_NAME_REF( CD, NAME, CMT ) values( {@VAL} )";
            string fscd = "insert into M_FINA_STATE_ITEM(FINA_STAT_CD,ITEM_NAME,ELE5_CD) values({@VAL})";
            string stditem = "insert into M_STD_ITEM(STD_ITEM_CD,STD_ITEM_NAME,FINA_STAT_CD,DTL_CLS_CD,OUTPUT_SEQ) values( {@VAL})";
            string basic = "insert into M_BASIC_ANALY_ITEM(ANALY_ITEM_CD,ITEM_NAME, ELE5_CD,VAL_CLS_CD,DEBIT_CREDIT_CD ) values( {@VAL} )";
            string accitem = "insert into M_ACCOUNT_TITLE(ITEM_CD,SUBSID,ITEM_NM,ANALY_ITEM_CD,STD_ITEM_CD,DEBIT_CREDIT_CD,PL_BS_TYPE,CF_VAR_FIX_CLS_CD,CF_DIRECT_CLS_CD,SORT_SEQ ) values({@VAL})";
            bool ret = false;
            try
            {
                this.BeginTransaction();
                Dictionary<string, string> dic1 = new Dictionary<string, string>();
                // dic1 names the columns allowed to be blank: CMT here and FS_NAME for accounts.
                // The other grids pass an empty dictionary, so every checked visible cell needs a
                // value.
                dic1["CMT"] = "";
                string dgvtitle = mstDgv.GetGridViewTitle(mstDgv.NameRefMst);
                ret = this.SaveGrid(mstDgv.NameRefMst, dgvtitle, "M_CD_NAME_REF", nameRef, dic1); //コード名称対応表
                if (!ret)
                {
                    dgvtitle = mstDgv.GetGridViewTitle(mstDgv.FsCodeMst);
                    ret = this.SaveGrid(mstDgv.FsCodeMst, dgvtitle, "M_FINA_STATE_ITEM", fscd, new Dictionary<string, string>()); //決算書分類マスタ
                }
                if (!ret)
                {
                    dgvtitle = mstDgv.GetGridViewTitle(mstDgv.StdItemMst);
                    ret = this.SaveGrid(mstDgv.StdItemMst, dgvtitle, "M_STD_ITEM", stditem, new Dictionary<string, string>()); //標準科目マスタ
                }
                if (!ret)
                {
                    dgvtitle = mstDgv.GetGridViewTitle(mstDgv.BasItemMst);
                    ret = this.SaveGrid(mstDgv.BasItemMst, dgvtitle, "M_BASIC_ANALY_ITEM", basic, new Dictionary<string, string>()); //基礎分析科目マスタ
                }
                if (!ret)
                {
                    dgvtitle = mstDgv.GetGridViewTitle(mstDgv.AccountMst);
                    dic1 = new Dictionary<string, string>();
                    dic1["FS_NAME"] = "";
                    ret = this.SaveGrid(mstDgv.AccountMst, dgvtitle, "M_ACCOUNT_TITLE", accitem, dic1);//勘定科目
                }
                // A grid that stopped on an empty cell rolls back everything saved before it as
                // well.
                if (!ret)
                {
                    this.EndTransaction();
                }
                else
                {
                    this.RollbackTranscation();
                }
            }
            catch (Exception e)
            {
                // An exception from any grid, for instance a cell value that is not a string and
                // fails the casts in SaveGrid, rolls back and is reported as failure.
                this.RollbackTranscation();
                ret = true;
            }
            // ret is true on failure, so it is inverted for the caller.
            return !ret;
        }

        /// <summary>
        /// Empties tblName, then validates and inserts each grid row in turn. At the first row with
        /// a missing value it shows a message and stops. Returns true on failure, the opposite of
        /// SaveMstData's result. Rows already inserted stay pending until the caller commits or
        /// rolls back.
        /// </summary>
        private bool SaveGrid(DataGridView dgv, string dgvTitle, string tblName, string partialSql, Dictionary<string, string> colNameCanBeEmpty)
        {
            bool ret = false;
            SimpleSqlExecuterMitenix mitenix = (SimpleSqlExecuterMitenix)this.CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
            List<SqlParam> prms = new List<SqlParam>();
            prms.Add(new SqlParam("TABLE_NAME", tblName, "N", true));
            mitenix.ExecUpdate("clear_table", prms);
            // Rows.Count - 1 leaves out the grid's last row, and the inner loop checks every
            // column but the last. Both loops end as soon as ret turns true.
            for (int i = 0; i < dgv.Rows.Count - 1 && !ret; i++)
            {
                for (int j = 0; j < dgv.Columns.Count - 1 && !ret; j++)
                {
                    // A cell fails when its column is visible, its trimmed text is empty or null,
                    // and the column name is not in colNameCanBeEmpty; hidden columns are never
                    // checked.
                    if (dgv.Columns[j].Visible
                        && ((string)dgv.Rows[i].Cells[j].Value ?? "").Trim().Length == 0
                        && !colNameCanBeEmpty.ContainsKey(dgv.Columns[j].Name))
                    {
                        // The message gives the 1-based row number, so index 2 is reported as row
                        // 3, along with the column's header text.
                        string dispmsg = dgvTitle + "の" + (i + 1).ToString() + "行目の「" + dgv.Columns[j].HeaderText + "」列に未入力データがあります。\n";
                        MsgUtil.ShowMessage(dispmsg, "エラー", null);
                        ret = true;
                    }
                }
                if (!ret)
                {
                    // Only a row that passed every check is inserted, using the template with
                    // {@VAL} replaced.
                    string dmlV = this.CreateValueStrFromDgv(dgv, i);
                    string fullSql = partialSql;
                    fullSql = fullSql.Replace("{@VAL}", dmlV);
                    mitenix.ExecUpdateSqlDirectly(fullSql);
                }
            }
            return ret;
        }

        /// <summary>
        /// Joins one row's cells as quoted literals in grid column order: column 0 always, then
        /// every visible column except FS_NAME. Null cells become ''. For example, cells A1 and x'y
        /// give 'A1','x''y'.
        /// </summary>
        private string CreateValueStrFromDgv(DataGridView dgv, int rowNo)
        {
            string valStr = "'" + EscapeSqlValue((string)dgv.Rows[rowNo].Cells[0].Value) + "'";
            for (int j = 1; j < dgv.Columns.Count; j++)
            {
                if (dgv.Columns[j].Visible && !dgv.Columns[j].Name.Equals("FS_NAME"))
                {
                    valStr += ",'" + EscapeSqlValue((string)dgv.Rows[rowNo].Cells[j].Value) + "'";
                }
            }
            return valStr;
        }

        /// <summary>
        /// Writes nine master tables to a new workbook at expPath, one sheet per table named after
        /// it, in the order of tables. sortDef[i] is the ordering column for tables[i], and
        /// colJList gives each table's row-2 labels. The loop stops at the first helper that
        /// returns false, though both helpers shown always return true.
        /// </summary>
        public bool ExportMst(string expPath)
        {
            string[] tables = { "M_VERSION_INFO", "M_STD_ITEM", "M_ACCOUNT_TITLE", "M_BASIC_ANALY_ITEM",
                "M_VALUE_CLASS", "M_FINA_STATE_ITEM", "M_FIVE_ELE", "M_CD_NAME_REF","M_FQ_CD_CONVERT"};
            // sortDef must keep the same length and order as tables. The M_ACCOUNT_TITLE entry
            // goes unused because that sheet comes from ExportAccSheet.
            string[] sortDef = { "VER", "STD_ITEM_CD", "ITEM_CD", "ANALY_ITEM_CD", "VAL_CLS_CD", "FINA_STAT_CD", "ELE5_CD", "CD", "REG_SEQ" };
            Dictionary<string, string> colJ1 = new Dictionary<string, string>() { { "VER", "バージョン名" }, { "UPD_DATE", "更新日" }, { "DB_VER", "バージョン番号" } };
            Dictionary<string, string> colJ2 = new Dictionary<string, string>()
                {{"STD_ITEM_CD","標準科目コード"},{"STD_ITEM_NAME","標準科目名称"},
                {"FINA_STAT_CD","決算書分類コード"},{"OUTPUT_SEQ","レポート出力順"},{"DTL_CLS_CD","小分類コード"}};
            Dictionary<string, string> colJ3 = new Dictionary<string, string>()
                {{"ITEM_CD","科目コード"},{"SUBSID","補助科目コード"},{"ITEM_NM","科目名称"},
                {"ANALY_ITEM_CD","基礎分析科目コード"}, { "STD_ITEM_CD", "標準科目コード"},
                {"DEBIT_CREDIT_CD","科目正残区分" },{"PL_BS_TYPE","PL/BS種別コード"},
                {"CF_VAR_FIX_CLS_CD","変動費／固定費区分"},{"CF_DIRECT_CLS_CD","CF区分（直接）コード"},
                {"SPEC_ANAY_ITEM_CD","特定分析項目コード"},{"SORT_SEQ","表示順"}};
            Dictionary<string, string> colJ4 = new Dictionary<string, string>()
                {{"ANALY_ITEM_CD","基礎分析科目コード"},{"ITEM_NAME","基礎分析科目名称"},{"ELE5_CD","基本五要素コード"},
                {"VAL_CLS_CD","価値区分コード"},{"DEBIT_CREDIT_CD","科目正残区分" }};
            Dictionary<string, string> colJ5 = new Dictionary<string, string>()
                {{"VAL_CLS_CD","価値区分コード"},{"CF_CLS_CD","CF区分コード"},{"VAL_CLS_NAME","価値区分名称"}};
            Dictionary<string, string> colJ6 = new Dictionary<string, string>()
                {{"FINA_STAT_CD","決算書分類コード"},{"ITEM_NAME","決算書分類名称"},
                {"ELE5_CD","基本五要素コード"},{"SORT_SEQ","表示順"}};
            Dictionary<string, string> colJ7 = new Dictionary<string, string>()
                {{"ELE5_CD","基本五要素コード"},{"REPT_TYPE","レポート種別コード"},
                {"ELE5_NAME","基本五要素名称"}, {"SORT_SEQ","表示順"}};
            Dictionary<string, string> colJ8 = new Dictionary<string, string>()
                {{"CD","コード"},{"NAME","コード名称"},{"CMT","備考"}, {"SORT_SEQ","表示順"}};
            Dictionary<string, string> colJ9 = new Dictionary<string, string>()
                {{"FQ_CODE","Financial Quest科目のコード"},{"FQ_NAME","Financial Quest科目名称"},
                    {"ITEM_CODE","勘定科目コード"},{"ITEM_NAME","勘定科目名称"},
                    {"CHILDREN_CD","子科目コードリスト"},{"PARENT_SEL_TD","親/子採用判定閾値"},
                    {"REMARK","備考"},{"REG_SEQ","勘定科目表示順"}};
            // Keys must match the names in tables exactly, since the loop indexes colJList
            // directly and a missing key throws KeyNotFoundException.
            Dictionary<string, Dictionary<string, string>> colJList = new Dictionary<string, Dictionary<string, string>>()
            {{"M_VERSION_INFO",colJ1},{"M_STD_ITEM",colJ2},{"M_ACCOUNT_TITLE",colJ3},{"M_BASIC_ANALY_ITEM",colJ4},
            { "M_VALUE_CLASS",colJ5},{ "M_FINA_STATE_ITEM",colJ6},{ "M_FIVE_ELE",colJ7},{ "M_CD_NAME_REF",colJ8},{"M_FQ_CD_CONVERT",colJ9}};
            bool bsuc = true;

            // Any existing file at expPath is removed first; File.Delete does nothing when the
            // file does not exist.
            System.IO.File.Delete(expPath);
            this.BeginTransaction();
            EpExcelApp app = new EpExcelApp(expPath);
            for (int i = 0; i < tables.Length && bsuc != false; i++)
            {
                app.CreateSheet(tables[i]);
                EppXlsWorkSheet sht = app.GetSheet(tables[i]);
                if (tables[i].Equals("M_ACCOUNT_TITLE"))
                {
                    bsuc = this.ExportAccSheet(sht, tables[i], colJList[tables[i]]);
                }
                else
                {
                    bsuc = this.ExportMstTable(sht, tables[i], sortDef[i], colJList[tables[i]]);
                }
            }
            // The transaction is closed before Save, so the file is written after all reads
            // finish.
            this.EndTransaction();
            app.Save();
            return bsuc;
        }

        /// <summary>
        /// Writes one table with the display title from tblJName in row 1 and each column's label
        /// from fieldNameIdx in row 2, blank when there is none. Column names go in row 3 and data
        /// from row 4, the layout RefreshMstData reads back. For example, 3 columns and 5 records
        /// fill A2:C3 with headers and A4:C8 with data. An unknown tblName throws at the tblJName
        /// lookup.
        /// </summary>
        private bool ExportMstTable(EppXlsWorkSheet sht, string tblName, string sortDef, Dictionary<string, string> fieldNameIdx)
        {
            Dictionary<string, string> tblJName = new Dictionary<string, string>()
            {{"M_VERSION_INFO","バージョン情報"},{"M_STD_ITEM","標準科目マスタ"},{"M_ACCOUNT_TITLE","勘定科目マスタ"},{"M_BASIC_ANALY_ITEM","基礎分析科目マスタ"},
            { "M_VALUE_CLASS","価値区分マスタ"},{ "M_FINA_STATE_ITEM","決算書分類マスタ"},{ "M_FIVE_ELE","基本五要素マスタ"},{ "M_CD_NAME_REF","コード名称対応表マスタ"},
            { "M_FQ_CD_CONVERT","Financial Questコード変換表"}};
            MstMtnMitenix mstMtnMitenix = (MstMtnMitenix)this.CreateMitenixInstance(typeof(MstMtnMitenix));
            DataTable dt = mstMtnMitenix.GetMstTable(tblName, sortDef);
            sht.SetCellValue(1, 1, tblJName[tblName]);
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                string japName = "";
                if (fieldNameIdx.ContainsKey(dt.Columns[j].ColumnName))
                {
                    japName = fieldNameIdx[dt.Columns[j].ColumnName];
                }
                sht.SetCellValue(2, j + 1, japName);
                sht.SetCellValue(3, j + 1, dt.Columns[j].ColumnName);
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Values go in as stored, DBNull included, one column per cell.
                    sht.SetCellValue(i + 4, j + 1, dt.Rows[i][j]);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the account sheet from export_acc_items in the ExportMstTable layout, except that
        /// the last query column gets a fixed label in row 2 and no name in row 3. RefreshMstData
        /// skips columns with a blank row-3 header, so that column is left out on re-import. With
        /// 12 columns, for example, columns 1-11 get labels and names, column 12 only the label,
        /// and the data fill all 12.
        /// </summary>
        private bool ExportAccSheet(EppXlsWorkSheet sht, string tblName, Dictionary<string, string> fieldNameIdx)
        {
            SimpleSqlExecuterMitenix mitenix2 = (SimpleSqlExecuterMitenix)this.CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
            DataTable dt = mitenix2.ExecSelect("export_acc_items", new List<SqlParam>());
            sht.SetCellValue(1, 1, "勘定科目マスタ");
            for (int j = 0; j < dt.Columns.Count - 1; j++)
            {
                string japName = "";
                if (fieldNameIdx.ContainsKey(dt.Columns[j].ColumnName))
                {
                    japName = fieldNameIdx[dt.Columns[j].ColumnName];
                }
                sht.SetCellValue(2, j + 1, japName);
                sht.SetCellValue(3, j + 1, dt.Columns[j].ColumnName);
            }
            // dt.Columns.Count is the 1-based sheet column of the last query column, which the
            // header loop above skipped.
            sht.SetCellValue(2, dt.Columns.Count, "決算書分類名称");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    sht.SetCellValue(i + 4, j + 1, dt.Rows[i][j]);
                }
            }
            return true;
        }
    }
}
