/*
 * Lets the user choose which Monte Carlo input parameters to vary, run the simulation and then
 * inspect or save the results. A constructor obtains an McParam, either the one passed in or the
 * project's default, which it generates first if absent. InitFrm then opens the workbook at
 * xlsPath and wraps both in an EvalItems object, which the handlers read and change. The add and
 * remove buttons move inputs between the candidate list and the evaluated list and clear stored
 * results. The run button fills the outputs through McExecApp, and graph, sensitivity, tornado and
 * save then act on those results; RefreshBtn re-derives which buttons are enabled after each
 * change, and closing the form releases the EvalItems resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.app.mc;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.helper.mc;
using MelbeNor.utils;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Util;

namespace MelbeNor.frm.mc
{
    /// <summary>
    /// モンテカルロシミュレーションのUI制御クラス
    /// </summary>
    public class FrmSimParamEdit : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Label label1;
        private ListBox _listBoxParam;
        private Button _btnDetail;
        private Button _btnSimExec;
        private Button _btnGraphDisp;
        private Button _btnCorelDisp;
        private Button _btnSave;
        private Button _btnClose;
        private Label label2;
        private TextBox _txtExecCnt;
        private Label _lblInfo;
        private ListBox _listBoxOutput;

        /// <summary>
        /// Shared state for all handlers: the candidate and evaluated input items plus the output
        /// items, bound to the open workbook. It stays null when the default-parameter constructor
        /// cannot obtain a parameter set, and IsValid reports that case.
        /// </summary>
        private EvalItems _evalItems;
        private ListBox _listBoxEvalParam;
        private Label label3;
        private Label label4;
        private Button _btnAdd;
        private Button _btnRemove;
        private Button _btnTornadoAnl;
        private Label _lblMsgParamChanged;

        /// <summary>
        /// Workbook opened by InitFrm and handed to EvalItems; RefreshMcParam also reads the
        /// original parameter sheet from it.
        /// </summary>
        private ExcelApp _xlsApp;

        /// <summary>
        /// Set by InitFrm and passed to the app-logic calls that load A6 parameters, save results
        /// and list saved results.
        /// </summary>
        private string _projNm = "";
        private string _simNm = "";

        /// <summary>
        /// Also handed to CreateTornadoElements when tornado elements are built.
        /// </summary>
        private string _xlsPath = "";

        /// <summary>
        /// With the McParam constructor both fields refer to the same object; the other constructor
        /// stores the fetched default here and the clone from GetClone in _currMcParam.
        /// </summary>
        private McParam _prvMcParam;
        private McParam _currMcParam;

        /// <summary>
        /// Compared with CommonConst.DFT_SIM_NAME in _btnSave_Click: the default name saves without
        /// asking, while any other name opens the save dialog.
        /// </summary>
        private string _currMcName = "";

        /// <summary>
        /// Tornado elements per output title, built on first request by the tornado button and
        /// cleared after each simulation run and whenever evaluated parameters are added or removed.
        /// Outputs with the same title share one entry.
        /// </summary>
        private Dictionary<string, List<TornadoElement>> _tornadoinfo = new Dictionary<string, List<TornadoElement>>();


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="projNm"></param>
        /// <param name="simNm"></param>
        /// <param name="xlsPath"></param>
        /// <param name="mcParam"></param>
        /// <param name="currMcName"></param>
        public FrmSimParamEdit(string projNm, string simNm, string xlsPath,
            McParam mcParam, string currMcName)
        {
            InitializeComponent();

            // No clone is made here, unlike the other constructor, so both fields refer to the
            // caller's object.
            this._prvMcParam = mcParam;
            this._currMcParam = mcParam;

            this._currMcName = currMcName;

            this.InitFrm(projNm, simNm, xlsPath, mcParam);

        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="projNm"></param>
        /// <param name="simNm"></param>
        /// <param name="xlsPath"></param>
        /// <param name="currMcName"></param>
        public FrmSimParamEdit(string projNm, string simNm, string xlsPath,
            string currMcName)
        {
            InitializeComponent();

            this._currMcName = currMcName;

            string out_messageToShow;
            // First read of the stored default parameters; a null result means none exist yet, so
            // they are generated through CreateMcDefaultParam and read once more.
            McParam defMcParam = McParamGenerator.GetDefaultMcParameter(projNm, simNm, 
                out out_messageToShow);
            if (defMcParam == null)
            {
                this.CreateMcDefaultParam(projNm, simNm);
                defMcParam = McParamGenerator.GetDefaultMcParameter(projNm, simNm, 
                    out out_messageToShow);
                // If the second read also fails, the message is shown and InitFrm is skipped, so
                // _evalItems stays null, IsValid returns false and the lists stay empty.
                if (defMcParam == null)
                {
                    MessageBox.Show(out_messageToShow);
                    return;
                }
            }

            this._prvMcParam = defMcParam;
            // The form is initialised with the clone, while _prvMcParam keeps the object that was
            // read.
            this._currMcParam = defMcParam.GetClone();

            this.InitFrm(projNm, simNm, xlsPath, _currMcParam);
        }


        /// <summary>
        /// モンテカルロシミュレーション用パラメータを更新する。
        /// </summary>
        /// <param name="projName"></param>
        /// <param name="simName"></param>
        /// <param name="mcParam"></param>
        private void RefreshMcParam(string projName, string simName, McParam mcParam)
        {
            McParam createdMcParam = null;

            // For the default simulation name the parameters come from McParamGenerator; any other
            // name reads them from the SHEET_PARAM_ORG sheet. In both cases the given mcParam is
            // updated in place through Refresh rather than replaced.
            if (simName.Equals(CommonConst.DFT_SIM_NAME))
            {
                // [デフォルト]が指定された場合

                string out_messageToShow = "";
                createdMcParam = McParamGenerator.GetDefaultMcParameter(projName, simName,
                    out out_messageToShow);

                // MCパラメータを更新する。
                mcParam.Refresh(createdMcParam);
                return;
            }


            // パラメータシートからカスタムパラメータを取得する
            Microsoft.Office.Interop.Excel.Worksheet xlsSheet = this._xlsApp.GetSheet(
                SheetConst.SHEET_PARAM_ORG);

            createdMcParam = this.GetCustomMcParam(xlsSheet);

            // MCパラメータを更新する。
            mcParam.Refresh(createdMcParam);

        }

        /// <summary>
        /// カスタムパラメータを取得する。
        /// </summary>
        /// <param name="sht"></param>
        /// <returns></returns>
        private McParam GetCustomMcParam(Microsoft.Office.Interop.Excel.Worksheet sht)
        {
            // Builds a new parameter set from the sheet: five normal-distribution definitions
            // followed by six triangle-distribution definitions, added in this fixed order.
            McParam result = new McParam("", "");


            // Column 2 is read as one block from row 4 down to the row whose number equals the
            // used range's row count. get_Value returns a 1-based array, so array row i is sheet
            // row i + 3.
            Microsoft.Office.Interop.Excel.Range range = sht.get_Range(sht.Cells._Default[4, 2], 
                sht.Cells._Default[sht.UsedRange.Rows.Count, 2]);
            object[,] obj = (object[,])range.get_Value(Type.Missing);

            // Maps each sequence number in column 2 to its sheet row. Empty or non-numeric cells
            // map to 0, and a repeated number keeps the last row. Example: if sheet row 6 (array
            // row 3) holds 5, then seqRow[5] = 6.
            Dictionary<int, int> seqRow = new Dictionary<int, int>();
            for (int i = 1; i <= range.Rows.Count; i++)
            {
                object o0 = obj[i, 1];
                int seq = 0;
                if (o0 != null)
                {
                    seq = 0;
                    int.TryParse(o0.ToString(), out seq);
                }

                if (i >= 1 && i <= range.Rows.Count)
                {
                    seqRow[seq] = i + 3;
                }
            }


            int targetRow;
            DistriParamDef paramDef;


            // SALES_GROWTH_RATE  売上高成長率
            targetRow = seqRow[(int)DistriParamSeq.SalesGrowthRate];
            // The dictionary indexer throws KeyNotFoundException when a sequence number has no row
            // on the sheet, so each DistriParamSeq value used below must appear in column 2.
            paramDef = McParamGenerator.GetNormalDistriDefFromParamSheet(
                sht, targetRow, McParam.PARAM_ID_SalesGrowthRate, 3);

            result.AddParamDefinition(paramDef);


            // 変動費率
            targetRow = seqRow[(int)DistriParamSeq.CostOfSalesRatio_V];
            paramDef = McParamGenerator.GetNormalDistriDefFromParamSheet(
                sht, targetRow, McParam.PARAM_ID_CostOfSalesRatio_VariableCost,
                5);

            result.AddParamDefinition(paramDef);

            // 固定費率
            targetRow = seqRow[(int)DistriParamSeq.CostOfSalesRatio_F];
            paramDef = McParamGenerator.GetNormalDistriDefFromParamSheet(
                sht, targetRow, McParam.PARAM_ID_CostOfSalesRatio_FixedCost,
                7);

            result.AddParamDefinition(paramDef);



            // 販管費率(変動費)
            targetRow = seqRow[(int)DistriParamSeq.SellingAndAdminExpenses_V];
            paramDef = McParamGenerator.GetNormalDistriDefFromParamSheet(
                sht, targetRow,
                McParam.PARAM_ID_SellingAndAdminExpenses_VariableCost,
                6);

            result.AddParamDefinition(paramDef);

            // 販管費率(固定費)
            targetRow = seqRow[(int)DistriParamSeq.SellingAndAdminExpenses_F];
            paramDef = McParamGenerator.GetNormalDistriDefFromParamSheet(
                sht, targetRow,
                McParam.PARAM_ID_SellingAndAdminExpenses_FixedCost,
                8);

            result.AddParamDefinition(paramDef);
            // 売掛売上高比率
            targetRow = seqRow[(int)DistriParamSeq.AccountReceivable_Turnover];
            // From here on, the six turnover ratios are read as triangle distributions instead of
            // normal ones.
            paramDef = McParamGenerator.GetTriangleDistriDefFromParamSheet(
                sht, targetRow,
                McParam.PARAM_ID_AccountReceivable_Turnover, 60);
            result.AddParamDefinition(paramDef);

            // 棚卸資産売上高比率
            targetRow = seqRow[(int)DistriParamSeq.Inventory_Turnover];
            paramDef = McParamGenerator.GetTriangleDistriDefFromParamSheet(
                sht, targetRow,
                McParam.PARAM_ID_Inventory_Turnover, 61);

            result.AddParamDefinition(paramDef);

            // その他流動資産売上高比率
            targetRow = seqRow[(int)DistriParamSeq.OtherCurrentAssets_Turnover];
            paramDef = McParamGenerator.GetTriangleDistriDefFromParamSheet(
                sht, targetRow,
                McParam.PARAM_ID_OtherCurrentAssets_Turnover, 62);
            result.AddParamDefinition(paramDef);

            // 買掛売上原価比率
            targetRow = seqRow[(int)DistriParamSeq.TradePayables_Turnover];
            paramDef = McParamGenerator.GetTriangleDistriDefFromParamSheet(
                sht, targetRow,
                McParam.PARAM_ID_TradePayables_Turnover, 63);
            result.AddParamDefinition(paramDef);

            // 流動負債売上高比率
            targetRow = seqRow[(int)DistriParamSeq.OutstandingDebt_Turnover];
            paramDef = McParamGenerator.GetTriangleDistriDefFromParamSheet(
                sht, targetRow,
                McParam.PARAM_ID_OutstandingDebt_Turnover, 64);
            result.AddParamDefinition(paramDef);

            // その他流動負債売上高比率
            targetRow = seqRow[(int)DistriParamSeq.OtherLiabilities_Turnover];
            paramDef = McParamGenerator.GetTriangleDistriDefFromParamSheet(
                sht, targetRow,
                McParam.PARAM_ID_OtherLiabilities_Turnover, 65);
            result.AddParamDefinition(paramDef);

            return result;
        }


        /// <summary>
        /// 個別プロジェクトのデフォルトパラメータを生成する。
        /// </summary>
        /// <param name="projNm"></param>
        /// <param name="simNm"></param>
        private void CreateMcDefaultParam(string projNm, string simNm)
        {

            // A progress display runs on its own thread while ReptA4App and then ReptA5App
            // generate the default parameters. The progress is reset to 0 between the two calls so
            // the second run starts from an empty bar.
            InProcProgressUtil inProcProgress = new InProcProgressUtil("");
            inProcProgress.StartThread();

            ReptA4App reptA4App = (ReptA4App)AppLogicFactory.GetInstance(
                        "MelbeNor", "MelbeNor.app.ReptA4App");
            reptA4App.CreateMcDefaultParam(projNm, simNm, inProcProgress);

            // 進捗状況を初期化する。
            inProcProgress.SetProgress(0);

            ReptA5App reptA5App = (ReptA5App)AppLogicFactory.GetInstance(
                        "MelbeNor", "MelbeNor.app.ReptA5App");
            reptA5App.CreateMcDefaultParam(projNm, simNm, inProcProgress);

            inProcProgress.StopThread();
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <param name="projNm"></param>
        /// <param name="simNm"></param>
        /// <param name="xlsPath"></param>
        /// <param name="mcParam"></param>
        private void InitFrm(string projNm, string simNm, string xlsPath, McParam mcParam)
        {
            this._projNm = projNm;
            this._simNm = simNm;
            this._xlsPath = xlsPath;

            // The workbook is opened and its active book fetched before EvalItems is built on it.
            this._xlsApp = new ExcelApp(xlsPath, false); // Excelを開く
            this._xlsApp.GetActiveBook();


            // 評価項目情報
            this._evalItems = new EvalItems(mcParam, _xlsApp);
            // EvalItems must exist before setItemToForm and RefreshBtn, because both read it.
            this.setItemToForm();

            // Replaces the designer default of 1000 with the parameter set's own sample count.
            this._txtExecCnt.Text = mcParam.SampleCount.ToString();
            this.RefreshBtn();

        }


        public bool IsValid()
        {
            // False only when the default-parameter constructor returned early without building
            // EvalItems.
            if (this._evalItems == null)
            {
                return false;
            }

            return true;
        }

        #region イベント処理

        /// <summary>
        /// [詳細]ボタンのイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnDetail_Click(object sender, EventArgs e)
        {
            // The list box index equals the position in EvalItems' candidate list, because
            // setItemToForm fills the box in that order. The button is disabled while the box is
            // empty.
            int idx = this._listBoxParam.SelectedIndex;
            InputItem inputItem = this._evalItems.getInputCandItemAt(idx);

            IfParamDistri param = inputItem.Parameter;

            // Only normal and triangle distributions have an editor; any other type returns
            // without change.
            if (param.getDistriType() == DistriType.NORMAL)
            {
                NormalDistriSettingForm form = new NormalDistriSettingForm();
                form.ShowDialog(param);

                param = form.getParameter();
            }
            else if (param.getDistriType() == DistriType.TRIANGLE)
            {
                TriangleDistriSettingForm form = new TriangleDistriSettingForm();
                form.ShowDialog(param);

                param = form.getParameter();
            }
            else
            {
                // 対象外
                return;
            }

            // A null from the dialog leaves the stored parameter as it was; otherwise the edited
            // parameter is written back at the same index.
            if (param != null)
            {
                inputItem.Parameter = param;
                _evalItems.setInputCandItemAt(idx, inputItem);
            }
        }


        /// <summary>
        /// [戻る]ボタンのイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// [計算実行]ボタンのイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnSimExec_Click(object sender, EventArgs e)
        {
            // モンテカルロシミュレーションを実行する
            McExecApp mcExecApp = (McExecApp)AppLogicFactory.GetInstance(
                "MelbeNor", "MelbeNor.app.mc.McExecApp");

            int execCnt = 0;
            // A count that fails to parse skips the run without a message; the button state is
            // still refreshed below.
            if (int.TryParse(this._txtExecCnt.Text, out execCnt))
            {
                SimMngApp simMngApp = (SimMngApp)AppLogicFactory.GetInstance(
                    "MelbeNor", "MelbeNor.app.SimMngApp");
                A6ParamSet a6ps = simMngApp.LoadA6Params(_projNm, _simNm);

                // The wait cursor and info label stay up for the whole call, because ExecuteByMc
                // runs synchronously inside this handler and receives the label.
                Cursor.Current = Cursors.WaitCursor;
                this._lblInfo.Visible = true;

                mcExecApp.ExecuteByMc(_evalItems, execCnt, a6ps, _lblInfo);

                // Cached tornado elements came from the previous results, so they are dropped and
                // the next tornado request recomputes them.
                this._tornadoinfo.Clear();


                Cursor.Current = Cursors.Default;
                this._lblInfo.Visible = false;

                MsgUtil.ShowMessage("シミュレーション計算は完了しました。", "情報", null);

                // Clears the parameter-changed notice after a completed run.
                this._lblMsgParamChanged.Text = "";
            }

            this.RefreshBtn();
        }


        /// <summary>
        /// [グラフ表示]ボタンのイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnGraphDisp_Click(object sender, EventArgs e)
        {

            // Opens one histogram window per selected output. List box indices equal EvalItems
            // output indices, because setItemToForm adds outputs in that order.
            for (int i = 0; i < _listBoxOutput.SelectedIndices.Count; i++)
            {
                int index = _listBoxOutput.SelectedIndices[i];
                OutputItem item = (OutputItem)this._evalItems.getOutputEvalItemAt(
                        index);

                HistForm dialog = new HistForm();
                dialog.showEvalItem(item, _evalItems);
            }


        }

        /// <summary>
        /// [閉じるボタン]押下時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSimParamEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // シート上にある各数式の計算内容が残っているため
            // そのままにすると次回以降の計算結果がおかしくなるので初期化
            if (this._evalItems != null)
            {
                this._evalItems.ReleaseRes();
            }
        }
        /// <summary>
        /// [感度表示]ボタン押下時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnCorelDisp_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Opens one sensitivity window per selected output, passing each the output index
            // rather than the item.
            for (int i = 0; i < _listBoxOutput.SelectedIndices.Count; i++)
            {
                int index = _listBoxOutput.SelectedIndices[i];
                SenstiveDispForm frm = new SenstiveDispForm();
                frm.Show(this._evalItems, index);
            }


            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// [計算対象に追加]ボタン押下時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnAdd_Click(object sender, EventArgs e)
        {
            // Selected indices are walked from highest to lowest, so removing an item from the
            // candidate list never shifts a lower index still to be processed. Example: with rows
            // 1 and 3 selected, row 3 is moved first and row 1 still names the same item.
            int cnt = this._listBoxParam.SelectedIndices.Count;
            for (int i = cnt - 1; i >= 0; i--)
            {
                int index = this._listBoxParam.SelectedIndices[i];
                InputItem inpItem = this._evalItems.getInputCandItemAt(index);

                // 評価計算対象パラメータ
                this._evalItems.addEvalInpItem(inpItem);
                // 評価パラメータ候補
                this._evalItems.removeInpCandItem(inpItem);
            }

            // Stored results no longer fit the new input set, so the outputs and the tornado cache
            // are cleared; RefreshBtn then re-reads the first output to set the graph and
            // sensitivity buttons.
            this._evalItems.ClearSimResults(); // パラメータが変更されたのでクリアする。
            this._tornadoinfo.Clear();

            // フォームを再表示
            this.setItemToForm();
            this.RefreshBtn();
        }

        /// <summary>
        /// 評価項目、感度係数をフォームに反映する。
        /// </summary>
        private void setItemToForm()
        {
            // All three boxes are rebuilt from EvalItems on each call, so earlier selections are
            // lost and reset to the first entry where one exists.
            this._listBoxParam.Items.Clear();
            this._listBoxEvalParam.Items.Clear();
            this._listBoxOutput.Items.Clear();

            // 計算結果
            List<OutputItem> outputItems = this._evalItems.GetOutputItems();
            for (int i = 0; i < outputItems.Count; i++)
            {
                this._listBoxOutput.Items.Add(outputItems[i].Title);
            }
            this._listBoxOutput.SelectedIndex = 0;


            // 評価候補 パラメータ
            int cnt = this._evalItems.getInputCandCount();
            for (int i = 0; i < cnt; i++)
            {
                InputItem item = this._evalItems.getInputCandItemAt(i);
                string text = item.getDisplayName();
                this._listBoxParam.Items.Add(text);
            }

            if (cnt > 0)
            {
                this._listBoxParam.SelectedIndex = 0;
            }

            // 要評価パラメータ（評価するパラメータ
            cnt = this._evalItems.getEvalInpItemCount();
            for (int i = 0; i < cnt; i++)
            {
                InputItem item = this._evalItems.getInputEvalItemAt(i);
                this._listBoxEvalParam.Items.Add(item.getDisplayName());
            }

            if (cnt > 0)
            {
                this._listBoxEvalParam.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// [計算対象から除く]ボタンのイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnRemove_Click(object sender, EventArgs e)
        {
            // Uses the same highest-first order as _btnAdd_Click for the opposite move: items go
            // back to the candidate list.
            int cnt = this._listBoxEvalParam.SelectedIndices.Count;
            for (int i = cnt - 1; i >= 0; i--)
            {
                int index = this._listBoxEvalParam.SelectedIndices[i];
                InputItem inpItem = this._evalItems.getInputEvalItemAt(index);
                // 評価パラメータ候補
                this._evalItems.addInpCandItem(inpItem);
                // 評価計算対象パラメータ
                this._evalItems.removeEvalInpItem(inpItem);
            }

            // As in _btnAdd_Click, stale results and cached tornado elements are discarded.
            this._evalItems.ClearSimResults(); // パラメータが変更されたのでクリアする。
            this._tornadoinfo.Clear();

            // フォームを再表示
            this.setItemToForm();
            this.RefreshBtn();
        }

        /// <summary>
        /// ボタン類の制御を再制御する。
        /// </summary>
        private void RefreshBtn()
        {
            // Editing needs a candidate to select, and running needs at least one evaluated
            // parameter.
            if (this._listBoxParam.Items.Count == 0)
            {
                this._btnDetail.Enabled = false;
            }
            else
            {
                this._btnDetail.Enabled = true;
            }

            if (this._listBoxEvalParam.Items.Count == 0)
            {
                this._btnSimExec.Enabled = false;
            }
            else
            {
                this._btnSimExec.Enabled = true;
            }


            // Only the first output is checked: if it holds values, results are taken to exist for
            // both graph and sensitivity display.
            bool hasOutput = false;
            OutputItem item = (OutputItem)this._evalItems.getOutputEvalItemAt(0);
            if (item.Value.Count > 0)
            {
                hasOutput = true;
            }
            this._btnGraphDisp.Enabled = hasOutput;
            this._btnCorelDisp.Enabled = hasOutput;

            // Sensitivity also needs sampled values on each evaluated input; the loop stops as
            // soon as a null Value has disabled the button.
            for (int i = 0; i < this._evalItems.getEvalInpItemCount()
                && this._btnCorelDisp.Enabled; i++)
            {
                InputItem inpItem = this._evalItems.getInputEvalItemAt(i);
                if (inpItem.Value == null)
                {
                    this._btnCorelDisp.Enabled = false;
                }
            }


        }

        /// <summary>
        /// [保存]ボタンのイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnSave_Click(object sender, EventArgs e)
        {

            bool isSave = true;
            string saveName = "";
            string saveCmt = "";

            // For the default name, the result is saved under the default name and comment without
            // a dialog. Otherwise FrmMcResultList supplies both, and closing it without pressing
            // save cancels.
            if (!this._currMcName.Equals(CommonConst.DFT_SIM_NAME))
            {

                FrmMcResultList frmMcResultList =
                    new FrmMcResultList(this._projNm, this._simNm);
                frmMcResultList.ShowDialog();

                if (!frmMcResultList.IsSaveClicked())
                {
                    isSave = false;
                }
                else
                {
                    saveName = frmMcResultList.GetMcSaveName();
                    saveCmt = frmMcResultList.GetMcSaveCmt();
                }
            }
            else
            {
                saveName = CommonConst.DFT_SIM_NAME;
                saveCmt = CommonConst.DFT_SIM_CMT;
            }

            if (isSave)
            {
                // 出力結果も保存する。
                McExecApp mcExecApp = (McExecApp)AppLogicFactory.GetInstance(
                                       "MelbeNor", "MelbeNor.app.mc.McExecApp");

                int execCnt;
                // An unparsable run count cancels the save without any message.
                if (!int.TryParse(this._txtExecCnt.Text, out execCnt))
                {
                    return;
                }

                mcExecApp.SaveMcResult(this._projNm, this._simNm, saveName, saveCmt,
                    this._evalItems, execCnt);


                MsgUtil.ShowMessage("シミュレーション結果は" + saveName + "の名前で保存されました。",
                    "情報", null);
            }
        }

        /// <summary>
        /// [トルネード分析]ボタンのイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnTornadoAnl_Click(object sender, EventArgs e)
        {
            McExecApp mcExecApp = (McExecApp)AppLogicFactory.GetInstance(
                "MelbeNor", "MelbeNor.app.mc.McExecApp");

            int execCnt = 0;
            // Uses the same parsing rule as the run button: a bad count returns before the wait
            // cursor is set.
            if (!int.TryParse(this._txtExecCnt.Text, out execCnt))
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            SimMngApp simMngApp = (SimMngApp)AppLogicFactory.GetInstance(
                        "MelbeNor", "MelbeNor.app.SimMngApp");
            A6ParamSet a6ps = simMngApp.LoadA6Params(_projNm, _simNm);

            // 選択した計算結果ごとにトルネード分析要素を作成する。
            for (int outputItemNo = 0; outputItemNo < _listBoxOutput.SelectedIndices.Count; outputItemNo++)
            {
                // First pass fills the cache. Elements are computed only for titles not yet in
                // _tornadoinfo, so repeated requests after a run reuse earlier work.
                int outputIndex = _listBoxOutput.SelectedIndices[outputItemNo];
                OutputItem outputItem = (OutputItem)this._evalItems.getOutputEvalItemAt(outputIndex);
                string title = outputItem.Title;

                if (!this._tornadoinfo.ContainsKey(title))
                {
                    List<TornadoElement> info = mcExecApp.CreateTornadoElements(
                        this._xlsPath, _evalItems, execCnt, a6ps, outputIndex);
                    this._tornadoinfo[title] = info;
                }
            }


            // 選択した計算結果ごとにトルネード図のフォームを作成。
            for (int outputItemNo = 0; outputItemNo < _listBoxOutput.SelectedIndices.Count; outputItemNo++)
            {
                // Second pass opens one tornado window per selected output and looks the elements
                // up by title; the first pass has added each of these titles.
                int outputIndex = _listBoxOutput.SelectedIndices[outputItemNo];
                OutputItem outputItem = (OutputItem)this._evalItems.getOutputEvalItemAt(outputIndex);
                string title = outputItem.Title;


                FrmOutputTornado frmTornado = new FrmOutputTornado();
                frmTornado.Show(this._tornadoinfo[title], title);
            }


            Cursor.Current = Cursors.Default;

        }
        #endregion



        # region mono用 コード 


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when called through Dispose rather than from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places the controls and wires the button and FormClosing
        /// handlers. It runs before InitFrm or any handler touches a control.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this._listBoxParam = new System.Windows.Forms.ListBox();
            this._btnDetail = new System.Windows.Forms.Button();
            this._btnSimExec = new System.Windows.Forms.Button();
            this._btnGraphDisp = new System.Windows.Forms.Button();
            this._btnCorelDisp = new System.Windows.Forms.Button();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._txtExecCnt = new System.Windows.Forms.TextBox();
            this._lblInfo = new System.Windows.Forms.Label();
            this._listBoxOutput = new System.Windows.Forms.ListBox();
            this._listBoxEvalParam = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._btnAdd = new System.Windows.Forms.Button();
            this._btnRemove = new System.Windows.Forms.Button();
            this._btnTornadoAnl = new System.Windows.Forms.Button();
            this._lblMsgParamChanged = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "利用可能シミュレーションパラメータ";
            // 
            // _listBoxParam
            // 
            this._listBoxParam.FormattingEnabled = true;
            this._listBoxParam.ItemHeight = 12;
            this._listBoxParam.Location = new System.Drawing.Point(14, 64);
            this._listBoxParam.Name = "_listBoxParam";
            this._listBoxParam.Size = new System.Drawing.Size(233, 256);
            this._listBoxParam.TabIndex = 1;
            // 
            // _btnDetail
            // 
            this._btnDetail.Location = new System.Drawing.Point(14, 333);
            this._btnDetail.Name = "_btnDetail";
            this._btnDetail.Size = new System.Drawing.Size(75, 23);
            this._btnDetail.TabIndex = 2;
            this._btnDetail.Text = "設定編集";
            this._btnDetail.UseVisualStyleBackColor = true;
            this._btnDetail.Click += new System.EventHandler(this._btnDetail_Click);
            // 
            // _btnSimExec
            // 
            this._btnSimExec.Location = new System.Drawing.Point(14, 482);
            this._btnSimExec.Name = "_btnSimExec";
            this._btnSimExec.Size = new System.Drawing.Size(75, 23);
            this._btnSimExec.TabIndex = 3;
            this._btnSimExec.Text = "評価計算";
            this._btnSimExec.UseVisualStyleBackColor = true;
            this._btnSimExec.Click += new System.EventHandler(this._btnSimExec_Click);
            // 
            // _btnGraphDisp
            // 
            this._btnGraphDisp.Location = new System.Drawing.Point(95, 482);
            this._btnGraphDisp.Name = "_btnGraphDisp";
            this._btnGraphDisp.Size = new System.Drawing.Size(75, 23);
            this._btnGraphDisp.TabIndex = 4;
            this._btnGraphDisp.Text = "グラフ表示";
            this._btnGraphDisp.UseVisualStyleBackColor = true;
            this._btnGraphDisp.Click += new System.EventHandler(this._btnGraphDisp_Click);
            // 
            // _btnCorelDisp
            // 
            this._btnCorelDisp.Location = new System.Drawing.Point(176, 482);
            this._btnCorelDisp.Name = "_btnCorelDisp";
            this._btnCorelDisp.Size = new System.Drawing.Size(75, 23);
            this._btnCorelDisp.TabIndex = 5;
            this._btnCorelDisp.Text = "感度表示";
            this._btnCorelDisp.UseVisualStyleBackColor = true;
            this._btnCorelDisp.Click += new System.EventHandler(this._btnCorelDisp_Click);
            // 
            // _btnSave
            // 
            this._btnSave.Location = new System.Drawing.Point(389, 482);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(75, 23);
            this._btnSave.TabIndex = 6;
            this._btnSave.Text = "保存";
            this._btnSave.UseVisualStyleBackColor = true;
            this._btnSave.Click += new System.EventHandler(this._btnSave_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Location = new System.Drawing.Point(484, 482);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 7;
            this._btnClose.Text = "戻る";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(198, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "実行回数";
            // 
            // _txtExecCnt
            // 
            this._txtExecCnt.Location = new System.Drawing.Point(257, 33);
            this._txtExecCnt.Name = "_txtExecCnt";
            this._txtExecCnt.Size = new System.Drawing.Size(79, 19);
            this._txtExecCnt.TabIndex = 9;
            this._txtExecCnt.Text = "1000";
            // 
            // _lblInfo
            // 
            this._lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblInfo.Location = new System.Drawing.Point(14, 369);
            this._lblInfo.Name = "_lblInfo";
            this._lblInfo.Size = new System.Drawing.Size(233, 75);
            this._lblInfo.TabIndex = 10;
            this._lblInfo.Text = "label3";
            this._lblInfo.Visible = false;
            // 
            // _listBoxOutput
            // 
            this._listBoxOutput.FormattingEnabled = true;
            this._listBoxOutput.ItemHeight = 12;
            this._listBoxOutput.Location = new System.Drawing.Point(325, 358);
            this._listBoxOutput.Name = "_listBoxOutput";
            this._listBoxOutput.Size = new System.Drawing.Size(233, 112);
            this._listBoxOutput.TabIndex = 11;
            // 
            // _listBoxEvalParam
            // 
            this._listBoxEvalParam.FormattingEnabled = true;
            this._listBoxEvalParam.ItemHeight = 12;
            this._listBoxEvalParam.Location = new System.Drawing.Point(325, 64);
            this._listBoxEvalParam.Name = "_listBoxEvalParam";
            this._listBoxEvalParam.Size = new System.Drawing.Size(233, 256);
            this._listBoxEvalParam.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(323, 335);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "計算結果";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(369, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "計算対象パラメータ";
            // 
            // _btnAdd
            // 
            this._btnAdd.Location = new System.Drawing.Point(257, 135);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(50, 23);
            this._btnAdd.TabIndex = 15;
            this._btnAdd.Text = ">>";
            this._btnAdd.UseVisualStyleBackColor = true;
            this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
            // 
            // _btnRemove
            // 
            this._btnRemove.Location = new System.Drawing.Point(257, 192);
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Size = new System.Drawing.Size(50, 23);
            this._btnRemove.TabIndex = 16;
            this._btnRemove.Text = "<<";
            this._btnRemove.UseVisualStyleBackColor = true;
            this._btnRemove.Click += new System.EventHandler(this._btnRemove_Click);
            // 
            // _btnTornadoAnl
            // 
            this._btnTornadoAnl.Location = new System.Drawing.Point(257, 482);
            this._btnTornadoAnl.Name = "_btnTornadoAnl";
            this._btnTornadoAnl.Size = new System.Drawing.Size(85, 23);
            this._btnTornadoAnl.TabIndex = 20;
            this._btnTornadoAnl.Text = "トルネード分析";
            this._btnTornadoAnl.UseVisualStyleBackColor = true;
            this._btnTornadoAnl.Click += new System.EventHandler(this._btnTornadoAnl_Click);
            // 
            // _lblMsgParamChanged
            // 
            this._lblMsgParamChanged.AutoSize = true;
            this._lblMsgParamChanged.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._lblMsgParamChanged.ForeColor = System.Drawing.SystemColors.HotTrack;
            this._lblMsgParamChanged.Location = new System.Drawing.Point(12, 9);
            this._lblMsgParamChanged.Name = "_lblMsgParamChanged";
            this._lblMsgParamChanged.Size = new System.Drawing.Size(45, 13);
            this._lblMsgParamChanged.TabIndex = 21;
            this._lblMsgParamChanged.Text = "label5";
            this._lblMsgParamChanged.Visible = false;
            // 
            // FrmSimParamEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 514);
            this.Controls.Add(this._lblMsgParamChanged);
            this.Controls.Add(this._btnTornadoAnl);
            this.Controls.Add(this._btnRemove);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._listBoxEvalParam);
            this.Controls.Add(this._listBoxOutput);
            this.Controls.Add(this._lblInfo);
            this.Controls.Add(this._txtExecCnt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnCorelDisp);
            this.Controls.Add(this._btnGraphDisp);
            this.Controls.Add(this._btnSimExec);
            this.Controls.Add(this._btnDetail);
            this.Controls.Add(this._listBoxParam);
            this.Controls.Add(this.label1);
            this.Name = "FrmSimParamEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "モンテカルロシミュレーション";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSimParamEdit_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
