/*
 * Builds the A3 Excel reports from a ReportInfo and reports progress through an
 * InProcProgressUtil. CreateReport does nothing unless CommonConst.isStdReport() holds. It then
 * runs the base setup and dispatches on ReptName to the A3_1 or A3_2 builder; any other name
 * returns after the base setup. Each builder takes the active workbook from _xlsApp, fills its
 * sheets through the sheet classes and the ReptA3Mitenix data class, and ends by saving and
 * quitting Excel. The A3_2 sheet builders overwrite reptInfo's period lists with lists derived
 * from one period, so the shared ReportInfo changes between calls.
 */
using System;
using System.Collections.Generic;
using MelbeNor.beans;
using MelbeNor.mitenix;
using MelbeNor.constant;
using SOLDEVIA.AppLogic;
using Microsoft.Office.Interop.Excel;
using MelbeNor.utils;
using System.Windows.Forms;

namespace MelbeNor.app
{
    class ReptA3App : BaseReptApp
    {
        /// <summary>
        /// 帳票作成を行う。<br/>
        /// </summary>
        /// <param name="reptInfo">帳票生成情報クラス</param>
        public override void CreateReport(ReportInfo reptInfo,InProcProgressUtil frmProgress)
        {
            if (!CommonConst.isStdReport())
            {
                return;
            }
            // The base setup receives no progress object; frmProgress is passed on only to the
            // specific builder.
            base.CreateReport(reptInfo, null);
            if (reptInfo.ReptName == "A3_2")
            {
                this.CreateA3_2Report(reptInfo,frmProgress);
                return;
            }

            if (reptInfo.ReptName == "A3_1")
            {
                this.CreateA3_1Report(reptInfo,frmProgress);
                return;
            }
        }

        /// <summary>
        /// Runs ReptA2App's A2_1 sheet builder on the same workbook before adding the A3_1_1 sheet,
        /// and moves progress to 10, 60 and 100. frmProgress is dereferenced here, so it must not
        /// be null.
        /// </summary>
        public void CreateA3_1Report(ReportInfo reptInfo,InProcProgressUtil frmProgress)
        {

            Workbook wb = this._xlsApp.GetActiveBook();
            frmProgress.SetProgress(10);
            SetupReportInfo(ref reptInfo);
            ReptA2App reptA2 = (ReptA2App)base.CreateApplogicInstance(typeof(ReptA2App));
            reptA2.CreateA2_1Sheet(wb, reptInfo, true);
            frmProgress.SetProgress(60);
            this.CreateA3_1_1Sheet(wb, reptInfo);
            frmProgress.SetProgress(100);

            this._xlsApp.Save();
            this._xlsApp.Quit();

        }

