/*
 * Builds the A4 Excel reports and stores selected sheets from them in the database. CreateReport
 * checks the standard-report flag, lets the base class open the workbook, and then hands off by
 * report name to the A4_1 or A4_2 builder. Each builder fills its sheets, saves and closes Excel,
 * and passes the saved file to SaveA4SheetToDB. CreateMcDefaultParam runs both builds back to back
 * in the temp folder and deletes each file after storing it. The _xlsApp field holds the open
 * Excel instance, and sheet fillers read through mitenix objects between BeginTransaction and
 * EndTransaction.
 */
using System;
using System.Collections.Generic;
using MelbeNor.constant;
using MelbeNor.utils;
using MelbeNor.eppxls;
using MelbeNor.beans;
using MelbeNor.mitenix;
using Microsoft.Office.Interop.Excel;
using System.IO;

namespace MelbeNor.app
{
    class ReptA4App : BaseReptApp, IfReptA4App
    {
        /// <summary>
        /// Does nothing when CommonConst.isStdReport() is false. base.CreateReport gets null for
        /// progress, so only the A4 builders report progress. A ReptName other than "A4_1" or
        /// "A4_2" leaves the base step as the only work done.
        /// </summary>
        public override void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress) {

            if (!CommonConst.isStdReport())
            {
                return;
            }

            base.CreateReport(reptInfo,null);
           
            if (reptInfo.ReptName == "A4_2")
            {
                CreateA4_2Report(reptInfo, frmProgress);
            }
            else if (reptInfo.ReptName == "A4_1")
            {
                CreateA4_1Report(reptInfo, frmProgress);
            }
        }
        
        /// <summary>
        /// Runs two builds in sequence, each reopening Excel through base.CreateReport. The first
        /// is A4_1, limited to the A2_1 and A4_1_2 sheets. The second is A4_2, which reuses the
        /// same reptInfo with only the file name and sheet list swapped. Progress is reported as
        /// 20, 50, 70, 80 and 100.
        /// </summary>
        public void CreateMcDefaultParam(string pjName, string simName, InProcProgressUtil progress)
        {
            // The transaction only wraps the project lookup; it is closed before any workbook is
            // opened.
            base.BeginTransaction();
            var projMitenix = (ProjProcesser)base.CreateMitenixInstance(typeof(ProjProcesser));
            PjInfo pjData = projMitenix.GetProjectInfo(pjName);
            base.EndTransaction();
            ReportInfo reptInfo = new ReportInfo();
            reptInfo.ReptName = "A4_1"; 
            reptInfo.ProjName = pjData.ProjectName;
            // The workbook goes to the temp directory because each file is deleted once its sheet
            // has been copied into the database.
            reptInfo.ProjPath = Path.GetTempPath();
            reptInfo.FromPeriod = pjData.FromPeriod;
            reptInfo.ToPeriod = pjData.ToPeriod;
            reptInfo.UnitValue = pjData.UnitValue;
            reptInfo.UnitName = pjData.UnitName;
            // IsCreateNew true makes CreateA4_1_2Sheet and CreateA4_2Sheet take their new-template
            // branch rather than the renew branch.
            reptInfo.IsCreateNew = true;
            reptInfo.ReportFileName = CommonConst.REPORT_FILE_A4_1;
            reptInfo.ReportSheets = CommonConst.getSheetsA4_1();
            progress.SetMessage("正常収益力,純資産、運転資本パラメータ計算中");
            base.CreateReport(reptInfo, null);
            progress.SetProgress(20);
            var wb = _xlsApp.GetActiveBook();
            // reptInfo is passed by ref, so the sheet builders below see whatever SetupReportInfo
            // leaves in the variable, not the object built above.
            base.SetupReportInfo(ref reptInfo );
            var a2_1App = (ReptA2App)base.CreateApplogicInstance(typeof(ReptA2App));
            a2_1App.CreateA2_1Sheet(wb,reptInfo,true );
            
            CreateA4_1_2Sheet(wb, reptInfo);
            // The path is taken while _xlsApp is still set, because the field is nulled after Quit
            // and the path is needed for both the database save and the delete.
            string fn = _xlsApp.GetInputFilePath();
            _xlsApp.Save();
            _xlsApp.Quit();
            // The second base.CreateReport call below is what sets _xlsApp again before
            // GetActiveBook is called on it.
            _xlsApp = null;
            progress.SetProgress(50);
            // SaveA4SheetToDB reopens the file at fn, so it must run after Save and Quit. The file
            // is deleted whatever the save returns.
            SaveA4SheetToDB(reptInfo.ProjName, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN, fn);
            File.Delete(fn);
            progress.SetProgress(70);

            // IsCreateNew, the periods and the project name carry over unchanged from the A4_1
            // pass.
            reptInfo.ReportFileName = CommonConst.REPORT_FILE_A4_2;
            reptInfo.ReportSheets = CommonConst.getSheetsA4_2();
            base.CreateReport(reptInfo, null);
            wb = _xlsApp.GetActiveBook();
            base.SetupReportInfo(ref reptInfo);
    
            // Mode "a" makes CreateA4_2Sheet initialise with inserted columns rather than copied
            // ones.
            CreateA4_2Sheet(wb, reptInfo, "a");
            fn = _xlsApp.GetInputFilePath();
            _xlsApp.Save();
            _xlsApp.Quit();
            _xlsApp = null;
            progress.SetProgress(80);
            SaveA4SheetToDB(reptInfo.ProjName, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY, fn);
            File.Delete(fn);
            progress.SetProgress(100);

            return;
        }


