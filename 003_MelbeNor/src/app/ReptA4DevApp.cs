/*
 * Builds A4 reports in the active Excel workbook. CreateReport does nothing when the
 * standard-report setting is on; otherwise it prepares the workbook through the base class and
 * dispatches on the report name. "A4_1" builds the A2_1, A4_1_2, A4_1_1 and A4_1_3 sheets, and
 * "A4_2" builds A2_1, A2_2, A4_1_2, A4_2_1, A4_2_2 and A4_3; both paths then save and quit Excel.
 * Each sheet method initialises its template sheet, reads data through mitenix objects inside a
 * transaction, prints the data, and auto-fits the cells.
 */
using System;
using System.Collections.Generic;
using SOLDEVIA;
using SOLDEVIA.AppLogic;
using MelbeNor.mitenix;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;

using Excel = Microsoft.Office.Interop.Excel; 

namespace MelbeNor.app
{
    /// <summary>
    /// A4帳票(企業分析と事業計画)作成ロジック
    /// </summary>
    class ReptA4DevApp : BaseReptApp,IfReptA4App
    {
        /// <summary>
        /// A4帳票(企業分析と事業計画)作成関数
        /// </summary>
        /// <param name="reptInfo">帳票作成情報</param>
        public override void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            // Standard-report mode returns before base.CreateReport, so no workbook is prepared at
            // all.
            if (CommonConst.isStdReport())
            {
                return;
            }
            // The base step gets a null progress object; progress is reported here instead, so
            // frmProgress must be non-null for the A4_1 and A4_2 paths.
            base.CreateReport(reptInfo, null);
            
