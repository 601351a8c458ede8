/*
 * Loads financial data from CSV files in a folder into projects named after the company plus a
 * "_単体" or "_連結" suffix. Import first builds a code model from a conversion CSV with
 * LoadCodeModel. It then passes each data file to ImportFile, which maps header columns to model
 * codes, fills an FqImportData row by row, creates the project if it has no status yet, optionally
 * clears earlier period data, registers the rows, and commits or rolls back its own transaction.
 * ImportFnlData and FindUnImportedProject read each file through TsrImportMitenix and look up both
 * suffixed project names: the first imports dividend data into whichever projects exist, and the
 * second reports companies that have neither. The _importedProj field lives as long as the
 * instance, so across ImportFile calls each company/period key is cleared at most once.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using MelbeNor.constant;
using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.mitenix;
using SOLDEVIA.AppLogic;

namespace MelbeNor.app
{
    public class TsrImportApl : BaseAppLogic
    {
        public static readonly string TSR_DATA_TYPE_SINGLE = "_単体";
        public static readonly string TSR_DATA_TYPE_UNION = "_連結";
        /// <summary>
        /// Holds keys of the form "company-FromYm-ToYm" that TryDeleteExistPiData has already
        /// handled; the values are never read and entries are never removed, so on this instance a
        /// later file for the same company and period is not cleared again.
        /// </summary>
        private Dictionary<string, string> _importedProj = new Dictionary<string, string>();

        /// <summary>
        /// Returns an empty string; the import work is done by the public methods below.
        /// </summary>
        public override string Execute(Object o, string s)
        {
            return "";
        }
        /// <summary>
        /// The single and consolidated projects are checked independently, so one file yields zero,
        /// one or two messages. Failure text from ImportDividendData and INF_032 success notices
        /// share the returned list, and each ends with a newline.
        /// </summary>
        public List<string> ImportFnlData(string folderPath)
        {
            List<string> errMsg = new List<string>();
            string[] filePaths = System.IO.Directory.GetFiles(folderPath, "*.csv");
            TsrImportMitenix mitenix = (TsrImportMitenix)CreateMitenixInstance(typeof(TsrImportMitenix));
            ProjProcesser pp = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            for (int i = 0; i < filePaths.Length; i++)
            {
                TsrFnlData tsrData = mitenix.GetFnlDataFromCsv(filePaths[i]);
                //対象会社の単体プロジェクトの有無のチェック
                string projName = tsrData.CompanyName + TSR_DATA_TYPE_SINGLE;
                string status = pp.GetProjectStatus(projName);
                // A non-empty status counts as "project exists"; an empty status skips that
                // project without any message.
                if (status.Length > 0)
                {
                    string errMsg2 = mitenix.ImportDividendData(projName,tsrData);
                    if (errMsg2.Length > 0)
                    {
                        errMsg.Add(errMsg2+"\n");
                    }
                    else
                    {
                        // In INF_032, {%0} receives the file path and {%1} the project name.
                        string msg = CommonConst.INF_032.Replace("{%0}", filePaths[i]);
                        msg = msg.Replace("{%1}", projName);
                        msg = msg + "\n";
                        errMsg.Add(msg);
                    }
                }
                //
                // 対象会社の連結プロジェクトの有無のチェック
                //
                projName = tsrData.CompanyName + TSR_DATA_TYPE_UNION;
                status = pp.GetProjectStatus(projName);
                if (status.Length > 0)
                {
                    string errMsg2 = mitenix.ImportDividendData(projName,tsrData);
                    if (errMsg2.Length > 0)
                    {
                        errMsg.Add(errMsg2 + "\n");
                    }
                    else
                    {
                        string msg = CommonConst.INF_032.Replace("{%0}", filePaths[i]);
                        msg = msg.Replace("{%1}", projName);
                        msg = msg + "\n";
                        errMsg.Add(msg);
                    }

                }
            }
            return errMsg;
        }
        /// <summary>
        /// Validates without importing. It adds ERR_044 when the folder has no CSV, ERR_042 for
        /// each file with no periods, and ERR_043 for each company with neither a single nor a
        /// consolidated project. An empty result means every file with periods maps to some
        /// project.
        /// </summary>
        public List<string> FindUnImportedProject(string folderPath)
        {
            List<string> errMsg = new List<string>();
            string[] filePaths = System.IO.Directory.GetFiles(folderPath, "*.csv");
            List<string> fileNames = new List<string>();

            TsrImportMitenix mitenix = (TsrImportMitenix)CreateMitenixInstance(typeof(TsrImportMitenix));
            ProjProcesser pp = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));

            BeginTransaction();
            if (filePaths.Length == 0)
            {
                errMsg.Add(CommonConst.ERR_044);
            }

            for (int i = 0; i < filePaths.Length; i++)
            {
                TsrFnlData tsrData = mitenix.GetFnlDataFromCsv(filePaths[i]);
                if (tsrData.GetPeriods().Count == 0)
                {
                    errMsg.Add(CommonConst.ERR_042.Replace("{%0}",filePaths[i]));
                    // Files without periods skip the project lookup, so they produce ERR_042 but
                    // never ERR_043.
                    continue;
                }
                string projName = tsrData.CompanyName + TSR_DATA_TYPE_SINGLE;
                string status = pp.GetProjectStatus(projName);
                // True here means a project was found; the consolidated name is looked up only
                // when the single-entity name has no status.
                bool bFailToFind=false;
                if( status.Length > 0)
                {
                    bFailToFind = true;
                }
                else
                {
                    projName = tsrData.CompanyName + TSR_DATA_TYPE_UNION;
                    status = pp.GetProjectStatus(projName);
                    if (status.Length > 0)
                    {
                        bFailToFind = true;
                    }
                }
                if (!bFailToFind)
                {
                    errMsg.Add(CommonConst.ERR_043.Replace("{%0}", tsrData.CompanyName ));
                }
            }
            EndTransaction();
            return errMsg;
        }

        /// <summary>
        /// Code-model errors from LoadCodeModel stop every file from being processed. Otherwise
        /// files are imported in order until one returns messages, and later files are skipped. On
        /// full success the result is a completion heading followed by every file path; with no CSV
        /// files and a valid model it is empty.
        /// </summary>
        public List<string> Import(string folderPath,string codeModelPath,bool bClearExistData,string projType)
        {
            List<string> errMsg = new List<string>();
            TsrCodeModel mdl = LoadCodeModel(codeModelPath, errMsg);
            string[] filePaths = System.IO.Directory.GetFiles(folderPath,"*.csv");

            // Each ImportFile commits its own transaction, so files processed before a failing one
            // stay imported.
            for (int i = 0; i < filePaths.Length && errMsg.Count == 0 ; i++)
            {
                errMsg = ImportFile(filePaths[i], mdl,bClearExistData,projType);
            }
            if (errMsg.Count == 0 && filePaths.Length > 0)
            {
                errMsg.Add("下記ファイルのデータ取込は完了しました。");
                for (int i = 0; i < filePaths.Length; i++)
                {
                    errMsg.Add("\n   "+ filePaths[i]);
                }
            }
            return errMsg;
        }
        /// <summary>
        /// Reads one Shift_JIS CSV whose first line holds item codes and whose following lines hold
        /// one period each. Returns an empty list on success, or the messages from the first
        /// failing stage plus a closing failure line.
        /// </summary>
        private List<string> ImportFile(string filePath, TsrCodeModel mdl,bool bClearExistData,string projType)
        {
            StreamReader sr = new StreamReader(filePath,System.Text.Encoding.GetEncoding("shift_jis"));

            //
            //ヘッダー
            //
            string line = sr.ReadLine();
            //
            //ヘッダーから列名の配列を作成
            //
            string[] itemCdList = line.Split(',');

            //ヘッダー項目の存在チェック
            for (int i = 0; i < itemCdList.Length; i++)
            {
                string fqItemCd;
                // A header code unknown to the model is retried with its one-based column number.
                // For example, an unknown "C2001" in the third column is looked up as "C2001/3"
                // and replaced only if that form is known; otherwise the original text stays.
                fqItemCd = mdl.GetItemCode(itemCdList[i]);
                if (fqItemCd == null)
                {
                    string newItemCd = itemCdList[i] + "/" + (i + 1);
                    fqItemCd = mdl.GetItemCode(newItemCd);
                    if (fqItemCd != null)
                    {
                        itemCdList[i] = newItemCd;
                    }
                }
            }

            FqImportData impData = new FqImportData(mdl);
            List<string> retMsgL = new List<string>();
            TsrImportMitenix mitenix = (TsrImportMitenix)CreateMitenixInstance(typeof(TsrImportMitenix));
            BeginTransaction();
            int rowIdx = 0;
            line = sr.ReadLine();
            // Stops at end of file or at the first row that produces messages. Row 0 also
            // initialises impData through InitImportData before its values are set.
            while (line != null && retMsgL.Count == 0)
            {
                // (ex) フル,連結,1,2012/9,2012/8,
                // C2001,C2002,C2003,C2004,C2005,C2006,
                string[] items = line.Split(',');
                Dictionary<string, string> srcData = new Dictionary<string, string>();
                for (int colIdx = 0; colIdx < items.Length; colIdx++)
                {
                    // If two header columns share a code, the later column's value overwrites the
                    // earlier one in srcData.
                    srcData[itemCdList[colIdx]] = items[colIdx];
                }
                if (rowIdx == 0)
                {
                    retMsgL = mitenix.InitImportData(srcData, impData);
                }
                if (retMsgL.Count == 0)
                {
                    retMsgL = mitenix.SetItemValue(srcData, rowIdx, impData);
                }
                line = sr.ReadLine();
                rowIdx++;
                
            }
            sr.Close();

            ProjProcesser pp = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            // The company name read from the file gets the projType suffix, and impData keeps the
            // suffixed name, so deletion keys and registration use the project name.
            string projName = impData.CompanyName + projType;
            impData.CompanyName = projName;
            string status = pp.GetProjectStatus(projName);
            // 企業名・金額単位・決算期のエラーがあったファイルは登録せずロールバックする
            bool isNew = retMsgL.Count == 0;
            // A project is created only when the rows loaded cleanly and the name has no status
            // yet; a project that already exists is reused as is.
            if (isNew && status.Length == 0)
            {
                PjInfo newPj = new PjInfo();
                newPj.ProjectName = projName;
                string ioFolder = ProjectPathUtil.GetIoPath(newPj.ProjectName);
                string inputFileName = ProjectPathUtil.GetInputFileName(newPj.ProjectName);

                // If the folder cannot be created, isNew turns false and the file fails with the
                // folder message.
                isNew = ProjectPathUtil.CreateFolder(ioFolder);
                if (isNew)
                {
                    newPj.SheetsFilePath = ioFolder + System.IO.Path.DirectorySeparatorChar + inputFileName;
                    newPj.UnitValue = (int)impData.UnitValue;
                    newPj.UnitName = impData.UnitName;
                    pp.CreateProject(newPj);
                    pp.SetProjectStatus(newPj.ProjectName, "inputed");
                }
                else
                {
                    retMsgL.Add("入力データファイル格納用フォルダ「"+ioFolder+"」は作れません。");
                }
            }
            if (isNew)
            {
                // Parent/child reconciliation marks redundant items invalid before items are
                // merged by code and registered.
                impData.DeleteUnusedItems();
                impData.MergeItemWithItemCode();

                BalanceShtImportMitenix balShtMitenix = (BalanceShtImportMitenix)CreateMitenixInstance(typeof(BalanceShtImportMitenix));
                if (bClearExistData)
                {
                     // Clears each company/period at most once per instance; see _importedProj.
                     isNew = TryDeleteExistPiData(balShtMitenix,impData);
                }
                if (isNew)
                {
                    int regCnt =0;
                    //すでにそこそこの数のインポートデータが存在するかもしれないので
                    //最初にデータをすべてクリアする処理は不可能。重複エラー、または
                    //最低限割る数が異なる場合はエラーとする。
                    isNew = balShtMitenix.RegImportedData(impData, false, out regCnt);
                }
            }
            // Commits only when every stage succeeded. Otherwise the transaction begun before the
            // row loop is rolled back, and the failure line is appended after any detail messages.
            if(isNew)
            {
                EndTransaction();
            }
            else
            {
                RollbackTranscation();
                retMsgL.Add(filePath + "の取込は失敗しました。データのフォーマットを再確認してください。");
            }

            return retMsgL;
        }
        /// <summary>
        /// Returns false at the first failed deletion and leaves the remaining periods untouched.
        /// Periods whose key is already recorded count as success. The key is recorded before the
        /// delete runs, so a failed period is not retried by a later call on this instance.
        /// </summary>
        private bool TryDeleteExistPiData(BalanceShtImportMitenix mitenix, FqImportData impData)
        {
            int piCount = impData.GetPeriodCount();
            bool ret = true;
            for (int i = 0; i < piCount && ret != false; i++)
            {
                ImportPiData piData = impData.GetImportPeriodData(i);
                string prm = impData.CompanyName +"-"+piData.FromYm+"-"+piData.ToYm;
                if (!_importedProj.ContainsKey(prm))
                {
                    _importedProj[prm] = "";
                    ret = mitenix.DeleteUnusedItems(impData.CompanyName, piData);
                }
            }
            return ret;
        }
        public string[] GetConvertModelList()
        {
            // The folder is resolved against the process's current working directory, so the
            // result depends on where the program was started.
            string folder = Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "Models";
            string[] rtn=System.IO.Directory.GetFiles(folder,"*.csv");
            return rtn;
        }
        /// <summary>
        /// Column 0 is the source code, 1 a name used only in messages, 2 an optional suffix, 3 the
        /// target code, 4 an attribute with ':' turned into ',', 5 a threshold and 6 a skip count.
        /// Rows with a blank column 0 are ignored. Codes not in the account master are listed in
        /// errMsg under one heading, and the model is still returned without them.
        /// </summary>
        public TsrCodeModel LoadCodeModel(string path,List<string> errMsg)
        {
            TsrCodeModel rtn = new TsrCodeModel();
            StreamReader sr = new StreamReader(path,System.Text.Encoding.GetEncoding("shift_jis"));
            AccountItemMitenix mitenix = (AccountItemMitenix)CreateMitenixInstance(typeof(AccountItemMitenix));
            BeginTransaction();
            // The first three lines are discarded; the fourth line read here is the first data
            // row.
            string line = sr.ReadLine();
            line = sr.ReadLine();
            line = sr.ReadLine();
            line = sr.ReadLine();
            while (line != null)
            {
                string[] valuesL = line.Split(',');
                string srcCode = valuesL[0].Trim();
                if (srcCode.Length > 0)
                {
                    string fqCd = valuesL[3].Trim();
                    if (valuesL[2].Trim().Length > 0)
                    {
                        // For example, target "C2001" with suffix "3" becomes "C2001/3"; the
                        // suffix is appended without trimming.
                        fqCd = fqCd + "/" + valuesL[2];
                    }
                    string fqType = "";
                    if (mitenix.GetItemDebitCreditCode(srcCode, out fqType))
                    {
                        string atr = valuesL[4].Replace(":",",");
                        int skpCnt=0;
                        // A non-numeric or negative skip count becomes 0.
                        Int32.TryParse(valuesL[6],out skpCnt);
                        if (skpCnt < 0)
                        {
                            skpCnt = 0;
                        }
                        FqCodeConvertInfo info = new FqCodeConvertInfo(fqCd, srcCode, fqType, atr, skpCnt);
                        double td=0.0d;
                        // UsingTd is assigned only when column 5 parses as a number.
                        bool ok = double.TryParse(valuesL[5],out td);
                        if(ok)
                        {
                            info.UsingTd = td;
                        }
                        rtn.AddCode(info);
                    }
                    else
                    {
                        // The heading is added only while the caller's list is still empty, so it
                        // appears once, ahead of the first unknown code.
                        if (errMsg.Count == 0)
                        {
                            errMsg.Add("下記の勘定科目はマスタに登録されていないため、変換処理は実行できません。\n");
                        }
                        errMsg.Add("    " + srcCode + ":" +valuesL[1] + "\n");
                    }
                }
                line = sr.ReadLine();
            }
            EndTransaction();
            sr.Close();
            return rtn;
        }

    }
}
