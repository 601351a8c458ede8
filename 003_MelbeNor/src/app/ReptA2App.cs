/*
 * Builds the A2 report into the active workbook, choosing its sheets by the mode returned from
 * CommonConst.isStdReport(). In both modes the first two sheets are filled with PL data and tax
 * rates are written into the A2-5 sheet. Standard mode adds the A2-3 sheet and fills the A2-4
 * sheet with BS and PL data; the other mode instead lays out the A2-3-1 and A2-4 sheets. Most
 * sheet methods drop one column when the report covers a single period, then lay out columns, read
 * data inside a transaction and fit the cells. The workbook is saved and Excel is closed at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLDEVIA.Dao;

using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Util;
using SOLDEVIA.Dto;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.mitenix;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.app
{
  class ReptA2App : BaseReptApp
  {
    public override void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress)
    {
      base.CreateReport(reptInfo, null);

      if (reptInfo.ReptName == "A2")
      {
        CreateA2Report(reptInfo, frmProgress);
      }
    }

    protected void CreateA2Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
    {
      Workbook xlsBook = this._xlsApp.GetActiveBook();

      this.SetupReportInfo(ref reptInfo);

      // Both flags are true, so with a single period column start+1 is removed rather than the
      // start column. "c" is any value other than "a", so the second sheet copies its columns.
      this.CreateA2_1Sheet(xlsBook, reptInfo, true);
      frmProgress.SetProgress(25);

      this.CreateA2_2Sheet(xlsBook, reptInfo, "c", true);
      frmProgress.SetProgress(60);

      // The mode is checked three times. The A2-5 sheet gets inserted period columns only in
      // standard mode.
      if (CommonConst.isStdReport())
      {
        this.CreateA2_3Sheet(xlsBook, reptInfo, true);
      }

      if (CommonConst.isStdReport())
      {
        this.CreateA2_5Sheet(xlsBook, reptInfo, true);
      }
      else
      {
        this.CreateA2_5Sheet(xlsBook, reptInfo, false);
      }
      frmProgress.SetProgress(85);

      if (CommonConst.isStdReport())
      {
        this.CreateA2_4Sheet(xlsBook, reptInfo);
      }
      else
      {
        this.CreateA2DevSheet(xlsBook, reptInfo);
      }

      frmProgress.SetProgress(100);

      this._xlsApp.Save();
      this._xlsApp.Quit();
    }
    //内部報告書用書式
    public void CreateA2DevSheet(Workbook wb, ReportInfo reptInfo)
    {
      // The A2-3-1 sheet is only laid out and fitted. No data is read for either sheet in this
      // method.
      ReptA2_3_1DevSheet rptSheet_a2_3_1 = new ReptA2_3_1DevSheet(wb, reptInfo);
      rptSheet_a2_3_1.InitSheetWithCopyCol();
      rptSheet_a2_3_1.AutoFixCell();

      ReptA2_4DevSheet rptSheet_a2_4 = new ReptA2_4DevSheet(wb, reptInfo);
      rptSheet_a2_4.InitSheetWithCopyCol();


      // With one period, column start+1 of the A2-4 sheet and column 13 of the sheet named
      // "A2-3-1" are removed. This happens after the A2-3-1 sheet was already fitted above.
      if (reptInfo.ToPeriodList.Count == 1)
      {
        Worksheet work = rptSheet_a2_4.GetWorksheet();
        int totalCol = rptSheet_a2_4.GetStartCol() + 1;

        ExcelUtil.DeleteClo(work, totalCol);

        work = wb.Worksheets["A2-3-1"];
        ExcelUtil.DeleteClo(work, 13);
      }
      rptSheet_a2_4.AutoFixCell();
    }
    //開発用
    // 資金収支計算書
    public void CreateA2_5Sheet(Workbook wb, ReportInfo reptInfo, Boolean insertNewCol)
    {
      ReptA2_5Sheet rptSheet = (ReptA2_5Sheet)new ReptA2_5Sheet(wb, reptInfo);
      if (insertNewCol)
      {
        rptSheet.InsertPeriodColumns();
      }
      rptSheet.InitSheetWithCopyCol();

      Worksheet usedWs = rptSheet.GetWorksheet();
      int totalCol;
      // A single period drops column start+1 here only outside standard mode, and only after the
      // layout step. In standard mode the period columns inserted above are kept.
      if (!CommonConst.isStdReport() && reptInfo.ToPeriodList.Count == 1)
      {
        totalCol = rptSheet.GetStartCol() + 1;

        ExcelUtil.DeleteClo(usedWs, totalCol);
      }

      ProjProcesser pjPro = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));

      // strRow is used as the column index. Each period's tax rate goes into row 40, one column
      // further right each time; for example, two periods fill H40 and I40 (columns 8 and 9).
      int strRow = 8;
      int bearIncomeRow = 40;   //40行

      List<string> fromPeriods = reptInfo.FromPeriodList;
      List<string> toPeriods = reptInfo.ToPeriodList;

      // The loop counts FromPeriodList but reads ToPeriodList by the same index, so ToPeriodList
      // needs at least as many entries.
      for (int i = 0; i < fromPeriods.Count; i++)
      {
        double taxRate = 0;
        // The out parameter always overwrites taxRate, so the 0 above never reaches the cell.
        pjPro.GetTaxRate(reptInfo.ProjName, toPeriods[i], out taxRate);
        usedWs.Cells[bearIncomeRow, strRow].Value = taxRate;
        strRow++;
      }

      rptSheet.AutoFixCell();
    }

    // 財政状態計算書 (直接法)
    public void CreateA2_4Sheet(Workbook wb, ReportInfo reptInfo)
    {
      ReptA2_4Sheet rptSheet = (ReptA2_4Sheet)new ReptA2_4Sheet(wb, reptInfo);
      // On this sheet the single-period column is deleted before the layout step, not after it.
      if (reptInfo.ToPeriodList.Count == 1)
      {
        Worksheet wrk = rptSheet.GetWorksheet();
        int tcol = rptSheet.GetStartCol() + 1;

        ExcelUtil.DeleteClo(wrk, tcol);
      }

      rptSheet.InitSheetWithCopyCol();

      String projName = reptInfo.ProjName;
      String fromPeriod = reptInfo.FromPeriod;
      String toPeriod = reptInfo.ToPeriod;

      List<string> groupItemAnlCds = rptSheet.GetSheetAnalysisItemAnalysisCdList("GROUP1");
      List<string> groupItemDbCreds = rptSheet.GetSheetAnalysisItemDebitCreditList("GROUP1");

      // One entry is appended to each list after those read from the GROUP1 range, so both queries
      // below also ask for "CF-DIR10" and "DC-DEBIT".
      groupItemDbCreds.Add("DC-DEBIT");
      groupItemAnlCds.Add("CF-DIR10");

      ReptA2Mitenix mitenix = (ReptA2Mitenix)CreateMitenixInstance(typeof(ReptA2Mitenix));
      BeginTransaction();

      // Both reads share one transaction and differ only in the "REPT-BS"/"REPT-PL" argument.
      // CreateSheet below takes the PL data before the BS data.
      PeriodsData pdBS = mitenix.GetDirectCfData(projName, fromPeriod, toPeriod, groupItemAnlCds, "REPT-BS", groupItemDbCreds);
      PeriodsData pdPL = mitenix.GetDirectCfData(projName, fromPeriod, toPeriod, groupItemAnlCds, "REPT-PL", groupItemDbCreds);

      EndTransaction();

      rptSheet.CreateSheet(groupItemAnlCds, pdPL, pdBS);

      rptSheet.AutoFixCell();
    }


    // 財政状態計算書 (間接法)
    public void CreateA2_3Sheet(Workbook wb, ReportInfo reptInfo, Boolean bDelLastCol)
    {
      ReptA2_3Sheet rptSheet = (ReptA2_3Sheet)new ReptA2_3Sheet(wb, reptInfo);
      // bDelLastCol picks the column for a single period: false removes the start column, true
      // removes the next one (start+1). No data is read for this sheet.
      if (reptInfo.ToPeriodList.Count == 1)
      {
        Worksheet wrk = rptSheet.GetWorksheet();
        int tcol = rptSheet.GetStartCol();
        if (bDelLastCol)
        {
          tcol = tcol + 1;
        }
        ExcelUtil.DeleteClo(wrk, tcol);
      }

      rptSheet.InitSheetWithCopyCol();

      rptSheet.AutoFixCell();
    }


    // 業績報告書
    public ReptA2_2Sheet CreateA2_2Sheet(Workbook wb, ReportInfo reptInfo, String colIncMode, Boolean bDelLastCol)
    {
      ReptA2_2Sheet rptSheet = (ReptA2_2Sheet)new ReptA2_2Sheet(wb, reptInfo);
      // Only a newly created report has its columns changed. An existing report is reset with
      // InitForRenew and keeps its columns.
      if (reptInfo.IsCreateNew)
      {
        if (reptInfo.ToPeriodList.Count == 1)
        {
          Worksheet wrk = rptSheet.GetWorksheet();
          int tcol = rptSheet.GetStartCol();
          if (bDelLastCol)
          {
            tcol = tcol + 1;
          }
          ExcelUtil.DeleteClo(wrk, tcol);
        }
        // "a" lays the sheet out by inserting columns; any other mode copies them. A null mode
        // throws here on Equals.
        if (colIncMode.Equals("a"))
        {
          rptSheet.InitSheetWithInsCol();
        }
        else
        {
          rptSheet.InitSheetWithCopyCol();
        }
      }
      else
      {
        rptSheet.InitForRenew();
      }

      String projName = reptInfo.ProjName;
      String fromPeriod = reptInfo.FromPeriod;
      String toPeriod = reptInfo.ToPeriod;

      List<string> groupItemCds = rptSheet.GetSheetAnalysisItemAnalysisCdList("GROUP1");

      ReptA2Mitenix mitenix = (ReptA2Mitenix)CreateMitenixInstance(typeof(ReptA2Mitenix));
      BeginTransaction();

      // Reads PL data for the GROUP1 analysis codes over the report's from and to period. The
      // transaction covers only this read, not the sheet writing.
      PeriodsData periodsData = mitenix.GetPlData(projName, fromPeriod, toPeriod, groupItemCds);
      EndTransaction();

      rptSheet.CreateSheet(groupItemCds, periodsData);

      rptSheet.AutoFixCell();
      // Returned for callers that need the filled sheet; CreateA2Report ignores it.
      return rptSheet;
    }


    public void CreateA2_1Sheet(Workbook wb, ReportInfo reptInfo, Boolean bDeleteLast)
    {
      // Held as the ReportWorksheet base type. Runs the same steps as the A2-2 sheet, but always
      // lays out columns by copying.
      ReportWorksheet rptSheet = (ReportWorksheet)new ReptA2_1Sheet(wb, reptInfo);
      if (reptInfo.IsCreateNew)
      {
        if (reptInfo.ToPeriodList.Count == 1)
        {
          Worksheet wrk = rptSheet.GetWorksheet();
          int tcol = rptSheet.GetStartCol();
          if (bDeleteLast)
          {
            tcol = tcol + 1;
          }
          ExcelUtil.DeleteClo(wrk, tcol);
        }

        rptSheet.InitSheetWithCopyCol();
      }
      else
      {
        rptSheet.InitForRenew();
      }

      ReptA2Mitenix mitenix = (ReptA2Mitenix)CreateMitenixInstance(typeof(ReptA2Mitenix));

      List<string> groupItemCds = rptSheet.GetSheetAnalysisItemAnalysisCdList("GROUP1");

      BeginTransaction();

      PeriodsData periodsData = mitenix.GetPlData(reptInfo.ProjName, reptInfo.FromPeriod, reptInfo.ToPeriod, groupItemCds);
      EndTransaction();

      rptSheet.CreateSheet(groupItemCds, periodsData);

      rptSheet.AutoFixCell();
    }
  }
}
