#region Description
/**
 * @file ReptA5App.cs
 * @brief レポートA5処理の業務ロジック。
 */
#endregion
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using EXCEL = Microsoft.Office.Interop.Excel;
using MelbeNor.mitenix;

using MelbeNor.constant;
using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.eppxls;


namespace MelbeNor.app
{
    class ReptA5App : BaseReptApp
    {
        #region method
        /**
         * @brief 帳票作成
         * @param Object reptInfo 帳票情報
         * @param InProcProgressUtil frmProgress 進捗情報
         * @return 
         */ 
        override public void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            // The base setup runs with no progress object. Only the A5 report continues into the
            // sheet-building logic.
            base.CreateReport(reptInfo, null);

            if (reptInfo.ReptName == "A5")
            {
                CreateA5Report(reptInfo, frmProgress);
            }        
        
        }

        /**
         * @brief デフォルトパラメータの作成
         * @return 
         */
        public void CreateMcDefaultParam(string pjName, string simName, InProcProgressUtil progress)
        {
            //PJ情報から
            BeginTransaction();

            // The project lookup runs in its own short transaction, which is closed before any
            // workbook work starts.
            ProjProcesser pjbns = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            PjInfo pjInfo = pjbns.GetProjectInfo(pjName);

            EndTransaction();

            ReportInfo reptInfo = new ReportInfo();
            reptInfo.ReptName = "A5";
            reptInfo.ProjName = pjInfo.ProjectName;
            // A fresh workbook is created under the temp directory, using the project's period
            // range and units.
            reptInfo.ProjPath = Path.GetTempPath();
            reptInfo.FromPeriod = pjInfo.FromPeriod;
            reptInfo.ToPeriod = pjInfo.ToPeriod;
            reptInfo.UnitValue = pjInfo.UnitValue;
            reptInfo.UnitName = pjInfo.UnitName;
            reptInfo.IsCreateNew = true;

            reptInfo.ReportFileName = constant.CommonConst.REPORT_FILE_A5;
            reptInfo.ReportSheets = constant.CommonConst.getSheetsA5();

            progress.SetMessage("会計の質パラメータ計算中");

            // The base class opens the workbook before the active book is fetched. SetupReportInfo
            // then completes reptInfo, which includes the period lists used below.
            base.CreateReport(reptInfo, null);

            EXCEL.Workbook wb = this._xlsApp.GetActiveBook();
            this.SetupReportInfo(ref reptInfo);

            progress.SetProgress(10);

            CreateA5Report(reptInfo, progress);       
        }

        /**
         * @brief A-5業務ロジック実行
         * @param reptInfo 帳票情報
         * @param frmProgress 進捗情報
         * @return 
         */
        protected void CreateA5Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            EXCEL.Workbook wb = this._xlsApp.GetActiveBook();

            //A-2-1 様式. 財務情報
            ReptA2App rept2App =
                (ReptA2App)this.CreateApplogicInstance(typeof(ReptA2App));
            rept2App.CreateA2_1Sheet(wb, reptInfo, false);

            frmProgress.SetProgress(15);

            // Only the development-report A-4 sheets receive this two-period ReportInfo. All other
            // sheets are built from reptInfo.
            ReportInfo reportA2Info = new ReportInfo();
            reportA2Info.CloneFrom(reptInfo);

            //期間を二年間に調整
            int fromCnt = reportA2Info.FromPeriodList.Count;
            // This keeps exactly two periods. A single period is duplicated so the lists have two
            // entries, and FromPeriod/ToPeriod are left unchanged in that case.
            if (fromCnt == 1)
            {
                reportA2Info.FromPeriodList.Add(reportA2Info.FromPeriodList[fromCnt - 1]);
                reportA2Info.ToPeriodList.Add(reportA2Info.ToPeriodList[fromCnt - 1]);
            }
            else 
            {
                // This removes every period except the last two. It deletes from index fromCnt - 3
                // down to 0, so the indices still to be removed do not shift. For example, with 5
                // periods it removes 2, 1, 0 and keeps the original entries 3 and 4. With 2
                // periods nothing is removed.
                for (int i = fromCnt - 3; i >= 0 ; i--)
                {
                    reportA2Info.FromPeriodList.RemoveAt(i);
                    reportA2Info.ToPeriodList.RemoveAt(i);
                }
                reportA2Info.FromPeriod = reportA2Info.FromPeriodList[0];
                reportA2Info.ToPeriod = reportA2Info.ToPeriodList[1];
            }

            //A-2-2 様式. 財務比率分析
            ReptA2_2Sheet sheet =  rept2App.CreateA2_2Sheet(wb, reptInfo, "c", false);

            frmProgress.SetProgress(25);

            // The standard report copies a range from the A-2-2 sheet for A5-2. The development
            // report builds A-2-2 a second time instead.
            if (CommonConst.isStdReport())
            {
                sheet.CopyRangeForA5_2();
            }
            else
            {
                rept2App.CreateA2_2Sheet(wb, reptInfo, "c", false);
            }

