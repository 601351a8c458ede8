/*
 * Imports financial statement workbooks into projects. Import first reads a Shift-JIS CSV code
 * model that maps sheet account headings to master debit/credit codes, then passes each .xlsx file
 * in the folder to ImportFile with that model. ImportFile reads the company name and units from
 * fixed cells, scans the period columns three at a time, and loads each value into an
 * FqImportData. It creates the project when the company has no status yet, then registers the data
 * inside one transaction that is either ended or rolled back. The instance field _importedProj is
 * shared across files, so existing data for a company and period range is deleted at most once per
 * instance.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using SOLDEVIA;
using SOLDEVIA.AppLogic;

using MelbeNor.mitenix;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;

using MelbeNor.eppxls;

namespace MelbeNor.app
{
	/// <summary>
	/// AIGスプシ取込ロジック
	/// </summary>
    class LanvoraImportApl: BaseAppLogic
	{
		/// <summary>
		/// Keys have the form "company-fromYm-toYm". Once a key is recorded, later files imported
		/// through this same instance skip deleting that period, so data written by an earlier file
		/// in the run is kept.
		/// </summary>
		private Dictionary<string, string> _importedProj = new Dictionary<string, string>();
        
		/// <summary>
		/// 取込区分:CIQ Auto
		/// </summary>
        public static readonly string TSR_DATA_TYPE_CIQ_AUTO ="CIQ Auto";
		/// <summary>
		/// 取込区分:外部手動
		/// </summary>
        public static readonly string TSR_DATA_TYPE_MANUAL = "Manual";


        /// <summary>
        /// TSRデータ取込
        /// </summary>
        /// <param name="folderPath">TSR格納フォルダパス</param>
        /// <param name="codeModelPath">取込コード定義ファイルパス</param>
        /// <param name="bClearExistData">既存データ削除フラグ</param>
        /// <param name="projType">取込区分</param>
        /// <returns>取込メッセージ</returns>
        public List<string> Import(string folderPath, string codeModelPath, bool bClearExistData,string projType)
        {
            List<string> errMssages = new List<string>();
            // Unknown account headings put messages into errMssages, and any message stops the
            // file loop below before a single file is imported.
            TsrCodeModel mdl = this.LoadCodeModel(codeModelPath,errMssages);            
            String[] files = Directory.GetFiles(folderPath, "*.xlsx");
            // The loop stops at the first file that returns messages. Each call replaces the list,
            // so only the failing file's messages are returned.
            for (int i = 0; i < files.Length && errMssages.Count == 0; i++)
            {
                errMssages = this.ImportFile(files[i], mdl, bClearExistData,projType);
            }
            // Success text is added only when no file failed and at least one file existed; an
            // empty folder returns an empty list.
            if (errMssages.Count == 0 && files.Length >0)
            {
                errMssages.Add("下記ファイルのデータ取込は完了しました。");
                for (int i = 0; i < files.Length; i++) 
                {
                    errMssages.Add("\n   "+files[i]);
                }
            }
            return errMssages;
        }

		/// <summary>
		/// TSR-コード-コードモデルファイルを読出します
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
        public TsrCodeModel LoadCodeModel(string path,List<String> errMsg)
        {
            TsrCodeModel mdl = new TsrCodeModel();
            // Account lookups through mitenix run inside the transaction opened below, which is
            // ended after the whole file has been read.
            StreamReader reader = new StreamReader(path, Encoding.GetEncoding("shift_jis"));
            AccountItemMitenix mitenix = (AccountItemMitenix)this.CreateMitenixInstance(typeof(AccountItemMitenix));
            this.BeginTransaction();
            // The first three lines are discarded as headers, so the fourth read is the first data
            // row; a file of three lines or fewer yields an empty model.
            string line = reader.ReadLine();
            line = reader.ReadLine();
            line = reader.ReadLine();
            line = reader.ReadLine();
            while (line != null)
            {
                // Rows with a blank column 0 are skipped. Other rows need at least four fields,
                // and rows whose heading is found need at least seven: 0 heading, 1 label, 2 and 3
                // source parts, 4 unit list, 5 UsingTd, 6 multiple.
                string[] cols = line.Split(',');
                //DashBoard&Pivot取込情報。
                string tsrHead = cols[0].Trim();
                if (tsrHead.Length > 0)
                {
                    // The source key is column 3, with "/" and the untrimmed column 2 appended
                    // when column 2 is not blank; for example "BS" and "12" give "BS/12".
                    string sources = cols[3].Trim();
                    if (cols[2].Trim().Length > 0)
                    {
                        sources = sources + "/" + cols[2];
                    }

                    string hdsCd = "";
                    // hdsCd receives the master code for the heading, and a false result means the
                    // heading is not registered.
                    bool isExist = mitenix.GetItemDebitCreditCode(tsrHead, out hdsCd);
                    if (isExist)
                    {
                        // Colons become commas, so "a:b" turns into "a,b".
                        string newUomFDS = cols[4].Replace(":",",");
                        int multiple = 0;
                        // An unparseable or negative multiple ends up as 0.
                        int.TryParse(cols[6], out multiple);
                        if (multiple < 0)
                        {
                            multiple = 0;
                        }
                        FqCodeConvertInfo cvtInfo = new FqCodeConvertInfo(sources, tsrHead, hdsCd, newUomFDS, multiple);
                        double usingTD = 0;
                        // UsingTd is set only when column 5 parses; otherwise the object keeps its
                        // own default.
                        bool ret = double.TryParse(cols[5], out usingTD);
                        if (ret)
                        {
                            cvtInfo.UsingTd = usingTD;
                        }
                        mdl.AddCode(cvtInfo);
                    }
                    else
                    {
                        // The header line is added once, before the first unknown heading. Reading
                        // continues afterwards, so every unknown heading is listed as
                        // "heading:label".
                        if (errMsg.Count == 0)
                        {
                            errMsg.Add("下記の勘定科目はマスタに登録されていないため、変換処理は実行できません。\n");
                        }
                        errMsg.Add("    " + tsrHead +":"+ cols[1]+"\n" );
                     }
                 }                    
                    
               line = reader.ReadLine();
            }
            // The model is returned even when errors were recorded; the caller decides from errMsg
            // whether to go on.
            this.EndTransaction();
            reader.Close();
            return mdl;
        }

		/// <summary>
		/// エクセルデータ取込します
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="mdl"></param>
		/// <param name="bClearExistData"></param>
		/// <param name="projType"></param>
		/// <returns></returns>
        private List<string> ImportFile(string filePath, TsrCodeModel mdl, bool bClearExistData,string projType)
        {
           

            EpExcelApp allData = new EpExcelApp(filePath);
            FqImportData impData = new FqImportData(mdl);
            List<string> retMsg = new List<string>();
            EppXlsWorkSheet sheet = null;
			
            // The worksheet is looked up with projType, so the sheet must be reachable under the
            // "CIQ Auto" or "Manual" value passed in.
            sheet= allData.GetSheet(projType);
            impData.CompanyName = (string)sheet.GetCellValue(3, 3);
            


            string strUnit = "";
            string strAmtUnit = "";
            // The unit text comes from cell (6,4) for CIQ Auto and from (6,3) for Manual; the
            // amount unit always comes from (4,8).
            object objValue = sheet.GetCellValue(6, 4);
            if (projType.Equals(TSR_DATA_TYPE_MANUAL))
            {
                objValue = sheet.GetCellValue(6, 3);
            }
            if (objValue != null)
            {
                strUnit = objValue.ToString();
            }
            objValue = sheet.GetCellValue(4, 8);
            if (objValue != null)
            {
                strAmtUnit = objValue.ToString();
            }
            // Parentheses are stripped, so "(Millions)" becomes "Millions" before it goes to
            // MathUtil.GetAmtUnit. UnitName keeps both texts joined by a space.
            strUnit = strUnit.Replace("(", "");
            strUnit = strUnit.Replace(")", "");
            strUnit = strUnit.Trim();
            impData.UnitName = strUnit + " " + strAmtUnit;
            impData.UnitValue = MathUtil.GetAmtUnit(strUnit);

            // This transaction covers project creation, the deletions and the registration, and is
            // finished by the end-or-rollback step at the bottom.
            this.BeginTransaction();
            int maxCol = sheet.MaxColumnNo;
            // Period columns start at column 5 and repeat every 3 columns (5, 8, 11, …) while
            // below MaxColumnNo. Only columns whose row-5 header is "FISCAL YEAR END" are
            // imported.
            int thisColIdx = 5;
            Dictionary<string, string> codeMap = mdl.GetCodeConvertMap();
            // pi is the index of the period being filled, and it advances only when a column
            // yields at least one row value.
            int pi = 0;
            // Holds this column's code-190 value, which is later written into the previous period
            // as opening retained earnings.
            String retainProfitRetention = "0";
			// Receives the key mapped to code 277 while codeMap is scanned.
			string pID277 = "";
            while (thisColIdx < maxCol)
            {
                objValue = sheet.GetCellValue(5, thisColIdx);
                string columnName = "";
                if (objValue != null)
                {
                    columnName = objValue.ToString();
                }

                bool bSetData = false;
                bool bSetRetained = false;
                if (columnName.Trim().Equals("FISCAL YEAR END"))
                {
					// On Manual sheets the fiscal-year-end date sits one column to the right of
					// the header.
					int impColIdx = thisColIdx;
					if (projType.Equals(TSR_DATA_TYPE_MANUAL))
					{
						impColIdx =impColIdx + 1;
					}
					// Row 7 must hold an Excel serial date boxed as a double. FromOADate converts
					// it, so 45016 becomes 2023/03/31.
					Double sheetValue = (Double)sheet.GetCellValue(7, impColIdx);
                                       
                    DateTime imp5Code277 = DateTime.FromOADate(sheetValue);
                    // The date is cut at the last "/", so "2023/03/31" becomes "2023/03", and
                    // stored under "ACC" as the period's fiscal term.
                    string toYm = imp5Code277.ToString("yyyy/MM/dd");
                    int wkIdx = toYm.LastIndexOf("/");
                    toYm = toYm.Substring(0, wkIdx);
                    bool wkVal = false;
                    impData.ImportData(pi, "ACC", "決算期", toYm, impData.UnitValue, out wkVal);
                    
                    
                  
                    foreach (KeyValuePair<string, string> pair in codeMap)
                    {
                        string key = pair.Key;
                        string value = pair.Value;
                        // pos marks the last "/" in the key, and the text after it is parsed as a
                        // sheet row number.
                        int pos = key.LastIndexOf("/");
                        int row = 0;
                        // Code 185 is not read from one row; the equity figure is computed from
                        // fixed rows of this column.
                        if (value.Equals("185"))
                        {
                            
                            double equityD = 0;
                            // CIQ Auto computes row 45 − (row 46 + row 47), for example 1000 − (50
                            // + 20) = 930. Manual computes row 44 − row 45. Blank or non-numeric
                            // cells count as 0.
                            if (projType.Equals(TSR_DATA_TYPE_CIQ_AUTO))
                            {
                                double tiShr = 0;
                                double treShr = 0;
                                double jasShr = 0;
                                objValue = sheet.GetCellValue(45, thisColIdx);
                                if (objValue != null)
                                {
                                    double.TryParse(objValue.ToString(), out tiShr);
                                }
                                objValue = sheet.GetCellValue(46, thisColIdx);
                                if (objValue != null)
                                {
                                    double.TryParse(objValue.ToString(), out treShr);
                                }
                                objValue = sheet.GetCellValue(47, thisColIdx);
                                if (objValue != null)
                                {
                                    double.TryParse(objValue.ToString(), out jasShr);
                                }
                                equityD = tiShr - (treShr + jasShr);
                            }
                            else
                            {
                                double equityTotal = 0;
                                double equityTreShr = 0;
                                objValue = sheet.GetCellValue(44, thisColIdx);
                                if (objValue != null)
                                {
                                    double.TryParse(objValue.ToString(), out equityTotal);
                                }

                                objValue = sheet.GetCellValue(45, thisColIdx);
                                if (objValue != null)
                                {
                                    double.TryParse(objValue.ToString(), out equityTreShr);
                                }
                                equityD = equityTotal - equityTreShr;
                            }

                            
                            // This value does not set bSetData, so a column holding only code 185
                            // is still dropped.
                            impData.ImportData(pi, key, "資本金", equityD.ToString(), impData.UnitValue, out wkVal);
                        }
                        else if(value.Equals("277")){
                            // Code 277 only records its key here; its value is filled from the
                            // following period's code 190 below.
                            pID277 = key;
                                                        
                        }
                        else if (int.TryParse(key.Substring(pos + 1), out row))
                        {
                            objValue = sheet.GetCellValue(row, thisColIdx);
							if (objValue != null)
							{
								// The item name is taken from column 1 of the same row, and the
								// cast requires a text cell.
								string strItemName = (string)sheet.GetCellValue(row, 1);
								bool chkFlg = false;
								impData.ImportData(pi, key, strItemName, objValue.ToString(), impData.UnitValue, out chkFlg);
								bSetData = true;
								if (value.Equals("190"))
								{
									retainProfitRetention = objValue.ToString();
									bSetRetained = true;
								}
							}
                        }
                    }
                    // From the second imported period on, this column's code-190 value is also
                    // written under pID277 into period pi-1.
                    if (pi > 0)
                    {
                        if (bSetRetained)
                        {
							bool chkFlg = false;
							impData.ImportData(pi-1, pID277, "期首利益剰余金", retainProfitRetention.ToString(), impData.UnitValue, out chkFlg);
                        }
                    }


                    // A column that imported no row value calls DeleteLastPi instead, and pi stays
                    // unchanged so the next column reuses the index.
                    if (bSetData)
                    {
                        pi++;
                    }
                    else
                    {
                        impData.DeleteLastPi();
                    }
                }
                thisColIdx+=3;
            }
         
            //データ削除処理
            ProjProcesser adj = (ProjProcesser)this.CreateMitenixInstance(typeof(ProjProcesser));
            
            string compName = impData.CompanyName;
            string compName2 = impData.CompanyName;
            impData.CompanyName = compName2;
            // An empty status string means the company has no project yet.
            String statusCode = adj.GetProjectStatus(compName);
            bool result = true;
            if (statusCode.Length == 0)
            {
				// プロジェクトが存在しない場合はプロジェクト作成
				PjInfo prjInfo = new PjInfo();
				prjInfo.ProjectName = compName;
				string newPath = ProjectPathUtil.GetIoPath(prjInfo.ProjectName);
				string excelName = ProjectPathUtil.GetInputFileName(prjInfo.ProjectName);
                // If the folder cannot be created, result becomes false, a message is added, and
                // the rollback at the end runs.
                result = ProjectPathUtil.CreateFolder(newPath);
                if (result)
                {
                    prjInfo.SheetsFilePath = newPath + System.IO.Path.DirectorySeparatorChar + excelName;
                    // The cast to int truncates, so 1000.0 becomes 1000.
                    prjInfo.UnitValue = (int)impData.UnitValue;
                    prjInfo.UnitName = impData.UnitName;
                    adj.CreateProject(prjInfo);
                    adj.SetProjectStatus(prjInfo.ProjectName, "inputed");
                    
                }
                else
                {
                    retMsg.Add("入力データファイル格納用フォルダ「"+ newPath +"」は作れません。");
                }              
            }

            // The steps run in order (drop unused items, merge items sharing an item code,
            // optionally delete existing data, register, recalculate retained earnings), and each
            // one runs only if the previous one succeeded.
            if (result)
            {
                //PI期間の絞込みと登録
                impData.DeleteUnusedItems();
				impData.MergeItemWithItemCode();

                BalanceShtImportMitenix balShtMitenix = (BalanceShtImportMitenix)this.CreateMitenixInstance(typeof(BalanceShtImportMitenix));
				// The deletion is limited by _importedProj, so each company/period key is cleared
				// at most once per instance.
				if (bClearExistData)
				{
					result = this.TryDeleteExistPiData(balShtMitenix,impData);
				}

				if (result)
				{
					int regType = 0;
					result = balShtMitenix.RegImportedData(impData, false, out regType);
				}

                if (result)
                {
                    //繰越利益剰余金を算定します。
                    TsrImportMitenix mitenix = (TsrImportMitenix)this.CreateMitenixInstance(typeof(TsrImportMitenix));
                    mitenix.CalRetainedEarningDesc(compName);
                }
            }
            
            
            
			// Success ends the transaction; failure rolls it back and adds a message naming the
			// file.
			if (result) {
				this.EndTransaction();
			}
			else {
				this.RollbackTranscation();
				retMsg.Add(filePath + "の取込は失敗しました。データのフォーマットを再確認してください。");
			}
			// The workbook is closed on both paths before returning.
			allData.Quit();
			return retMsg;
        }

		/// <summary>
		/// データを削除処理します。
		/// </summary>
		private bool TryDeleteExistPiData(BalanceShtImportMitenix mitenix,FqImportData impData)
		{

			int pdCnt = impData.GetPeriodCount();
			bool retStatus =true;
			// The loop stops at the first failed deletion and returns false.
			for (int i = 0; i < pdCnt && retStatus != false; i++)
			{
				ImportPiData pd = impData.GetImportPeriodData(i);
				// A company "X" with FromYm "2022/04" and ToYm "2023/03" gives the key
				// "X-2022/04-2023/03".
				string compPi = impData.CompanyName + "-" + pd.FromYm + "-" + pd.ToYm;
				if (!this._importedProj.ContainsKey(compPi))
				{
					// The key is recorded before the delete, so a failed delete is not retried for
					// that key by later files.
					this._importedProj[compPi] = "";
					retStatus = mitenix.DeleteUnusedItems(impData.CompanyName, pd);
				}
			}
			return retStatus;
		}

		/// <summary>
		/// LSBPFフレームワーク用関数
		/// </summary>
		/// <param name="o">引数</param>
		/// <param name="s">引数</param>
		/// <returns></returns>
        public override string Execute(object o, string s)
        {
            // Returns an empty string; imports go through Import instead.
            return "";
        }
    }
}
