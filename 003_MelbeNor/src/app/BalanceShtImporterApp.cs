/*
 * Imports closing-results workbooks from a folder. Each .xlsx file is opened, and every sheet from
 * index 2 onward is parsed into FqImportData by BalanceShtImportMitenix. When the company has no
 * project status yet, ProjProcesser creates a project; the parsed items are then cleaned and
 * registered. Each sheet runs in its own transaction, committed only when parsing, project
 * creation and registration all succeed and rolled back otherwise. The code model is loaded once
 * and passed to every sheet's parse, and per-sheet messages go to the console, the progress helper
 * and the returned list.
 */
using System;
using System.Collections.Generic;
using SOLDEVIA.AppLogic;
using MelbeNor.beans;
using MelbeNor.mitenix;
using MelbeNor.eppxls;
using MelbeNor.utils;
using System.IO;
using System.Diagnostics;

namespace MelbeNor.app
{
    public class BalanceShtImporterApp : BaseAppLogic
    {
        /// <summary>
        /// Returns an empty string for any input; the import work is done by ImportFqData.
        /// </summary>
        public override String Execute(object o, string s)
        {
            return "";
        }

        /// <summary>
        /// 決算実績データをインポートする
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public List<string> ImportFqData(string folderPath, InProcProgressUtil progress)
        {
            //対象ファイル一覧を取得する
            string[] xlsxArr = Directory.GetFiles(folderPath,"*.xlsx");
            // Collects both success and failure messages, in the order the sheets are processed,
            // and is the method's result.
            List<string> errMsgs = new List<string>();

            BalanceShtImportMitenix mitenix = (BalanceShtImportMitenix)CreateMitenixInstance(typeof(BalanceShtImportMitenix));
            ProjProcesser pMitenix = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));

            // The code model is loaded in its own short transaction before any sheet transaction
            // opens, then reused for every sheet of every file.
            this.BeginTransaction();
            FqCodeModel fqCdMdl = mitenix.LoadFqCodeModel();
            this.EndTransaction();


            // Progress step per file, e.g. 3 files: 100/3 is integer 33, plus 0.5 gives 33.5,
            // truncated to 33, so the last file reports 99.
            int pstep = 100;
            if (xlsxArr.Length > 0)
            {
                pstep = (int)(100 / xlsxArr.Length+0.5);
            }

