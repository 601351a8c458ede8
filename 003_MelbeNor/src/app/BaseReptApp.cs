/*
 * Builds Excel reports from a template workbook. CreateReport asks OpenReportFile to copy the
 * template into the project folder, open it through ExcelApp and prune its sheets, then keeps the
 * opened workbook in _xlsApp and the file path in _currentReptPath. SetupReportInfo fills
 * ReportInfo with period lists and the input unit, using two lookups that each run in their own
 * transaction. InitSheet11 lays out one column per period, and PrtSheetRow fills a row with item
 * values whose signs are set by NormalizeSheetRowItemValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SOLDEVIA;
using SOLDEVIA.AppLogic;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Environment;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

using MelbeNor;
using MelbeNor.constant;
using MelbeNor.beans;
using MelbeNor.mitenix;
using MelbeNor.utils;

namespace MelbeNor.app
{
    //BaseReptApp
    class BaseReptApp : BaseAppLogic 
    {
        /// <summary>
        /// Stays empty until OpenReportFile succeeds, then holds the full path it opened;
        /// CurrentReportFilePath reads it.
        /// </summary>
        private string _currentReptPath = "";

        /// <summary>
        /// Set by CreateReport, and left null when no template name is configured.
        /// </summary>
        protected ExcelApp _xlsApp = null;

        //Tempレポート出力の基本処理
        public virtual void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress = null)
        {
            //Exel Templateファイル名
            String exeltemplatefileName = CommonConst.getTemplateFileName();
            // With no template name, nothing is opened, so callers must check _xlsApp for null.
            if (exeltemplatefileName == null || exeltemplatefileName.Length <= 0)
            {
                _xlsApp = null;
                return;
            }
            _xlsApp = OpenReportFile(reptInfo.ProjPath, reptInfo.ProjName, exeltemplatefileName, reptInfo.ReportFileName, reptInfo.ReportSheets, reptInfo.IsCreateNew);
        }

        public override string Execute(object o, string s)
        {
            return "";
        }

        public string CurrentReportFilePath
        {
            get { return _currentReptPath; }
        }

        //続きのアイテム数分のRowを正規化する
        protected double NormalizeSheetRowItemValue(Excel.Worksheet sht, int row, int endCol, ItemInfo item)
        {
            if (item == null)
            {
                return 0;
            }
            double v = item.ItemValue;
            // Only columns 1 to endCol-1 of the row are scanned, and the first "貸+" or "借+" cell
            // stops the scan. For example, a DC-DEBIT item worth 100 with "貸+" in column 2 returns
            // -100, and with no marker it returns 100.
            for (int i = 1; i < endCol; i++)
            {
                object cc = sht.Cells[row, i].Value;
                if (cc != null)
                {
                    String cv = cc.ToString().Trim();
                    if (cv.Equals("貸+") || cv.Equals("借+"))
                    {
                        if (item.DebitCreditCd.Equals("DC-DEBIT") && cv.Equals("貸+")
                            || item.DebitCreditCd.Equals("DC-CREDIT") && cv.Equals("借+"))
                        {
                            v = v * -1;
                        }

                        break;
                    }
                }
            }
            return v;
        }

        //Sheet上でitemIdを書き込む
        protected void PrtSheetRow(Excel.Worksheet sht, int pidRow, int startCol, int prtRow, string analyCd, PeriodsData plData)
        {
            int prtCol = startCol;
            String pid = sht.Cells[pidRow, prtCol].value;
            // Stops at the first blank item-id cell in the header row pidRow.
            while (pid != null && pid.Trim().Length > 0)
            {
                ItemInfo item = plData.Find(pid, analyCd);
                // When Find returns null, 0 is written. prtCol is passed as endCol, so only marker
                // cells to the left of the target cell decide the sign.
                sht.Cells[prtRow, prtCol].value = NormalizeSheetRowItemValue(sht, prtRow, prtCol, item);
                prtCol++;
                pid = sht.Cells[pidRow, prtCol].value;
            }
        }

        //報告書を生成開始時、必要な情報をSetUpする
        public void SetupReportInfo(ref ReportInfo reptInfo)
        {
            List<string> anmrTo = null;
            List<string> anmrFrom = null;

            this.GetPeriodInfo(reptInfo.ProjName, reptInfo.FromPeriod, reptInfo.ToPeriod, out anmrFrom, out anmrTo);
            reptInfo.FromPeriodList = anmrFrom;
            reptInfo.ToPeriodList = anmrTo;

            // These defaults are overwritten, because GetProjectInfo assigns both out parameters.
            String unitNm = "円";
            long unitVal = 1;
            this.GetProjectInfo(reptInfo.ProjName, out unitNm, out unitVal);
            reptInfo.InputUnitName = unitNm;
            reptInfo.InputUnitValue = unitVal;
        }

        //期間ごとの見出しと列を設定する
        protected void InitSheet11(Excel.Worksheet sht, int startRow, int endRow, int startCol, 
                                                                                                    List<string> periodFromList, List<string> periodToList)
        {
            // The first period's column, from startRow to endRow, is the source whose contents are
            // copied to every later period column.
            Excel.Range rng1 = sht.Range[sht.Cells[startRow, startCol], sht.Cells[endRow, startCol]];
            int intIndex = startCol;
            for (int i = 0; i < periodFromList.Count; i++)
            {
                // The headings go two rows and one row above startRow, and periodToList needs at
                // least as many entries as periodFromList.
                sht.Cells[startRow - 2, intIndex].value = periodFromList[i] + "～";
                sht.Cells[startRow - 1, intIndex].value = periodToList[i];

                // The first column is the copy source, so it is not copied onto itself.
                if (i > 0)
                {
                    Excel.Range rng2 = sht.Range[sht.Cells[startRow, intIndex], sht.Cells[endRow, intIndex]];
                    rng1.Copy(rng2);
                }
                intIndex++;
            }
        }

        //期間情報を取得する
        protected void GetPeriodInfo(string pjName, string periodFrm, string periodTo, 
                                                                                                    out List<string> periodFrmList, out List<string> periodToList)
        {
            //期間情報
            ReptA2Mitenix mitenix = (ReptA2Mitenix)this.CreateMitenixInstance(typeof(ReptA2Mitenix));

            // The period query runs inside its own begin/end transaction pair.
            this.BeginTransaction();
            mitenix.GetPeriodInfo(pjName, periodFrm, periodTo, out periodFrmList, out periodToList);
            this.EndTransaction();
        }

        //プロジェクト情報を取得する
        protected void GetProjectInfo(string pjName, out string inputUnitName, out long inputUnitValue)
        {
            //プロジェクト情報
            ReptA2Mitenix mitenix = (ReptA2Mitenix)this.CreateMitenixInstance(typeof(ReptA2Mitenix));

            this.BeginTransaction();
            mitenix.GetProjectInfo(pjName, out inputUnitName, out inputUnitValue);
            this.EndTransaction();
        }

        //Reportファイル名
        public string GetReportFilePath(ReportInfo reptInfo)
        { 
            // An empty path becomes the current directory, and a trailing separator is added if
            // missing. For example, "C:\proj" with project "A" and file "R.xlsx" gives
            // "C:\proj\A_R.xlsx".
            string proj_Path = reptInfo.ProjPath.Trim();
            if (proj_Path.Length == 0)
            { 
                proj_Path = "." + System.IO.Path.DirectorySeparatorChar;
            }
            else if (!proj_Path.Substring(proj_Path.Length - 1).Equals(System.IO.Path.DirectorySeparatorChar.ToString()))
            { 
                proj_Path = proj_Path + System.IO.Path.DirectorySeparatorChar; 
            }

            string pathRpt = proj_Path + reptInfo.ProjName + "_" + reptInfo.ReportFileName;
            return pathRpt;
        }

        //Reportファイルを開く
        public ExcelApp OpenReportFile(string reptPath, string pjName, string tempFileName, string reportFileName, Dictionary<string, bool> reptSheets, bool isCreateNew)
        {
            string proj_Path = reptPath.Trim();
            if (proj_Path.Length == 0)
            {
                proj_Path = "." + System.IO.Path.DirectorySeparatorChar;
            }
            else if (!proj_Path.Substring(proj_Path.Length - 1).Equals(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                proj_Path = proj_Path + System.IO.Path.DirectorySeparatorChar;
            }

            string pathTemp = EnvInfoManager.GetTemplatePath() + tempFileName;

            ProjectPathUtil.CreateFolder(proj_Path);
            string pathRpt = "";
            // When an existing report is reopened and its name already starts with the project
            // prefix, the prefix is not doubled. When creating a new report, the prefix is always
            // prepended, so "A_R.xlsx" becomes "A_A_R.xlsx".
            if (reportFileName.IndexOf(pjName + "_") == 0 && isCreateNew == false)
            {
                pathRpt = proj_Path + reportFileName;
            }
            else
            {
                pathRpt = proj_Path + pjName + "_" + reportFileName;
            }
            if (isCreateNew)
            {
                try
                {
                    // Delete errors are ignored so that a missing file does not stop the copy. A
                    // failure to copy the template is raised as ERR_032.
                    File.Delete(pathRpt);
                }
                catch (Exception) { }

                try
                {
                    File.Copy(pathTemp, pathRpt);
                }
                catch (Exception ex)
                {
                    throw new AppLogicException("ERR_032", null, null, "OpenReportFile", ex);
                }
            }

            ExcelApp xlsApp = new ExcelApp(pathRpt, false);
            Excel.Workbook xlsBook = xlsApp.GetActiveBook();

            //エクセルはイベントを一時中止する
            xlsBook.Application.DisplayAlerts = false;
            xlsBook.Application.EnableEvents = false;

            //Sheetネームが残す対象に含めるかどうか
            for (int i = xlsBook.Worksheets.Count; i > 0 && isCreateNew != false; i--)
            {
                Excel.Worksheet sht = (Excel.Worksheet)xlsBook.Worksheets[i];
                if (reptSheets.ContainsKey(sht.Name))
                {
                    if (!reptSheets[sht.Name])
                    {
                        sht.Visible = Excel.XlSheetVisibility.xlSheetHidden;
                    }
                }
                else
                {
                    sht.Delete();
                }
            }
            // The first remaining sheet is activated so the saved workbook opens on it.
            xlsBook.Worksheets[1].Activate();

            //エクセルはイベントを再開する
            xlsBook.Application.DisplayAlerts = true;
            xlsBook.Application.EnableEvents = true;

            // Saving keeps the pruned sheet layout in the file before the ExcelApp is handed back.
            xlsBook.Save();

            _currentReptPath = pathRpt;

            return (xlsApp);
        }
    }
}
