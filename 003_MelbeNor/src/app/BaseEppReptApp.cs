/*
 * Base report logic that builds an Excel workbook from a template file in the project folder and
 * fills its sheets with period data. CreateReport gets the template name and opens the workbook
 * through OpenReportFile. The result is kept in _xlsApp for derived classes, and OpenReportFile
 * also records the file path. SetupReportInfo fills the period lists and input unit on ReportInfo
 * through ReptA2Mitenix, running each lookup in its own transaction. InitSheet11 writes period
 * headers and copies the first column's layout, PrtSheetRow fills a row by item ID, and
 * NormalizeSheetRowItemValue flips each value's sign by the row's debit/credit marker.
 */
namespace MelbeNor.app
{
    using SOLDEVIA.AppLogic;
    using SOLDEVIA.QUANOBEXException;
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using MelbeNor.beans;
    using MelbeNor.mitenix;
    using MelbeNor.constant;
    using MelbeNor.eppxls;
    using MelbeNor.utils;

    internal class BaseEppReptApp : BaseAppLogic
    {
        /// <summary>
        /// Empty until OpenReportFile succeeds, so CurrentReportFilePath returns "" before any
        /// report is opened.
        /// </summary>
        private string _currentReptPath = "";
        protected EpExcelApp _xlsApp;

        /// <summary>
        /// A null or empty template name leaves _xlsApp null rather than throwing, so derived
        /// classes must check for null before using it.
        /// </summary>
        public virtual void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress = null)
        {
            string str = CommonConst.getTemplateFileName();
            if ((str == null) || (str.Length == 0))
            {
                this._xlsApp = null;
            }
            else
            {
                this._xlsApp = this.OpenReportFile(reptInfo.ProjPath, reptInfo.ProjName, str, reptInfo.ReportFileName, reptInfo.ReportSheets, reptInfo.IsCreateNew);
            }
        }

        public override string Execute(object o, string s)
        {
            return "";
        }

        public string CurrentReportFilePath
        {
            get
            {
                return this._currentReptPath;
            }
        }

        /// <summary>
        /// Scans columns 1 to endCol-1 of the row and stops at the first cell whose trimmed text is
        /// "貸+" or "借+". The sign flips only when that marker opposes the item's code: DC-DEBIT
        /// with "貸+", or DC-CREDIT with "借+". For example, a DC-DEBIT item of 500 in a row with
        /// "貸+" in column 2 returns -500. With no marker, or with a matching one, the value is
        /// unchanged. A null item yields 0.
        /// </summary>
        protected double NormalizeSheetRowItemValue(Worksheet sht, int row, int endCol, ItemInfo item)
        {
            if (item == null)
            {
                return 0.0;
            }
            double num2 = item.ItemValue;
            for (int i = 1; i < endCol; i++)
            {
                object obj2 = sht.Cells[row, i].Value;
                if (obj2 != null)
                {
                    string text = obj2.ToString().Trim();
                    if (text.Equals("貸+") || text.Equals("借+"))
                    {
                        if ((!item.DebitCreditCd.Equals("DC-DEBIT") || !text.Equals("貸+")) && (!item.DebitCreditCd.Equals("DC-CREDIT") || !text.Equals("借+")))
                        {
                            break;
                        }
                        num2 *= -1.0;
                        break;
                    }
                }
            }
            return num2;
        }

        /// <summary>
        /// Reads item IDs from row pidRow, starting at startCol and moving right until a null or
        /// blank cell. For each ID it writes the looked-up, sign-normalized value into row prtRow
        /// of the same column. An ID that plData does not find gets 0.
        /// </summary>
        protected void PrtSheetRow(Worksheet sht, int pidRow, int startCol, int prtRow, string analyCd, PeriodsData plData)
        {
            int num = startCol;
            for (string str = sht.Cells[pidRow, num].value; (str != null) && (str.Trim().Length > 0); str = sht.Cells[pidRow, num].value)
            {
                ItemInfo itemInfoData = plData.Find(str, analyCd);
                sht.Cells[prtRow, num].value = this.NormalizeSheetRowItemValue(sht, prtRow, num, itemInfoData);
                num++;
            }
        }

        public void SetupReportInfo(ref ReportInfo reptInfo)
        {
            List<string> refValue = null;
            List<string> periodToList = null;
            this.GetPeriodInfo(reptInfo.ProjName, reptInfo.FromPeriod, reptInfo.ToPeriod, out refValue, out periodToList);
            reptInfo.FromPeriodList = refValue;
            reptInfo.ToPeriodList = periodToList;
            string inputUnitName = "円";
            long inputUnitValue = 1L;
            this.GetProjectInfo(reptInfo.ProjName, out inputUnitName, out inputUnitValue);
            reptInfo.InputUnitName = inputUnitName;
            reptInfo.InputUnitValue = inputUnitValue;
        }