            //A-2-3 様式. 財務三表
            if (CommonConst.isStdReport())
            {
                rept2App.CreateA2_3Sheet(wb, reptInfo, false);
            }

            frmProgress.SetProgress(30);

            //A-2-5 様式. 財務指標分析
            rept2App.CreateA2_5Sheet(wb, reptInfo, false);

            frmProgress.SetProgress(35);

            if (!CommonConst.isStdReport())
            {
                //A-2 財務内容分析B
                rept2App.CreateA2DevSheet(wb, reptInfo);

                frmProgress.SetProgress(40);
            }

            if (CommonConst.isStdReport())
            {
                //
                ReptA3App rept3App =
                    (ReptA3App)this.CreateApplogicInstance(typeof(ReptA3App));

                //A - 3 - 1 様式
                rept3App.CreateA3_1_1Sheet(wb, reptInfo);

                frmProgress.SetProgress(45);

                ReportInfo reportA3Info = new ReportInfo();
                reportA3Info.CloneFrom(reptInfo);

                // The A-3-2 sheets are built for the last period's end date only.
                string lastToPeriod = reptInfo.ToPeriodList[reptInfo.ToPeriodList.Count - 1];
                //A - 3 - 2 様式
                rept3App.CreateA3_2_1Sheet(wb, reportA3Info, lastToPeriod);
                frmProgress.SetProgress(50);

                rept3App.CreateA3_2_2Sheet(wb, reportA3Info, lastToPeriod);
                frmProgress.SetProgress(55);

            }

            frmProgress.SetProgress(57);

            // The standard report builds the four A-4 sheets from the full period list. The
            // development report builds two A-4 sheets from the two-period copy.
            if (CommonConst.isStdReport())
            {
                ReptA4App rept4App =
                (ReptA4App)this.CreateApplogicInstance(typeof(ReptA4App));

                //A - 4-1-2 様式
                rept4App.CreateA4_1_2Sheet(wb, reptInfo);
                frmProgress.SetProgress(65);

                //A - 4-1-1 様式
                rept4App.CreateA4_1_1Sheet(wb, reptInfo);
                frmProgress.SetProgress(70);

                //A - 4-1-3 様式
                rept4App.CreateA4_1_3Sheet(wb, reptInfo);
                frmProgress.SetProgress(75);

                //A - 4 - 2 様式
                rept4App.CreateA4_2Sheet(wb, reptInfo, "c");
                frmProgress.SetProgress(80);
            }
            else
            {
                ReptA4DevApp rept4DevApp =
                (ReptA4DevApp)this.CreateApplogicInstance(typeof(ReptA4DevApp));

                rept4DevApp.CreateA4_1_2Sheet(wb, reportA2Info);
                frmProgress.SetProgress(65);

                rept4DevApp.CreateA4_2_2Sheet(wb, reportA2Info);
                frmProgress.SetProgress(75);

            }

            //A - 5 様式
            this.CreateA5_1Sheet(wb, reptInfo);

            // After A5-1, the development report adds A5-1-1 and the standard report adds A5-2.
            // Tax rates are written only in the standard path.
            if (!CommonConst.isStdReport())
            {
                frmProgress.SetProgress(90);
                //A - 5 - 1 様式
                this.CreateA5_1_1Sheet(wb, reptInfo);
            }
            else
            {
                frmProgress.SetProgress(90);
                this.CreateA5_2Sheet(wb, reptInfo);
            }


            frmProgress.SetProgress(100);

           // Column widths are fitted only after every sheet is filled, so the final contents are
           // measured.
           this.AutoFitA5Sheet(wb, reptInfo);
           //A - 5 使用値見積 シートの保存

           this._xlsApp.Save();
           this._xlsApp.Quit();

