namespace MelbeNor.frm
{
    partial class FrmSimResultSel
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
            this._dgvSimList = new System.Windows.Forms.DataGridView();
            this.crtDt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fromDt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toDt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xlsPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this._lblPjName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._txtSimName = new System.Windows.Forms.TextBox();
            this._txtSimCmt = new System.Windows.Forms.TextBox();
            this._btnNew = new System.Windows.Forms.Button();
            this._btnOpen = new System.Windows.Forms.Button();
            this._btnRename = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSimList)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvSimList
            // 
            this._dgvSimList.AllowUserToAddRows = false;
            this._dgvSimList.AllowUserToDeleteRows = false;
            this._dgvSimList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvSimList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.crtDt,
            this.rstName,
            this.fromDt,
            this.toDt,
            this.cmt,
            this.xlsPath});
            this._dgvSimList.Location = new System.Drawing.Point(24, 39);
            this._dgvSimList.MultiSelect = false;
            this._dgvSimList.Name = "_dgvSimList";
            this._dgvSimList.ReadOnly = true;
            this._dgvSimList.RowHeadersVisible = false;
            this._dgvSimList.RowTemplate.Height = 21;
            this._dgvSimList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvSimList.Size = new System.Drawing.Size(826, 238);
            this._dgvSimList.TabIndex = 0;
            // 
            // crtDt
            // 
            this.crtDt.HeaderText = "作成日時";
            this.crtDt.Name = "crtDt";
            this.crtDt.ReadOnly = true;
            this.crtDt.Width = 120;
            // 
            // rstName
            // 
            this.rstName.HeaderText = "名称";
            this.rstName.Name = "rstName";
            this.rstName.ReadOnly = true;
            this.rstName.Width = 200;
            // 
            // fromDt
            // 
            this.fromDt.HeaderText = "開始年月";
            this.fromDt.Name = "fromDt";
            this.fromDt.ReadOnly = true;
            // 
            // toDt
            // 
            this.toDt.HeaderText = "終了年月";
            this.toDt.Name = "toDt";
            this.toDt.ReadOnly = true;
            // 
            // cmt
            // 
            this.cmt.HeaderText = "内容説明";
            this.cmt.Name = "cmt";
            this.cmt.ReadOnly = true;
            this.cmt.Width = 300;
            // 
            // xlsPath
            // 
            this.xlsPath.HeaderText = "ファイルパス";
            this.xlsPath.Name = "xlsPath";
            this.xlsPath.ReadOnly = true;
            this.xlsPath.Visible = false;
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
            this._lblPjName.Location = new System.Drawing.Point(104, 9);
            this._lblPjName.Name = "_lblPjName";
            this._lblPjName.Size = new System.Drawing.Size(300, 18);
            this._lblPjName.TabIndex = 2;
            this._lblPjName.Text = "label2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 296);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 320);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "内容説明：";
            // 
            // _txtSimName
            // 
            this._txtSimName.Location = new System.Drawing.Point(83, 293);
            this._txtSimName.MaxLength = 100;
            this._txtSimName.Name = "_txtSimName";
            this._txtSimName.Size = new System.Drawing.Size(221, 19);
            this._txtSimName.TabIndex = 5;
            // 
            // _txtSimCmt
            // 
            this._txtSimCmt.Location = new System.Drawing.Point(83, 317);
            this._txtSimCmt.MaxLength = 200;
            this._txtSimCmt.Name = "_txtSimCmt";
            this._txtSimCmt.Size = new System.Drawing.Size(536, 19);
            this._txtSimCmt.TabIndex = 6;
            // 
            // _btnNew
            // 
            this._btnNew.Location = new System.Drawing.Point(640, 315);
            this._btnNew.Name = "_btnNew";
            this._btnNew.Size = new System.Drawing.Size(120, 23);
            this._btnNew.TabIndex = 7;
            this._btnNew.Text = "新規保存";
            this._btnNew.UseVisualStyleBackColor = true;
            this._btnNew.Click += new System.EventHandler(this._btnNew_Click);
            // 
            // _btnOpen
            // 
            this._btnOpen.Location = new System.Drawing.Point(24, 353);
            this._btnOpen.Name = "_btnOpen";
            this._btnOpen.Size = new System.Drawing.Size(90, 23);
            this._btnOpen.TabIndex = 8;
            this._btnOpen.Text = "表示";
            this._btnOpen.UseVisualStyleBackColor = true;
            this._btnOpen.Click += new System.EventHandler(this._btnOpen_Click);
            // 
            // _btnRename
            // 
            this._btnRename.Location = new System.Drawing.Point(124, 353);
            this._btnRename.Name = "_btnRename";
            this._btnRename.Size = new System.Drawing.Size(90, 23);
            this._btnRename.TabIndex = 9;
            this._btnRename.Text = "名称変更";
            this._btnRename.UseVisualStyleBackColor = true;
            this._btnRename.Click += new System.EventHandler(this._btnRename_Click);
            // 
            // _btnDelete
            // 
            this._btnDelete.Location = new System.Drawing.Point(224, 353);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(90, 23);
            this._btnDelete.TabIndex = 10;
            this._btnDelete.Text = "削除";
            this._btnDelete.UseVisualStyleBackColor = true;
            this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Location = new System.Drawing.Point(775, 353);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 11;
            this._btnClose.Text = "閉じる";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // FrmSimResultSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 390);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnRename);
            this.Controls.Add(this._btnOpen);
            this.Controls.Add(this._btnNew);
            this.Controls.Add(this._txtSimCmt);
            this.Controls.Add(this._txtSimName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._lblPjName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._dgvSimList);
            this.Name = "FrmSimResultSel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "簡易シミュレーション結果一覧";
            ((System.ComponentModel.ISupportInitialize)(this._dgvSimList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView _dgvSimList;
        private System.Windows.Forms.DataGridViewTextBoxColumn crtDt;
        private System.Windows.Forms.DataGridViewTextBoxColumn rstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn fromDt;
        private System.Windows.Forms.DataGridViewTextBoxColumn toDt;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn xlsPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _lblPjName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _txtSimName;
        private System.Windows.Forms.TextBox _txtSimCmt;
        private System.Windows.Forms.Button _btnNew;
        private System.Windows.Forms.Button _btnOpen;
        private System.Windows.Forms.Button _btnRename;
        private System.Windows.Forms.Button _btnDelete;
        private System.Windows.Forms.Button _btnClose;
    }
}