        /// <summary>
        /// When SetupReportInfo leaves no target periods, an error message is shown and the
        /// workbook is still saved and Excel closed. Otherwise both A3_2 sheets are built for
        /// FromPeriod alone.
        /// </summary>
        public void CreateA3_2Report(ReportInfo reptInfo ,InProcProgressUtil frmProgress)
        {
            Workbook wb = this._xlsApp.GetActiveBook();

            SetupReportInfo(ref reptInfo);
            List<string> toPerios = reptInfo.ToPeriodList;
            if (toPerios.Count == 0)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_005, "エラー", null);
                this._xlsApp.Save();
                this._xlsApp.Quit();
                return;
            }
            this.CreateA3_2_1Sheet(wb, reptInfo, reptInfo.FromPeriod);
            frmProgress.SetProgress(70);
            this.CreateA3_2_2Sheet(wb, reptInfo, reptInfo.FromPeriod);
            frmProgress.SetProgress(100);
            this._xlsApp.Save();
            this._xlsApp.Quit();
        }

        /// <summary>
        /// A3_1.5　連結貸借対照表原価明細 assetsデータを作成<br/>
        /// </summary>
        /// <param name="wb">Excelオブジェクト</param>
        /// <param name="reptInfo">帳票情報オブジェクト</param>
        public void CreateA3_1_1Sheet(Workbook wb, ReportInfo reptInfo)
        {
            #region 領域定義
            string pjName = reptInfo.ProjName;
            string beginPeriods = reptInfo.FromPeriod;
            string endPeriods = reptInfo.ToPeriod;
            #endregion

            ReptA3_1_1Sheet sht = new ReptA3_1_1Sheet(wb, reptInfo);
            sht.InitSheetWithCopyCol();

            ReptA3Mitenix mitenix = (ReptA3Mitenix)base.CreateMitenixInstance(typeof(ReptA3Mitenix));

            base.BeginTransaction();

            // Each distinct GROUP1 value fetches its data with one GetPlData call covering all of
            // its analysis codes, and that data is then printed once for each code.
            List<string> uniqGroups = sht.GetSheetAnalysisItemUniqueVarFixCdList("GROUP1");

            foreach (string oneGroup in uniqGroups)
            {
                List<string> analysisCds = sht.GetSheetAnalysisItemAnalysisCdListByVarFixCd(oneGroup
                    , "GROUP1");

                PeriodsData datas = mitenix.GetPlData(pjName, beginPeriods, endPeriods
                    , analysisCds, oneGroup, false);
                for (int i = 0; i < analysisCds.Count; i++)
                {
                    // Every call receives the same row value 9, together with the code, the group
                    // and the group's fetched data.
                    int sheetRow = 9;
                    sht.PrtSheetRow(sheetRow, analysisCds[i], oneGroup, datas);
                }
            }

            base.EndTransaction();
            
            //一期の場合
            if (reptInfo.ToPeriodList.Count == 1)
            {
                // When there is only one period, the column just after the sheet's start column is
                // removed.
                Worksheet uWs = sht.GetWorksheet();
                int delCol = sht.GetStartCol() + 1;
                ExcelUtil.DeleteClo(uWs, delCol);
            }

            sht.AutoFixCell();
            
        }

        /// <summary>
        /// A3_2　直近３年間の原価増減明細　統合原価区分集計データ作成　<br/>
        /// </summary>
        /// <param name="wb">Excelオブジェクト</param>
        /// <param name="reptInfo">帳票情報オブジェクト</param>
        /// <param name="period">対象一期</param>
        public void CreateA3_2_1Sheet(Workbook wb, ReportInfo reptInfo, string period)
        {
            #region 領域定義
            string pjName = reptInfo.ProjName;
            List<string> fromPeriodlist = null, toPeriodlist = null;
            // Both period lists are derived from the single period passed in and stored back on
            // reptInfo; toPeriodlist[0] is used later for the tax rate, so the list must not be
            // empty.
            GetPeriodInfo(reptInfo.ProjName, period, period,
                out fromPeriodlist, out toPeriodlist);
            reptInfo.FromPeriodList = fromPeriodlist;
            reptInfo.ToPeriodList = toPeriodlist;
            #endregion

            #region 帳票作成
            ReptA3_2_1Sheet sht = new ReptA3_2_1Sheet(wb, reptInfo);
           
            Worksheet workSheet = sht.GetWorksheet();

            if (reptInfo.IsCreateNew)
            {
                // 新規作成される場合
                sht.InitSheetWithCopyCol();
            }
            else
            {
                // 再作成される場合
                sht.InitForRenew();
                #region 2015/03/06 データ修正
                // Scans column 3 downward from the start row until it finds an empty cell, leaving
                // begRow on the last filled row. For example, a start row of 10 with rows 10
                // through 14 filled gives begRow 14. Columns 3 through 9 of those rows are
                // cleared. When four or more rows were filled, every row after the first is
                // deleted and the cells below shift up, so the sheet is rebuilt over one blank
                // row.
                int startCol = sht.getStartRow();
                int endRow=0, begRow =0;
                begRow = endRow = startCol;
                while (workSheet.Cells[endRow, 3].Value != null)
                {
                    begRow = endRow;
                    endRow++;
                }
                workSheet.Range[workSheet.Cells[startCol, 3], workSheet.Cells[begRow, 9]].Clear();
                // Clear for Delete
                if (begRow - startCol > 2)
                {
                    workSheet.Range[workSheet.Cells[startCol + 1, 3], workSheet.Cells[begRow, 9]].Delete(
                            XlDeleteShiftDirection.xlShiftUp);
                }
                #endregion
            }

            // データ取得
            ReptA3Mitenix mitenixC = (ReptA3Mitenix)base.CreateMitenixInstance(typeof(ReptA3Mitenix));

            base.BeginTransaction();

            // The modification data is read inside a transaction that closes before the sheet is
            // written.
            List<ItemInfo> lstData = mitenixC.GetModifyData(pjName, period);

            base.EndTransaction();

            sht.CreateSheet(lstData);

            ProjProcesser prjMitenix = (ProjProcesser)base.CreateMitenixInstance(typeof(ProjProcesser));
            double rate = 0;
            // The rate is looked up for the first period of the recomputed to-period list. It is
            // written to column 9 only when GetTaxRateRowNo finds its label; a result of 0 means
            // no label and nothing is written.
            prjMitenix.GetTaxRate(reptInfo.ProjName, toPeriodlist[0], out rate);
            int row = this.GetTaxRateRowNo(workSheet);
            if (row > 0)
            {
                workSheet.Cells[row, 9].Value = rate;
            }

            sht.AutoFixCell();
            
            #endregion
        }
        /// <summary>
        /// Searches column 9 from row 1 through the used row count for a cell whose text equals
        /// "実効税率" and returns the row just below it. The loop stops at the first match; for
        /// example, a label in row 20 returns 21, and 0 means no match.
        /// </summary>
        private int GetTaxRateRowNo(Worksheet sht)
        {
            int rowUsedCount = sht.UsedRange.Rows.Count;
            int col = 9;
            int index = 0;
            for (int i = 1; index == 0 && i <= rowUsedCount; i++)
            {
                object itemNo = sht.Cells[i, col].Value;
                if (itemNo != null)
                {
                    string useVar = itemNo.ToString();
                    if (useVar.ToString().Equals("実効税率"))
                    {
                        index = i+1;
                    }
                }
            }
            return index;
        }
        /// <summary>
        /// A3_2　3期間の原価増減明細　統合原価区分別増減明細データ作成<br/>
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="reptInfo"></param>
        public void CreateA3_2_2Sheet(Workbook wb, ReportInfo reptInfo,string period)
        {
            #region 領域定義
            string pjName = reptInfo.ProjName;
            List<string> fromPeriodlist = null, toPeriodlist = null;
            GetPeriodInfo(reptInfo.ProjName, period,period,
                out fromPeriodlist, out toPeriodlist);
            reptInfo.FromPeriodList = fromPeriodlist;
            reptInfo.ToPeriodList = toPeriodlist;
            #endregion

            ReptA3_2_2Sheet sht = new ReptA3_2_2Sheet(wb, reptInfo);

            if (reptInfo.IsCreateNew)
            {
                // 新規作成された場合
                sht.InitSheetWithCopyCol();
            }
            else
            {
                // 再作成された場合
                sht.InitForRenew();
            }

            ReptA3Mitenix mitenixC = (ReptA3Mitenix)base.CreateMitenixInstance(typeof(ReptA3Mitenix));

            // The analysis codes are taken from the sheet's GROUP1 items before the transaction
            // opens. The same list is passed to both the data query and CreateSheet, and the query
            // returns a dictionary keyed by string.
            List<string> lstAnaCds = sht.GetSheetAnalysisItemAnalysisCdList("GROUP1");

            base.BeginTransaction();
            
            Dictionary<String, ItemInfo> valueInfo = mitenixC.GetReptA3_2_2Data(pjName, period, lstAnaCds);

            base.EndTransaction();

            sht.CreateSheet(lstAnaCds, valueInfo);

            sht.AutoFixCell();
        }
    }
}