           // The file is saved and Excel is closed first, because SaveA5SheetToDB reopens the
           // saved file from the input path and reads the A5 estimate sheet from disk.
           SaveA5SheetToDB(reptInfo.ProjName, this._xlsApp.GetInputFilePath());
        }

        /**
        * @brief シートのDB保存処理
        * @param pjName PJ名
        * @param xlsPath TMPパス
        * @return 
        */
        private bool SaveA5SheetToDB(string pjName, string xlsPath)
        {
            SimMngMitenix mitenix = (SimMngMitenix)CreateMitenixInstance(typeof(SimMngMitenix));

            // Deleting the old sheet rows and inserting the new ones share one transaction. A
            // failed insert rolls back, so the previous contents are restored rather than lost.
            BeginTransaction();

            string sheetId = constant.SheetConst.SIM_NAME_A5_VALUE_EST;
            mitenix.DeleteSimSheets(pjName, sheetId);

            bool result = true;

            //EXCEL
            EpExcelApp excelApp = new EpExcelApp(xlsPath);
            SheetContent sheetContent = SheetAccesser.ReadCellsFromSheet(excelApp,
                                        constant.SheetConst.SIM_NAME_A5_VALUE_EST,
                                        EstTemplateSheetInfo.SHT_TYPE_ETC);


            result = mitenix.SaveSheetContents(constant.CommonConst.REG_MODE.INSERT, pjName, 
                                           sheetId, sheetContent,
                                           constant.SheetConst.SIM_NAME_A5_VALUE_EST,
                                           0);

            // The workbook reader is closed before the transaction is committed or rolled back, so
            // it is closed whatever the result.
            excelApp.Quit();

            if (result)
            {
                EndTransaction();
            }
            else
            {
                RollbackTranscation();
            }
            
            return result;
        }

        /**
         * @brief A5-2シート
         * @param wb Workbook
         * @param reptInfo 帳票情報
         * 
         * @return 
         */
        public void CreateA5_2Sheet(EXCEL.Workbook wb, ReportInfo reptInfo)
        {
            ReptA5_2Sheet a5_2Sheet = new ReptA5_2Sheet(wb, reptInfo);
            // The tax rates are written after the columns are copied, because SetTaxRate fills
            // period columns to the right of column 5.
            a5_2Sheet.InitSheetWithCopyCol();

            SetTaxRate(a5_2Sheet.GetWorksheet(), reptInfo);
        }

        private int GetTaxRateRow(EXCEL.Worksheet sht) {
            
            int rtnRow = 0;
            int rowCnt = sht.UsedRange.Rows.Count;

            // Scans column 5 from row 40 down, stopping at the first cell whose text is 実効税率. Rows
            // at or past UsedRange.Rows.Count are not checked, and 0 is returned when nothing
            // matches.
            for (int i = 40; i < rowCnt && rtnRow == 0; i++)
            {
                
                if (sht.Cells[i, 5].Value != null && sht.Cells[i, 5].Value.ToString().Equals("実効税率"))
                {
                    rtnRow = i;
                }
            }


            return rtnRow;
        }

        private void SetTaxRate(EXCEL.Worksheet sht, ReportInfo reptInfo)
        {
            // The value from GetTaxRateRow is a row index even though it is stored in setColNo.
            // setRowNo is the column, starting at 6.
            int setColNo = GetTaxRateRow(sht);
            int setRowNo = 6;

            List<string> fromCnt = reptInfo.FromPeriodList;
            List<string> toCnt = reptInfo.ToPeriodList;

            ProjProcesser pjbns = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            // There is one rate per period, looked up by that period's end date. The list needs at
            // least one period, because taxRate[0] and taxRate[Count - 1] are read below.
            double[] taxRate = new double[fromCnt.Count];

            for (int i = 0; i < fromCnt.Count; i++)
            {
                //法人実効税率の取得
                pjbns.GetTaxRate(reptInfo.ProjName, toCnt[i], out taxRate[i]);
            }

            // The columns hold every period's rate, then the first period's rate, then the last
            // period's rate, then every period again. With 3 periods, columns 6-8 hold periods
            // 1-3, column 9 period 1, column 10 period 3, and columns 11-13 periods 1-3.
            for (int i = 0; i < fromCnt.Count; i++)
            {
                sht.Cells[setColNo, setRowNo] = taxRate[i];
                setRowNo++;
            }

            sht.Cells[setColNo, setRowNo] = taxRate[0];
            setRowNo++;

            sht.Cells[setColNo, setRowNo] = taxRate[fromCnt.Count - 1];
            setRowNo++;

            for (int i = 0; i < fromCnt.Count; i++)
            {
                sht.Cells[setColNo, setRowNo] = taxRate[i];
                setRowNo++;
            }
        }

        /**
         * @brief A5-1シート
         * @param wb Workbook
         * @param reptInfo 帳票情報
         * 
         * @return 
         */
        public void CreateA5_1Sheet(EXCEL.Workbook wb, ReportInfo reptInfo)
        {
            ReptA5_1Sheet a5_1Sheet = new ReptA5_1Sheet(wb, reptInfo);

            // Tax rates go into A5-1 only for the standard report.
            if (CommonConst.isStdReport())
            {
                a5_1Sheet.InitSheetWithCopyColStd();

                SetTaxRate(a5_1Sheet.GetWorksheet(), reptInfo);
            }
            else
            {
                a5_1Sheet.InitSheetWithCopyColDev();
            }

        }

        /**
         * @brief A5-1-1シート
         * @param wb Workbook
         * @param reptInfo 帳票情報
         * 
         * @return 
         */
        public void CreateA5_1_1Sheet(EXCEL.Workbook wb, ReportInfo reptInfo)
        {
            ReptA5_1_1Sheet a5_1_1Sheet = new ReptA5_1_1Sheet(wb, reptInfo);
            a5_1_1Sheet.InitSheetWithCopyCol();
        }


        /**
        * @brief セルのオートフィット
        * @param wb Workbook
        * @param reptInfo 帳票情報
        * 
        * @return 
        */
        private void AutoFitA5Sheet(EXCEL.Workbook wb, ReportInfo reptInfo)
        {
            ReptA5_1Sheet sheet1 = new ReptA5_1Sheet(wb, reptInfo);
            sheet1.AutoFixCell();

            ReptA5_2Sheet sheet2 = new ReptA5_2Sheet(wb, reptInfo);
            sheet2.AutoFixCell();
        }

        #endregion

    }
}
