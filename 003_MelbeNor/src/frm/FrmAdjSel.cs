/*
 * Runs a dialog for picking adjustment items of a project and accounting period. It has a copy
 * mode and a reuse mode, and only the reuse mode shows a project picker. The constructor fills the
 * project and period combo boxes, loads the period's items through AmountAdjApp into the cached
 * _adjItemList, and shows the items whose PeriodTo matches in the grid. _isInInitProc keeps the
 * combo change handlers from loading while the combos are being filled, and later project or
 * period changes re-run the load. IsOkClicked, GetSelectedAdjInfo and GetAllAdjInfo let the opener
 * read the outcome, resolving cached items against a given project and period with the amount set
 * to zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using SOLDEVIA.AppLogic;

using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.app;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    /// <summary>
    /// 【名　称】　調整項目選択画面
    /// 【概　要】　調整項目選択画面
    /// </summary>
    public class FrmAdjSel: Form
    {
        /// <summary>
        /// 移動区分の定数
        /// </summary>
        public enum FUNC
        {
            /// <summary>
            /// コピー
            /// </summary>
            COPY,
            /// <summary>
            /// 流用
            /// </summary>
            REUSE,
        }

        /// <summary>
        /// 初期化中
        /// </summary>
        private bool _isInInitProc = true;
        /// <summary>
        /// OKフラグです。
        /// </summary>
        private bool _isOk;

        /// <summary>
        /// プロジェクト名
        /// </summary>
        private string _projName = "";
        /// <summary>
        /// プロジェクトの調整項目リストです。
        /// </summary>
        private List<ItemInfo> _adjItemList = new List<ItemInfo>();
        /// <summary>
        /// 流用の場合で選択した会計期です。
        /// </summary>
        private string _currentPeriod;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="funType">移動区分</param>
        public FrmAdjSel(string pjName, FUNC funType)
        {
            // Creates the combo boxes and grid that every later step in the constructor uses, so
            // it has to run first.
            this.InitializeComponent();

            // In copy mode this stays the load source; in reuse mode it is replaced below by the
            // picker's first project.
            _projName = pjName;
            string strTtl = "調整項目コピー";

            if (funType == FUNC.REUSE)
            {
                strTtl = "調整項目流用";
                this._cmbProject.Visible = true;
                this._lblProject.Visible = true;
            }
            else
            {
                this._cmbProject.Visible = false;
                this._lblProject.Visible = false;
            }

            // The title always shows the pjName passed in, even in reuse mode where loading
            // switches to the picker's project.
            this.Text = strTtl + "(" + pjName + ")";

            if (funType == FUNC.REUSE)
            {
                //プロジェクト一覧をセットします。
                this.InitProjComb(this._cmbProject);
                // InitProjComb selects index 0, so this is the first listed project name; any
                // change event raised while filling was ignored because _isInInitProc is still
                // true.
                _projName = (string) _cmbProject.SelectedValue;
            }

            //プロジェクトの会計期をセットします。
            InitPeriodCombox(_projName, _cmbPeriod);

            // Cleared only after both combos are filled, so from here on user selections trigger
            // reloads through the change handlers.
            _isInInitProc = false;

            // Loads the first period for display explicitly, since change events raised while
            // filling were skipped.
            string str = (string) _cmbPeriod.SelectedValue;
            this.ShowPeriodItems(_projName, str);
        }
        /// <summary>
        /// OKボタンがクリックされたかを返します。
        /// </summary>
        /// <returns>true/false</returns>
        public bool IsOkClicked()
        {
            // Set to true only by the OK handler after its selection check passes; cancelling or
            // closing the window another way leaves it false.
            return _isOk;
        }

        /// <summary>
        /// 選択した調整情報リストを返します。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">会計期</param>
        /// <returns>調整情報リスト</returns>
        public List<ItemInfo> GetSelectedAdjInfo(string pjName, string period)
        {
            // Items are collected in reverse order of the grid's SelectedRows collection, because
            // the loop runs from its last index down.
            List<ItemInfo> copyAdjInfoList = new List<ItemInfo>();
            AmountAdjApp adjApp = (AmountAdjApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.AmountAdjApp");

            string srcHidden = "";
            for (int i = this._gdItemList.SelectedRows.Count - 1; i >= 0; i--)
            {
                int nRow = this._gdItemList.SelectedRows[i].Index;
                ItemInfo item = this._adjItemList[nRow];

                // Resolves the source item against the project and period passed in, which can
                // differ from those shown in the dialog.
                ItemInfo adjCopyInf = adjApp.GetAdjItemInfo(pjName, period, item);
                //金額は現状0で保存
                adjCopyInf.ItemValue = 0;

                // Only items whose resolved key is above zero are returned; the rest go into the
                // warning text. Example: three selected rows with one resolving to key 0 give a
                // two-item result and a warning naming one item.
                if (adjCopyInf.ItemValueKey > 0)
                {
                    // The comments are taken from the source item, replacing whatever texts the
                    // resolved item carried.
                    adjCopyInf.Comment = item.Comment;
                    adjCopyInf.Comment2 = item.Comment2;
                    copyAdjInfoList.Add(adjCopyInf);
                }
                else
                {
                    srcHidden += "    " + item.ItemName + "\n";
                }
            }

            // One warning lists every skipped name, indented and one per line; nothing is shown
            // when all items resolve.
            if (srcHidden.Length > 0)
            {
                MsgUtil.ShowMessage("下記の科目は流用先プロジェクトに登録されていないか、\n対象期間に計上がないため、コピーできません。\n" + srcHidden, "警告");
            }

            // Can be empty, for example when every selected item was skipped.
            return copyAdjInfoList;
        }

        /// <summary>
        /// プロジェクトの全調整情報リストを返します。
        /// </summary>
        /// <param name="pjNm">プロジェクト名</param>
        /// <param name="period">会計期</param>
        /// <returns>調整情報リスト</returns>
        public List<ItemInfo> GetAllAdjInfo(string pjNm, string period)
        {
            // Same resolution as GetSelectedAdjInfo, but over every item in _adjItemList whether
            // or not it is selected or shown, and the resolved item's own comments are kept.
            List<ItemInfo> copyAdjInfoList = new List<ItemInfo>();
            AmountAdjApp adjApp = (AmountAdjApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.AmountAdjApp");

            string srcHidden = "";
            for (int i = this._adjItemList.Count - 1; i >= 0; i--)
            {
                ItemInfo item = this._adjItemList[i];

                ItemInfo adjCopyInf = adjApp.GetAdjItemInfo(pjNm, period, item);
                //金額は現状0で保存
                adjCopyInf.ItemValue = 0;

                if (adjCopyInf.ItemValueKey > 0)
                {
                    copyAdjInfoList.Add(adjCopyInf);
                }
                else
                {
                    srcHidden += "    " + item.ItemName + "\n";
                }
            }

            if (srcHidden.Length > 0)
            {
                MsgUtil.ShowMessage("下記の科目は流用先プロジェクトに登録されていないか、\n対象期間に計上がないため、コピーできません。\n" + srcHidden, "警告");
            }

            return copyAdjInfoList;
        }

        /// <summary>
        /// 会計期の調整情報を一覧に表示します。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">会計期</param>
        public void ShowPeriodItems(string pjName, string period)
        {
            // The cache check compares PeriodTo only, so a period already in _adjItemList is shown
            // again without another call.
            bool hasPeriodData = this.HasPeriodData(period);
            if (!hasPeriodData)
            {
                // The cache is replaced, not extended, so it holds only the most recent fetch.
                this._adjItemList = new List<ItemInfo>();

                AmountAdjApp adjApp = (AmountAdjApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.AmountAdjApp");

                //全件を取得します。
                List<ItemInfo> allAdjItemList = adjApp.GetProjectAdjItems(pjName, period);

                for (int i = 0; i < allAdjItemList.Count; i++)
                {
                    this._adjItemList.Add(allAdjItemList[i]);
                }
            }

            //会計期の調整情報を取得します。
            ShowPeriodData(period, this._adjItemList, this._gdItemList);
        }

        /// <summary>
        /// 表示済みの会計期のデータがあるかを確認します。
        /// </summary>
        /// <param name="period">会計期</param>
        /// <returns>true/false</returns>
        private bool HasPeriodData(string period)
        {
            bool hasPeriod = false;
            // Stops at the first item whose PeriodTo equals the period; an empty list gives false,
            // which forces a fetch.
            for (int i = 0; i < this._adjItemList.Count && !hasPeriod; i++)
            {
                ItemInfo item = this._adjItemList[i];
                if (item.PeriodTo.Equals(period))
                {
                    hasPeriod = true;
                }
            }

            return hasPeriod;
        }

        /// <summary>
        /// 一覧情報を表示します。
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <param name="item">調整情報</param>
        /// <param name="gd">一覧</param>
        public void ShowItemAt(int rowNo, ItemInfo item, DataGridView gd)
        {
            // Cells are addressed by column name, so these names must match the Name values set on
            // the grid columns; hidden columns still receive values.
            gd["refNo", rowNo].Value = item.RefNo;
            gd["cmt1", rowNo].Value = item.Comment;
            gd["cmt2", rowNo].Value = item.Comment2;
            gd["analyItem", rowNo].Value = item.AnalyItemClsName;
            gd["itemCls", rowNo].Value = item.ClsName;
            gd["itemName", rowNo].Value = item.ItemName;
            gd["dbtType", rowNo].Value = item.DebitCreditCdName;
            gd["amount", rowNo].Value = item.ItemValue;
        }

        /// <summary>
        /// 会計期の調整情報を取得して表示します。
        /// </summary>
        /// <param name="period">会計期</param>
        /// <param name="itemList">調整情報リスト</param>
        /// <param name="gd">一覧</param>
        private void ShowPeriodData(string period, List<ItemInfo> itemList, DataGridView gd)
        {
            // Clears the grid first so rows from a previous period or project don't remain.
            gd.Rows.Clear();

            for (int i = 0; i < itemList.Count; i++)
            {
                ItemInfo item = (ItemInfo) itemList[i];
                // Only items whose PeriodTo equals the period, the value stored as the period
                // combo's ID, get a row.
                if (item.PeriodTo.Equals(period))
                {
                    gd.Rows.Add();
                    this.ShowItemAt(i, item, gd);
                }
            }
        }

        /// <summary>
        /// コンボボックスにプロジェクトリストを設定します。
        /// </summary>
        /// <param name="cmb">コンボ</param>
        private void InitProjComb(ComboBox cmb)
        {
            //プロジェクトのアプリケーションを生成します。
            ProjectApp prjApp = (ProjectApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            List<string> projList = prjApp.GetProjectList();

            DataTable dt = new DataTable();
            // ID and NAME both hold the project name, so SelectedValue returns the name string the
            // loaders use.
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("NAME", typeof(string));
            for (int i = 0; i < projList.Count; i++)
            {
                DataRow row = dt.NewRow();
                row["ID"] = (string) projList[i];
                row["NAME"] = (string) projList[i];

                dt.Rows.Add(row);
            }

            dt.AcceptChanges();

            cmb.DataSource = dt;
            cmb.DisplayMember = "NAME";
            cmb.ValueMember = "ID";
            // Any SelectedIndexChanged raised while filling is ignored by the handler as long as
            // _isInInitProc is true.
            cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// コンボボックスに会計期を設定し、計対象期間を返します。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="cmb">コンボ</param>
        /// <returns>会計対象期間</returns>
        private string InitPeriodCombox(string pjName, ComboBox cmb)
        {
            //プロジェクトのアプリケーションを生成します。
            ProjectApp prjApp = (ProjectApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            PeriodsData prjPeriod = prjApp.GetPeriodList(pjName);

            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("NAME", typeof(string));

            List<string> periodList = prjPeriod.GetPeriodList();

            //会計期の降順で会計期間をComboBoxに設定するように変更
            for (int i = periodList.Count - 1; i >= 0; i--)
            {
                // Walking from the end puts the last entry of periodList at the top, which
                // SelectedIndex 0 below then selects.
                string strKey = (string) periodList[i];
                PeriodItems item = prjPeriod.GetPeriodItems(strKey);
                DataRow row = dt.NewRow();
                // The ID is PeriodTo alone, which ShowPeriodData and HasPeriodData compare with
                // each item's PeriodTo; the visible text is PeriodFrom-PeriodTo.
                row["ID"] = (string) item.PeriodTo;
                row["NAME"] = (string) (item.PeriodFrom + "-" + item.PeriodTo);
                dt.Rows.Add(row);
            }

            dt.AcceptChanges();

            cmb.DataSource = dt;
            cmb.DisplayMember = "NAME";
            cmb.ValueMember = "ID";
            cmb.SelectedIndex = 0;

            // The returned span runs from the PeriodFrom of periodList's first entry to the
            // PeriodTo of its last. For example, entries P1..P3 give P1's from, " - ", P3's to,
            // and an empty list returns "".
            string prjPeriodStr = "";
            if (periodList.Count > 0)
            {
                PeriodItems itemk = prjPeriod.GetPeriodItems((string) periodList[0]);
                prjPeriodStr = itemk.PeriodFrom + " - ";
                itemk = prjPeriod.GetPeriodItems((string) periodList[periodList.Count - 1]);
                prjPeriodStr += itemk.PeriodTo;
            }

            return prjPeriodStr;
        }

        #region イベント

        /// <summary>
        /// OKボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントデータ</param>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            bool hasSelected = false;
            // Counts only selected rows with a non-null itemName cell and stops at the first one
            // found.
            for (int i = 0; i < this._gdItemList.SelectedRows.Count && !hasSelected; i++)
            {
                if (this._gdItemList.SelectedRows[i].Cells["itemName"].Value != null)
                {
                    hasSelected = true;
                }
            }
            // With nothing valid selected, an information message is shown and the dialog stays
            // open with _isOk unchanged.
            if (!hasSelected)
            {
                MsgUtil.ShowMessage(CommonConst.INF_026, "情報");
                return;
            }
            // Set before Close so IsOkClicked reports true once the dialog is gone.
            _isOk = true;
            Close();
        }

        /// <summary>
        /// 戻るボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントデータ</param>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            _isOk = false;
            Close();
        }

        /// <summary>
        /// 会計期の選択が変更された時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントデータ</param>
        private void _cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during construction; afterwards each period change reloads, or reuses the
            // cache, for the current _projName.
            if (!_isInInitProc)
            {
                string period = (string) this._cmbPeriod.SelectedValue;
                this.ShowPeriodItems(_projName, period);
            }
        }

        /// <summary>
        /// プロジェクトの選択が変更された時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントデータ</param>
        private void _cmbProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isInInitProc)
            {
                // In reuse mode the picked project becomes the load source for all later period
                // changes.
                this._projName = (string) this._cmbProject.SelectedValue;
                // Emptied before the period combo is refilled, so HasPeriodData cannot match a
                // period cached for the previous project.
                this._adjItemList = new List<ItemInfo>();
                //プロジェクトごとに期をセットするように変更
                this.InitPeriodCombox(this._projName, this._cmbPeriod);

                this._isInInitProc = false;
                // Shows the top period of the new project, reusing the cache when it already holds
                // that period.
                string period = (string) this._cmbPeriod.SelectedValue;
                this.ShowPeriodItems(_projName, period);
            }
        }
        #endregion

        #region "デザイナで生成されたコード1"

        /// <summary>
        /// コンポーネントデザイナで使用される必須のデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button _btnCancel;
        private Button _btnOk;
        private Label _lblProject;
        private ComboBox _cmbProject;
        private ComboBox _cmbPeriod;
        private Label label1;
        private DataGridView _gdItemList;
        /// <summary>
        /// The Name of each column, set in InitializeComponent, is the key ShowItemAt and the OK
        /// handler use to reach cells.
        /// </summary>
        private DataGridViewTextBoxColumn refNo;
        private DataGridViewTextBoxColumn analyItem;
        private DataGridViewTextBoxColumn itemCls;
        private DataGridViewTextBoxColumn itemName;
        private DataGridViewTextBoxColumn dbtType;
        private DataGridViewTextBoxColumn amount;
        private DataGridViewTextBoxColumn cmt1;
        private DataGridViewTextBoxColumn cmt2;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it exists; the base
            // form then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Windows フォーム デザイナで生成されたコード2"

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容
        /// をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelbeNor.frm.FrmAdjSel));
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this._lblProject = new System.Windows.Forms.Label();
            this._cmbProject = new System.Windows.Forms.ComboBox();
            this._cmbPeriod = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._gdItemList = new System.Windows.Forms.DataGridView();
            this.refNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analyItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemCls = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(478, 372);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 52;
            this._btnCancel.Text = "戻る";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(373, 372);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 51;
            this._btnOk.Text = "確定";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _lblProject
            // 
            this._lblProject.AutoSize = true;
            this._lblProject.Location = new System.Drawing.Point(256, 15);
            this._lblProject.Name = "_lblProject";
            this._lblProject.Size = new System.Drawing.Size(56, 12);
            this._lblProject.TabIndex = 56;
            this._lblProject.Text = "プロジェクト";
            // 
            // _cmbProject
            // 
            this._cmbProject.FormattingEnabled = true;
            this._cmbProject.Location = new System.Drawing.Point(318, 12);
            this._cmbProject.Name = "_cmbProject";
            this._cmbProject.Size = new System.Drawing.Size(234, 20);
            this._cmbProject.TabIndex = 55;
            this._cmbProject.SelectedIndexChanged += new System.EventHandler(this._cmbProject_SelectedIndexChanged);
            // 
            // _cmbPeriod
            // 
            this._cmbPeriod.FormattingEnabled = true;
            this._cmbPeriod.Location = new System.Drawing.Point(32, 12);
            this._cmbPeriod.Name = "_cmbPeriod";
            this._cmbPeriod.Size = new System.Drawing.Size(172, 20);
            this._cmbPeriod.TabIndex = 54;
            this._cmbPeriod.SelectedIndexChanged += new System.EventHandler(this._cmbPeriod_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 53;
            this.label1.Text = "期";
            // 
            // _gdItemList
            // 
            this._gdItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gdItemList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._gdItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gdItemList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.refNo,
            this.analyItem,
            this.itemCls,
            this.itemName,
            this.dbtType,
            this.amount,
            this.cmt1,
            this.cmt2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._gdItemList.DefaultCellStyle = dataGridViewCellStyle2;
            this._gdItemList.Location = new System.Drawing.Point(12, 51);
            this._gdItemList.Name = "_gdItemList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gdItemList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this._gdItemList.RowHeadersVisible = false;
            this._gdItemList.RowTemplate.Height = 21;
            this._gdItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gdItemList.Size = new System.Drawing.Size(540, 300);
            this._gdItemList.TabIndex = 57;
            // 
            // refNo
            // 
            this.refNo.HeaderText = "参照番号";
            this.refNo.Name = "refNo";
            this.refNo.Width = 80;
            // 
            // analyItem
            // 
            this.analyItem.HeaderText = "分析科目";
            this.analyItem.Name = "analyItem";
            this.analyItem.ReadOnly = true;
            this.analyItem.Width = 160;
            // 
            // itemCls
            // 
            this.itemCls.HeaderText = "区分";
            this.itemCls.Name = "itemCls";
            this.itemCls.ReadOnly = true;
            this.itemCls.Width = 120;
            // 
            // itemName
            // 
            this.itemName.HeaderText = "科目";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            this.itemName.Width = 160;
            // 
            // dbtType
            // 
            this.dbtType.HeaderText = "借/貸";
            this.dbtType.Name = "dbtType";
            this.dbtType.ReadOnly = true;
            this.dbtType.Visible = false;
            // 
            // amount
            // 
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "0";
            this.amount.DefaultCellStyle = dataGridViewCellStyle4;
            this.amount.HeaderText = "調整金額";
            this.amount.Name = "amount";
            this.amount.Visible = false;
            // 
            // cmt1
            // 
            this.cmt1.HeaderText = "調整事項説明1";
            this.cmt1.Name = "cmt1";
            this.cmt1.Visible = false;
            this.cmt1.Width = 180;
            // 
            // cmt2
            // 
            this.cmt2.HeaderText = "調整事項説明2";
            this.cmt2.Name = "cmt2";
            this.cmt2.Visible = false;
            this.cmt2.Width = 180;
            // 
            // FrmAdjSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 407);
            this.Controls.Add(this._gdItemList);
            this.Controls.Add(this._lblProject);
            this.Controls.Add(this._cmbProject);
            this.Controls.Add(this._cmbPeriod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmAdjSel";
            this.Text = "FrmAdjSel";
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