        /// <summary>
        /// Needs startRow of at least 3, because the two header rows above it are written, and
        /// periodToList must hold at least as many entries as periodFromList. Each period i goes to
        /// column startCol+i, with "from～" in the first header row and "to" in the second.
        /// </summary>
        protected void InitSheet11(Worksheet sht, int startRow, int endRow, int startCol, List<string> periodFromList, List<string> periodToList)
        {
            Range targetRange = sht.Range[sht.Cells[startRow, startCol], sht.Cells[endRow, startCol]];
            int prmCol = startCol;
            for (int i = 0; i < periodFromList.Count; i++)
            {
                sht.Cells[startRow - 2, prmCol].value = periodFromList[i] + "～";
                sht.Cells[startRow - 1, prmCol].value = periodToList[i];
                if (i > 0)
                {
                    // Range.Copy takes a destination, so the first period column's rows are copied
                    // into this column, making every later period column start with the same cells
                    // and formatting.
                    Range sourceRange = sht.Range[sht.Cells[startRow, prmCol], sht.Cells[endRow, prmCol]];
                    targetRange.Copy(sourceRange);
                }
                prmCol++;
            }
        }

        /// <summary>
        /// Each lookup creates its own ReptA2Mitenix instance and wraps the call between
        /// BeginTransaction and EndTransaction.
        /// </summary>
        protected void GetPeriodInfo(string pjName, string periodFrm, string periodTo, out List<string> periodFrmList, out List<string> periodToList)
        {
            ReptA2Mitenix mitenix = (ReptA2Mitenix) base.CreateMitenixInstance(typeof(ReptA2Mitenix));
            base.BeginTransaction();
            mitenix.GetPeriodInfo(pjName, periodFrm, periodTo, out periodFrmList, out periodToList);
            base.EndTransaction();
        }

        protected void GetProjectInfo(string pjName, out string inputUnitName, out long inputUnitValue)
        {
            ReptA2Mitenix mitenix = (ReptA2Mitenix) base.CreateMitenixInstance(typeof(ReptA2Mitenix));
            base.BeginTransaction();
            mitenix.GetProjectInfo(pjName, out inputUnitName, out inputUnitValue);
            base.EndTransaction();
        }

        /// <summary>
        /// Builds the path with the project name always prefixed, unlike OpenReportFile. For
        /// example, ProjPath "C:\rep", ProjName "P1" and ReportFileName "a.xlsx" give
        /// "C:\rep\P1_a.xlsx" on Windows. An empty ProjPath becomes the current directory.
        /// </summary>
        public string GetReportFilePath(ReportInfo reptInfo)
        {
            string str = reptInfo.ProjPath.Trim();
            if (str.Length == 0)
            {
                str = "." + System.IO.Path.DirectorySeparatorChar;
            }
            else if (!str.Substring(str.Length - 1).Equals(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                str = str + System.IO.Path.DirectorySeparatorChar;
            }
            return (str + reptInfo.ProjName + "_" + reptInfo.ReportFileName);
        }

        public EpExcelApp OpenReportFile(string reptPath, string pjName, string tempFileName, string reportFileName, Dictionary<string, bool> reptSheets, bool isCreateNew)
        {
            string str = reptPath.Trim();
            if (str.Length == 0)
            {
                str = "." + System.IO.Path.DirectorySeparatorChar;
            }
            else if (!str.Substring(str.Length - 1).Equals(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                str = str + System.IO.Path.DirectorySeparatorChar;
            }
            string str2 = SOLDEVIA.Environment.EnvInfoManager.GetTemplatePath() + tempFileName;
            ProjectPathUtil.CreateFolder(str);
            string str3 = "";
            // A name that already starts with "P1_" is used as is only when reopening. With
            // isCreateNew, "P1_a.xlsx" becomes "P1_P1_a.xlsx".
            if ((reportFileName.IndexOf(pjName + "_") == 0) && !isCreateNew)
            {
                str3 = str + reportFileName;
            }
            else
            {
                str3 = str + pjName + "_" + reportFileName;
            }
            if (isCreateNew)
            {
                try
                {
                    // A failed delete is ignored here. If the old file is still there, File.Copy
                    // without overwrite then fails and raises ERR_032.
                    File.Delete(str3);
                }
                catch (Exception)
                {
                }
                try
                {
                    File.Copy(str2, str3);
                }
                catch (Exception exception)
                {
                    throw new AppLogicException("ERR_032", (string[]) null, (Hashtable) null, "OpenReportFile", exception);
                }
            }
            // The workbook is opened, saved and closed once, then opened again; the second
            // instance is the one returned and kept by callers.
            EpExcelApp app = new EpExcelApp(str3);
            app.GetSheetCount();
            app.Save();
            app.Quit();
            app = new EpExcelApp(str3);
            this._currentReptPath = str3;
            return app;
        }
    }
}
