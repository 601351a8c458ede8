namespace MelbeNor.frm.mc
{
    partial class FrmMcResultList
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

        private void InitializeComponent()
        {
            this._dgvMcList = new System.Windows.Forms.DataGridView();
            this.mcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crtDt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sampleCnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this._lblPjName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._lblSimName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._txtMcName = new System.Windows.Forms.TextBox();
            this._txtMcCmt = new System.Windows.Forms.TextBox();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnOpen = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._dgvMcList)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvMcList
            // 
            this._dgvMcList.AllowUserToAddRows = false;
            this._dgvMcList.AllowUserToDeleteRows = false;
            this._dgvMcList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvMcList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mcName,
            this.cmt,
            this.crtDt,
            this.sampleCnt});
            this._dgvMcList.Location = new System.Drawing.Point(24, 57);
            this._dgvMcList.MultiSelect = false;
            this._dgvMcList.Name = "_dgvMcList";
            this._dgvMcList.ReadOnly = true;
            this._dgvMcList.RowHeadersVisible = false;
            this._dgvMcList.RowTemplate.Height = 21;
            this._dgvMcList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvMcList.Size = new System.Drawing.Size(686, 220);
            this._dgvMcList.TabIndex = 0;
            this._dgvMcList.SelectionChanged += new System.EventHandler(this._dgvMcList_SelectionChanged);
            // 
            // mcName
            // 
            this.mcName.HeaderText = "名称";
            this.mcName.Name = "mcName";
            this.mcName.ReadOnly = true;
            this.mcName.Width = 180;
            // 
            // cmt
            // 
            this.cmt.HeaderText = "内容説明";
            this.cmt.Name = "cmt";
            this.cmt.ReadOnly = true;
            this.cmt.Width = 280;
            // 
            // crtDt
            // 
            this.crtDt.HeaderText = "作成日時";
            this.crtDt.Name = "crtDt";
            this.crtDt.ReadOnly = true;
            this.crtDt.Width = 130;
            // 
            // sampleCnt
            // 
            this.sampleCnt.HeaderText = "実行回数";
            this.sampleCnt.Name = "sampleCnt";
            this.sampleCnt.ReadOnly = true;
            this.sampleCnt.Width = 70;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "プロジェクト名称：";
            // 
            // _lblPjName
            // 
            this._lblPjName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblPjName.Location = new System.Drawing.Point(128, 9);
            this._lblPjName.Name = "_lblPjName";
            this._lblPjName.Size = new System.Drawing.Size(300, 18);
            this._lblPjName.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "シミュレーション名称：";
            // 
            // _lblSimName
            // 
            this._lblSimName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSimName.Location = new System.Drawing.Point(128, 33);
            this._lblSimName.Name = "_lblSimName";
            this._lblSimName.Size = new System.Drawing.Size(300, 18);
            this._lblSimName.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 296);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 320);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "内容説明：";
            // 
            // _txtMcName
            // 
            this._txtMcName.Location = new System.Drawing.Point(83, 293);
            this._txtMcName.MaxLength = 100;
            this._txtMcName.Name = "_txtMcName";
            this._txtMcName.Size = new System.Drawing.Size(221, 19);
            this._txtMcName.TabIndex = 7;
            // 
            // _txtMcCmt
            // 
            this._txtMcCmt.Location = new System.Drawing.Point(83, 317);
            this._txtMcCmt.MaxLength = 200;
            this._txtMcCmt.Name = "_txtMcCmt";
            this._txtMcCmt.Size = new System.Drawing.Size(536, 19);
            this._txtMcCmt.TabIndex = 8;
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(473, 350);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 9;
            this._btnOk.Text = "保存";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnDelete
            // 
            this._btnDelete.Location = new System.Drawing.Point(554, 350);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(75, 23);
            this._btnDelete.TabIndex = 10;
            this._btnDelete.Text = "削除";
            this._btnDelete.UseVisualStyleBackColor = true;
            this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
            // 
            // _btnOpen
            // 
            this._btnOpen.Location = new System.Drawing.Point(392, 350);
            this._btnOpen.Name = "_btnOpen";
            this._btnOpen.Size = new System.Drawing.Size(75, 23);
            this._btnOpen.TabIndex = 12;
            this._btnOpen.Text = "開く";
            this._btnOpen.UseVisualStyleBackColor = true;
            this._btnOpen.Visible = false;
            this._btnOpen.Click += new System.EventHandler(this._btnOpen_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(635, 350);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 11;
            this._btnCancel.Text = "閉じる";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // FrmMcResultList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 385);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnOpen);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._txtMcCmt);
            this.Controls.Add(this._txtMcName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._lblSimName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._lblPjName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._dgvMcList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMcResultList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "モンテカルロシミュレーション結果の保存";
            ((System.ComponentModel.ISupportInitialize)(this._dgvMcList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView _dgvMcList;
        private System.Windows.Forms.DataGridViewTextBoxColumn mcName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn crtDt;
        private System.Windows.Forms.DataGridViewTextBoxColumn sampleCnt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _lblPjName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label _lblSimName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _txtMcName;
        private System.Windows.Forms.TextBox _txtMcCmt;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnDelete;
        private System.Windows.Forms.Button _btnOpen;
        private System.Windows.Forms.Button _btnCancel;
    }
}