        /// <summary>
        /// Fills the workbook opened by base.CreateReport in this order: A2_1 (through ReptA2App),
        /// A4_1_2, A4_1_1, A4_1_3 and A4_1_4. It then saves, closes Excel and stores only the
        /// A4_1_2 sheet in the database.
        /// </summary>
        protected void CreateA4_1Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            Workbook objnewwb = _xlsApp.GetActiveBook();
            base.SetupReportInfo(ref reptInfo);
            var a2_1App = (ReptA2App)base.CreateApplogicInstance(typeof(ReptA2App));
            a2_1App.CreateA2_1Sheet(objnewwb, reptInfo, true);
            frmProgress.SetProgress(45);

            CreateA4_1_2Sheet(objnewwb, reptInfo);
            frmProgress.SetProgress(60);

            CreateA4_1_1Sheet(objnewwb, reptInfo);
            frmProgress.SetProgress(85);
            CreateA4_1_3Sheet(objnewwb, reptInfo);
            frmProgress.SetProgress(95);
            CreateA4_1_4Sheet(objnewwb, reptInfo);

            frmProgress.SetProgress(100);
            _xlsApp.Save();
            _xlsApp.Quit();
            SaveA4SheetToDB(reptInfo.ProjName, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN, _xlsApp.GetInputFilePath());
        }

        /// <summary>
        /// Replaces the stored sheet simName of project pjName. Old rows are deleted, then the
        /// cells read from the workbook at xlsPath are inserted, all inside one transaction. The
        /// transaction is committed when SaveSheetContents returns true and rolled back otherwise,
        /// so a failed insert also undoes the delete. simName serves both as the sheet to read and
        /// as the stored name.
        /// </summary>
        private bool SaveA4SheetToDB(string pjName, string simName, string xlsPath)
        {
            SimMngMitenix simMitenix = (SimMngMitenix)base.CreateMitenixInstance(typeof(SimMngMitenix));
            base.BeginTransaction();
            simMitenix.DeleteSimSheets(pjName, simName);

            bool ret = true;

            EpExcelApp epxls = new EpExcelApp(xlsPath);
            SheetContent sheetCellInfos = SheetAccesser.ReadCellsFromSheet(epxls, simName, EstTemplateSheetInfo.SHT_TYPE_ETC);

            ret = simMitenix.SaveSheetContents(CommonConst.REG_MODE.INSERT, pjName, simName, sheetCellInfos, simName, 0);
            // The reader is closed before the transaction ends, on both the commit and rollback
            // paths.
            epxls.Quit();

            if (ret)
            {
                base.EndTransaction();
            } else {
                base.RollbackTranscation();
            }
            
            
            return ret;
        }

        /// <summary>
        /// Fills the single A4_2 sheet in append mode "a", then saves, closes Excel and stores that
        /// sheet in the database.
        /// </summary>
        protected void CreateA4_2Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            Workbook wb = _xlsApp.GetActiveBook();
            base.SetupReportInfo(ref reptInfo);
            frmProgress.SetProgress(60);
            CreateA4_2Sheet(wb, reptInfo, "a");
            frmProgress.SetProgress(100);
            _xlsApp.Save();
            _xlsApp.Quit();

            SaveA4SheetToDB(reptInfo.ProjName, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY, _xlsApp.GetInputFilePath());
           
        }

        /// <summary>
        /// appendMode only matters when IsCreateNew is true: "a" inserts period columns and any
        /// other value copies them. The sheet is filled top down: six PL rows from row 5, two
        /// description blocks from row 15, two more PL rows 21 rows below the second block, a blank
        /// row, and then the same two items computed with modification and adjustment data.
        /// </summary>
        public void CreateA4_2Sheet(Workbook wb, ReportInfo reptInfo, string appendMode) {

            ReptA4_2_1Sheet a4_2_1Sheet = new ReptA4_2_1Sheet(wb, reptInfo);
            if (reptInfo.IsCreateNew)
            {
                // With a single period, the column at GetStartCol is removed before
                // initialisation.
                if (reptInfo.ToPeriodList.Count == 1)
                {
                    Worksheet sheet = a4_2_1Sheet.GetWorksheet();
                    int tgtcloIdx = a4_2_1Sheet.GetStartCol();
                    ExcelUtil.DeleteClo(sheet, tgtcloIdx);
                }
                if (appendMode.Equals("a"))
                {
                    a4_2_1Sheet.InitSheetWithInsCol();
                }
                else {
                    a4_2_1Sheet.InitSheetWithCopyCol();
                }
                
            }
            else {
                // The renew branch clears description rows left over from an earlier run before
                // they are rewritten from row 15.
                a4_2_1Sheet.InitForRenew();
                Worksheet sheet = a4_2_1Sheet.GetWorksheet();
                int delRFrom = 15;
                int delRTo = 15;
                // The scan stops at the first row whose column 3 is empty, so delRTo is the last
                // filled row of the run. If row 15 is empty, it stays 15.
                for (int i = delRFrom; sheet.Cells[i, 3].Value != null; i++)
                {
                    delRTo = i;
                }
                ((Range)sheet.Range[sheet.Cells[delRFrom, 3], sheet.Cells[delRTo, 10]]).Clear();

                // Example: if rows 15 to 19 are filled, delRTo is 19, columns C to J are cleared,
                // and since 19−15=4>2 rows 16 to 19 are deleted upward. If only rows 15 to 17 are
                // filled, the difference is 2, so they are cleared but not removed.
                if ((delRTo - delRFrom) > 2) {
                    ((Range)sheet.Range[sheet.Cells[delRFrom + 1, 3], sheet.Cells[delRTo, 10]]).Delete(XlDeleteShiftDirection.xlShiftUp);
                }
   
                // Row 20 is read after the first block was shortened, so it points at whatever the
                // shift-up has moved there. delRTo is reset to 20 before the scan, so an empty
                // row 20 clears only that single row.
                delRFrom = 20;
                delRTo = 20;
                for (int i = delRFrom; sheet.Cells[i, 3].Value != null; i++)
                {
                    delRTo = i;
                }
                ((Range)sheet.Range[sheet.Cells[delRFrom, 3], sheet.Cells[delRTo, 10]]).Clear();
                if ((delRTo - delRFrom) > 2)
                {
                    ((Range)sheet.Range[sheet.Cells[delRFrom + 1, 3], sheet.Cells[delRTo, 10]]).Delete(XlDeleteShiftDirection.xlShiftUp);
                }

            }

            string pjName = reptInfo.ProjName;
            string fromPeriod = reptInfo.FromPeriod;
            string toPeriod = reptInfo.ToPeriod;

            // List order is row order: the first code goes to row 5 and the last to row 10.
            var itemCdList = new List<string>();
            itemCdList.Add("BASITM-02");
            itemCdList.Add("BASITM-08");
            itemCdList.Add("BASITM-06");
            itemCdList.Add("BASITM-57");
            itemCdList.Add("BASITM-62");
            itemCdList.Add("BASITM-58");

            List<string> basItmCd = itemCdList;

            var reptA2Mitenix = (ReptA2Mitenix)this.CreateMitenixInstance(typeof(ReptA2Mitenix));
            // The transaction stays open until EndTransaction near the end, and covers every read
            // made for this sheet.
            BeginTransaction();
            PeriodsData plData = reptA2Mitenix.GetPlData(pjName, fromPeriod, toPeriod, basItmCd);
            int rownum = 5;

            for (int i = 0; i < basItmCd.Count; i++)
            {
                a4_2_1Sheet.PrtSheetRow(rownum, basItmCd[i], plData);
                rownum++;
            }

            var reptA4Mitenix = (ReptA4Mitenix)base.CreateMitenixInstance(typeof(ReptA4Mitenix));

            var itemCdList2 = new List<string>();
            itemCdList2.Add("ELE5-01");
            itemCdList2.Add("ELE5-06");
            List<string> elmCds = itemCdList2;
            var valClsCdList = new List<string>();
            valClsCdList.Add("VAL-CLS01");
            List<string> valClsCds = valClsCdList;

            PeriodsDescData mdyData = reptA4Mitenix.GetDescData(pjName, fromPeriod, toPeriod, elmCds, valClsCds, "get_reptA4_mdy_desc_data_with_analy_cd", basItmCd);
            // PrtDescData returns the row after what it wrote, so each following block is placed
            // relative to where the previous one ended.
            int nextRNum = a4_2_1Sheet.PrtDescData(15, mdyData);

            PeriodsDescData adjData = reptA4Mitenix.GetDescData(pjName, fromPeriod, toPeriod, elmCds, valClsCds, "get_reptA4_adj_data", null);
            nextRNum = a4_2_1Sheet.PrtDescData(nextRNum + 5, adjData);

            var itemCdList3 = new List<string>();
            itemCdList3.Add("BASITM-29");
            itemCdList3.Add("BASITM-39");
            // From here on basItmCd holds only these two codes, which drive GetPlData, GetAdjData,
            // GetPlMdyData and both remaining row loops.
            basItmCd = itemCdList3;
            plData = reptA2Mitenix.GetPlData(pjName, fromPeriod, toPeriod, basItmCd);
            // Example: if the adjustment block returns 30, these two rows go to rows 51 and 52.
            rownum = nextRNum + 21;
            for (int i = 0; i < basItmCd.Count; i++)
            {
                a4_2_1Sheet.PrtSheetRow(rownum, basItmCd[i], plData);
                rownum++;
            }

            PeriodsData adjData2 = reptA4Mitenix.GetAdjData(pjName, fromPeriod, toPeriod,basItmCd,null);
            var reptA5Mitenix = (ReptA5Mitenix)this.CreateMitenixInstance(typeof(ReptA5Mitenix));

            PeriodsData plMdyData = new PeriodsData(pjName);
            List<string> periodCodes = reptInfo.ToPeriodList;
            // Modification data is fetched once per entry in ToPeriodList and merged into one
            // PeriodsData covering all periods.
            for (int i = 0; i < periodCodes.Count; i++ )
            {
                var pdata = reptA5Mitenix.GetPlMdyData(pjName, periodCodes[i], basItmCd);
                plMdyData.Merge(pdata);
            }
 
            /*
            (WC1' + WC1-ADJ') - WC1
            */
            var mayuData2 = reptA4Mitenix.CalAdj(plData, plMdyData);
            // The first CalAdj combines the PL data with the merged modification data. Its result
            // is combined with adjData2, and this second result is what gets printed.
            var wc1ComlData2 = reptA4Mitenix.CalAdj(mayuData2, adjData2);
            var valCds = wc1ComlData2.GetCodeList();

            // This skips one row between the raw rows and the computed rows. In the example above,
            // rownum is 53 after the loop, so the computed rows land on rows 54 and 55.
            rownum++;
            for (int i = 0; i < basItmCd.Count; i++)
            {
                a4_2_1Sheet.PrtSheetRow(rownum, basItmCd[i], wc1ComlData2);
                rownum++;
            }
            base.EndTransaction();
            // Cells are fitted after the transaction closes, once every row has been written.
            a4_2_1Sheet.AutoFixCell();
            
           
        }

        /// <summary>
        /// Always initialises with copied columns, whatever IsCreateNew is. It then writes four
        /// description blocks: VAL-CLS01 modification data from row 9, VAL-CLS01 adjustments 6 rows
        /// later, VAL-CLS02 modification data 8 rows after that, and VAL-CLS02 adjustments last.
        /// </summary>
        public void CreateA4_1_1Sheet(Workbook wb, ReportInfo reptInfo)
        {
            ReptA4_1_1Sheet a4_1_1Sheet = new ReptA4_1_1Sheet(wb, reptInfo);
            a4_1_1Sheet.InitSheetWithCopyCol();
            string pjName = reptInfo.ProjName;
            string fromPeriod = reptInfo.FromPeriod;
            string toPeriod = reptInfo.ToPeriod;
            ReptA3Mitenix reptA3Mitenix = (ReptA3Mitenix)this.CreateMitenixInstance(typeof(ReptA3Mitenix));
            var reptA4Mitenix = (ReptA4Mitenix)base.CreateMitenixInstance(typeof(ReptA4Mitenix));
            base.BeginTransaction();

            var itemCdList = new List<string>();
            itemCdList.Add("ELE5-04");
            itemCdList.Add("ELE5-05"); 
            List<string> elmCds = itemCdList;
            var valClsCdList = new List<string>();
            valClsCdList.Add("VAL-CLS01");
            List<string> valClsCds = valClsCdList;

            PeriodsDescData mdyData = reptA4Mitenix.GetA4_1_1_MdyData(pjName, fromPeriod, toPeriod, elmCds, valClsCds, "get_reptA4_1_1_mdy_desc_data");
            int nextRNum = a4_1_1Sheet.PrtDescData(9, mdyData);

            PeriodsDescData adjData = reptA4Mitenix.GetA4_1_1_AdjData(pjName, fromPeriod, toPeriod, elmCds, valClsCds, "get_reptA4_1_1_adj_data");
            nextRNum = a4_1_1Sheet.PrtDescData(nextRNum + 6, adjData);



            var valClsCdList2 = new List<string>();
            valClsCdList2.Add("VAL-CLS02");
            valClsCds = valClsCdList2;

            PeriodsDescData mdyData2 = reptA4Mitenix.GetA4_1_1_MdyData(pjName, fromPeriod, toPeriod, elmCds, valClsCds, "get_reptA4_1_1_mdy_desc_data");
            nextRNum = a4_1_1Sheet.PrtDescData(nextRNum + 8 , mdyData2);

            PeriodsDescData adjData2 = reptA4Mitenix.GetA4_1_1_AdjData(pjName, fromPeriod, toPeriod, elmCds, valClsCds, "get_reptA4_1_1_adj_data");
            
            // Example: if the VAL-CLS02 modification block returns 40 and holds rows, the
            // adjustment block starts at row 41. With no rows it starts at row 40.
            if (mdyData2.GetTotalCount() > 0) nextRNum++;//手修正データがある場合だけ

            nextRNum = a4_1_1Sheet.PrtDescData(nextRNum, adjData2);

            
            base.EndTransaction();
            a4_1_1Sheet.AutoFixCell();
        }

        /// <summary>
        /// Row positions and item codes are read from the sheet itself, grouped as GROUP1 to
        /// GROUP6. For each unique var-fix code in a group, the code fetches data for that group's
        /// analysis codes and writes one row per code. Groups 1 and 2 use ReptA3Mitenix.GetPlData,
        /// groups 3 and 4 use ReptA4Mitenix.GetAdjData, and groups 5 and 6 print the comlData from
        /// GetA4_1_2BasicData. Tax rates are written last.
        /// </summary>
        public void CreateA4_1_2Sheet(Workbook wb, ReportInfo reptInfo)
        {
            ReptA4_1_2Sheet a4_1_2Sheet = new ReptA4_1_2Sheet(wb, reptInfo);
            if (reptInfo.IsCreateNew)
            {
                if (reptInfo.ToPeriodList.Count == 1)
                {
                    //期間数が一つのときは最終値(PLDATA)Gをけしておく
                    Worksheet sheet = a4_1_2Sheet.GetWorksheet();
                    // Unlike the A4_2 sheet, the column removed here is the one after GetStartCol.
                    int tgtcloIdx = a4_1_2Sheet.GetStartCol() + 1;
                    ExcelUtil.DeleteClo(sheet, tgtcloIdx);
                }
                a4_1_2Sheet.InitSheetWithCopyCol();
            }
            else {
                a4_1_2Sheet.InitForRenew();
            }
            
            string pjName = reptInfo.ProjName;
            string fromPeriod = reptInfo.FromPeriod;
            string toPeriod = reptInfo.ToPeriod;
            ReptA3Mitenix reptA3Mitenix = (ReptA3Mitenix)this.CreateMitenixInstance(typeof(ReptA3Mitenix));
            var reptA4Mitenix = (ReptA4Mitenix)base.CreateMitenixInstance(typeof(ReptA4Mitenix));

            base.BeginTransaction();

            //１、PLDATAより取得する項目群一括設定
            int DataStRowNum = a4_1_2Sheet.GetAnalysisGroupHeaderRow(1);
            // DataStRowNum comes from group 1's header and is passed to all six groups; only
            // grpStRow changes from group to group.
            var VarFixCdList1 = a4_1_2Sheet.GetSheetAnalysisItemUniqueVarFixCdList("GROUP1");
            foreach(string varFixCd in VarFixCdList1){
                var itemCdList1 = a4_1_2Sheet.GetSheetAnalysisItemAnalysisCdListByVarFixCd(varFixCd, "GROUP1"); 
                PeriodsData plData = reptA3Mitenix.GetPlData(pjName, fromPeriod, toPeriod, itemCdList1, varFixCd, false);
                int grpStRow = a4_1_2Sheet.GetGroupStartRow(1);
                for (int j = 0; j < itemCdList1.Count; j++)
                {
                    // Group 1 uses the PrtSheetRow overload without a group name; groups 2 to 6
                    // pass theirs explicitly.
                    a4_1_2Sheet.PrtSheetRow(DataStRowNum, grpStRow, itemCdList1[j], varFixCd, plData);
                }
            }

            //２、PLDATAの項目毎設定
            var VarFixCdList2 = a4_1_2Sheet.GetSheetAnalysisItemUniqueVarFixCdList("GROUP2");
            foreach (string varFixCd in VarFixCdList2)
            {
                var itemCdList2 = a4_1_2Sheet.GetSheetAnalysisItemAnalysisCdListByVarFixCd(varFixCd,"GROUP2");
                PeriodsData plData = reptA3Mitenix.GetPlData(pjName, fromPeriod, toPeriod, itemCdList2, varFixCd, false);
                int grpStRow = a4_1_2Sheet.GetGroupStartRow(2);
                for (int j = 0; j < itemCdList2.Count; j++)
                {
                    a4_1_2Sheet.PrtSheetRow(DataStRowNum, grpStRow, itemCdList2[j], varFixCd, "GROUP2", plData);
                }
            }
            
            //３、ADJDATA設定
            var VarFixCdList3 = a4_1_2Sheet.GetSheetAnalysisItemUniqueVarFixCdList("GROUP3");
            foreach (string varFixCd in VarFixCdList3)
            {
                var itemCdList3 = a4_1_2Sheet.GetSheetAnalysisItemAnalysisCdListByVarFixCd(varFixCd,"GROUP3");
                // Group 3 and group 4 make the same GetAdjData call and differ only in the sheet
                // rows and group name they print to.
                PeriodsData adjData = reptA4Mitenix.GetAdjData(pjName, fromPeriod, toPeriod, itemCdList3, varFixCd);
                int grpStRow = a4_1_2Sheet.GetGroupStartRow(3);
                for (int j = 0; j < itemCdList3.Count; j++)
                {
                    a4_1_2Sheet.PrtSheetRow(DataStRowNum, grpStRow, itemCdList3[j], varFixCd, "GROUP3",  adjData);
                }
            }

            //４、ADJDATA||PLDATA設定
            var VarFixCdList4 = a4_1_2Sheet.GetSheetAnalysisItemUniqueVarFixCdList("GROUP4");
            foreach (string varFixCd in VarFixCdList4)
            {
                var itemCdList4 = a4_1_2Sheet.GetSheetAnalysisItemAnalysisCdListByVarFixCd(varFixCd,"GROUP4");
                PeriodsData comlData = reptA4Mitenix.GetAdjData(pjName, fromPeriod, toPeriod, itemCdList4, varFixCd);
                int grpStRow = a4_1_2Sheet.GetGroupStartRow(4);
                for (int j = 0; j < itemCdList4.Count; j++)
                {
                    a4_1_2Sheet.PrtSheetRow(DataStRowNum, grpStRow, itemCdList4[j], varFixCd, "GROUP4",   comlData);
                }
            }

            //５、基本データ設定
            var VarFixCdList5 = a4_1_2Sheet.GetSheetAnalysisItemUniqueVarFixCdList("GROUP5");
            foreach (string varFixCd in VarFixCdList5)
            {
                var itemCdList5 = a4_1_2Sheet.GetSheetAnalysisItemAnalysisCdListByVarFixCd(varFixCd,"GROUP5");
      
                PeriodsData targetData = new PeriodsData(pjName);
                PeriodsData comlData = new PeriodsData(pjName);
                reptA4Mitenix.GetA4_1_2BasicData(pjName, fromPeriod, toPeriod, itemCdList5, varFixCd, out targetData, out comlData);

                int grpStRow = a4_1_2Sheet.GetGroupStartRow(5);
                for (int j = 0; j < itemCdList5.Count; j++)
                {
                    a4_1_2Sheet.PrtSheetRow(DataStRowNum, grpStRow, itemCdList5[j], varFixCd, "GROUP5", comlData);
                }
            }

            //６、基本データ設定
            var VarFixCdList6 = a4_1_2Sheet.GetSheetAnalysisItemUniqueVarFixCdList("GROUP6");
            foreach (string varFixCd in VarFixCdList6)
            {
                var itemCdList6 = a4_1_2Sheet.GetSheetAnalysisItemAnalysisCdListByVarFixCd(varFixCd,"GROUP6");
                PeriodsData targetData = new PeriodsData(pjName);
                PeriodsData comlData = new PeriodsData(pjName);
                reptA4Mitenix.GetA4_1_2BasicData(pjName, fromPeriod, toPeriod, itemCdList6, varFixCd, out targetData, out comlData);

                int grpStRow = a4_1_2Sheet.GetGroupStartRow(6);
                for (int j = 0; j < itemCdList6.Count; j++)
                {
                    a4_1_2Sheet.PrtSheetRow(DataStRowNum, grpStRow, itemCdList6[j], varFixCd, "GROUP6",  comlData);
                }
            }

            //ＴＡＸ率設定
            ProjProcesser projMitenix = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            List<string> fromPeriodList = reptInfo.FromPeriodList;
            List<string> toPeriodList = reptInfo.ToPeriodList;
            // GetTaxRateRowNo returns 0 when no TAX-RATE row exists, and the loop condition then
            // skips writing any rate.
            int taxRateRowNo = GetTaxRateRowNo(a4_1_2Sheet.GetWorksheet());
            int tgtColIdx = a4_1_2Sheet.GetStartCol();
            Worksheet taxSheet = a4_1_2Sheet.GetWorksheet();
            // Each period gets one column, starting at GetStartCol, holding the rate for that
            // period's to-period code. Example: three periods with start column 5 fill columns 5,
            // 6 and 7 on the tax row.
            for (int i = 0; i < fromPeriodList.Count && taxRateRowNo > 0; i++)
            {
                double taxRate = 0;
                projMitenix.GetTaxRate(pjName, toPeriodList[i], out taxRate);
                taxSheet.Cells[taxRateRowNo, tgtColIdx].Value = taxRate;
                tgtColIdx++;
            }
             
            base.EndTransaction();
            a4_1_2Sheet.AutoFixCell();
        }

        /// <summary>
        /// ＴＡＸ率の行Ｎｏを取得する
        /// </summary>
        /// <param name="sht"></param>
        /// <returns></returns>
        private int GetTaxRateRowNo(Worksheet sht)
        {
            int ret = 0;
            int usedMaxRow = sht.UsedRange.Rows.Count;
            // Rows are scanned from 140 up to the used-range row count, looking for "TAX-RATE" in
            // column 1. The ret == 0 condition stops at the first match, so a later duplicate is
            // ignored.
            int itmFixedCdRowStNo = 140;
            for (int RowIdx = itmFixedCdRowStNo; RowIdx <= usedMaxRow && ret == 0; RowIdx++)
            {
                string itmFixedCd = sht.Cells[RowIdx, 1].Value;
                if (itmFixedCd != null && itmFixedCd.Equals("TAX-RATE"))
                {
                    ret = RowIdx;
                }
            }
            return ret;
        }



        /// <summary>
        /// With a single period, the unused column is removed before columns are inserted. No data
        /// is queried for this sheet.
        /// </summary>
        public void CreateA4_1_3Sheet(Workbook wb, ReportInfo reptInfo)
        {
            ReptA4_1_3Sheet a4_1_3Sheet = new ReptA4_1_3Sheet(wb, reptInfo);
            if (reptInfo.ToPeriodList.Count == 1)
            {
                a4_1_3Sheet.DeleteUnusedCol();
            }
            a4_1_3Sheet.InitSheetWithInsCol();
            a4_1_3Sheet.AutoFixCell();
           
        }

        /// <summary>
        /// Follows the same steps as the A4_1_3 sheet but initialises with copied columns instead
        /// of inserted ones.
        /// </summary>
        public void CreateA4_1_4Sheet(Workbook wb, ReportInfo reptInfo)
        {
            ReptA4_1_4Sheet a4_1_4Sheet = new ReptA4_1_4Sheet(wb, reptInfo);
            if (reptInfo.ToPeriodList.Count == 1)
            {
                a4_1_4Sheet.DeleteUnusedCol();
            }
            a4_1_4Sheet.InitSheetWithCopyCol();
            a4_1_4Sheet.AutoFixCell();
        }
    }
}
