namespace MelbeNor.frm
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this._gvProjList = new System.Windows.Forms.DataGridView();
            this.PROJ_NM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BEGIN_PERIOD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.END_PERIOD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UNIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._btnOpen = new System.Windows.Forms.Button();
            this._btnNew = new System.Windows.Forms.Button();
            this._btnUpd = new System.Windows.Forms.Button();
            this._btnDel = new System.Windows.Forms.Button();
            this._btnImport = new System.Windows.Forms.Button();
            this._btnMst = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._gvProjList)).BeginInit();
            this.SuspendLayout();
            // 
            // _gvProjList
            // 
            this._gvProjList.AllowUserToAddRows = false;
            this._gvProjList.AllowUserToDeleteRows = false;
            this._gvProjList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gvProjList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PROJ_NM,
            this.BEGIN_PERIOD,
            this.END_PERIOD,
            this.UNIT});
            this._gvProjList.Location = new System.Drawing.Point(12, 12);
            this._gvProjList.MultiSelect = false;
            this._gvProjList.Name = "_gvProjList";
            this._gvProjList.ReadOnly = true;
            this._gvProjList.RowHeadersVisible = false;
            this._gvProjList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gvProjList.Size = new System.Drawing.Size(480, 300);
            this._gvProjList.TabIndex = 0;
            this._gvProjList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._btnOpen_Click);
            // 
            // PROJ_NM
            // 
            this.PROJ_NM.HeaderText = "プロジェクト名";
            this.PROJ_NM.Name = "PROJ_NM";
            this.PROJ_NM.Width = 200;
            // 
            // BEGIN_PERIOD
            // 
            this.BEGIN_PERIOD.HeaderText = "開始決算期";
            this.BEGIN_PERIOD.Name = "BEGIN_PERIOD";
            // 
            // END_PERIOD
            // 
            this.END_PERIOD.HeaderText = "終了決算期";
            this.END_PERIOD.Name = "END_PERIOD";
            // 
            // UNIT
            // 
            this.UNIT.HeaderText = "金額単位";
            this.UNIT.Name = "UNIT";
            this.UNIT.Width = 70;
            // 
            // _btnOpen
            // 
            this._btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOpen.Location = new System.Drawing.Point(504, 12);
            this._btnOpen.Name = "_btnOpen";
            this._btnOpen.Size = new System.Drawing.Size(120, 30);
            this._btnOpen.TabIndex = 1;
            this._btnOpen.Text = "開く";
            this._btnOpen.UseVisualStyleBackColor = true;
            this._btnOpen.Click += new System.EventHandler(this._btnOpen_Click);
            // 
            // _btnNew
            // 
            this._btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnNew.Location = new System.Drawing.Point(504, 60);
            this._btnNew.Name = "_btnNew";
            this._btnNew.Size = new System.Drawing.Size(120, 30);
            this._btnNew.TabIndex = 2;
            this._btnNew.Text = "新規作成";
            this._btnNew.UseVisualStyleBackColor = true;
            this._btnNew.Click += new System.EventHandler(this._btnNew_Click);
            // 
            // _btnUpd
            // 
            this._btnUpd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnUpd.Location = new System.Drawing.Point(504, 96);
            this._btnUpd.Name = "_btnUpd";
            this._btnUpd.Size = new System.Drawing.Size(120, 30);
            this._btnUpd.TabIndex = 3;
            this._btnUpd.Text = "変更";
            this._btnUpd.UseVisualStyleBackColor = true;
            this._btnUpd.Click += new System.EventHandler(this._btnUpd_Click);
            // 
            // _btnDel
            // 
            this._btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDel.Location = new System.Drawing.Point(504, 132);
            this._btnDel.Name = "_btnDel";
            this._btnDel.Size = new System.Drawing.Size(120, 30);
            this._btnDel.TabIndex = 4;
            this._btnDel.Text = "削除";
            this._btnDel.UseVisualStyleBackColor = true;
            this._btnDel.Click += new System.EventHandler(this._btnDel_Click);
            // 
            // _btnImport
            // 
            this._btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnImport.Location = new System.Drawing.Point(504, 180);
            this._btnImport.Name = "_btnImport";
            this._btnImport.Size = new System.Drawing.Size(120, 30);
            this._btnImport.TabIndex = 5;
            this._btnImport.Text = "データ取込";
            this._btnImport.UseVisualStyleBackColor = true;
            this._btnImport.Click += new System.EventHandler(this._btnImport_Click);
            // 
            // _btnMst
            // 
            this._btnMst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnMst.Location = new System.Drawing.Point(504, 216);
            this._btnMst.Name = "_btnMst";
            this._btnMst.Size = new System.Drawing.Size(120, 30);
            this._btnMst.TabIndex = 6;
            this._btnMst.Text = "マスタ管理";
            this._btnMst.UseVisualStyleBackColor = true;
            this._btnMst.Click += new System.EventHandler(this._btnMst_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.Location = new System.Drawing.Point(504, 282);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(120, 30);
            this._btnClose.TabIndex = 7;
            this._btnClose.Text = "終了";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 324);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnMst);
            this.Controls.Add(this._btnImport);
            this.Controls.Add(this._btnDel);
            this.Controls.Add(this._btnUpd);
            this.Controls.Add(this._btnNew);
            this.Controls.Add(this._btnOpen);
            this.Controls.Add(this._gvProjList);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MelbeNor プロジェクト一覧";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this._gvProjList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView _gvProjList;
        private System.Windows.Forms.DataGridViewTextBoxColumn PROJ_NM;
        private System.Windows.Forms.DataGridViewTextBoxColumn BEGIN_PERIOD;
        private System.Windows.Forms.DataGridViewTextBoxColumn END_PERIOD;
        private System.Windows.Forms.DataGridViewTextBoxColumn UNIT;
        private System.Windows.Forms.Button _btnOpen;
        private System.Windows.Forms.Button _btnNew;
        private System.Windows.Forms.Button _btnUpd;
        private System.Windows.Forms.Button _btnDel;
        private System.Windows.Forms.Button _btnImport;
        private System.Windows.Forms.Button _btnMst;
        private System.Windows.Forms.Button _btnClose;
    }
}