            // A name other than A4_1 or A4_2 runs only the base step.
            if (reptInfo.ReptName.Equals("A4_2"))
            {
                CreateA4_2Report(reptInfo, frmProgress);
            }
            else if(reptInfo.ReptName == "A4_1")
            {
                CreateA4_1Report(reptInfo, frmProgress);
            }
        }
        #region "設定情報「A4_1」を作成用変数"
        /// <summary>
        /// 設定情報「A4_1」を作成関数
        /// </summary>
        /// <param name="reptInfo">帳票情報</param>
        /// <param name="frmProgress">進捗表示画面</param>
        protected void CreateA4_1Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            Excel.Workbook wb = _xlsApp.GetActiveBook();
            // SetupReportInfo takes reptInfo by reference, and every sheet below uses the object
            // it leaves behind.
            SetupReportInfo(ref reptInfo);
            // The A2_1 sheet is built through ReptA2App first, and progress is reported as 30, 60,
            // 85 and 100 after each sheet.
            ReptA2App appLogic = (ReptA2App)CreateApplogicInstance(typeof(ReptA2App));
            appLogic.CreateA2_1Sheet(wb, reptInfo, true);
            frmProgress.SetProgress(30);
            CreateA4_1_2Sheet(wb, reptInfo);
            frmProgress.SetProgress(60);
            CreateA4_1_1Sheet(wb, reptInfo);
            frmProgress.SetProgress(85);
            CreateA4_1_3Sheet(wb, reptInfo);
            frmProgress.SetProgress(100);
            // Save comes before Quit, and after Quit the Excel instance in _xlsApp is closed.
            _xlsApp.Save();
            _xlsApp.Quit();
        }
        #endregion
        /// <summary>
        /// 設定情報「A4_1_3」シートを作成クラス。
        /// </summary>
        /// <param name="wb">作成先Workbook</param>
        /// <param name="reptInfo">帳票作成情報</param>
        /// <returns>作成した「A4_1_3」シート</returns>
        public void CreateA4_1_3Sheet(Excel.Workbook wb, ReportInfo reptInfo)
        {
            // 設定情報「A4_1_3」文書操作オブジェクト
            ReptA4_1_3Sheet a4_1_3Sheet = new ReptA4_1_3Sheet(wb, reptInfo);
            // With a single period, the column right after GetStartCol is removed before
            // initialising; a start column of 4 deletes column 5.
            if (reptInfo.ToPeriodList.Count == 1)
            {
                Excel.Worksheet ws = a4_1_3Sheet.GetWorksheet();
                int fromCol = a4_1_3Sheet.GetStartCol() + 1;
                ExcelUtil.DeleteClo(ws, fromCol);
            }

            // Unlike the other sheets, A4_1_3 inserts its columns whether or not IsCreateNew is
            // set.
            a4_1_3Sheet.InitSheetWithInsCol();
            //A4_1_3帳票情報を印刷する
            a4_1_3Sheet.AutoFixCell();
        }

        /// <summary>
        /// 設定情報「A4_1_1」シートを作成クラス。
        /// </summary>
        /// <param name="wb">作成先Workbook</param>
        /// <param name="reptInfo">帳票作成情報</param>
        /// <returns>作成した「A4_1_1」シート</returns>
        public void CreateA4_1_1Sheet(Excel.Workbook wb, ReportInfo reptInfo)
        {
            //設定情報「A4_1_1」文書操作オブジェクト
            ReptA4_1_1Sheet a4_1_1Sheet = new ReptA4_1_1Sheet(wb, reptInfo);
            if (reptInfo.ToPeriodList.Count == 1)
            {
                Excel.Worksheet ws = a4_1_1Sheet.GetWorksheet();
                int fromCol = a4_1_1Sheet.GetStartCol() + 1;
                ExcelUtil.DeleteClo(ws, fromCol);
            }

            // The columns are always copied here, even when the report is not new.
            a4_1_1Sheet.InitSheetWithCopyCol();
            //A4_1_1帳票情報を印刷する
            string projName = reptInfo.ProjName;
            string fromPeriod = reptInfo.FromPeriod;
            string toPeriod = reptInfo.ToPeriod;

            ReptA3Mitenix mitenix = (ReptA3Mitenix)CreateMitenixInstance(typeof(ReptA3Mitenix));
            ReptA4Mitenix reptMitenix = (ReptA4Mitenix)CreateMitenixInstance(typeof(ReptA4Mitenix));

            // One transaction covers all four reads below.
            BeginTransaction();
            //項目コード一覧
            List<string> keyList = new List<string>() { "ELE5-04",
                                                        "ELE5-05"};
            //変動区分一覧
            List<string> varList = new List<string>() { "VAL-CLS01" };            
            // 項目、変動区分(変動)による項目の実績配下データーを取得
            PeriodsDescData mdydata = reptMitenix.GetA4_1_1_MdyData(projName, fromPeriod, toPeriod, keyList, varList, "get_reptA4_1_1_mdy_desc_data");
            // PrtDescData returns the row to continue from. The blocks start at row 20 and then at
            // +6, +8 and +1 after each returned row, so a return of 25 puts the second block at
            // 31.
            int iRow = a4_1_1Sheet.PrtDescData(20, mdydata);

            // 項目、変動区分(変動)による項目の計画配下データーを取得
            PeriodsDescData adjData = reptMitenix.GetA4_1_1_AdjData(projName, fromPeriod, toPeriod, keyList, varList, "get_reptA4_1_1_adj_data");
            iRow = a4_1_1Sheet.PrtDescData(iRow + 6, adjData);

            //変動区分一覧
            varList = new List<string>() { "VAL-CLS02" };
            // 項目、変動区分(固定)による項目の実績配下データーを取得
            mdydata = reptMitenix.GetA4_1_1_MdyData(projName, fromPeriod, toPeriod, keyList, varList, "get_reptA4_1_1_mdy_desc_data");
            iRow = a4_1_1Sheet.PrtDescData(iRow + 8, mdydata);

            // 項目、変動区分(固定)による項目の計画配下データーを取得
            adjData = reptMitenix.GetA4_1_1_AdjData(projName, fromPeriod, toPeriod, keyList, varList, "get_reptA4_1_1_adj_data");
            iRow = a4_1_1Sheet.PrtDescData(iRow + 1, adjData);

            EndTransaction();
            
            //自動調整：A4_1_1「分析結果一覧(1)-2.変動費・固定費」帳票情報高さ、列幅を調整する
            a4_1_1Sheet.AutoFixCell();
        }
        /// <summary>
        /// 設定情報「A4_1_2」シートを作成クラス。
        /// </summary>
        /// <param name="wb">作成先Workbook</param>
        /// <param name="reptInfo">帳票作成情報</param>
        /// <returns>作成した「A4_1_2」シート</returns>
        public void CreateA4_1_2Sheet(Excel.Workbook wb, ReportInfo reptInfo)
        {
            //設定情報「A4_1_2」文書操作オブジェクト
            ReptA4_1_2Sheet a4_1_2Sheet = new ReptA4_1_2Sheet(wb, reptInfo);

            // A new report deletes or copies columns; an existing one is only renewed.
            if (reptInfo.IsCreateNew)
            {
                if (reptInfo.ToPeriodList.Count == 1)
                {
                    Excel.Worksheet ws = a4_1_2Sheet.GetWorksheet();
                    int fromCol = a4_1_2Sheet.GetStartCol() + 1;
                    ExcelUtil.DeleteClo(ws, fromCol);
                }
                a4_1_2Sheet.InitSheetWithCopyCol();
            }
            else
            {
                a4_1_2Sheet.InitForRenew();
            }
            
            // 設定情報「A4_1_2」帳票情報を印刷する
            string projName = reptInfo.ProjName;
            string fromPeriod = reptInfo.FromPeriod;
            string toPeriod = reptInfo.ToPeriod;

            ReptA3Mitenix mitenix = (ReptA3Mitenix)CreateMitenixInstance(typeof(ReptA3Mitenix));
            ReptA4Mitenix reptMitenix = (ReptA4Mitenix)CreateMitenixInstance(typeof(ReptA4Mitenix));

            BeginTransaction();
            //【集計１】表の項目コード別の項目リストを取得
            List<string> grp1VarFixCol = a4_1_2Sheet.GetSheetAnalysisItemUniqueVarFixCdList("GROUP1"); //エクセルシートが指定された対象項目の分類配下
            foreach (string grp1VarFixCd in grp1VarFixCol)
            {
                //【集計１】表の項目コード別の項目リストを取得
                List<string> grp1AnysCdCol = a4_1_2Sheet.GetSheetAnalysisItemAnalysisCdListByVarFixCd(grp1VarFixCd, "GROUP1");
                //項目変動固定区分による項目の実績と計画の配下データーを取得
                PeriodsData pData1 = new PeriodsData(projName);
                PeriodsData pData2 = new PeriodsData(projName);
                // The out parameters replace the two PeriodsData objects created just above.
                reptMitenix.GetA4_1_2BasicData(projName, fromPeriod, toPeriod, grp1AnysCdCol, grp1VarFixCd, out pData1, out pData2);
                // 設定情報「A4_1_2」帳票にデータを印刷する
                int iRow = a4_1_2Sheet.GetAnalysisGroupHeaderRow(1);
                // iRow is not advanced inside the loop; every call gets the group header row
                // together with the item code.
                for (int i = 0; i < grp1AnysCdCol.Count; i++)
                {
                    a4_1_2Sheet.PrtSheetRow(iRow, 1, grp1AnysCdCol[i], grp1VarFixCd, pData1);
                }
                iRow = a4_1_2Sheet.GetAnalysisGroupHeaderRow(4);
                for (int i = 0; i < grp1AnysCdCol.Count; i++)
                {
                    a4_1_2Sheet.PrtSheetRow(iRow, 1, grp1AnysCdCol[i], grp1VarFixCd, "GROUP4", pData2);
                }
            }
            //【集計２】表の項目コード別の項目リストを取得
            List<string> grp2VarFixCol = a4_1_2Sheet.GetSheetAnalysisItemUniqueVarFixCdList("GROUP2"); //エクセルシートが指定された対象項目の分類配下
            foreach (string grp2VarFixCd in grp2VarFixCol)
            {
                 //【集計２(平均値)】表の項目コード別の項目リストを取得
                List<string> grp2AnysCdCol = a4_1_2Sheet.GetSheetAnalysisItemAnalysisCdListByVarFixCd(grp2VarFixCd, "GROUP2");
                //項目変動固定区分による項目の計画の配下データーを取得
                PeriodsData pData3 = reptMitenix.GetAdjData(projName, fromPeriod, toPeriod, grp2AnysCdCol, grp2VarFixCd);
                // 設定情報「A4_1_2」帳票にデータを印刷する
                int iRow = a4_1_2Sheet.GetAnalysisGroupHeaderRow(2);
                for (int i = 0; i < grp2AnysCdCol.Count; i++)
                {
                    a4_1_2Sheet.PrtSheetRow(iRow, 1, grp2AnysCdCol[i], grp2VarFixCd, "GROUP2", pData3);
                }
            }
            EndTransaction();
            //自動調整：設定情報「A4_1_2」帳票情報高さ、列幅を調整する
            a4_1_2Sheet.AutoFixCell();
        }
        #region "設定情報「A4_2」を作成用変数"
        /// <summary>
        /// 設定情報「A4_2」を作成関数
        /// </summary>
        /// <param name="reptInfo">帳票情報</param>
        protected void CreateA4_2Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
        {
            Excel.Workbook wb = _xlsApp.GetActiveBook();
            SetupReportInfo(ref reptInfo);
            // Progress jumps straight to 70, because all the sheets are built inside
            // CreateA4_2Sheet.
            frmProgress.SetProgress(70);
            CreateA4_2Sheet(wb, reptInfo, "a");
            frmProgress.SetProgress(100);
            _xlsApp.Save();
            _xlsApp.Quit();
        }
        #endregion

        /// <summary>
        /// 設定情報「A4_2」シートを作成クラス。
        /// </summary>
        /// <param name="wb">作成先Workbook</param>
        /// <param name="reptInfo">帳票作成情報</param>
        /// <param name="appendMode">追記モード("a")</param>
        public void CreateA4_2Sheet(Excel.Workbook wb, ReportInfo reptInfo, string appendMode)
        {
            //設定情報「A4_2」文書操作オブジェクト
            ReptA4_2_2Sheet a4_2_2Sheet = new ReptA4_2_2Sheet(wb, reptInfo);

            ReptA2App appLogic = (ReptA2App)CreateApplogicInstance(typeof(ReptA2App));
            appLogic.CreateA2_1Sheet(wb, reptInfo, true);
            // The sheets are built in this fixed order, and appendMode is passed on only to A4_3.
            appLogic.CreateA2_2Sheet(wb, reptInfo, "c", true);
            CreateA4_1_2Sheet(wb, reptInfo);
            CreateA4_2_1Sheet(wb, reptInfo);
            CreateA4_2_2Sheet(wb, reptInfo);
            CreateA4_3Sheet(wb, reptInfo, appendMode);

            //自動調整：設定情報「A4_2」帳票情報高さ、列幅を調整する
            a4_2_2Sheet.AutoFixCell();
        }

        /// <summary>
        /// 設定情報「A4_2_1」シートを作成クラス。
        /// </summary>
        /// <param name="wb">作成先Workbook</param>
        /// <param name="reptInfo">帳票作成情報</param>
        /// <returns>作成した「A4_2_1」シート</returns>
        public void CreateA4_2_1Sheet(Excel.Workbook wb, ReportInfo reptInfo)
        {
            string projName = reptInfo.ProjName;
            List<string> toPeriodList = reptInfo.ToPeriodList;
            // Takes the last element of ToPeriodList, so the list must not be empty.
            string toPeriod = toPeriodList[toPeriodList.Count - 1];

            //帳票情報を新規作成する
            toPeriodList = new List<string>();
            toPeriodList.Add(toPeriod);
            List<string> fromPeriodList = new List<string>();
            fromPeriodList.Add(toPeriod);

            ReportInfo reptInfo2 = new ReportInfo();
            reptInfo2.CloneFrom(reptInfo);
            reptInfo2.FromPeriodList = toPeriodList;
            reptInfo2.ToPeriodList = fromPeriodList;

            ReptA4_2_1Sheet a4_2_1Sheet = new ReptA4_2_1Sheet(wb, reptInfo2);
            if (reptInfo.IsCreateNew)
            {
                a4_2_1Sheet.InitSheetWithCopyCol(); 
            }
            else
            {
                a4_2_1Sheet.InitForRenew();
            }

            // 設定情報「A4_2_1」帳票情報を印刷する
            ReptA3Mitenix mitenix = (ReptA3Mitenix)CreateMitenixInstance(typeof(ReptA3Mitenix));
            BeginTransaction();
            // The data is read in its own transaction, and the sheet is written after that
            // transaction ends.
            List<ItemInfo> itemValCdDataList = mitenix.GetModifyData(projName, toPeriod);
            EndTransaction();
            a4_2_1Sheet.CreateSheet(itemValCdDataList);


            //自動調整：設定情報「A4_2_1」帳票情報高さ、列幅を調整する
            a4_2_1Sheet.AutoFixCell(); 
           
        }


        /// <summary>
        /// 設定情報「A4_2_2」シートを作成クラス。
        /// </summary>
        /// <param name="wb">作成先Workbook</param>
        /// <param name="reptInfo">帳票作成情報</param>
        /// <returns>作成した「A4_2_2」シート</returns>
        public void CreateA4_2_2Sheet(Excel.Workbook wb, ReportInfo reptInfo)
        {
            string projName = reptInfo.ProjName;
            List<string> fromPeriodList = reptInfo.FromPeriodList;
            // Only the last From period and the last To period are kept, so From [2020,2021] and
            // To [2022,2023] give [2021] and [2023].
            string fromPeriod = fromPeriodList[fromPeriodList.Count - 1];

            //帳票情報を新規作成する
            List<string> yearList = new List<string>();
            yearList.Add(fromPeriod);

            List<string> toPeriodList = reptInfo.ToPeriodList;
            string toPeriod = reptInfo.ToPeriodList[toPeriodList.Count - 1];

            List<string> monthList = new List<string>();
            monthList.Add(toPeriod);

            ReportInfo reptInfo2 = new ReportInfo();
            reptInfo2.CloneFrom(reptInfo);
            reptInfo2.FromPeriodList = yearList;
            reptInfo2.ToPeriodList = monthList;

            ReptA4_2_2Sheet a4_2_2Sheet = new ReptA4_2_2Sheet(wb, reptInfo2);
            //最終シートを作成します。
            if (reptInfo.IsCreateNew)
            {
                a4_2_2Sheet.InitSheetWithCopyCol();
            }
            else 
            {
                a4_2_2Sheet.InitForRenew();
            }

            // 設定情報「A4_2_2」帳票情報を印刷する
            ReptA3Mitenix mitenix = (ReptA3Mitenix)CreateMitenixInstance(typeof(ReptA3Mitenix));

            // The analysis codes are read from the sheet's GROUP1 area before the transaction
            // starts.
            List<string> itemAnalysisCdList = a4_2_2Sheet.GetSheetAnalysisItemAnalysisCdList("GROUP1"); 
            
            BeginTransaction();
            Dictionary<string, ItemInfo> rateOfGrthRateDataList = mitenix.GetReptA3_2_2Data(projName, toPeriod, itemAnalysisCdList);
            EndTransaction();
            a4_2_2Sheet.CreateSheet(itemAnalysisCdList, rateOfGrthRateDataList);
            

            //自動調整：設定情報「A4_2_2」帳票情報高さ、列幅を調整する
            a4_2_2Sheet.AutoFixCell();
        }

        /// <summary>
        /// 設定情報「A4_3」シートを作成クラス。
        /// </summary>
        /// <param name="wb">作成先Workbook</param>
        /// <param name="reptInfo">帳票作成情報</param>
        /// <returns>作成した「A4_3」シート</returns>
        public void CreateA4_3Sheet(Excel.Workbook wb, ReportInfo reptInfo, string appendMode)
        {
            //設定情報「A4_3」文書操作オブジェクト
            ReptA4_3Sheet a4_3Sheet = new ReptA4_3Sheet(wb, reptInfo);

            // 設定情報「A4_3」帳票情報を印刷する
            if (reptInfo.IsCreateNew)
            {
                if (reptInfo.ToPeriodList.Count == 1)
                {
                    Excel.Worksheet ws = a4_3Sheet.GetWorksheet();
                    int fromCol = a4_3Sheet.GetStartCol() + 1;
                    ExcelUtil.DeleteClo(ws, fromCol);
                }
                // "a" inserts columns and any other mode copies them; when the report is not new,
                // no initialisation happens at all.
                if (appendMode.Equals("a"))
                {
                    a4_3Sheet.InitSheetWithInsCol();
                }
                else
                {
                    a4_3Sheet.InitSheetWithCopyCol();
                }
            }

            string projName = reptInfo.ProjName;
            string fromPeriod = reptInfo.FromPeriod;
            string toPeriod = reptInfo.ToPeriod;

            //「前回対比分析結果一覧-増減要因比較」帳票情報を印刷する
            List<string> keyList = new List<string>() { "BASITM-02",
                                                        "BASITM-08",
                                                        "BASITM-06",
                                                        "BASITM-57",
                                                        "BASITM-62",
                                                        "BASITM-58"};
            ReptA4Mitenix reptMitenix = (ReptA4Mitenix)CreateMitenixInstance(typeof(ReptA4Mitenix));
            List<string> eleGrpCdList = new List<string>() { "ELE5-01",
                                                             "ELE5-06"};
            List<string> varClsList = new List<string>() { "VAL-CLS01" };
            // Both reads use ELE5-01 and ELE5-06 with VAL-CLS01 and have their debit names
            // cleared. The adj result is printed at row 32 and the mdy result at row 28.
            PeriodsDescData rawdesdata = reptMitenix.GetDescData(projName, fromPeriod, toPeriod, eleGrpCdList, varClsList, "get_reptA4_adj_data", null);
            rawdesdata.ClearDbtName();
            a4_3Sheet.PrtDescData(32, rawdesdata);
            PeriodsDescData adjdesdata = reptMitenix.GetDescData(projName, fromPeriod, toPeriod, eleGrpCdList, varClsList, "get_reptA4_mdy_desc_data", null);
            adjdesdata.ClearDbtName();
            a4_3Sheet.PrtDescData(28, adjdesdata);

            //自動調整：設定情報「A4_3」帳票情報高さ、列幅を調整する
            a4_3Sheet.AutoFixCell(); 
        }
    }
}
