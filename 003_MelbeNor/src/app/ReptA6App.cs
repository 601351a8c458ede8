/*
 * Builds the A6 and A1 report workbooks by calling other report classes in a fixed order.
 * ReptA6App optionally resets an existing workbook to its template rows and reads the amount unit
 * into the report info. It then trims the periods to the last two and has the A2, A3 and A4
 * helpers fill their sheets while raising progress. Finally it autofits every visible sheet, saves
 * and quits. ReptEppA1App does the same for A1: it fills the A1_1 sheet, saves and quits, and logs
 * any exception.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using SOLDEVIA.Util;
using MelbeNor.constant;
using MelbeNor.utils;
using MelbeNor.mitenix;
using MelbeNor.beans;
using MelbeNor.eppxls;
namespace MelbeNor.app
{
    class ReptA6App : BaseReptApp
    {
        /// <summary>
        /// The base setup runs with a null progress form, and the A6 work only runs when the report
        /// name is exactly "A6".
        /// </summary>
        public override void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            base.CreateReport(reptInfo, null);

            if ("A6".Equals(reptInfo.ReptName))
            {
                CreateA6Report(reptInfo, frmProgress);
            }
        }

        /// <summary>
        /// Strips generated rows back to the template by deleting the row at delAtRow for as long
        /// as its check column is non-blank. Each delete shifts the rows below up, so the same row
        /// index is tested again. The loop stops at the first null or whitespace-only cell.
        /// </summary>
        private void ResetSheetToTemplate(Excel.Worksheet sht, int delAtRow, int chkEmptyAtCol)
        {
            int intUsedCols = sht.UsedRange.Columns.Count;
            dynamic objValue;
            Excel.Range objRange;
            int intPrevRow;
            objValue = sht.Cells[delAtRow, chkEmptyAtCol].Value;
            // The null test must come first, because an empty cell gives null and calling ToString
            // on it would fail.
            while ( objValue != null && objValue.ToString().Trim().Length > 0)
            {
                objRange = sht.Range[sht.Cells[delAtRow, 1], sht.Cells[delAtRow, intUsedCols]];
                objRange.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                objValue = sht.Cells[delAtRow, chkEmptyAtCol].Value;
            }

            // Blanks three cells in the row above the deleted block, starting at the check column.
            // For example, (12, 3) clears C11, D11 and E11.
            intPrevRow = delAtRow - 1;
            sht.Cells[intPrevRow, chkEmptyAtCol].Value = "";
            sht.Cells[intPrevRow, chkEmptyAtCol+1].Value = "";
            sht.Cells[intPrevRow, chkEmptyAtCol+2].Value = "";
        }

        protected void CreateA6Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            string sUnit;
            int pos;
            double dblUnitAmt;
            Excel.Worksheet objSht;
            Excel.Worksheet objTmpSht;
            Excel.Workbook objWb;

            objWb = _xlsApp.GetActiveBook();

            // Only an existing workbook needs its earlier output removed and its unit re-read; a
            // new one starts from the template.
            if (!reptInfo.IsCreateNew)
            {
                //获取单位信息
                objSht = _xlsApp.GetSheet(SheetConst.SHEET_NAME_A3_2_1_NET_ASSERT_ANALYSIS);
                ResetSheetToTemplate(objSht, 12, 3);
                ResetSheetToTemplate(objSht, 31, 3);
                // The unit is the text after the full-width colon in C4. If there is no colon,
                // IndexOf returns -1 and Substring(0) keeps the whole text.
                sUnit = objSht.Cells[4, 3].Value;
                pos = sUnit.IndexOf("：");
                sUnit = sUnit.Substring(pos + 1);
                dblUnitAmt = MathUtil.GetAmtUnit(sUnit);
                reptInfo.UnitName = sUnit;
                // The unit amount is truncated to a whole number when stored as long.
                reptInfo.UnitValue = (long)dblUnitAmt;
                // Releasing the COM sheet reference keeps Excel from holding it open after Quit.
                if (Marshal.IsComObject(objSht)) Marshal.ReleaseComObject(objSht);
                objSht = null;


                //处理 营运资本分析表
                objTmpSht = _xlsApp.GetSheet(SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY);
                ResetSheetToTemplate(objTmpSht, 16, 3);
                ResetSheetToTemplate(objTmpSht, 21, 3);
                if (Marshal.IsComObject(objTmpSht)) Marshal.ReleaseComObject(objTmpSht);
                objTmpSht = null;
            }


            ReptA2App objA2App = (ReptA2App)CreateApplogicInstance(typeof(ReptA2App));
            ReportInfo reptInfo1 = new ReportInfo();

            // The period changes below apply only to reptInfo1, which the A2 and A4 sheets use.
            reptInfo1.CloneFrom(reptInfo);
            // Every branch aims for exactly two periods. A single period is duplicated. Longer
            // lists keep only their last two entries: with 5 periods, indices 2, 1 and 0 are
            // removed, leaving the original 3 and 4. With 2 periods, the loop starts at -1 and
            // removes nothing.
            if (reptInfo1.FromPeriodList.Count == 1)
            {
                reptInfo1.FromPeriodList.Add(reptInfo1.FromPeriodList[reptInfo1.FromPeriodList.Count-1]);
                reptInfo1.ToPeriodList.Add(reptInfo1.ToPeriodList[reptInfo1.ToPeriodList.Count - 1]);

            }
            else
            {
                int from;
                from = reptInfo1.FromPeriodList.Count;
                // Removing from the highest index down keeps the lower indices valid as the lists
                // shrink.
                for (int i = from-3; i >=0; i--)
                {
                    reptInfo1.FromPeriodList.RemoveAt(i);
                    reptInfo1.ToPeriodList.RemoveAt(i);
                }
                // The range runs from the first kept from-period to the second kept to-period, so
                // it spans both periods.
                reptInfo1.FromPeriod = reptInfo1.FromPeriodList[0];
                reptInfo1.ToPeriod = reptInfo1.ToPeriodList[1];
            }

            objA2App.CreateA2_1Sheet(objWb, reptInfo1, false);
            frmProgress.SetProgress(15);
            objA2App.CreateA2_2Sheet(objWb, reptInfo1,"c", false);
            frmProgress.SetProgress(20);
            // Standard reports also fill the A3 net-asset sheets. They use a fresh copy of the
            // untrimmed report info, with the last to-period as sTransBarId.
            if (CommonConst.isStdReport())
            {
                frmProgress.SetProgress(25);
                ReptA3App objA3App = (ReptA3App)CreateApplogicInstance(typeof(ReptA3App));
                string sTransBarId;
                ReportInfo reptInfo2 = new ReportInfo();
                reptInfo2.CloneFrom(reptInfo);

                sTransBarId = reptInfo.ToPeriodList[reptInfo.ToPeriodList.Count - 1];
                objA3App.CreateA3_2_1Sheet(objWb, reptInfo2, sTransBarId);
                objA3App.CreateA3_2_2Sheet(objWb, reptInfo2, sTransBarId);
                frmProgress.SetProgress(30);
            }

            // The A4 helper type depends on the report kind, and both types are used through the
            // IfReptA4App interface for the shared A4_1_2 sheet.
            IfReptA4App objA4App = null;
            if (CommonConst.isStdReport())
            {
                objA4App = (ReptA4App)CreateApplogicInstance(typeof(ReptA4App));
            }
            else
            {
                objA4App = (ReptA4DevApp)CreateApplogicInstance(typeof(ReptA4DevApp));
            }
            objA4App.CreateA4_1_2Sheet(objWb, reptInfo1);
            frmProgress.SetProgress(40);
            if (CommonConst.isStdReport())
            {
                frmProgress.SetProgress(70);
                objA4App.CreateA4_2Sheet(objWb, reptInfo1, "a");
                frmProgress.SetProgress(100);
            }
            else
            {
                // Non-standard reports build A4_2_2, A4_2_1 and A4_3 in that order through a
                // separately created ReptA4DevApp.
                ReptA4DevApp objA4DevApp;
                objA4DevApp=(ReptA4DevApp)CreateApplogicInstance(typeof(ReptA4DevApp));
                objA4DevApp.CreateA4_2_2Sheet(objWb, reptInfo1);
                frmProgress.SetProgress(60);
                objA4DevApp.CreateA4_2_1Sheet(objWb, reptInfo1);
                frmProgress.SetProgress(80);
                objA4DevApp.CreateA4_3Sheet(objWb, reptInfo1,"a");
                frmProgress.SetProgress(100);
            }

            //最后：将所有可见表单根据页面规格自动调整。
            for (int i = 1; i <= objWb.Worksheets.Count; i++)
            {
                objTmpSht = objWb.Worksheets[i];             
                if (objTmpSht.Visible == Excel.XlSheetVisibility.xlSheetVisible)
                    ExcelUtil.AutoFitSheet(objTmpSht, 1, 1);
            }
            _xlsApp.Save();
            _xlsApp.Quit();

        }
    }
    class ReptEppA1App : BaseEppReptApp
    {
        public override void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            base.CreateReport(reptInfo, null);

            if ("A1".Equals(reptInfo.ReptName))
            {
                CreateA1Report(reptInfo, frmProgress);
            }
        }
        /// <summary>
        /// SetupReportInfo may replace reptInfo through ref before any sheet is built. If a sheet
        /// fails, only the message is logged and Excel quits without saving. MethodEnd is logged on
        /// both paths.
        /// </summary>
        protected void CreateA1Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            LogHelper.MethodBegin();
            SetupReportInfo(ref reptInfo);
           
            try
            {
               CreateA1_1Sheet(_xlsApp, reptInfo);
                // Progress steps straight through to 100 once the single A1_1 sheet is done.
                frmProgress.SetProgress(35);
                frmProgress.SetProgress(65);
                frmProgress.SetProgress(85);
                frmProgress.SetProgress(100);
                _xlsApp.Save();
                _xlsApp.Quit();
            }
            catch (Exception e)
            {
                LogHelper.Error(e.Message);
                _xlsApp.Quit();
            }
            LogHelper.MethodEnd();

        }

        /// <summary>
        /// Lays out the sheet and copies its columns before the transaction. Only the cell autofit
        /// runs between BeginTransaction and EndTransaction.
        /// </summary>
        public void CreateA1_1Sheet(EpExcelApp xlsApp, ReportInfo reptInfo)
        {
            ReptEppA1_1Sheet objSheet = new ReptEppA1_1Sheet(xlsApp, reptInfo);
            objSheet.InitSheetWithCopyCol();
            ReportA1_1Mitenix tasks = (ReportA1_1Mitenix)CreateMitenixInstance(typeof(ReportA1_1Mitenix));
            BeginTransaction();
            objSheet.AutoFixCell();
            EndTransaction();

        }
        /// <summary>
        /// Takes an Interop workbook rather than the EPP application, and lets the A1_2 task object
        /// fill the sheet inside the transaction before autofitting.
        /// </summary>
        public void CreateA1_2Sheet(Excel.Workbook wb, ReportInfo reptInfo)
        {
            ReptA1_2Sheet objSheet = new ReptA1_2Sheet(wb, reptInfo);
            objSheet.InitSheetWithCopyCol();
            ReportA1_2Mitenix tasks = (ReportA1_2Mitenix)CreateMitenixInstance(typeof(ReportA1_2Mitenix));
            BeginTransaction();
            tasks.CreateReportSheet(objSheet, reptInfo);
            objSheet.AutoFixCell();
            EndTransaction();

        }
        public void CreateA1_4Sheet(Excel.Workbook wb, ReportInfo reptInfo)
        {
            ReptA1_4Sheet objSheet = new ReptA1_4Sheet(wb, reptInfo);
            objSheet.InitSheetWithCopyCol();
            BeginTransaction();
            // Here the task object is created after BeginTransaction, unlike in CreateA1_2Sheet.
            // The fill and autofit follow inside the transaction.
            ReportA1_4Mitenix tasks = (ReportA1_4Mitenix)CreateMitenixInstance(typeof(ReportA1_4Mitenix));
            tasks.CreateReportSheet(objSheet, reptInfo);
            objSheet.AutoFixCell();
            EndTransaction();

        }
        public void CreateA1_5Sheet(Excel.Workbook wb, ReportInfo reptInfo)
        {
            ReptA1_5Sheet objSheet = new ReptA1_5Sheet(wb, reptInfo);
            objSheet.InitSheetWithCopyCol();
            BeginTransaction();
            // Same order as CreateA1_4Sheet, but for the A1_5 sheet and task types.
            ReportA1_5Mitenix tasks = (ReportA1_5Mitenix)CreateMitenixInstance(typeof(ReportA1_5Mitenix));
            tasks.CreateReportSheet(objSheet, reptInfo);
            objSheet.AutoFixCell();
            EndTransaction();

        }


    }
}
