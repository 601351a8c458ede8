/*
 * Moves simulation results between a workbook file and the database, then manages the stored
 * records. Saving runs in a fixed order: sheet cells are read from the workbook and stored per
 * sheet, and only if that succeeds are the A6 parameter rows read from the same file and written
 * in place of the old ones. Loading goes the other way and rebuilds A6ParamSet and SheetContent
 * objects from query rows. The rename, comment and delete methods first turn the project name into
 * its key through AccountItemDao. The class has no fields, and each database method creates its
 * own DAOs, so calls share nothing but the database and the result folders.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

using SOLDEVIA.MitenixLogic.Logic;

using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.dao;
using MelbeNor.utils;
using MelbeNor.eppxls;
using MelbeNor.helper;

namespace MelbeNor.mitenix
{

    /// <summary>
    /// Business logic on top of BaseBusinessLogic, whose CreateDaoInstance supplies every DAO used
    /// here; each result is cast to the concrete DAO type that was requested.
    /// </summary>
    public class SimMngMitenix : BaseBusinessLogic
    {

        //シュミレーション パラメータを保存する
        public bool SaveSimParameters(CommonConst.REG_MODE mode, string simName, PjInfo pjInfo)
        {
            //計算結果の入ったxlsシートをDBに保存
            bool ret = this.SaveXlsSheetsToDB(mode, simName,pjInfo);
            // The A6 step runs only when every sheet was stored. A false result from the sheet
            // step skips it, and that false is returned to the caller.
            if (ret)
            {
                //A6の入力データをDBに保存
                ExcelApp xlsApp = new ExcelApp(pjInfo.SheetsFilePath, false);
                xlsApp.Open(false);
                
                Stopwatch sw = new Stopwatch();
                sw.Start();

                A6ParamSet a6Set = SheetAccesser.ReadA6Params(xlsApp);
                
                sw.Stop();
                String swMsg = "原データシート処理時間：";
                // Integer division gives whole seconds rounded down, so 2999 ms is logged as 2.
                swMsg+=(sw.ElapsedMilliseconds / 1000).ToString();
                Console.WriteLine(swMsg);


                // Runs before Quit because the parameters were already copied into a6Set. From
                // here on nothing needs the workbook.
                this.SaveInputParams(pjInfo.ProjectName, simName, a6Set);

                //セッション・クローズ
                if (xlsApp != null)
                {
                    // Quit ends the workbook session. It is reached only when reading and saving
                    // did not throw.
                    xlsApp.Quit();
                    xlsApp = null;
                }


            }
            return ret;
        }

        //xlsシートをDBに保存
        public bool SaveXlsSheetsToDB(CommonConst.REG_MODE mode, string simName,PjInfo pjInfo)
        {
            // First pass: EpExcelApp reads cell values and formats sheet by sheet. It is quit
            // before the second pass opens the file with ExcelApp.
            EpExcelApp xlsApp = new EpExcelApp(pjInfo.SheetsFilePath);

            //EstInfoだけ、saveSheetリストを利用する
            EstInfo inf = new EstInfo(pjInfo.SheetsFilePath, "");
            // Fills inf with the list of sheets to save. A false result sets flg to false, so no
            // sheet is read or stored and the method returns false.
            bool flg = EstResultLoader.GetAllSheetsInfo(inf);
            List<EstTemplateSheetInfo> saveShtList = inf.GetSheetInfo();

            List<SheetContent> contentList = new List<SheetContent>();

            // Reading stops at the first failure. This keeps contentList[idx] paired with
            // saveShtList[idx], which the storing loop relies on.
            for (int idx=0; idx < saveShtList.Count && flg != false; idx++)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                SheetContent cnt = SheetAccesser.ReadCellsFromSheet(xlsApp, saveShtList[idx].SheetId, saveShtList[idx].SheetType);

                
                // Only the PL sheet is changed before saving. Its row-49 cells in columns 6
                // through 10 (five cells, y going 6,7,8,9,10) are made writable value cells, so
                // the stored sheet accepts input there.
                if (saveShtList[idx].SheetId.Equals(SheetConst.SHEET_NAME_PL))
                {
                    //テンプレートシートのみ、増減収影響額を利益に置き換える
                    //① 増減収影響額(Row=49)の上書きができるなるようにする。
                    int x = 49;     //Row
                    int y = 6;      //col
                    for (int n = 0; n < 5; n++)
                    {
                        CellContent cc = cnt.GetCellContent(x, y);
                        
                        //書き込みできるようにする：シートが計算中は保護されていて書き込み不可
                        //EppXlsではセル通りの保護状態を生成しないため、isWritableをセット
                        cc.isWritable = true;
                        //CellTypeを書き込みOKに変更
                        cc.ChangeCellType(CellContent.TYPE_VALUE);
                        y++;
                    }
                }
                // Trimming runs after the PL cells are changed, so those cells are handled by
                // deleteEmptyColRow like any other cell.
                cnt.deleteEmptyColRow();

                //生成したデータをリストに追加
                if (cnt.SheetId.Length > 0)
                {
                    contentList.Add(cnt);
                }
                else
                {
                    flg = false;
                }

                sw.Stop();
                String swMsg = saveShtList[idx].SheetId+"処理時間：";
                swMsg += (sw.ElapsedMilliseconds / 1000).ToString();
                Console.WriteLine(swMsg);
            }
            xlsApp.Quit();

            // Second pass: ExcelApp loads the active components of each collected sheet before it
            // is stored. It opens even when flg is false, but then the loop below does nothing.
            ExcelApp xlsApp2 = new ExcelApp(pjInfo.SheetsFilePath, false);
            xlsApp2.Open(false);

            // シートから有効セル情報を取得し、DBに保存する。
            for (int idx=0; idx < contentList.Count && flg != false; idx++)
            {
                SheetAccesser.LoadActiveCompFromSheet(xlsApp2, contentList[idx]);
                // idx is passed as the display sequence, so sheets are stored as 0,1,2… in the
                // order of the sheet list. The result of SaveSheetContents does not change flg.
                this.SaveSheetContents(mode, pjInfo.ProjectName, simName,contentList[idx],saveShtList[idx].SheetType,idx);
            }


            if (xlsApp2 != null)
            {
                xlsApp2.Quit();
                xlsApp2 = null;
            }

            // True only when the sheet list was loaded and every sheet read gave a non-empty
            // SheetId.
            return flg;
        }

        //A6パラメータを登録する
        public void SaveInputParams(string pjName, string simName, A6ParamSet inpParamSet)
        {
            //プロジェクトキーを取る
            AccountItemDao prDao        = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            // Only the out key is used here. The bool result of GetProjectKey is not checked, so
            // pjKey stays at whatever the DAO set.
            prDao.GetProjectKey(pjName, out pjKey);

            //パラメータ生成
            List<A6Param> A6ParamList = inpParamSet.GetParams();

            //シミュレーション・パラメータを保存
            SimpleSqlExecDao simADao  = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            //パラメータを一旦削除する
            List<SOLDEVIA.Dto.SqlParam> ssprmList = new List<SOLDEVIA.Dto.SqlParam>();
            ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PROJ_KEY", pjKey.ToString(), "N", true));
            ssprmList.Add(new SOLDEVIA.Dto.SqlParam("SIM_NAME", simName, "S", true));
            // Deletes every A6 row of this project and simulation before inserting, so saving
            // again replaces the set instead of adding duplicates.
            simADao.ExecUpdate("delete_A6_params", ssprmList);
            
            //全期間値を各行記録する

            for (int idx = 0; idx < A6ParamList.Count; idx++)
            {
                // A new list for each row, because the delete parameters and the previous row's
                // parameters must not carry over into this insert.
                ssprmList = new List<SOLDEVIA.Dto.SqlParam>();

                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PJ_KEY", pjKey.ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("SIM_NAME", simName, "S", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("ROW_NO", A6ParamList[idx].RowNo.ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("ITEM_NO", A6ParamList[idx].ItemNo.ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("A6_NO", A6ParamList[idx].A6No.ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PARAM_NAME", A6ParamList[idx].ParamName, "S", false));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("DESCRIPTION", A6ParamList[idx].Description, "S", false));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("GRP", A6ParamList[idx].ScheduleGroup, "S", false));

                //５期間の値を記録
                List<double> dblValeus = A6ParamList[idx].GetValues();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PERIOD_VAL0", dblValeus[0].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PERIOD_VAL1", dblValeus[1].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PERIOD_VAL2", dblValeus[2].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PERIOD_VAL3", dblValeus[3].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PERIOD_VAL4", dblValeus[4].ToString(), "N", true));

                //５期間のチェック状況を記録
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("CHK_STATUS", A6ParamList[idx].CheckStatus.ToString(), "N", true));

                //５期間の原記録を記録
                dblValeus = A6ParamList[idx].GetOrgValues();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("ORG_VAL0", dblValeus[0].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("ORG_VAL1", dblValeus[1].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("ORG_VAL2", dblValeus[2].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("ORG_VAL3", dblValeus[3].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("ORG_VAL4", dblValeus[4].ToString(), "N", true));
                dblValeus = A6ParamList[idx].GetKeyInValues();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("INP_VAL0", dblValeus[0].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("INP_VAL1", dblValeus[1].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("INP_VAL2", dblValeus[2].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("INP_VAL3", dblValeus[3].ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("INP_VAL4", dblValeus[4].ToString(), "N", true));
                // Stored with the "N" type like the other numeric flags. LoadA6Params reads it
                // back as an int.
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("IS_KEY_INPUTED", A6ParamList[idx].IsKeyInputedValue.ToString(), "N", true));

                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("CHECK_BOX_NAME", A6ParamList[idx].CheckBoxName, "S", false));
                
                try
                {
                    // A failed insert stops the loop, and the exception is passed on to the
                    // caller.
                    simADao.ExecUpdate("insert_a6_param", ssprmList);
                }
                catch (Exception ex)
                {
                    string eMsg = ex.Message;
                    throw;
                }
            }

        }


        //　INパラメータをDBから取得する
        public A6ParamSet LoadA6Params(string pjName, string simName)
        {
            // An empty set is returned when the query finds no rows.
            A6ParamSet inpParamSet = new A6ParamSet();

            SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            //SQLパラメータ作成
            List<SOLDEVIA.Dto.SqlParam> ssprmList = new List<SOLDEVIA.Dto.SqlParam>();
            ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PROJ_NM", pjName, "S", true));
            ssprmList.Add(new SOLDEVIA.Dto.SqlParam("SIM_NAME", simName, "S", true));

            // Selected by project name, while SaveInputParams writes by project key. The query
            // must join the two for saved rows to load.
            DataTable ssDT = simADao.ExecSelect("get_sim_a6_params", ssprmList);

            for (int idx = 0; idx < ssDT.Rows.Count; idx++)
            {
                DataRow ssDR = ssDT.Rows[idx];
                A6Param a6p = new A6Param();
                // Direct casts expect non-null columns of exactly int, string and double. A DBNull
                // or another numeric type throws InvalidCastException.
                a6p.RowNo = (int)ssDR["ROW_NO"];
                a6p.ItemNo = (int)ssDR["ITEM_NO"];
                a6p.A6No = (int)ssDR["A6_NO"];
                a6p.ParamName = (String)ssDR["PARAM_NAME"];
                a6p.Description = (String)ssDR["DESCRIPTION"];
                a6p.ScheduleGroup = (String)ssDR["GRP"];

                
                // The values must be added in period order 0 to 4, because the add methods append
                // and position stands for the period.
                a6p.addValue((double)ssDR["PERIOD_VAL0"]);
                a6p.addValue((double)ssDR["PERIOD_VAL1"]);
                a6p.addValue((double)ssDR["PERIOD_VAL2"]);
                a6p.addValue((double)ssDR["PERIOD_VAL3"]);
                a6p.addValue((double)ssDR["PERIOD_VAL4"]);

                a6p.CheckStatus = (int)ssDR["CHK_STATUS"];
                
                a6p.addOrgValue((double)ssDR["ORG_VAL0"]);
                a6p.addOrgValue((double)ssDR["ORG_VAL1"]);
                a6p.addOrgValue((double)ssDR["ORG_VAL2"]);
                a6p.addOrgValue((double)ssDR["ORG_VAL3"]);
                a6p.addOrgValue((double)ssDR["ORG_VAL4"]);
                a6p.IsKeyInputedValue = (int)ssDR["IS_KEY_INPUTED"];
                a6p.addKeyInValue((double)ssDR["INP_VAL0"]);
                a6p.addKeyInValue((double)ssDR["INP_VAL1"]);
                a6p.addKeyInValue((double)ssDR["INP_VAL2"]);
                a6p.addKeyInValue((double)ssDR["INP_VAL3"]);
                a6p.addKeyInValue((double)ssDR["INP_VAL4"]);
                a6p.CheckBoxName = (String)ssDR["CHECK_BOX_NAME"];

                // Rows are added in the order the query returns them.
                inpParamSet.AddParam(a6p);

            }
            return inpParamSet;
        }

        //１シートコンテンツをDBに保存する
        public bool SaveSheetContents(CommonConst.REG_MODE mode, string pjName, string simName, SheetContent shtValues, string shtType, int dispSeq)
        {
            //プロジェクトキーを取る
            AccountItemDao prDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            // The bool result is ignored here too. Saving goes on with whatever key the DAO
            // returned.
            prDao.GetProjectKey(pjName, out pjKey);

                SimResultDao simDao = (SimResultDao)this.CreateDaoInstance(typeof(SimResultDao));
                // mode is passed through to SimResultDao, which decides from it how the sheet is
                // registered. Its result is returned as it is.
                bool flg = simDao.SaveSheetContents(mode, pjKey, simName, shtValues, dispSeq, shtType);
                return flg;
        }

        //　シミュレーション結果の一覧を取得する
        public List<SimResult> GetSimResultList(string pjName)
        {
            SimpleSqlExecDao simDao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

            //SQLパラメータ作成
            List<SOLDEVIA.Dto.SqlParam> sprm = new List<SOLDEVIA.Dto.SqlParam>();
            // Filtered by project name only, so every simulation of the project is listed.
            sprm.Add(new SOLDEVIA.Dto.SqlParam("PROJ_NM", pjName, "S", true));

            DataTable ret = simDao.ExecSelect("get_sim_result_list", sprm);

            List<SimResult> retList = new List<SimResult>();
            for (int idx = 0; idx < ret.Rows.Count; idx++)
            {
                DataRow dRow = ret.Rows[idx];
                // ToString turns a DBNull column into an empty string, so a missing comment or
                // date gives "" rather than an exception.
                string simName = dRow["SIM_NAME"].ToString();
                string fromPeriod = dRow["FROM_PERIOD"].ToString();
                string toPeriod = dRow["TO_PERIOD"].ToString();
                string cmt = dRow["CMT"].ToString();
                string xlsPath = dRow["XLS_PATH"].ToString();
                string crtDt = dRow["CRT_DT"].ToString();

                //xlsPathをフルPATHにして渡す(Dirが異なるとファイルパスで得ることがわかりにくい
                xlsPath = ProjectPathUtil.GetSimResultFolderPath(pjName, simName) + xlsPath;
                
                SimResult simRslt = new SimResult(simName, fromPeriod, toPeriod, cmt, xlsPath, crtDt);

                retList.Add(simRslt);
            }
            return retList;
        }


        //xlsパスを分割する
        public void SplitXlsPath(string xlsPath, out string basePath, out string simName, out string fileName)
        {
            // xlsPath must contain a directory separator. Otherwise pix is -1 and Substring(0, -1)
            // throws ArgumentOutOfRangeException.
            int pix = xlsPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            string fld = xlsPath.Substring(0, pix);
            fileName = xlsPath.Substring(pix + 1);

            pix = fld.IndexOf("SimResults");
            // For a folder that contains "SimResults" after its first character, the last folder
            // is the simulation name. Example with '\': "C:\P\SimResults\s1\a.xls" gives basePath
            // "C:\P\SimResults\", simName "s1" and fileName "a.xls".
            if (pix > 0)
            {
                pix = fld.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                simName = fld.Substring(pix + 1);
                basePath = fld.Substring(0, pix + 1);
            }
            else
            {
                // Otherwise there is no simulation name, and basePath is the folder with a
                // trailing separator, e.g. "C:\P\" for "C:\P\a.xls".
                simName = "";
                basePath = fld + System.IO.Path.DirectorySeparatorChar;
            }
        }

        //シミュレーション名の更新
        public bool UpdateSimName(string projName, string oldSimName, string newSimName)
        {

            //プロジェクトキーを取る
            AccountItemDao prDao        = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            // pjExist works as the running success flag. Each later step runs only while it is
            // still true, and it is returned at the end.
            bool pjExist = prDao.GetProjectKey(projName, out pjKey);

            SimpleSqlExecDao simADao    = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            //SQLパラメータ作成
            List<SOLDEVIA.Dto.SqlParam> ssprmList;
            //PROJ_KEY
            if (pjExist)
            {
                ssprmList = new List<SOLDEVIA.Dto.SqlParam>();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PROJ_KEY",pjKey.ToString(),"N",true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("OLD_SIM_NAME", oldSimName, "S", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("NEW_SIM_NAME", newSimName, "S", false));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("CRT_DT", DateTime.Now.ToString(), "S", true));

                // The rename counts only when exactly one result record is updated. Zero rows, or
                // more than one, skips the table updates and the folder move.
                int ret = simADao.ExecUpdate("update_sim_name", ssprmList);
                if (ret!=1)
                {
                    pjExist = false;
                }
            }

            //T_SIM_SHT, T_MC_RESULT, T_A6_PARAM
            if (pjExist)
            {
                // These tables hold the simulation name as plain text, so they are renamed with
                // direct SQL built from this template.
                string[] tblNames = { "T_SIM_SHT","T_MC_RESULT", "T_A6_PARAM" };
                string chgSql = "update {TBL} set SIM_NAME='{SIM_NAME}' where PJ_KEY={PJ_KEY} and SIM_NAME='{OLD_NAME}'";
                //別画面オープン等による、PJが開放されないため、Updateで実施
                for (int i = 0; i <tblNames.Length; i++)
                {
                    string wkSql = chgSql;
                    wkSql = wkSql.Replace("{TBL}", tblNames[i]);
                    // Single quotes are doubled to keep the name inside the SQL string literal
                    // ("a'b" becomes 'a''b'), and null becomes an empty string.
                    wkSql = wkSql.Replace("{SIM_NAME}", (newSimName ?? "").Replace("'", "''"));
                    wkSql = wkSql.Replace("{PJ_KEY}",pjKey.ToString());
                    wkSql = wkSql.Replace("{OLD_NAME}", (oldSimName ?? "").Replace("'", "''"));
                    simADao.ExecUpdateSqlDirectly(wkSql);
                }

                if (pjExist)
                {
                    string oldSimPath = ProjectPathUtil.GetSimResultFolderPath(projName, oldSimName);
                    string newSimPath = ProjectPathUtil.GetSimResultFolderPath(projName, newSimName);

                    // The folder is moved last, after all database updates. Directory.Move throws
                    // IOException if the new folder already exists, and by then the tables already
                    // carry the new name.
                    Directory.Move(oldSimPath, newSimPath);
                }
            }
            return pjExist;
        }

        //シュミレーション情報を保存する（コメント）
        public bool SaveSimResultInfo(string pjName, string simName, string simCmt)
        {
            //プロジェクトキーを取る
            AccountItemDao prDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            // A missing project skips the update and returns false.
            bool pjExist = prDao.GetProjectKey(pjName, out pjKey);

            if (pjExist)
            {
                SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
                
                //SQLパラメータ作成
                List<SOLDEVIA.Dto.SqlParam> ssprmList = new List<SOLDEVIA.Dto.SqlParam>();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PROJ_KEY", pjKey.ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("SIM_NAME", simName, "S", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("CMT", simCmt, "S", false));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("CRT_DT", DateTime.Now.ToString(), "S", true));
                
                // Returns false unless exactly one result record is updated. CRT_DT is set to the
                // current local time as text.
                int ret = simADao.ExecUpdate("update_sim_result",ssprmList);
                if (ret!=1)
                {
                    pjExist = false;
                }
            }            
            return pjExist;
        }

        //シュミレーション情報を保存する（新規）
        public bool InsertSimResultInfo(PjInfo pjInfo, string simName, string simCmt, String rstFileName)
        {
            //プロジェクトキーを取る
            AccountItemDao prDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            // The project is looked up by the name inside pjInfo. The period range also comes from
            // pjInfo.
            bool pjExist = prDao.GetProjectKey(pjInfo.ProjectName, out pjKey);

            if (pjExist)
            {
                SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));

                //SQLパラメータ作成
                List<SOLDEVIA.Dto.SqlParam> ssprmList = new List<SOLDEVIA.Dto.SqlParam>();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PROJ_KEY", pjKey.ToString(), "N", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("SIM_NAME", simName, "S", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("FROM_PERIOD", pjInfo.FromPeriod, "S", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("TO_PERIOD", pjInfo.ToPeriod, "S", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("CMT", simCmt, "S", false));
                // Only the file name is stored. GetSimResultList adds the result folder path when
                // reading it back.
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("XLS_PATH", rstFileName, "S", true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("CRT_DT", DateTime.Now.ToString(), "S", true));

                int ret = simADao.ExecUpdate("insert_sim_result", ssprmList);
                // An insert that affects any number of rows other than one is reported as false.
                if (ret != 1)
                {
                    pjExist = false;
                }
            }
            return pjExist;
        }

        //シュミレーション結果の削除をする
        //埋め込みのxlsデータの削除
        public bool DeleteSimResult(string pjName, string simName)
        {
            //プロジェクトキーを取る
            AccountItemDao prDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            bool pjExist = prDao.GetProjectKey(pjName, out pjKey);

            SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            if (pjExist)
            {
                //SQLパラメータ作成
                List<SOLDEVIA.Dto.SqlParam> ssprmList = new List<SOLDEVIA.Dto.SqlParam>();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("PROJ_KEY",pjKey.ToString(),"N",true));
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("SIM_NAME",simName,"S",true));
                // The same parameter list also serves the A6 delete below, which binds the same
                // PROJ_KEY and SIM_NAME names used in SaveInputParams.
                simADao.ExecUpdate("delete_sim_result",ssprmList);

                simADao.ExecUpdate("delete_A6_params", ssprmList);
                // Sheet cleanup looks up the project key again by name inside DeleteSimSheets.
                DeleteSimSheets(pjName, simName);
            }
            return pjExist;
        }

        //シュミレーションの削除をする
        //SHEET定義+SHEET+値の削除
        public void DeleteSimSheets(string pjName, string simName)
        {
            //プロジェクトキーを取る
            AccountItemDao prDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            prDao.GetProjectKey(pjName, out pjKey);

            SimResultDao simRDao = (SimResultDao)this.CreateDaoInstance(typeof(SimResultDao));
            // Every sheet key stored for this simulation. An empty array leaves nothing to delete.
            int[] shts = simRDao.ListupSheetKeys(pjKey, simName);
            
            SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            for (int i = 0; i < shts.Length; i++)
            {
                List<SOLDEVIA.Dto.SqlParam> ssprmList = new List<SOLDEVIA.Dto.SqlParam>();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("SHT_KEY", shts[i].ToString(), "N", true));
                // Column/row definitions and cells are deleted before the sheet row itself, the
                // same order DeleteSimSheet uses.
                simADao.ExecUpdate("del_sim_sht_col_row_def", ssprmList);
                simADao.ExecUpdate("del_sim_sht_cells", ssprmList);
                simADao.ExecUpdate("del_sim_sheets", ssprmList);
            }
        }

        //シートの削除
        //SHEET定義+SHEET+値の削除
        public void DeleteSimSheet(string pjName, string simName, string shtId)
        {
            //プロジェクトキーを取る
            AccountItemDao prDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            prDao.GetProjectKey(pjName, out pjKey);

            SimResultDao simRDao = (SimResultDao)this.CreateDaoInstance(typeof(SimResultDao));
            int shtKey = simRDao.GetSheetKey(pjKey, simName, shtId);
            // A key of zero or less stands for no matching sheet, and then nothing is deleted.
            if (shtKey > 0)
            {
                SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
                List<SOLDEVIA.Dto.SqlParam> ssprmList = new List<SOLDEVIA.Dto.SqlParam>();
                ssprmList.Add(new SOLDEVIA.Dto.SqlParam("SHT_KEY", shtKey.ToString(), "N", true));
                simADao.ExecUpdate("del_sim_sht_col_row_def", ssprmList);
                simADao.ExecUpdate("del_sim_sht_cells", ssprmList);
                simADao.ExecUpdate("del_sim_sheets", ssprmList);
            }
        }

        //シートのキーを得る
        public int GetSheetKey(string pjName, string simName, string sheetId)
        {
            //プロジェクトキーを取る
            AccountItemDao prDao = (AccountItemDao)this.CreateDaoInstance(typeof(AccountItemDao));
            int pjKey = 0;
            prDao.GetProjectKey(pjName, out pjKey);


            SimResultDao simRDao = (SimResultDao)this.CreateDaoInstance(typeof(SimResultDao));
            // Returned unchanged. Callers such as SaveCellValue expect a positive key for an
            // existing sheet.
            int shtKey = simRDao.GetSheetKey(pjKey, simName, sheetId);
            return shtKey;

        }

        //シートの１セル値をDBに保存する
        public int SaveCellValue(int shtKey, CellContent cell)
        {
            List<SOLDEVIA.Dto.SqlParam> sprmList = new List<SOLDEVIA.Dto.SqlParam>();
            sprmList.Add(new SOLDEVIA.Dto.SqlParam("SHT_KEY", shtKey.ToString(), "N", true));
            sprmList.Add(new SOLDEVIA.Dto.SqlParam("ROW_NO",cell.getRowNo().ToString(),"N", true));
            sprmList.Add(new SOLDEVIA.Dto.SqlParam("COL_NO", cell.getColNo().ToString(), "N", true));
            // The cell is found by sheet key, row and column, and only its value text is updated.
            // Formats and colours are left as stored.
            sprmList.Add(new SOLDEVIA.Dto.SqlParam("CELL_VALUE",cell.getContext(),"S",true));
           
            SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            // Returns the count from ExecUpdate, so 0 means no stored cell matched the key and
            // position.
            int rslt = simADao.ExecUpdate("upd_sim_cell_value",sprmList);
            return rslt;

        }

        //シュミレーションのシートを取り出す
        public List<EstTemplateSheetInfo> GetSimSheetInfo(string pjName, string simName, string tagShtId)
        {
            List<SOLDEVIA.Dto.SqlParam> sprmList = new List<SOLDEVIA.Dto.SqlParam>();
            sprmList.Add(new SOLDEVIA.Dto.SqlParam("PROJ_NM", pjName, "S", true));
            sprmList.Add(new SOLDEVIA.Dto.SqlParam("SIM_NM", simName, "S", true));

            SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            DataTable ret = simADao.ExecSelect("get_sim_sht_infos", sprmList);

            List<EstTemplateSheetInfo> estList = new List<EstTemplateSheetInfo>();
            //データの転記
            for (int i = 0; i < ret.Rows.Count; i++)
            {
                DataRow dRow = ret.Rows[i];
                string shtId = (string)dRow["SHT_ID"];
                // An empty tagShtId keeps every sheet, and any other value keeps only the sheet
                // with that exact ID. A null tagShtId throws NullReferenceException.
                if (tagShtId.Length == 0 || tagShtId.Equals(shtId))
                {        
                    string shtType = (string)dRow["SHT_TYPE"];
                
                    EstTemplateSheetInfo shtInfo = new EstTemplateSheetInfo(shtId, shtType);
                    // The size and sequence columns are unboxed as Int16, so they must be small
                    // integers in the database. Any other type throws InvalidCastException.
                    shtInfo.MaxColNo = (Int16)dRow["MAX_COL_NO"];
                    shtInfo.MaxRowNo = (Int16)dRow["MAX_ROW_NO"];
                    shtInfo.SeqNo = (Int16)dRow["SEQ_NO"];
                    shtInfo.SheetKey = (int)dRow["SHT_KEY"];
                    estList.Add(shtInfo);
                }
            }
            return estList;
        }

        //シュミレーション結果シートからシートのコンテンツを取り出す
        public SheetContent GetShtContents(EstTemplateSheetInfo shtInfo)
        {
            List<SOLDEVIA.Dto.SqlParam> sprmList = new List<SOLDEVIA.Dto.SqlParam>();
            sprmList.Add(new SOLDEVIA.Dto.SqlParam("SHT_KEY", shtInfo.SheetKey.ToString(), "N", true));

            // Only sheetInfo's ID and key are used. The cells and the row and column settings come
            // from the two queries below.
            SheetContent cnt = new SheetContent(shtInfo.SheetId);

            // セル情報を取り出す。
            SimpleSqlExecDao simADao = (SimpleSqlExecDao)this.CreateDaoInstance(typeof(SimpleSqlExecDao));
            DataTable ret = simADao.ExecSelect("get_sim_sht_cells", sprmList);
            
            for (int idx=0;idx < ret.Rows.Count; idx++)
            {
                DataRow dRow = ret.Rows[idx];
                
                CellContent cc = new CellContent((Int16)dRow["ROW_NO"],(Int16)dRow["COL_NO"],(String)dRow["CELL_VALUE"],(String)dRow["CELL_TYPE"]);
                
                string descWk = (String)dRow["DESCRIPTION"];
                // Descriptions are stored joined with '/'. "a/b" gives two descriptions, and an
                // empty string still adds one empty description.
                string[] descs = descWk.Split('/');

                for (int i = 0; i < descs.Length; i++)
                {
                    cc.AddDescription(descs[i]);
                }
                

                int clrInt = (int)dRow["BACK_CLR"];
                // The stored int is treated as packed ARGB, and the four border colours below are
                // read the same way.
                cc.SetCellBackColor(System.Drawing.Color.FromArgb(clrInt));
                clrInt = (int)dRow["FORE_CLR"];

                cc.setCellTextColor(System.Drawing.Color.FromArgb(clrInt));
                
                cc.BorderTop = new XlsBorderDef(System.Drawing.Color.FromArgb((int)dRow["BRD_TOP_CLR"]), (int)dRow["BRD_TOP_STY"]);
                cc.BorderBottom = new XlsBorderDef(System.Drawing.Color.FromArgb((int)dRow["BRD_BTM_CLR"]), (int)dRow["BRD_BTM_STY"]);
                cc.BorderLeft = new XlsBorderDef(System.Drawing.Color.FromArgb((int)dRow["BRD_LFT_CLR"]), (int)dRow["BRD_LFT_STY"]);
                cc.BorderRight = new XlsBorderDef(System.Drawing.Color.FromArgb((int)dRow["BRD_RGT_CLR"]), (int)dRow["BRD_RGT_STY"]);

                FontDef fd = new FontDef();
                // Font fields are filled only when FONT_NAME is present. Otherwise the cell gets a
                // default FontDef.
                if (dRow["FONT_NAME"]!=DBNull.Value)
                {
                    fd.FamilyName = "";
                    fd.Name = (string)dRow["FONT_NAME"];
                    fd.Size = (double)dRow["FONT_SIZE"];
                    fd.BoldString = (string)dRow["FONT_BOLD"];
                    fd.ItalicString = (string)dRow["FONT_ITALIC"];
                }
                cc.Font = fd;

                cc.Format = (string)dRow["FMT"];
                cc.CellId = (string)dRow["CTRL_ID"];
                
                string ablWk = (String)dRow["ENABLE"];
                // Only "0" makes the cell read-only. Any other text makes it writable.
                if (ablWk.Equals("0"))
                {
                    cc.isWritable = false;
                }
                else
                {
                    cc.isWritable = true;
                }
                cnt.AddCellContent(cc);
            }

            //列行定義の取り出し
            ret = simADao.ExecSelect("get_sim_sht_row_col_def", sprmList);

            for (int idx = 0; idx < ret.Rows.Count; idx++)
            {
                DataRow dRow = ret.Rows[idx];
                
                string enNo = (String)dRow["C_R_TYPE"];
                Int16 enVal = (Int16)dRow["C_R_NO"];
                string visWk = (String)dRow["VISABLE"];
                string typeWk = (String)dRow["DATA_TYPE"];

                // "C" marks a column definition, and any other type is taken as a row. Check box
                // and combo box types are registered for columns only.
                if (enNo.Equals("C"))
                {
                    // "0" hides the column. For rows, the same "0" test below hides the row.
                    if (visWk.Equals("0"))
                    {
                        cnt.RegHiddenCol(enVal);
                    }
                    if (typeWk.Equals(CellContent.TYPE_CHECKBOX))
                    {
                        cnt.RegCheckboxCol(enVal);
                    }
                    else if (typeWk.Equals(CellContent.TYPE_COMBBOX))
                    {
                        cnt.RegCombboxCol(enVal);
                    }
                }
                else
                {
                    if (visWk.Equals("0"))
                    {
                        cnt.RegHiddenRow(enVal);
                    }
                }
            }
            return cnt;
        }

    }
}
