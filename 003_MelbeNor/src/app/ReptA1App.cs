/*
 * Builds the A1 report into the active Excel workbook by filling four sheets one after another.
 * Each sheet follows the same steps: create its sheet object, lay out its columns by copying, fill
 * it through a data object inside a transaction, then fit the cells. Excel events are switched off
 * while the sheets are written. When all four sheets succeed, the workbook is saved and Excel is
 * closed. On any failure Excel is closed without saving and the error is passed on.
 */
using System;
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
  class ReptA1App : BaseReptApp
  {
    public override void CreateReport(ReportInfo reptInfo, InProcProgressUtil frmProgress)
    {
      // The base step gets no progress form, so only this class reports progress. Sheets are built
      // only when the report name is exactly "A1", compared case-sensitively; any other name
      // builds nothing here.
      base.CreateReport(reptInfo, null);

      if (reptInfo.ReptName == "A1")
      {
        CreateA1Report(reptInfo, frmProgress);
      }
    }

    protected void CreateA1Report(ReportInfo reptInfo, InProcProgressUtil frmProgress)
    {
      Workbook xlsBook = this._xlsApp.GetActiveBook();

      // Passed by ref, so the report settings may be replaced here before every sheet method below
      // reads them.
      this.SetupReportInfo(ref reptInfo);
      try
      {
        // Events stay off until all four sheets are written, and are switched back on in both the
        // success and the failure path before Excel is quit.
        xlsBook.Application.EnableEvents = false;
        this.CreateA1_1Sheet(xlsBook, reptInfo);
        // Progress moves in fixed steps: 35, 65, 85, then 100 after the last sheet.
        frmProgress.SetProgress(35);
        this.CreateA1_2Sheet(xlsBook, reptInfo);
        frmProgress.SetProgress(65);
        this.CreateA1_4Sheet(xlsBook, reptInfo);
        frmProgress.SetProgress(85);
        this.CreateA1_5Sheet(xlsBook, reptInfo);
        frmProgress.SetProgress(100);
        xlsBook.Application.EnableEvents = true;
        xlsBook.Save();
        this._xlsApp.Quit();
      }
      catch (Exception)
      {
        // Nothing is saved on failure: events are restored, Excel is quit and the original
        // exception is rethrown with its stack trace intact.
        xlsBook.Application.EnableEvents = true;
        this._xlsApp.Quit();
        throw;
      }
    }

    public void CreateA1_1Sheet(Workbook wb, ReportInfo reptInfo)
    {
      ReptA1_1Sheet rptSheet = new ReptA1_1Sheet(wb, reptInfo);

      rptSheet.InitSheetWithCopyCol();

      ReportA1_1Mitenix mitenix = (ReportA1_1Mitenix)this.CreateMitenixInstance(typeof(ReportA1_1Mitenix));

      // Only the fill and the cell fitting run inside the transaction; the column layout above
      // runs before it starts.
      this.BeginTransaction();

      mitenix.CreateReportSheet(rptSheet, reptInfo);

      rptSheet.AutoFixCell();

      this.EndTransaction();
    }

    public void CreateA1_2Sheet(Workbook wb, ReportInfo reptInfo)
    {
      ReptA1_2Sheet rptSheet = new ReptA1_2Sheet(wb, reptInfo);

      rptSheet.InitSheetWithCopyCol();

      ReportA1_2Mitenix mitenix = (ReportA1_2Mitenix)this.CreateMitenixInstance(typeof(ReportA1_2Mitenix));
      this.BeginTransaction();
      mitenix.CreateReportSheet(rptSheet, reptInfo);

      rptSheet.AutoFixCell();

      this.EndTransaction();
    }

    public void CreateA1_4Sheet(Workbook wb, ReportInfo reptInfo)
    {
      ReptA1_4Sheet rptSheet = (ReptA1_4Sheet)new ReptA1_4Sheet(wb, reptInfo);

      rptSheet.InitSheetWithCopyCol();

      this.BeginTransaction();
      ReportA1_4Mitenix mitenix = (ReportA1_4Mitenix)this.CreateMitenixInstance(typeof(ReportA1_4Mitenix));
      mitenix.CreateReportSheet(rptSheet, reptInfo);

      rptSheet.AutoFixCell();

      this.EndTransaction();
    }

    public void CreateA1_5Sheet(Workbook wb, ReportInfo reptInfo)
    {
      ReptA1_5Sheet rptSheet = (ReptA1_5Sheet)new ReptA1_5Sheet(wb, reptInfo);

      rptSheet.InitSheetWithCopyCol();

      this.BeginTransaction();
      ReportA1_5Mitenix mitenix = (ReportA1_5Mitenix)this.CreateMitenixInstance(typeof(ReportA1_5Mitenix));
      mitenix.CreateReportSheet(rptSheet, reptInfo);

      rptSheet.AutoFixCell();

      this.EndTransaction();
    }
  }
}
