/*
 * Opens one saved simulation result for editing. Its workbook is held in _xlsApp, its parameter
 * set comes from the database, and each page from SimMngApp.LoadDataFromDb becomes a tab. Pages
 * call the public methods in the region below, so a combo box, checkbox or refresh change made on
 * one page reaches every page. Checkbox names that pages queue are fired after a text cell edit, a
 * save or a save-as, and every page is then refreshed from Excel. Closing the form quits the
 * shared Excel instance and clears the checkbox action cache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using MelbeNor.app;
using MelbeNor.app.mc;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.estAction;
using MelbeNor.estAction.checkBoxActions;
using MelbeNor.estAction.cmnProc;
using MelbeNor.frm.mc;
using MelbeNor.guiComp;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    /// <summary>
    /// 簡易シミュレーション見積ページ画面（シート毎のタブ）
    /// </summary>
    public partial class FrmEstMain : Form
    {
        // プロジェクト情報（別名保存用：期間と計算書パス）
        private PjInfo _pjInfo;

        // 表示中のシミュレーション名
        private string _simName = "";

        // 計算書のExcel
        private ExcelApp _xlsApp;

        // 入力パラメータ
        private A6ParamSet _a6ParamSet;

        // 個別計画入力後に発火するチェックボックス
        private List<string> _tobeFiredCbs = new List<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="sim">表示するシミュレーション結果</param>
        public FrmEstMain(string pjName, SimResult sim)
        {
            InitializeComponent();

            // _pjInfo is created before LoadResult runs because LoadResult writes the sheets path
            // into it. The whole object is later passed to SaveResultAs.
            _pjInfo = new PjInfo();
            _pjInfo.ProjectName = pjName;
            _pjInfo.FromPeriod = sim.FromDate;
            _pjInfo.ToPeriod = sim.ToDate;

            // LoadResult is also called again after a save-as, so everything it sets up must be
            // safe to rebuild.
            LoadResult(sim.ResultName, sim.XlsFilePath);
        }

        /// <summary>
        /// シミュレーション結果を開き、シート毎のタブを作成する
        /// </summary>
        private void LoadResult(string simName, string xlsPath)
        {
            // _simName is the name that Save, the Monte Carlo buttons and the page callbacks use,
            // so it must change together with the loaded workbook.
            _simName = simName;
            _pjInfo.SheetsFilePath = xlsPath;
            this.Text = "簡易シミュレーション － " + simName;

            // This ExcelApp instance is shared by every page, by CmnUtils and by
            // FireCheckBoxAction until the next LoadResult replaces it.
            _xlsApp = new ExcelApp(xlsPath, false);
            _xlsApp.Open(false);
            // チェックボックスアクションは前のExcelを保持しているため作り直させる
            CheckBoxActionFactory.ClearCash();

            SimMngApp app = (SimMngApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.SimMngApp");
            // The parameter set is loaded per project and simulation name and is handed to pages
            // through GetA6ParamSet.
            _a6ParamSet = app.LoadA6Params(_pjInfo.ProjectName, simName);

            // The tabs are cleared first so that reloading after a save-as replaces the pages
            // instead of adding more.
            _tabPages.TabPages.Clear();
            foreach (EstTabPage page in app.LoadDataFromDb(_pjInfo.ProjectName, simName, _xlsApp))
            {
                // SetParentForm gives the page a route back to the callback methods of this form.
                page.SetParentForm(this);
                page.GridInstance.Dock = DockStyle.Fill;
                // Every page grid sends CellEndEdit to this form, so a text edit on any page
                // flushes the queued checkboxes.
                page.GridInstance.CellEndEdit += new DataGridViewCellEventHandler(OnPageCellEdit);
                _tabPages.TabPages.Add(page);
            }
        }

        #region 見積ページから呼ばれる処理

        /// <summary>
        /// 入力パラメータを取得
        /// </summary>
        public A6ParamSet GetA6ParamSet()
        {
            return _a6ParamSet;
        }

        /// <summary>
        /// スケジュールグループのチェックボックスに連動するコンボボックスを全ページで明細指定にする
        /// </summary>
        /// <param name="syncIds">スケジュールグループ（'|'区切り）</param>
        /// <param name="cmbIds">変更したコンボボックスのセルID（追加される）</param>
        /// <param name="cmdNos">変更したコンボボックスの選択番号（追加される）</param>
        public void SyncCombobox(string syncIds, List<string> cmbIds, List<string> cmdNos)
        {
            // The checkbox-to-group map is built once and then applied to each page.
            Dictionary<string, string> grpCb = GetGroupCheckbox(syncIds);
            foreach (EstTabPage page in _tabPages.TabPages)
            {
                // cmbIds and cmdNos are shared lists that each page appends to, so after the loop
                // they hold the changes from all pages.
                page.SyncGroupCombobox(grpCb, cmbIds, cmdNos);
            }
        }

        /// <summary>
        /// 明細指定を外したコンボボックスと連動しているコンボボックスを全ページで先頭に戻す
        /// </summary>
        /// <param name="cellId">操作したコンボボックスのセルID</param>
        /// <param name="checkboxId">操作したコンボボックスのチェックボックス</param>
        public void RollbackCombobox(string cellId, string checkboxId)
        {
            // The groups come from the parameter bound to checkboxId, and that lookup is
            // dereferenced directly, so checkboxId must name a known parameter.
            Dictionary<string, string> grpCb = GetGroupCheckbox(_a6ParamSet.GetParamByCheckBoxName(checkboxId).ScheduleGroup);
            foreach (EstTabPage page in _tabPages.TabPages)
            {
                page.RollbackCombobox(cellId, grpCb);
            }
        }

        /// <summary>
        /// アクション後：入力パラメータシートの変更を反映し、全ページを最新化する
        /// </summary>
        public void RefreshSubFrm()
        {
            // The sheet change is fired before the loop so that each page reads the recalculated
            // workbook.
            new CmnUtils(_xlsApp, _a6ParamSet).FireSheetChange();
            foreach (EstTabPage page in _tabPages.TabPages)
            {
                page.RefreshFromExcel();
                page.RefreshComoBox();
            }
        }

        /// <summary>
        /// 指定したページを表示し、セルにフォーカスする
        /// </summary>
        public void ActivatePage(string sheetTitle, int row, int col)
        {
            foreach (EstTabPage page in _tabPages.TabPages)
            {
                // Titles are compared with a case-sensitive Equals. The loop does not stop at the
                // first match.
                if (page.Title.Equals(sheetTitle))
                {
                    _tabPages.SelectedTab = page;
                    page.SetFocus(row, col);
                }
            }
        }

        /// <summary>
        /// 個別計画の入力後に発火するチェックボックスを登録する
        /// </summary>
        public void AddTobeFiredCheckbox(string cbName)
        {
            // Duplicate names are kept, and each entry fires once on the next FireCheckboxes call.
            _tobeFiredCbs.Add(cbName);
        }

        #endregion

        /// <summary>
        /// スケジュールグループのチェックボックス名のマップ（チェックボックス名→グループ名）
        /// </summary>
        private Dictionary<string, string> GetGroupCheckbox(string grpNames)
        {
            // Example: with "A|B", every checkbox in group A maps to "A" and every checkbox in B
            // maps to "B". A checkbox in both groups ends up mapped to "B", because the indexer
            // overwrites the earlier entry. grpNames must not be null, since Split is called on
            // it.
            Dictionary<string, string> grpCb = new Dictionary<string, string>();
            foreach (string grp in grpNames.Split('|'))
            {
                foreach (A6Param param in _a6ParamSet.GetGroup(grp))
                {
                    grpCb[param.CheckBoxName] = grp;
                }
            }
            return grpCb;
        }

        /// <summary>
        /// 登録済みのチェックボックスを発火させ、画面を最新化する
        /// </summary>
        private void FireCheckboxes()
        {
            // Checkboxes fire in registration order against the shared workbook.
            FireCheckBoxAction fireAction = new FireCheckBoxAction();
            foreach (string cbName in _tobeFiredCbs)
            {
                fireAction.FireCheckBox(_xlsApp, cbName, _a6ParamSet);
            }
            // The queue is cleared after firing so no checkbox fires twice. RefreshSubFrm still
            // runs when the queue was empty.
            _tobeFiredCbs.Clear();
            RefreshSubFrm();
        }

        /// <summary>
        /// セル値の編集後（ページの処理の後に呼ばれる）
        /// </summary>
        private void OnPageCellEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits to TextBoxCell cells trigger firing; other cell types do not.
            if (((DataGridView)sender)[e.ColumnIndex, e.RowIndex] is TextBoxCell)
            {
                FireCheckboxes();
            }
        }

        /// <summary>
        /// 保存ボタン：変更セルとパラメータをDBとExcelへ保存する
        /// </summary>
        private void _btnSave_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Queued checkboxes are fired first so their effects are part of what gets saved.
                FireCheckboxes();
                SimMngApp app = (SimMngApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.SimMngApp");
                foreach (EstTabPage page in _tabPages.TabPages)
                {
                    // DB保存で変更セル一覧がクリアされるため、先にExcelへ反映する
                    app.SaveChangedCellToExcel(page, _xlsApp);
                    app.SaveGridData(_pjInfo.ProjectName, _simName, page);
                }
                // The parameters are saved after all pages, and the workbook is written last.
                app.SaveA6Params(_pjInfo.ProjectName, _simName, _a6ParamSet);
                _xlsApp.Save();
                Cursor.Current = Cursors.Default;
                MsgUtil.ShowMessage(CommonConst.INF_029, CommonConst.MSG_TITLE_INF);
            }
            catch (Exception ex)
            {
                // If an exception occurs, the remaining pages and later steps are skipped, and the
                // message shows ex.Message.
                Cursor.Current = Cursors.Default;
                MsgUtil.ShowMessage(CommonConst.ERR_800, CommonConst.MSG_TITLE_ERR, new string[] { ex.Message });
            }
        }

        /// <summary>
        /// 別名保存ボタン
        /// </summary>
        private void _btnSaveAs_Click(object sender, EventArgs e)
        {
            SimMngApp app = (SimMngApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.SimMngApp");
            // The dialog gets the project's existing results, with the current name as the
            // starting value.
            FrmSimSaveAs frm = new FrmSimSaveAs(_pjInfo.ProjectName, app.getSimResults(_pjInfo.ProjectName), _simName);
            frm.ShowDialog();
            if (!frm.IsOkClicked())
            {
                return;
            }

            string simName = frm.GetSimName().Trim();
            // The original path is kept because on success _pjInfo.SheetsFilePath is reopened as
            // the destination, while on failure this path is reopened.
            string orgPath = _pjInfo.SheetsFilePath;
            bool ret = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                FireCheckboxes();
                if (frm.IsOverwrite())
                {
                    // When overwriting, the existing result with the chosen name and its workbook
                    // are deleted before the new save.
                    app.DeleteSimResult(_pjInfo.ProjectName, simName, frm.GetOverwrittenXlsPath());
                }
                ret = app.SaveResultAs(_pjInfo, simName, frm.GetSimComment().Trim(), _xlsApp);
                if (ret)
                {
                    // The parameters are stored under the new name only when SaveResultAs reports
                    // success.
                    app.SaveA6Params(_pjInfo.ProjectName, simName, _a6ParamSet);
                }
            }
            catch (Exception ex)
            {
                // An exception leaves ret false, so the original result is reopened below.
                MsgUtil.ShowMessage(CommonConst.ERR_800, CommonConst.MSG_TITLE_ERR, new string[] { ex.Message });
            }

            // 別名保存でExcelは閉じられるため、保存先（失敗時は元）の結果を開き直す
            if (ret)
            {
                // LoadResult switches _simName, the title and the tabs to the saved copy.
                LoadResult(simName, _pjInfo.SheetsFilePath);
                Cursor.Current = Cursors.Default;
                MsgUtil.ShowMessage(CommonConst.INF_031, CommonConst.MSG_TITLE_INF, new string[] { simName });
            }
            else
            {
                LoadResult(_simName, orgPath);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 株主価値評価ボタン
        /// </summary>
        private void _btnImplied_Click(object sender, EventArgs e)
        {
            // The valuation dialog receives only the workbook path of this result.
            FrmImplied frm = new FrmImplied(_pjInfo.SheetsFilePath);
            frm.ShowDialog();
        }

        /// <summary>
        /// モンテカルロシミュレーションボタン
        /// </summary>
        private void _btnMc_Click(object sender, EventArgs e)
        {
            // The dialog is shown only when IsValid returns true. _simName is passed as both the
            // source and the save name.
            FrmSimParamEdit frm = new FrmSimParamEdit(_pjInfo.ProjectName, _simName, _pjInfo.SheetsFilePath, _simName);
            if (frm.IsValid())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 保存済みのモンテカルロ結果を開くボタン
        /// </summary>
        private void _btnMcResult_Click(object sender, EventArgs e)
        {
            FrmMcResultList lst = new FrmMcResultList(_pjInfo.ProjectName, _simName);
            lst.EnableOpen();
            lst.ShowDialog();
            // Nothing is loaded unless the user pressed open in the list.
            if (!lst.IsOpenClicked())
            {
                return;
            }
            McExecApp mcApp = (McExecApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.mc.McExecApp");
            // The saved Monte Carlo parameters are looked up by project, simulation and the chosen
            // save name.
            McParam mcParam = mcApp.LoadMcParam(_pjInfo.ProjectName, _simName, lst.GetMcSaveName());
            new FrmSimParamEdit(_pjInfo.ProjectName, _simName, _pjInfo.SheetsFilePath, mcParam, lst.GetMcSaveName()).ShowDialog();
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 終了時：未保存の変更を確認し、Excelを閉じる
        /// </summary>
        private void FrmEstMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (EstTabPage page in _tabPages.TabPages)
            {
                // Only the first dirty page triggers the prompt. Answering Yes breaks the loop, so
                // the user is asked at most once.
                if (page.IsDirty)
                {
                    if (MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_005, CommonConst.MSG_TITLE_WAN) != DialogResult.Yes)
                    {
                        // Any answer other than Yes cancels the close, and Excel stays open.
                        e.Cancel = true;
                        return;
                    }
                    break;
                }
            }
            // Excel is quit and the cache is cleared only when the close goes ahead.
            _xlsApp.Quit();
            CheckBoxActionFactory.ClearCash();
        }
    }
}