            for (int fi = 0; fi < xlsxArr.Length; fi++)
            { 
	            EpExcelApp app = new EpExcelApp(xlsxArr[fi]);
	            int sheetCnt = app.GetSheetCount();

                bool bRslt = true;
	            // Starts at sheet index 2, so sheet 1 is never imported; the loop stops after the
	            // first sheet that ends with bRslt false, but an exception does not change bRslt,
	            // so the next sheet is still tried.
	            for (int i = 2; i <= sheetCnt && bRslt != false; i++)
	            {
	                //対象シートを取得する
	                EppXlsWorkSheet workSheet = app.GetSheet(i);
                    // The sheet's transaction is opened inside the try so the catch can roll back
                    // whatever the sheet wrote.
                    try
                    {
	                //実績取込
                    base.BeginTransaction();
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
	                FqImportData fqData = new FqImportData(null);
	                // Any returned message marks the sheet failed; fqData is replaced by the
	                // parsed data through the out parameter.
	                List<string> errs = mitenix.ImportFqSheet(workSheet,  fqCdMdl, out fqData);
	                if (errs.Count > 0)
	                {
	                    bRslt = false;
	                }
                        string msgstr = "";
                        sw.Stop();
                        msgstr = workSheet.GetSheetName()+"の取込完了(";
	                    // Integer division gives whole seconds, truncated: 1999 ms is shown as 1.
	                    msgstr = msgstr + (sw.ElapsedMilliseconds/1000).ToString() + "秒)" ;
                        Console.WriteLine( msgstr);
                        progress.SetMessage(msgstr);

	                //プロジェクト登録
                        sw = new Stopwatch();
                        sw.Start();
	                    // A project is created only when no status exists for the company and the
	                    // sheet parsed without errors; when a status already exists, project
	                    // creation is skipped and the data is still registered below.
	                    string pjStatus = pMitenix.GetProjectStatus(fqData.CompanyName);
	                    if (pjStatus.Length == 0)
	                    {
	                        if (bRslt == true)
	                        {
	                            PjInfo pjInfo = new PjInfo();
	                            pjInfo.ProjectName = fqData.CompanyName;
	                            string outputFolder
	                                = ProjectPathUtil.GetIoPath(pjInfo.ProjectName);
	                            string sheetNm
	                                = ProjectPathUtil.GetInputFileName(pjInfo.ProjectName);

	                            //条件をすべて満たしていたら：プロジェクト登録する
	                            bRslt = ProjectPathUtil.CreateFolder(outputFolder);
	                            if (bRslt)
	                            {
	                                // The input file path is the project folder, the platform
	                                // separator, then the file name from ProjectPathUtil.
	                                pjInfo.SheetsFilePath = outputFolder + System.IO.Path.DirectorySeparatorChar + sheetNm;
	                                pjInfo.UnitValue = (int)fqData.UnitValue;
	                                pjInfo.UnitName = fqData.UnitName;
	                                pMitenix.CreateProject(pjInfo);
	                                pMitenix.SetProjectStatus(pjInfo.ProjectName, "inputed");
	                            }
	                            else
	                            {
	                                errMsgs.Add("入力データファイル格納用フォルダ「" + outputFolder + "」は作れません。");                                    
	                            }
	                        }
	                    }
                        sw.Stop();
                        msgstr = workSheet.GetSheetName() + "のプロジェクト登録完了(";
                        msgstr = msgstr + (sw.ElapsedMilliseconds / 1000).ToString() + "秒)";
                        Console.WriteLine(msgstr);
                        progress.SetMessage(msgstr);

                        // Cleanup runs before registration so the registered data no longer holds
                        // the deleted items and has items merged by item code.
                        if (bRslt)
                        {
                            sw = new Stopwatch();
                        sw.Start();
                        //調整必要だとわかっている項目を削除する
                        fqData.DeleteUnusedItems();
                        fqData.MergeItemWithItemCode();
                        sw.Stop();
                        msgstr = workSheet.GetSheetName() + "のItem Merge処理時間：";
                        msgstr += (sw.ElapsedMilliseconds / 1000);
                        Console.WriteLine(msgstr);
                        }
                        if (bRslt)
                        {
                            sw = new Stopwatch();
                            sw.Start();

	                    //上記実績を更新する
	                    int itemCnt = 0;
	                    // itemCnt is only reported in the message; a false result skips the commit
	                    // and rolls the sheet back.
	                    bRslt = mitenix.RegImportedData(fqData, true, out itemCnt);
                        msgstr = workSheet.GetSheetName() + "の実績インポート完了(";
                        msgstr = msgstr + (sw.ElapsedMilliseconds / 1000).ToString() + "秒), 項目数：" + itemCnt;
                        Console.WriteLine(msgstr);
                        progress.SetMessage(msgstr);
                        }

                        if (bRslt)
                        {
                            // The sheet's transaction is committed only here, after every step
                            // succeeded.
                            base.EndTransaction();
                            errMsgs.Add(xlsxArr[fi] + "の" + workSheet.GetSheetName() + "データは取り込まれました。");

                            for (int ei = 0; ei < errs.Count; ei++)
                            {
                                errMsgs.Add(errs[ei]);
                            }
                        }
                        else
                        {
                            // On failure the parse messages are appended after the sheet's failure
                            // line.
                            base.RollbackTranscation();
                            string str2 = xlsxArr[fi] + "の" + workSheet.GetSheetName() + "シートの取り込は失敗しました。";
                            errMsgs.Add(str2);
                           
                            for (int ei = 0; ei < errs.Count; ei++)
                            {
                                errMsgs.Add(errs[ei]);
                            }
                        }

	                }
	                catch (Exception e)
	                {
	                    //何かエラーなら：バックアウトする
                        base.RollbackTranscation();
	                    // The exception text goes on its own indented line; parse messages for
	                    // this sheet are not added in this path.
	                    string str = xlsxArr[fi] + "の" + workSheet.GetSheetName() + "シートの取り込は失敗しました。";
	                    str = str + "\n   " + e.Message;
	                    errMsgs.Add(str);
	                }
                        
                    // Progress is derived from the file index, so all sheets of one file report
                    // the same value.
                    progress.SetProgress((fi + 1) * pstep);

	            }
	            app.Quit();
	            app = null;
            }

            return errMsgs;
        }


    }
}
