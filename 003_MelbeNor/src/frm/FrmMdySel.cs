/*
 * Lets the user pick modification entries, each a debit/credit item pair of one accounting period.
 * For a copy the entries come from the given project; for a reuse they come from a project picked
 * in a combo box. The constructor fills the project combo (reuse only), then the period combo,
 * then the grid, while _isInInitProc keeps the SelectedIndexChanged handlers idle during
 * rebinding. Grid row i shows entry i of _mdyInfo, which lets GetSelectedCombineInfo map selected
 * rows back to items and resolve them in the target project and period with zero amounts. OK
 * closes the dialog only when a selected row has a debit item.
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
    /// 【名　称】　修正項目選択画面
    /// 【概　要】　修正項目選択画面
    /// </summary>
    public class FrmMdySel: Form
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
        /// 表示中の会計期の修正情報です。
        /// </summary>
        private AmountMdyInfo _mdyInfo = null;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="funType">移動区分</param>
        public FrmMdySel(string pjName, FUNC funType)
        {
            // InitializeComponent wires the combo handlers while _isInInitProc is still true, so
            // the rebinding below does not reload the grid.
            this.InitializeComponent();

            _projName = pjName;
            string strTtl = "修正項目コピー";

            if (funType == FUNC.REUSE)
            {
                strTtl = "修正項目流用";
                this._cmbProject.Visible = true;
                this._lblProject.Visible = true;
            }
            else
            {
                this._cmbProject.Visible = false;
                this._lblProject.Visible = false;
            }

            this.Text = strTtl + "(" + pjName + ")";

            if (funType == FUNC.REUSE)
            {
                //プロジェクト一覧をセットします。
                this.InitProjComb(this._cmbProject);
                // For a reuse, _projName switches to the first listed project, so entries come
                // from that project while the title still shows pjName.
                _projName = (string) _cmbProject.SelectedValue;
            }

            //プロジェクトの会計期をセットします。
            InitPeriodCombox(_projName, _cmbPeriod);

            // The flag is cleared before the explicit first load, so later user selections reload
            // the grid.
            _isInInitProc = false;

            // SelectedValue is null when the project has no periods; ShowPeriodItems then shows an
            // empty list.
            string str = (string) _cmbPeriod.SelectedValue;
            this.ShowPeriodItems(_projName, str);
        }

        /// <summary>
        /// OKボタンがクリックされたかを返します。
        /// </summary>
        /// <returns>true/false</returns>
        public bool IsOkClicked()
        {
            return _isOk;
        }

        /// <summary>
        /// 選択した修正情報を、コピー先のプロジェクト・会計期の科目で返します。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">会計期</param>
        /// <returns>修正情報</returns>
        public AmountMdyInfo GetSelectedCombineInfo(string pjName, string period)
        {
            // The result is built for the target project pjName, not for the source project in
            // _projName.
            AmountMdyInfo copyMdyInfo = new AmountMdyInfo(pjName);
            AmountMdyApp mdyApp = (AmountMdyApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.AmountMdyApp");

            string srcHidden = "";
            // The selected rows are walked from the last index of SelectedRows to the first, and
            // the pairs are added in that order.
            for (int i = this._gdItemList.SelectedRows.Count - 1; i >= 0; i--)
            {
                int nRow = this._gdItemList.SelectedRows[i].Index;
                // The row index is valid as an entry index because ShowPeriodItems adds one grid
                // row per entry, in the same order.
                ItemInfo dbtItem = this._mdyInfo.GetBebtItemDirect(nRow);
                ItemInfo crdtItem = this._mdyInfo.GetCerditItemDirect(nRow);

                // Each source item is looked up again in the target project and period;
                // ItemValueKey greater than 0 is taken as found.
                ItemInfo dbtCopyInf = mdyApp.GetAmountMdyItemInfo(pjName, period, dbtItem);
                ItemInfo crdtCopyInf = mdyApp.GetAmountMdyItemInfo(pjName, period, crdtItem);

                // 借方・貸方の両方がコピー先の期に計上されている場合のみコピーします。
                if (dbtCopyInf.ItemValueKey > 0 && crdtCopyInf.ItemValueKey > 0)
                {
                    //金額は現状0で保存
                    ItemInfo[] pair = { dbtCopyInf, crdtCopyInf };
                    // Both copies get amount 0 and the debit item's reference number and comments,
                    // so the pair carries identical text.
                    foreach (ItemInfo item in pair)
                    {
                        item.ItemValue = 0;
                        item.RefNo = dbtItem.RefNo;
                        item.Comment = dbtItem.Comment;
                        item.Comment2 = dbtItem.Comment2;
                    }
                    copyMdyInfo.AddRecombineInfo(period, dbtCopyInf, crdtCopyInf);
                }
                else
                {
                    // Each skipped pair adds one indented "debit / credit" line to the warning.
                    srcHidden += "    " + dbtItem.ItemName + " / " + crdtItem.ItemName + "\n";
                }
            }

            // The warning does not stop the return; the result holds only the pairs that matched,
            // and may be empty.
            if (srcHidden.Length > 0)
            {
                MsgUtil.ShowMessage("下記の科目は流用先プロジェクトに登録されていないか、\n対象期間に計上がないため、コピーできません。\n" + srcHidden, "警告");
            }

            return copyMdyInfo;
        }

        /// <summary>
        /// 会計期の修正情報を一覧に表示します。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">会計期</param>
        public void ShowPeriodItems(string pjName, string period)
        {
            // The empty info is kept when period is null, which clears the grid.
            this._mdyInfo = new AmountMdyInfo(pjName);
            if (period != null)
            {
                AmountMdyApp mdyApp = (AmountMdyApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.AmountMdyApp");
                this._mdyInfo = mdyApp.GetAmountMdyItems(pjName, period);
            }

            // 一覧の行番号は修正情報の並びと同じです。
            this._gdItemList.Rows.Clear();
            for (int i = 0; i < this._mdyInfo.GetCountAll(); i++)
            {
                this._gdItemList.Rows.Add();
                this.ShowItemAt(i, this._mdyInfo.GetBebtItemDirect(i), this._mdyInfo.GetCerditItemDirect(i), this._gdItemList);
            }
        }

        /// <summary>
        /// 一覧情報を表示します。
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <param name="dbtItem">借方</param>
        /// <param name="crdtItem">貸方</param>
        /// <param name="gd">一覧</param>
        public void ShowItemAt(int rowNo, ItemInfo dbtItem, ItemInfo crdtItem, DataGridView gd)
        {
            // The amount and comment cells are filled even though those columns are hidden. The
            // amount and comments come only from the debit item.
            gd["refNo", rowNo].Value = dbtItem.RefNo;
            gd["dbtAnaly", rowNo].Value = dbtItem.AnalyItemClsName;
            gd["dbtItem", rowNo].Value = dbtItem.ItemName;
            gd["crdtAnaly", rowNo].Value = crdtItem.AnalyItemClsName;
            gd["crdtItem", rowNo].Value = crdtItem.ItemName;
            gd["amount", rowNo].Value = dbtItem.ItemValue;
            gd["cmt1", rowNo].Value = dbtItem.Comment;
            gd["cmt2", rowNo].Value = dbtItem.Comment2;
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
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("NAME", typeof(string));
            // ID and NAME both hold the project name, so SelectedValue is the name itself.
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
            // Setting SelectedIndex raises _cmbProject_SelectedIndexChanged, which does nothing
            // during construction because _isInInitProc is true.
            cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// コンボボックスに会計期を設定します（会計期の降順）。
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="cmb">コンボ</param>
        private void InitPeriodCombox(string pjName, ComboBox cmb)
        {
            //プロジェクトのアプリケーションを生成します。
            ProjectApp prjApp = (ProjectApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            PeriodsData prjPeriod = prjApp.GetPeriodList(pjName);

            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("NAME", typeof(string));

            List<string> periodList = prjPeriod.GetPeriodList();

            // Walking the list from its end reverses it. Example: periods [A, B, C] give combo
            // rows C, B, A, with C selected first.
            for (int i = periodList.Count - 1; i >= 0; i--)
            {
                string strKey = (string) periodList[i];
                PeriodItems item = prjPeriod.GetPeriodItems(strKey);
                DataRow row = dt.NewRow();
                // The value is PeriodTo while the text shows "PeriodFrom-PeriodTo", so callers
                // receive the period end as the period key.
                row["ID"] = (string) item.PeriodTo;
                row["NAME"] = (string) (item.PeriodFrom + "-" + item.PeriodTo);
                dt.Rows.Add(row);
            }

            dt.AcceptChanges();

            cmb.DataSource = dt;
            cmb.DisplayMember = "NAME";
            cmb.ValueMember = "ID";
            // 会計期の無いプロジェクト（流用元の選択時）は一覧を空にします。
            if (dt.Rows.Count > 0)
            {
                cmb.SelectedIndex = 0;
            }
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
            // The scan stops at the first selected row whose debit item cell is not null.
            for (int i = 0; i < this._gdItemList.SelectedRows.Count && !hasSelected; i++)
            {
                if (this._gdItemList.SelectedRows[i].Cells["dbtItem"].Value != null)
                {
                    hasSelected = true;
                }
            }
            if (!hasSelected)
            {
                // With no usable row the dialog stays open and _isOk is unchanged.
                MsgUtil.ShowMessage(CommonConst.INF_025, "情報");
                return;
            }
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
            // Selection changes raised while combos are being rebuilt are ignored.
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
                // 期のコンボの再設定中は期の変更処理を行いません。
                this._isInInitProc = true;
                // The period combo is rebuilt for the newly chosen project.
                this._projName = (string) this._cmbProject.SelectedValue;
                this.InitPeriodCombox(this._projName, this._cmbPeriod);

                this._isInInitProc = false;
                // After the rebuild, period is null for a project without periods, which yields an
                // empty grid.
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
        private DataGridViewTextBoxColumn refNo;
        private DataGridViewTextBoxColumn dbtAnaly;
        private DataGridViewTextBoxColumn dbtItem;
        private DataGridViewTextBoxColumn crdtAnaly;
        private DataGridViewTextBoxColumn crdtItem;
        private DataGridViewTextBoxColumn amount;
        private DataGridViewTextBoxColumn cmt1;
        private DataGridViewTextBoxColumn cmt2;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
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
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this._lblProject = new System.Windows.Forms.Label();
            this._cmbProject = new System.Windows.Forms.ComboBox();
            this._cmbPeriod = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._gdItemList = new System.Windows.Forms.DataGridView();
            this.refNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtAnaly = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crdtAnaly = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crdtItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(558, 372);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 52;
            this._btnCancel.Text = "戻る";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(453, 372);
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
            this._cmbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbProject.FormattingEnabled = true;
            this._cmbProject.Location = new System.Drawing.Point(318, 12);
            this._cmbProject.Name = "_cmbProject";
            this._cmbProject.Size = new System.Drawing.Size(234, 20);
            this._cmbProject.TabIndex = 55;
            this._cmbProject.SelectedIndexChanged += new System.EventHandler(this._cmbProject_SelectedIndexChanged);
            // 
            // _cmbPeriod
            // 
            this._cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this._gdItemList.AllowUserToAddRows = false;
            this._gdItemList.AllowUserToDeleteRows = false;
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
            this.dbtAnaly,
            this.dbtItem,
            this.crdtAnaly,
            this.crdtItem,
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
            this._gdItemList.ReadOnly = true;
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
            this._gdItemList.Size = new System.Drawing.Size(620, 300);
            this._gdItemList.TabIndex = 57;
            // 
            // refNo
            // 
            this.refNo.HeaderText = "参照番号";
            this.refNo.Name = "refNo";
            this.refNo.Width = 80;
            // 
            // dbtAnaly
            // 
            this.dbtAnaly.HeaderText = "借方分析科目";
            this.dbtAnaly.Name = "dbtAnaly";
            this.dbtAnaly.Width = 130;
            // 
            // dbtItem
            // 
            this.dbtItem.HeaderText = "借方科目";
            this.dbtItem.Name = "dbtItem";
            this.dbtItem.Width = 130;
            // 
            // crdtAnaly
            // 
            this.crdtAnaly.HeaderText = "貸方分析科目";
            this.crdtAnaly.Name = "crdtAnaly";
            this.crdtAnaly.Width = 130;
            // 
            // crdtItem
            // 
            this.crdtItem.HeaderText = "貸方科目";
            this.crdtItem.Name = "crdtItem";
            this.crdtItem.Width = 130;
            // 
            // amount
            // 
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "0";
            this.amount.DefaultCellStyle = dataGridViewCellStyle4;
            this.amount.HeaderText = "修正金額";
            this.amount.Name = "amount";
            this.amount.Visible = false;
            // 
            // cmt1
            // 
            this.cmt1.HeaderText = "修正事項説明1";
            this.cmt1.Name = "cmt1";
            this.cmt1.Visible = false;
            this.cmt1.Width = 180;
            // 
            // cmt2
            // 
            this.cmt2.HeaderText = "修正事項説明2";
            this.cmt2.Name = "cmt2";
            this.cmt2.Visible = false;
            this.cmt2.Width = 180;
            // 
            // FrmMdySel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 407);
            this.Controls.Add(this._gdItemList);
            this.Controls.Add(this._lblProject);
            this.Controls.Add(this._cmbProject);
            this.Controls.Add(this._cmbPeriod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Name = "FrmMdySel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmMdySel";
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
