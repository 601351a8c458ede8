/*
 * Drives a project's accounting workflow and report output from one modal dialog, tying a stored
 * status string to which step and report buttons are enabled. ShowForm stores the project context,
 * opens the project's input workbook through ExcelApp, reads the saved status and calls RefreshBtn
 * before showing the dialog. Each step handler (input, recombine, fixed/variable, modify, adjust)
 * runs its own dialog and, on OK, persists the new status through ProjectApp and refreshes the
 * buttons. Report handlers share one pattern: pick a period range, start a progress thread,
 * validate the range through GenApp, build the report, stop the progress on every path and
 * re-check which report files exist. View buttons copy an existing report to the temp folder and
 * open the copy, while button1_Click and its helpers build a "CF(Work)" sheet of period-to-period
 * differences from the "PL" and "BS" sheets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;

using SOLDEVIA.QUANOBEXException;

using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.helper;
using MelbeNor.oprFixVarExchg.helper;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    public partial class FrmOpr : Form
    {
        /// <summary>
        /// Status strings are persisted per project through SetProcStatus and read back by
        /// GetProjectStatus; they are compared with Equals, so stored values must match these
        /// exactly.
        /// </summary>
        private const string STATUS_NEW = "new";
        private const string STATUS_INPUTED = "inputed";
        private const string STATUS_REBINED = "rebined";
        private const string STATUS_VARFIX = "varfix";
        private const string STATUS_MODIFIED = "modified";
        private const string STATUS_ADJ = "adjusted";
        private const String STATUS_SIMPLE_SIM = "simpleSim";
        /// <summary>
        /// Order in which RefreshBtn walks the statuses: every status up to and including the
        /// current one contributes its buttons, so a later position means more steps unlocked.
        /// </summary>
        readonly String[] STATUS_SEQ = {STATUS_NEW, STATUS_INPUTED, STATUS_REBINED, STATUS_VARFIX, STATUS_MODIFIED, STATUS_ADJ,STATUS_ADJ, STATUS_SIMPLE_SIM };

        /// <summary>
        /// Maps a status to the buttons that stage adds; filled once in the constructor and
        /// afterwards only used to toggle Enabled.
        /// </summary>
        private Dictionary<String, Button[]> _actBtnDic;

        private string _pjName = "";
        private string _pjPath = "";
        private string _unitName = "";
        /// <summary>
        /// Display unit multiplier supplied by ShowForm; _btnReSim_Click passes it on truncated to
        /// int.
        /// </summary>
        private double _unitValue = 1.0d;

        /// <summary>
        /// Wrapper around the project's input workbook, created in ShowForm and quit both after the
        /// input step and in FrmOpr_FormClosing.
        /// </summary>
        private MelbeNor.beans.ExcelApp _xlsApp;
        /// <summary>
        /// Current workflow status: starts as the stored project status and is replaced by each
        /// step handler that finishes with OK.
        /// </summary>
        private string _procSta = "";
        /// <summary>
        /// First and last input periods; empty until ShowForm or the input step supplies them, and
        /// while _fromPeriod is empty RefreshBtn enables no stage buttons.
        /// </summary>
        private string _fromPeriod = "";
        private string _toPeriod = "";

        /// <summary>
        /// Parent window, told the current period range after each input step.
        /// </summary>
        private Form1 _parentFrm;


        public FrmOpr(Form1 parentFrm)
        {
            // Controls must exist before the texts, lists and visibility below refer to them.
            InitializeComponent();
            _parentFrm = parentFrm;

            // In standard report mode the 4-2 report button and its view button get a different
            // label.
            if ( CommonConst.isStdReport()) {
                _btnPrtA4_2.Text = "4-2．正常運転資本分析";
                _btnExportA4_2.Text = "4-2．正常運転資本分析書表示";
            }
                
            // RefreshBtn enables these lists cumulatively, so each list holds only what its stage
            // adds; for example STATUS_ADJ relies on STATUS_MODIFIED's list to enable _btnPrtA3_2.
            _actBtnDic = new Dictionary<string, Button[]>();
            _actBtnDic.Add(STATUS_NEW, new Button[]{_btnSetItem});
            _actBtnDic.Add(STATUS_INPUTED, new Button[]{_btnPrtA1,_btnRecombin});
            _actBtnDic.Add(STATUS_REBINED, new Button[]{_btnPrtA2,_btnFixVar});

            _actBtnDic.Add(STATUS_VARFIX, new Button[] { _btnPrtA3, _btnModify , _btnAdjust});
            _actBtnDic.Add(STATUS_MODIFIED, new Button[] { _btnSim ,_btnPrtA3_2,_btnPrtA4_1 ,_btnPrtA4_2, _btnSim, _btnPrtA5 });
            _actBtnDic.Add(STATUS_ADJ, new Button[]{_btnSim ,_btnPrtA4_1 ,_btnPrtA4_2, _btnSim, _btnPrtA5});
            // Outside standard mode the fixed/variable step and both A3 reports are hidden;
            // RefreshBtn compensates by treating a recombined project as if that step were done.
            if (!CommonConst.isStdReport())
            {
                _btnFixVar.Visible = false;
                _btnPrtA3.Visible = false;
                _btnPrtA3_2.Visible = false;
                _btnExportA3_1.Visible = false;
                _btnExportA3_2.Visible = false;
            }

        }

        /// <summary>
        /// Recomputes stage buttons from a status: all are disabled, then STATUS_SEQ is walked from
        /// the start, enabling each stage's list until the entry equal to the status. Example in
        /// standard mode with "rebined": the new, inputed and rebined lists give _btnSetItem,
        /// _btnPrtA1, _btnRecombin, _btnPrtA2 and _btnFixVar.
        /// </summary>
        private void RefreshBtn(string status)
        {
            String match = status;
            // Outside standard mode the hidden fixed/variable step cannot be run, so "rebined" is
            // matched as varfix; in the example above this also enables _btnModify, _btnAdjust and
            // the hidden _btnPrtA3.
            if (status.Equals(STATUS_REBINED) && !CommonConst.isStdReport())
            {
                match =STATUS_VARFIX;
            }

            // Clearing every stage button first means a status that moved backwards leaves no
            // later step enabled.
            foreach (KeyValuePair<String, Button[]> kvp in _actBtnDic) {
                foreach (Button btn in kvp.Value)
                {
                    btn.Enabled = false;
                }
            }

            bool found = false;
            // The match test runs after the stage's buttons are enabled, so the matching stage
            // itself is unlocked before the walk stops.
            for (int i = 0; i < STATUS_SEQ.Length && !found; i++)
            {
    
                Button[] btns =_actBtnDic[STATUS_SEQ[i]];
                // The _fromPeriod test sits in the inner loop condition, so with no input period
                // the walk still runs but enables nothing.
                for (int j = 0; j < btns.Length && _fromPeriod.Length>0; j++)
                {
                    btns[j].Enabled = true;
                }
                if (STATUS_SEQ[i].Equals(match))
                {
                    found = true;
                }
            }

            // Set after the walk so the input step stays reachable even before any period exists.
            _btnSetItem.Enabled = true;
            RefreshReportBtn();
            // Once _btnAdjust is enabled the simulation-only checkbox and its note are hidden;
            // this is also how ticking _chkUseSimOnly hides itself.
            if (_btnAdjust.Enabled)
            {
                _chkUseSimOnly.Visible = false;
                _lblCmt.Visible = false;
            }

        }


        /// <summary>
        /// Each view button follows only whether its report file exists at the path
        /// GetReportFilePath builds, independent of the workflow status.
        /// </summary>
        private void RefreshReportBtn()
        {
            _btnExportA1.Enabled = IsReportFileExist(CommonConst.REPORT_FILE_A1);
            _btnExportA2.Enabled = IsReportFileExist(CommonConst.REPORT_FILE_A2);
            _btnExportA3_1.Enabled = IsReportFileExist(CommonConst.REPORT_FILE_A3_1);
            _btnExportA3_2.Enabled = IsReportFileExist(CommonConst.REPORT_FILE_A3_2);
            _btnExportA4_1.Enabled = IsReportFileExist(CommonConst.REPORT_FILE_A4_1);
            _btnExportA4_2.Enabled = IsReportFileExist(CommonConst.REPORT_FILE_A4_2);
            _btnExportA5.Enabled = IsReportFileExist(CommonConst.REPORT_FILE_A5);
            _btnExportA6.Enabled = IsReportFileExist(CommonConst.REPORT_FILE_A6);
        }

        /// <summary>
        /// Entry point: stores the project context, derives the project folder from path, opens the
        /// workbook, reads the stored status and shows the form modally, so this call returns only
        /// after the form closes.
        /// </summary>
        public void ShowForm(string path, string pjName, string unitName, double unitValue, string fromPeriod, string toPeriod)
        {
            _pjName = pjName;
            _unitValue = unitValue;
            _unitName = unitName;
            _fromPeriod = fromPeriod;
            _toPeriod = toPeriod;
            // Appends to the designer title, e.g. "帳票操作(P1)" for project P1.
            this.Text = this.Text + "(" + _pjName + ")";
            
            // Splits at the last directory separator: for "C:\data\p1.xlsx", _pjPath becomes
            // "C:\data" and the full path is opened.
            int idx = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            if (idx > 0)
            {
                _pjPath = path.Substring(0, idx);
                _xlsApp = new ExcelApp(path, false);
            }
            else
            {
                // A bare file name (no separator, or one only at index 0) is resolved against the
                // current directory, which then also serves as the project folder.
                _pjPath = System.IO.Directory.GetCurrentDirectory();
                _xlsApp = new ExcelApp(_pjPath + System.IO.Path.DirectorySeparatorChar + path, false);
            }

            // The status comes from stored project data; the cast requires the factory to return a
            // MainFrmApp.
            MainFrmApp cApp = (MainFrmApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.MainFrmApp");
            _procSta = cApp.GetProjectStatus(pjName);

            // Buttons must be set before ShowDialog, because the modal form becomes interactive
            // immediately.
            RefreshBtn(_procSta);
            this.ShowDialog();
        }

        private void _btnCLose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Input step: makes sure the input workbook exists, asks for a period range, refreshes the
        /// input sheet, lets the user edit accounts with Excel visible, then rereads the period
        /// list and advances a new project to inputed.
        /// </summary>
        private void _btnSetItem_Click(object sender, EventArgs e)
        {
            // A missing input file is created from scratch as a one-sheet workbook that holds only
            // the title frame.
            bool ex = System.IO.File.Exists(_xlsApp.GetInputFilePath());

            if (!ex) { 
                Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
                // A separate, hidden Excel instance is used just to create and save this file.
                app.Visible = false;
                Microsoft.Office.Interop.Excel.Workbook wb = app.Workbooks.Add(System.Reflection.Missing.Value);
                Microsoft.Office.Interop.Excel.Worksheet sht = (Microsoft.Office.Interop.Excel.Worksheet)wb.Sheets[1];
                sht.Name = CommonConst.SHEET_NAME_ACCOUNT_ITEM_INPUT;
                CreateTitleFrame(sht);
                try
                {
                    string folderPath = _xlsApp.GetInputFilePath();
                    // The folder is cut from the input file path and created first, since SaveAs
                    // writes into it.
                    int idx = folderPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    folderPath = folderPath.Substring(0, idx);
                    ProjectPathUtil.CreateFolder(folderPath);

                    wb.SaveAs(_xlsApp.GetInputFilePath(), System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value, System.Reflection.Missing.Value
                        , Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value);
                    app.Quit();
                }
                catch (Exception ex1)
                {
                    // A failure while creating the folder or saving ends the step, showing ERR_028
                    // with the exception text.
                    MsgUtil.ShowMessage(CommonConst.ERR_028, "エラー", new string[] {
                            ex1.Message
                    });
                    return;
                }
            }

            string fromPeriod = null;
            string toPeriod = null;
            // With no periods yet the range dialog gets null bounds instead of empty strings.
            if (_fromPeriod.Length > 0)
            {
                fromPeriod = _fromPeriod;
                toPeriod = _toPeriod;
            }
            FrmPeriodRange frm = new FrmPeriodRange(fromPeriod, toPeriod, _pjName, true);
            frm.EnableCmt();
             frm.ShowDialog(_pjName, _unitName, false, false);
            // Anything but OK abandons the step; a file created above stays on disk.
            if (frm.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            Microsoft.Office.Interop.Excel.Workbook book = _xlsApp.GetActiveBook();
            // The dialog's selected value is passed on as the unit name argument of
            // RefreshInputSheet.
            string unitName = frm.GetSelectedProject();

            // 勘定科目入力シートを計算結果を反映する
            InputSheetApp inSheetApp = (InputSheetApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.InputSheetApp");
            // Writes the chosen range into the input sheet of the workbook opened by ShowForm
            // before the user edits it.
            inSheetApp.RefreshInputSheet(book.Worksheets[CommonConst.SHEET_NAME_ACCOUNT_ITEM_INPUT], _pjName, frm.FromPeriod, frm.ToPeriod, unitName);

            // Excel is shown and this form hidden while FrmAcnt runs modally; afterwards Excel is
            // hidden and quit.
            _xlsApp.SetVisible(true);

            this.Visible = false;

            IfHlpItemSetter setter = new HlpInpSheetSetter(book);
            FrmAcnt frmAcnt = new FrmAcnt(setter, _pjName,"",false);
            frmAcnt.ShowDialog();

            _xlsApp.SetVisible(false);
            _xlsApp.Quit();

            ProjectApp apProj = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            // The bounds come from the stored period list, not from the dialog: a list of 2019,
            // 2020, 2021 gives _fromPeriod 2019 and _toPeriod 2021, while an empty list leaves
            // bounds and status as they were.
            PeriodsData periods = apProj.GetPeriodList(_pjName);
            List<string> periodLst = periods.GetPeriodList();
            if (periodLst.Count > 0)
            {
                _fromPeriod = periodLst[0];
                _toPeriod = periodLst[periodLst.Count - 1];
                
                // Only a new project moves to inputed; a later status is kept, so rerunning input
                // does not lock later steps.
                if ( _procSta.Equals(STATUS_NEW))
                {
                    inSheetApp.SetProcStatus(_pjName, STATUS_INPUTED);
                    _procSta = STATUS_INPUTED;
                }
            }
            RefreshBtn(_procSta);
            // The parent receives the bounds even when they did not change.
            _parentFrm.UpdateCurrentProjInputedPeriod(_fromPeriod, _toPeriod);
            
            this.Visible = true;
        }


        // タイトル枠の設定
        private void CreateTitleFrame(Microsoft.Office.Interop.Excel.Worksheet sht)
        {
            // Frames rows 2 to 4, columns 2 to 5 of the new input sheet via ExcelUtil.DrawFrame,
            // and puts "T" in column A of those rows, the same marker CopyToCfWorkSheet skips as a
            // non-data row.
            ExcelUtil.DrawFrame(sht, 2, 4, 2, 5, "T", Color.DarkBlue);

            sht.Cells[2, 1].Value = "T";
            sht.Cells[3, 1].Value = "T";
            sht.Cells[4, 1].Value = "T";

            sht.Cells[2, 2].Value = "登録科目名";
            // Each header sits in row 2 and is merged with row 3, giving two-row headers in
            // columns B to E.
            sht.Range[sht.Cells[2, 2], sht.Cells[3, 2]].Merge();

            sht.Cells[2, 3].Value = "登録前科目名";
            sht.Range[sht.Cells[2, 3], sht.Cells[3, 3]].Merge();

            sht.Cells[2, 4].Value = "決算書科目名";
            sht.Range[sht.Cells[2, 4], sht.Cells[3, 4]].Merge();

            sht.Cells[2, 5].Value = "組替計算書科目名";
            sht.Range[sht.Cells[2, 5], sht.Cells[3, 5]].Merge();

            // Row 4 holds the effective-tax-rate line, formatted as a percentage below.
            sht.Cells[4, 2].Value = "実効税率";

            Microsoft.Office.Interop.Excel.Range rg = sht.Range[sht.Cells[2, 1], sht.Cells[2, 1]];
            // Row 2 is text-formatted ("@") across the whole row so entries stay as typed; row 4
            // shows two-decimal percentages, e.g. 0.3062 as 30.62%.
            rg.EntireRow.NumberFormatLocal = "@";

            rg = sht.Range[sht.Cells[4, 1], sht.Cells[4, 1]];
            rg.EntireRow.NumberFormatLocal = "0.00%";
        }

        // デバック用
        private void button1_Click(object sender, EventArgs e)
        {
            // Builds a "CF(Work)" sheet in the active workbook: confirms and deletes an existing
            // one, adds a fresh sheet, asks for the PL row holding period titles, writes the title
            // row, then appends PL and BS rows in that order.
            Microsoft.Office.Interop.Excel.Workbook book = _xlsApp.GetActiveBook();
            int idx = GetSheetIndex(book, "CF(Work)");
            if (idx >= 0)
            {
                DialogResult ret = System.Windows.Forms.MessageBox.Show("CF基本データシート「CF(Work)」は存在します。内容を破棄して良いでしょうか？", "CF基本データ作成確認", MessageBoxButtons.YesNo);
                if (ret != DialogResult.Yes)
                {
                    return;
                }
                else
                {
                    // Alerts are turned off so Excel does not ask again about a deletion the user
                    // already confirmed.
                    book.Application.DisplayAlerts = false;
                    ((Microsoft.Office.Interop.Excel.Worksheet)book.Sheets[idx]).Delete();
                }
            }

            Microsoft.Office.Interop.Excel.Worksheet sht = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets.Add(System.Reflection.Missing.Value ,
                System.Reflection.Missing.Value , System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            // The helpers below look the sheet up by this exact name.
            sht.Name = "CF(Work)";

            FrmGetText frm = new FrmGetText(_pjName);
            frm.SetMessage("PLシートからコピーする標題の行番号：");
            frm.ShowDialog();
            // Cancelling from here on leaves the new, empty sheet in the workbook.
            if (!frm.IsOkClicked())
            {
                System.Windows.Forms.MessageBox.Show("CF基本データシートの作成は中止されました。");
                return;
            }

            string txt = frm.GetInputText();
            int iTitleRowNo = -1;
            // Only a non-integer entry is rejected here; the row number is not checked against the
            // PL sheet.
            if (!int.TryParse(txt, out iTitleRowNo))
            {
                System.Windows.Forms.MessageBox.Show("コピー元行番号を整数で入力してください。");
                return;
            }

            bool result = CreateCfWorkTitle(book, iTitleRowNo);
            if (!result)
            {
                System.Windows.Forms.MessageBox.Show("CF基本データシートのタイトル行は生成できません。");
            }
            else
            {
                // BS rows are appended only after PL succeeded, and each copy starts below the
                // sheet's used range, so PL rows come first.
                result = CopyToCfWorkSheet(book, "PL");
                if (result)
                {
                    result = CopyToCfWorkSheet(book, "BS");
                    if (!result)
                    {
                        System.Windows.Forms.MessageBox.Show("BS項目の転記は失敗しました。");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("CF基本データの作成は完了しました。");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("PL項目の転記は失敗しました。");
                }
            }

            // Saved on every path past the row-number check, including the failure paths.
            book.Save();
        }

        /// <summary>
        /// Appends one CF(Work) row per source row from the first data row to the last used row;
        /// named rows get column A, the item name and, for each A/E column of CF(Work), a formula
        /// for the next source column minus the current one. Shows a message and returns false when
        /// either sheet has no data start column or any step throws.
        /// </summary>
        bool CopyToCfWorkSheet(Microsoft.Office.Interop.Excel.Workbook wb, string  srcShtName)
        {
            bool result = true;

            try
            {
                Microsoft.Office.Interop.Excel.Worksheet shtTo = wb.Sheets["CF(Work)"];
                Microsoft.Office.Interop.Excel.Worksheet shtFm = wb.Sheets[srcShtName];
                // Rows are appended below whatever CF(Work) already holds, and the source is read
                // up to its used-row count, which assumes its used range starts at row 1.
                int shtToRowNo = shtTo.UsedRange.Rows.Count + 1;
                int shtFmRowNo = shtFm.UsedRange.Rows.Count;

                // Source and target each look up their own first A/E column, so their data columns
                // need not line up.
                int fmColNo = GetDataStartCol(shtFm);
                if (fmColNo < 0)
                {
                    System.Windows.Forms.MessageBox.Show("シート「" + srcShtName + "」からデータの開始列が見つかりません。データシートのフォーマットを確認してください。");
                    return false;
                }

                int toColNo = GetDataStartCol(shtTo);
                if (toColNo < 0)
                {
                    System.Windows.Forms.MessageBox.Show("シート「" + shtTo.Name + "」からデータの開始列が見つかりません。データシートのフォーマットを確認してください。");
                    return false;
                }

                int row = 2;
                string rowName;
                string ruiName;

                // Skips leading rows whose column A is empty or "T", stopping at the last used
                // row.
                rowName = shtFm.Cells[row, 1].Value;
                while ((rowName == null || rowName.Trim().Length == 0 || rowName.Trim().Equals("T") == true) && row<=shtFmRowNo  ) { row++; rowName = shtFm.Cells[row, 1].Value; };

                while (row <= shtFmRowNo)
                {
                    ruiName = shtFm.Cells[row, 1].Value;
                    int toCol = toColNo; 
                    int fmCol = fmColNo;

                    // Blank and "T" rows still advance shtToRowNo below, so they become empty rows
                    // in CF(Work) and the source's row spacing is kept.
                    if (ruiName != null && ruiName.Trim().Equals("T") == false && ruiName.Trim().Length > 0)
                    {
                        shtTo.Cells[shtToRowNo, 1].Value = shtFm.Cells[row,1].Value ;
                        shtTo.Cells[shtToRowNo, 2].Value = GetItemNameFromSheet(shtFm , row);
                        Microsoft.Office.Interop.Excel.Range rg = shtTo.Range[shtTo.Cells[shtToRowNo, 2], shtTo.Cells[shtToRowNo, 2]];
                        rg.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                        rg.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                        rg.Borders.Color = Color.Black;
                        
                        // The column loop ends at the first CF(Work) column whose row-1 marker is
                        // not A or E, so the number of formulas per row follows the target's
                        // markers, not the source's.
                        string dataType = shtTo.Cells[1, toCol].Value;
                        while (dataType != null && (dataType.Trim().Equals("A") || dataType.Trim().Equals("E")))
                        {
                            // Example: source row 12 with fmCol 4 gives a formula of the form
                            // ='PL'!<row 12, col 5>-'PL'!<row 12, col 4>, the change from one
                            // period column to the next; toColRepStr holds the reference for
                            // column fmCol.
                            string fmColRepStr = ExcelUtil.GetCellPosWithExcelRep(row, fmCol + 1);
                            string toColRepStr = ExcelUtil.GetCellPosWithExcelRep(row, fmCol);
                            shtTo.Cells[shtToRowNo, toCol].Value = "='" + srcShtName +"'!" + fmColRepStr +"-'" + srcShtName + "'!" + toColRepStr;

                            rg = shtTo.Range[shtTo.Cells[shtToRowNo, toCol], shtTo.Cells[shtToRowNo, toCol]];
                            rg.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                            rg.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                            rg.Borders.Color = Color.Black;

                            toCol++;
                            fmCol++;
                            dataType = shtTo.Cells[1, toCol].Value;
                        }

                    }

                    shtToRowNo++;
                    row++;
                }

            } catch (Exception ) {
                // Any exception, such as a missing sheet name or a non-text cell read into a
                // string variable, becomes this one generic message and a false result.
                System.Windows.Forms.MessageBox.Show("処理対象シートは取得できません。");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns the first non-blank trimmed cell of the row among consecutive columns from B
        /// whose row-1 marker is "T", or "" if none; e.g. markers T, T in B and C with "" in B and
        /// "Cash" in C give "Cash".
        /// </summary>
        private string GetItemNameFromSheet(Microsoft.Office.Interop.Excel.Worksheet sht, int iRowNo)
        {
            string itemName = "";
            int colNo = 2;
            string c = sht.Cells[1, colNo].Value;
            while (c != null && c.Trim().Equals("T") && itemName.Length == 0 )
            {
                string nm = sht.Cells[iRowNo, colNo].Value;
                if (nm!=null && nm.Trim().Length >0 )
                {
                    itemName = nm.Trim();
                }
                colNo++;
                c = sht.Cells[1, colNo].Value;
            }
            return itemName;
        }

        /// <summary>
        /// Scans row 1 from column B up to the first blank marker and returns the first column
        /// whose trimmed marker is A or E, else -1; markers T, T, A, A, E in B to F give 4.
        /// </summary>
        private int GetDataStartCol(Microsoft.Office.Interop.Excel.Worksheet sht)
        {
            int dataStartCol = -1;

            int c = 2;
            string type = sht.Cells[1, c].Value;
            while (type != null && type.Trim().Length > 0 && dataStartCol < 0)
            {
                if (type.Trim().Equals("A")  || type.Trim().Equals("E") )
                {
                    dataStartCol = c;
                }
                c++;
                type = sht.Cells[1, c].Value;
            }

            return dataStartCol;
        }

        /// <summary>
        /// Writes the CF(Work) header: "T" markers, the "勘定科目" label, and one column per period
        /// after the first, each titled from row iTitleRowNo of PL plus "年度" and carrying PL's
        /// row-1 marker so GetDataStartCol and CopyToCfWorkSheet find the data columns later.
        /// </summary>
        private bool CreateCfWorkTitle( Microsoft.Office.Interop.Excel.Workbook wb, int iTitleRowNo)
        {
            int cfShtIndex = GetSheetIndex(wb, "CF(Work)");
            if (cfShtIndex < 0)
            {
                return false;
            }

            Microsoft.Office.Interop.Excel.Worksheet shtCf = wb.Sheets[cfShtIndex];

            int plShtIndex = GetSheetIndex(wb, "PL");
            if (plShtIndex < 0)
            {
                return false;
            }
            Microsoft.Office.Interop.Excel.Worksheet shtPl = wb.Sheets[plShtIndex];


            shtCf.Cells[2, 2].Value = "勘定科目";
            shtCf.Cells[1, 2].Value = "T";
            shtCf.Cells[2, 1].Value = "T";

            // PLシートから列タイプAのデータ開始列を取得する
            int dataStartCol = -1;
            int c = 2;
            string type = shtPl.Cells[1, c].Value;
            // Unlike GetDataStartCol, this start search accepts only an untrimmed "A", so a PL
            // sheet whose first data column is marked "E" or " A" ends with the message below.
            while (type != null && type.Trim().Length > 0 && dataStartCol < 0)
            {
                if (type.Equals("A")){
                    dataStartCol = c;
                }
                c++;
                type = shtPl.Cells[1, c].Value;
            }
            if (dataStartCol < 0)
            {
                System.Windows.Forms.MessageBox.Show("データの開始列が見つかりません.");
                return false;
            }

            // 最後のデータ列を取得する
            c = dataStartCol;
            int dataEndCol = -1;
            type = shtPl.Cells[1, c].Value;
            // The end search keeps the last A or E column before the first blank marker; other
            // markers in between do not stop it.
            while (type != null && type.Trim().Length > 0)
            {
                type = type.Trim();
                if (type.Equals("A") || type.Equals("E"))
                {
                    dataEndCol = c;
                }
                c++;
                type = shtPl.Cells[1, c].Value;
            }

            // At least two period columns are needed, because each CF column is a difference
            // between neighbouring periods.
            if (dataEndCol <= dataStartCol)
            {
                System.Windows.Forms.MessageBox.Show("評価期数は2期未満のためCFは作成できません。");
                return false;
            }

            // Example: data in PL columns 4 to 7 gives periodCnt 3; CF columns 3, 4 and 5 take
            // titles from PL columns 5, 6 and 7, so the first period has no CF column.
            int periodCnt = dataEndCol - dataStartCol;
            int toCol = 3;
            int fmCol = dataStartCol + 1;
            for (c = 0; c < periodCnt; c++)
            {
                shtCf.Cells[2, toCol].Value = shtPl.Cells[iTitleRowNo, fmCol].Value + "年度";
                shtCf.Cells[1, toCol].Value = shtPl.Cells[1, fmCol].Value;
                toCol++;
                fmCol++;
            }

            // Borders B2 through column 2 + periodCnt, i.e. B2:E2 in the example above.
            Microsoft.Office.Interop.Excel.Range rg = shtCf.Range[shtCf.Cells[2, 2], shtCf.Cells[2, 3 + dataEndCol - dataStartCol - 1]];
            rg.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            rg.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
            rg.Borders.Color = Color.Blue;

            return true;
        }

        /// <summary>
        /// Returns the 1-based index of the first sheet with exactly this name, or -1; each sheet
        /// is cast to Worksheet while checking.
        /// </summary>
        private int GetSheetIndex(Microsoft.Office.Interop.Excel.Workbook wb, string shtName)
        {
            int idx = -1;
            for (int i = 1; i <= wb.Sheets.Count && idx < 0; i++)
            {
                if (((Microsoft.Office.Interop.Excel.Worksheet)wb.Sheets[i]).Name.Equals(shtName))
                {
                    idx = i;
                }
            }
            return idx;
        }



        private void _btnShowXls_Click(object sender, EventArgs e)
        {
            // Shows the input workbook held since ShowForm; _btnHideExcel only hides it and leaves
            // it open.
            _xlsApp.ShowExcel();
        }

        private void _btnHideExcel_Click(object sender, EventArgs e)
        {
            _xlsApp.SetVisible(false);
        }

        /// <summary>
        /// Collects what the report apps need; with a null frmRng the period and unit fields keep
        /// ReportInfo's defaults, and the unit is taken from the dialog, not from _unitName or
        /// _unitValue.
        /// </summary>
        protected ReportInfo PrepareReportInfo(string reptName, FrmPeriodRange frmRng, string reptFileName, Dictionary<String, bool> reptSheets)
        {
            ReportInfo repInf = new ReportInfo();
            repInf.ReptName = reptName;
            repInf.ProjName = _pjName;
            repInf.ProjPath = _pjPath;

            if (frmRng != null)
            {
                repInf.FromPeriod = frmRng.FromPeriod;
                repInf.ToPeriod = frmRng.ToPeriod;
                repInf.UnitValue = frmRng.UnitValue;
                repInf.UnitName = frmRng.UnitName;
            }
            repInf.ReportFileName = reptFileName;
            repInf.ReportSheets = reptSheets;
            return repInf;

        }

        /// <summary>
        /// A1 report, the pattern shared by the report handlers: period dialog, wait cursor,
        /// progress thread, GenApp.checkPeriod, CreateReport, then a result message.
        /// </summary>
        private void btnPrtA1_Click(object sender, EventArgs e)
        {
            ReptA1App appA1 = (ReptA1App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA1App");
            FrmPeriodRange frmRng = new FrmPeriodRange(_fromPeriod, _toPeriod, "", false);
            frmRng.ShowDialog(_pjName, _unitName, false, true);
            if (frmRng.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            InProcProgressUtil cProg = new InProcProgressUtil("");
            // From here every exit must call StopThread, which is why the early return and both
            // catch blocks stop it too.
            cProg.StartThread();

            ReportInfo repInfo = PrepareReportInfo("A1", frmRng, CommonConst.REPORT_FILE_A1, CommonConst.getSheetsA1());
            GenApp genApp = (GenApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.GenApp");
            // An invalid range shows ERR_015 and builds nothing.
            if (!genApp.checkPeriod(repInfo))
            {
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_015, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }
            try {
                appA1.CreateReport(repInfo, cProg);
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                MsgUtil.ShowMessage(CommonConst.INF_007, "情報", null);
            } catch (SOLDEVIA.QUANOBEXException.AppLogicException ex)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                // ERR_032 from the app layer gets its own message without details; any other
                // failure shows ERR_800 with the exception text.
                if (ex.MessageId.Equals("ERR_032"))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_032, "エラー", null);
                }
                else
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex.Message });
                }
            }
            catch (Exception ex1)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex1.Message });
            }

            // Runs after success and failure alike, so the view button turns on as soon as the
            // report file exists.
            RefreshReportBtn();
        }

        /// <summary>
        /// Recombine step: this form is hidden while FrmRecombine runs and shown again whatever the
        /// result.
        /// </summary>
        private void _btnRecombin_Click(object sender, EventArgs e)
        {
            HlpRecombineItemSetter hlpSetter = new HlpRecombineItemSetter(_pjName);
            FrmRecombine frm = new FrmRecombine(_pjName,hlpSetter, false,_unitName);
            this.Visible = false;
            frm.ShowDialog();
            this.Visible = true;

            // On OK the status is set to rebined regardless of the current one, so rerunning this
            // step moves a later status back; from adjusted, RefreshBtn then leaves only input,
            // A1, recombine, A2 and fixed/variable enabled in standard mode.
            if (frm.ConfirmStatus == DialogResult.OK)
            {
                ProjectApp apProj = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
                apProj.SetProcStatus(_pjName, STATUS_REBINED);
                _procSta = STATUS_REBINED;
                RefreshBtn(_procSta);
                Refresh();
            }
        }

        private void _btnFixVar_Click(object sender, EventArgs e)
        {
            HlpFixVarExchgSetter setter = new HlpFixVarExchgSetter(_pjName);
            // Same dialog as recombine, switched to fixed/variable work by the true argument and a
            // fixed/variable setter.
            FrmRecombine frm = new FrmRecombine(_pjName, setter, true ,_unitName);
            frm.Text = "固変処理(" + _pjName + ")";
            this.Visible = false;
            frm.ShowDialog();
            this.Visible = true;

            if (frm.ConfirmStatus == DialogResult.OK)
            {
                ProjectApp apProj = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
                // As in the other steps, OK sets this exact status even if the project was further
                // along.
                apProj.SetProcStatus(_pjName, STATUS_VARFIX);
                _procSta = STATUS_VARFIX;
                RefreshBtn(_procSta);
                Refresh();
            }
        }

        private void _btnModify_Click(object sender, EventArgs e)
        {
            // The modify step runs while this form stays visible.
            FrmItemModify frm = new FrmItemModify(_pjName,_unitName);
            frm.ShowDialog();
            if (frm.ConfirmStatus == DialogResult.OK)
            {
                ProjectApp apProj = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
                apProj.SetProcStatus(_pjName, STATUS_MODIFIED);
                _procSta = STATUS_MODIFIED;
                RefreshBtn(_procSta);
                Refresh();
            }
        }

        private void _btnAdjust_Click(object sender, EventArgs e)
        {
            // Adjust step; OK moves the status to adjusted, which enables every stage list and
            // hides the simulation-only checkbox.
            FrmAdj frm = new FrmAdj(_pjName  ,_unitName);
            frm.ShowDialog();
            if (frm.ConfirmStatus == DialogResult.OK)
            {
                ProjectApp apProj = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
                apProj.SetProcStatus(_pjName,STATUS_ADJ);
                _procSta = STATUS_ADJ;
                RefreshBtn(_procSta);
                Refresh();
            }
        }

        private void _btnPrtA2_Click(object sender, EventArgs e)
        {
            // A2 report, same flow as btnPrtA1_Click with the A2 file and sheets and INF_008 as
            // the success message.
            ReptA2App appA2 = (ReptA2App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA2App");
            FrmPeriodRange frmRng = new FrmPeriodRange(_fromPeriod, _toPeriod, "", false);
            frmRng.ShowDialog(_pjName, _unitName, false, true);
            if (frmRng.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            InProcProgressUtil cProg = new InProcProgressUtil("");
            cProg.StartThread();

            ReportInfo repInfo = PrepareReportInfo("A2", frmRng, CommonConst.REPORT_FILE_A2, CommonConst.getSheetsA2());
            GenApp genApp = (GenApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.GenApp");
            if (!genApp.checkPeriod(repInfo))
            {
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_015, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }
            try
            {
                appA2.CreateReport(repInfo, cProg);
                cProg.StopThread();
                Cursor.Current = Cursors.Default;
                MsgUtil.ShowMessage(CommonConst.INF_008, "情報", null);
            }
            catch (SOLDEVIA.QUANOBEXException.AppLogicException ex)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                if (ex.MessageId.Equals("ERR_032"))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_032, "エラー", null);
                }
                else
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex.Message });
                }
            }
            catch (Exception ex1)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex1.Message });
            }
            RefreshReportBtn();

        }

        private void _btnPrtA3_Click(object sender, EventArgs e)
        {
            // A3-1 report; its sheet set comes from the SHEETS_A3_1 constant, and the ReptA3App is
            // fetched only after the range check.
            FrmPeriodRange frmRng = new FrmPeriodRange(_fromPeriod, _toPeriod, "", false);
            frmRng.ShowDialog(_pjName, _unitName, false, true);
            if (frmRng.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            InProcProgressUtil cProg = new InProcProgressUtil("");
            cProg.StartThread();

            ReportInfo repInfo = PrepareReportInfo("A3_1", frmRng, CommonConst.REPORT_FILE_A3_1, CommonConst.SHEETS_A3_1);
            GenApp genApp = (GenApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.GenApp");

            if (!genApp.checkPeriod(repInfo))
            {
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_015, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }

            ReptA3App appA3 = (ReptA3App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA3App");
            try
            {
                appA3.CreateReport(repInfo, cProg);
                cProg.StopThread();
                Cursor.Current = Cursors.Default;

                MsgUtil.ShowMessage(CommonConst.INF_009, "情報", null);
            }
            catch (SOLDEVIA.QUANOBEXException.AppLogicException ex)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                if (ex.MessageId.Equals("ERR_032"))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_032, "エラー", null);
                }
                else
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex.Message });
                }
            }
            catch (Exception ex1)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex1.Message });
            }
            RefreshReportBtn();
        }

        private void _btnPrtA3_2_Click(object sender, EventArgs e)
        {
            FrmPeriodRange frmRng = new FrmPeriodRange(_fromPeriod, _toPeriod, "", false);
            // A3-2 uses the same ReptA3App as A3-1; single-period selection, the "A3_2" name, the
            // file and the sheet set are what differ.
            frmRng.SetSinglePeriodMode();
            frmRng.ShowDialog(_pjName, _unitName, false, true);
            if (frmRng.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            InProcProgressUtil cProg = new InProcProgressUtil("");
            cProg.StartThread();

            ReptA3App appA3 = (ReptA3App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA3App");
            ReportInfo repInfo = PrepareReportInfo("A3_2", frmRng, CommonConst.REPORT_FILE_A3_2, CommonConst.SHEETS_A3_2);
            GenApp genApp = (GenApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.GenApp");
            if (!genApp.checkPeriod(repInfo))
            {
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_015, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }

            try
            {
                appA3.CreateReport(repInfo, cProg);
                cProg.StopThread();
                Cursor.Current = Cursors.Default;

                MsgUtil.ShowMessage(CommonConst.INF_010, "情報", null);
            }
            catch (SOLDEVIA.QUANOBEXException.AppLogicException ex)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                if (ex.MessageId.Equals("ERR_032"))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_032, "エラー", null);
                }
                else
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex.Message });
                }
            }
            catch (Exception ex1)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex1.Message });
            }
            RefreshReportBtn();
        }

        private void _btnPrtA4_1_Click(object sender, EventArgs e)
        {
            // 期間指定ダイアログ
            FrmPeriodRange frmRng = new FrmPeriodRange(_fromPeriod, _toPeriod, "", false);
            frmRng.ShowDialog(_pjName, _unitName, false, true);
            if (frmRng.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            InProcProgressUtil cProg = new InProcProgressUtil("");
            cProg.StartThread();

            ReportInfo repInfo = PrepareReportInfo("A4_1", frmRng, CommonConst.REPORT_FILE_A4_1, CommonConst.getSheetsA4_1());
            GenApp genApp = (GenApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.GenApp");
            if (!genApp.checkPeriod(repInfo))
            {
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_015, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }
            try
            {
                // Standard mode builds with ReptA4App, otherwise ReptA4DevApp; the A4-2 handler
                // makes the same choice and differs only in the name, file and sheets passed in
                // repInfo.
                if (CommonConst.isStdReport())
                {
                    ReptA4App appA4_1 = (ReptA4App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA4App");
                    appA4_1.CreateReport(repInfo, cProg);
                }
                else
                {
                    ReptA4DevApp appA4_1 = (ReptA4DevApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA4DevApp");
                    appA4_1.CreateReport(repInfo, cProg);
                }

                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.INF_011, "情報", null);
                Cursor.Current = Cursors.Default;
            }
            catch (SOLDEVIA.QUANOBEXException.AppLogicException ex)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                if (ex.MessageId.Equals("ERR_032"))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_032, "エラー", null);
                }
                else
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex.Message });
                }
            }
            catch (Exception ex1)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex1.Message });
            }
            RefreshReportBtn();
        }

        private void _btnPrtA4_2_Click(object sender, EventArgs e)
        {
            // 期間指定ダイアログ
            FrmPeriodRange frmRng = new FrmPeriodRange(_fromPeriod, _toPeriod, "", false);
            frmRng.ShowDialog(_pjName, _unitName, false, true);
            if (frmRng.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            InProcProgressUtil cProg = new InProcProgressUtil("");
            cProg.StartThread();

            ReportInfo repInfo = PrepareReportInfo("A4_2", frmRng, CommonConst.REPORT_FILE_A4_2, CommonConst.getSheetsA4_2());
            GenApp genApp = (GenApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.GenApp");
            if (!genApp.checkPeriod(repInfo))
            {
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_015, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }

            try
            {
                if (CommonConst.isStdReport())
                {
                    ReptA4App appA4_2 = (ReptA4App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA4App");
                    appA4_2.CreateReport(repInfo, cProg);
                }
                else
                {
                    ReptA4DevApp appA4_2 = (ReptA4DevApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA4DevApp");
                    appA4_2.CreateReport(repInfo, cProg);
                }
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.INF_012, "情報", null);
                Cursor.Current = Cursors.Default;
            }
            catch (SOLDEVIA.QUANOBEXException.AppLogicException ex)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                if (ex.MessageId.Equals("ERR_032"))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_032, "エラー", null);
                }
                else
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex.Message });
                }
            }
            catch (Exception ex1)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex1.Message });
            }
            RefreshReportBtn();
        }

        /// <summary>
        /// Simulation report: checks the range, lets ReptA6App fill repInfo, needs at least two
        /// ToPeriodList entries, asks how to treat an existing file, builds the report, then offers
        /// to save the result.
        /// </summary>
        private void _btnSim_Click(object sender, EventArgs e)
        {
            FrmPeriodRange frm = new FrmPeriodRange(_fromPeriod, _toPeriod, "", false);
            frm.ShowDialog(_pjName, _unitName, false, true);
            if (frm.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            ReptA6App appA6 = (ReptA6App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA6App");
            ReportInfo repInfo = PrepareReportInfo("A6", frm, CommonConst.REPORT_FILE_A6, CommonConst.getSheetsA6());
            GenApp genApp = (GenApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.GenApp");
            // No progress thread has started yet in this handler, so these early returns have
            // nothing to stop.
            if (!genApp.checkPeriod(repInfo))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_015, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }

            // Fills repInfo in place (by ref); the ToPeriodList check below reads what it sets.
            appA6.SetupReportInfo(ref repInfo);
            if (repInfo.ToPeriodList.Count < 2)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_016, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }

            // 新規作成 or シート更新
            // シミュレーションファイルが存在したらダイアログ。（はい：前回保存*更新 / いいえ :　新規作成）
            // （シミュレーションシート無かったら、全部作成。ある場合は、更新。）

            String filePath = appA6.GetReportFilePath(repInfo);
            if (System.IO.File.Exists(filePath))
            {
                string s1 = "前回のシミュレーションファイルが存在しますので、出力方法を選択してください。\n";
                string s2 = "「はい」：前回のシミュレーション内容を保持したまま、実績データの変更を反映します。\n";
                string s3 = "「いいえ」：前回のシミュレーション内容を全てクリアーしたうえで、実績データの変更を反映します。";
                // Yes keeps the previous simulation by clearing IsCreateNew, No leaves IsCreateNew
                // as it was, Cancel aborts before any work; without an existing file nothing is
                // asked.
                DialogResult ret = MsgUtil.ShowYesNoCancelMessage(s1 + s2 + s3, "確認", null);
                if (ret == System.Windows.Forms.DialogResult.Yes)
                {
                    repInfo.IsCreateNew = false;
                }
                if (ret == DialogResult.Cancel)
                {
                    return;
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            InProcProgressUtil cProg = new InProcProgressUtil("");
            cProg.StartThread();
            try
            {
                appA6.CreateReport(repInfo, cProg);
                cProg.StopThread();
                Cursor.Current = Cursors.Default;

                // The progress thread is already stopped before this question, so the
                // FrmSimResultSel save dialog in SAVE_NEW mode runs without it.
                DialogResult ret = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_027, "情報", null);
                if (ret == System.Windows.Forms.DialogResult.Yes)
                {
                    PjInfo pjInf = new PjInfo();
                    pjInf.ProjectName = repInfo.ProjName;
                    pjInf.FromPeriod = repInfo.FromPeriod;
                    pjInf.ToPeriod = repInfo.ToPeriod;
                    pjInf.SheetsFilePath = filePath;

                    FrmSimResultSel frmSim = new FrmSimResultSel(FrmSimResultSel.MODE.SAVE_NEW, pjInf);
                    frmSim.ShowDialog();
                }
            }
            catch (SOLDEVIA.QUANOBEXException.AppLogicException ex)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                if (ex.MessageId.Equals("ERR_032"))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_032, "エラー", null);
                }
                else
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex.Message });
                }
            }
            catch (Exception ex1)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex1.Message });
            }
            RefreshReportBtn();
        }

        /// <summary>
        /// A5 report: like A1, but SetupReportInfo must yield at least two ToPeriodList entries,
        /// else ERR_016 after stopping the progress.
        /// </summary>
        private void _btnPrtA5_Click(object sender, EventArgs e)
        {
            FrmPeriodRange frmRng = new FrmPeriodRange(_fromPeriod, _toPeriod, "", false);
            frmRng.ShowDialog(_pjName, _unitName, false, true);
            if (frmRng.BtnPressedState != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            InProcProgressUtil cProg = new InProcProgressUtil("");
            cProg.StartThread();

            ReptA5App appA5 = (ReptA5App)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ReptA5App");
            ReportInfo repInfo = PrepareReportInfo("A5", frmRng, CommonConst.REPORT_FILE_A5, CommonConst.getSheetsA5());
            GenApp genApp = (GenApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.GenApp");
            if (!genApp.checkPeriod(repInfo))
            {
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_015, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }
            appA5.SetupReportInfo(ref repInfo);
            if (repInfo.ToPeriodList.Count < 2)
            {
                cProg.StopThread();
                MsgUtil.ShowMessage(CommonConst.ERR_016, "エラー", null);
                Cursor.Current = Cursors.Default;
                return;
            }
            try
            {
                appA5.CreateReport(repInfo, cProg);
                cProg.StopThread();
                Cursor.Current = Cursors.Default;
                MsgUtil.ShowMessage(CommonConst.INF_014, "情報", null);
            }
            catch (SOLDEVIA.QUANOBEXException.AppLogicException ex)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                if (ex.MessageId.Equals("ERR_032"))
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_032, "エラー", null);
                }
                else
                {
                    MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex.Message });
                }
            }
            catch (Exception ex1)
            {
                Cursor.Current = Cursors.Default;
                cProg.StopThread();

                MsgUtil.ShowMessage(CommonConst.ERR_800, "エラー", new string[] { ex1.Message });
            }
            RefreshReportBtn();
        }

        /// <summary>
        /// Quits the workbook opened in ShowForm whenever the form closes, by the back button or
        /// otherwise.
        /// </summary>
        private void FrmOpr_FormClosing(object sender, FormClosingEventArgs e)
        {
            _xlsApp.Quit();
            _xlsApp = null;
        }

        private void _btnDtl_Click(object sender, EventArgs e)
        {
            FrmBaseItemDtl frm = new FrmBaseItemDtl(_pjName );
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens a report for viewing: a missing file shows ERR_029; otherwise the file is copied
        /// to the temp folder under the same name and the copy is opened, so edits land on the
        /// copy.
        /// </summary>
        private void OpenReport(string reptName)
        {
            String srcPath = GetReportFilePath(reptName);

            if (!System.IO.File.Exists(srcPath))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_029, "エラー", null);
                return;
            }
            int idx = srcPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            string fileName = srcPath.Substring(idx + 1);
            string tempPath = System.IO.Path.GetTempPath();

            string cpyPath = tempPath + System.IO.Path.DirectorySeparatorChar + fileName;

            // File.Copy without overwrite fails on an existing target, so the previous temp copy
            // is deleted first; File.Delete does nothing when the file is missing.
            System.IO.File.Delete(cpyPath);
            System.IO.File.Copy(srcPath, cpyPath);

            // Opened with true as the second ExcelApp argument, unlike the input workbook in
            // ShowForm.
            ExcelApp xls = new ExcelApp(cpyPath, true);
            xls.ShowExcel();
        }
        /// <summary>
        /// Report files sit directly in the project folder as &lt;project&gt;_&lt;report name&gt;;
        /// _pjPath "C:\data", _pjName "P1" and reptName "R.xlsx" give "C:\data\P1_R.xlsx".
        /// </summary>
        private String GetReportFilePath(string reptName)
        {
            String retPath;
            retPath = _pjPath + System.IO.Path.DirectorySeparatorChar + _pjName + "_" + reptName;
            return retPath;
        }

        /// <summary>
        /// Plain existence check on the GetReportFilePath path; RefreshReportBtn relies on it.
        /// </summary>
        private bool IsReportFileExist(string reptName)
        {
            bool ret;
            String srcPath = GetReportFilePath(reptName);

            ret = System.IO.File.Exists(srcPath);

            return ret;
        }

        private void _btnExportA1_Click(object sender, EventArgs e)
        {
            // Each view button hands its report constant to OpenReport.
            OpenReport(CommonConst.REPORT_FILE_A1);
        }

        private void _btnExportA2_Click(object sender, EventArgs e)
        {
            OpenReport(CommonConst.REPORT_FILE_A2);
        }

        private void _btnExportA3_1_Click(object sender, EventArgs e)
        {
            OpenReport(CommonConst.REPORT_FILE_A3_1);
        }

        private void _btnExportA3_2_Click(object sender, EventArgs e)
        {
            OpenReport(CommonConst.REPORT_FILE_A3_2);
        }

        private void _btnExportA4_1_Click(object sender, EventArgs e)
        {
            OpenReport(CommonConst.REPORT_FILE_A4_1);
        }

        private void _btnExportA4_2_Click(object sender, EventArgs e)
        {
            OpenReport(CommonConst.REPORT_FILE_A4_2);
        }

        private void _btnExportA5_Click(object sender, EventArgs e)
        {
            OpenReport(CommonConst.REPORT_FILE_A5);
        }

        private void _btnExportA6_Click(object sender, EventArgs e)
        {
            OpenReport(CommonConst.REPORT_FILE_A6);
        }

        private void _btnLinerEst_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Re-simulation: passes the project context to FrmSimResultSel in RECAL mode while this
        /// form is hidden.
        /// </summary>
        private void _btnReSim_Click(object sender, EventArgs e)
        {
            PjInfo pjInf = new PjInfo();
            pjInf.ProjectName = _pjName;
            pjInf.ProjectRootPath = _pjPath;
            pjInf.UnitName = _unitName;
            // The int cast truncates: 1000.0 stays 1000, 0.5 becomes 0.
            pjInf.UnitValue = (int)_unitValue;
            pjInf.FromPeriod = _fromPeriod;
            pjInf.ToPeriod = _toPeriod;
            FrmSimResultSel frm = new FrmSimResultSel(FrmSimResultSel.MODE.RECAL, pjInf);
            this.Visible = false;
            frm.ShowDialog();
            this.Visible = true;
        }

        /// <summary>
        /// Ticking marks the project adjusted, skipping recombine through adjust; with an input
        /// period RefreshBtn then enables every stage and, with _btnAdjust on, hides this checkbox
        /// and its note. Unticking does nothing and does not roll the stored status back.
        /// </summary>
        private void _chkUseSimOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (_chkUseSimOnly.Checked) {
                ProjectApp apProj = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
                apProj.SetProcStatus(_pjName, STATUS_ADJ);
                _procSta = STATUS_ADJ;
                RefreshBtn(_procSta);
                Refresh();
            }
        }
    }
}
