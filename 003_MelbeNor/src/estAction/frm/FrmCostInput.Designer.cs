namespace MelbeNor.estAction.frm
{
    partial class FrmCostInput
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
            this.m_lblHint = new System.Windows.Forms.Label();
            this.m_lblItemName = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.m_dgvInput = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col1P = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col2P = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col3P = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col4P = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col5P = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_Undo = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvInput)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblHint
            // 
            this.m_lblHint.AutoSize = true;
            this.m_lblHint.ForeColor = System.Drawing.SystemColors.Highlight;
            this.m_lblHint.Location = new System.Drawing.Point(30, 20);
            this.m_lblHint.Name = "m_lblHint";
            this.m_lblHint.Size = new System.Drawing.Size(35, 12);
            this.m_lblHint.TabIndex = 0;
            this.m_lblHint.Text = "ヒント";
            // 
            // m_lblItemName
            // 
            this.m_lblItemName.AutoSize = true;
            this.m_lblItemName.Location = new System.Drawing.Point(30, 45);
            this.m_lblItemName.Name = "m_lblItemName";
            this.m_lblItemName.Size = new System.Drawing.Size(55, 12);
            this.m_lblItemName.TabIndex = 1;
            this.m_lblItemName.Text = "ItemName";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(600, 20);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(35, 12);
            this.lblUnit.TabIndex = 2;
            this.lblUnit.Text = "label1";
            // 
            // m_dgvInput
            // 
            this.m_dgvInput.AllowUserToAddRows = false;
            this.m_dgvInput.AllowUserToDeleteRows = false;
            this.m_dgvInput.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvInput.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvInput.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colCurr,
            this.col1P,
            this.col2P,
            this.col3P,
            this.col4P,
            this.col5P});
            this.m_dgvInput.Location = new System.Drawing.Point(30, 70);
            this.m_dgvInput.MultiSelect = false;
            this.m_dgvInput.Name = "m_dgvInput";
            this.m_dgvInput.RowHeadersVisible = false;
            this.m_dgvInput.RowTemplate.Height = 21;
            this.m_dgvInput.Size = new System.Drawing.Size(824, 215);
            this.m_dgvInput.TabIndex = 3;
            this.m_dgvInput.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgvInput_CellEndEdit);
            // 
            // colName
            // 
            this.colName.HeaderText = "";
            this.colName.Name = "colName";
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.Width = 140;
            // 
            // colCurr
            // 
            this.colCurr.HeaderText = "直近調整後";
            this.colCurr.Name = "colCurr";
            this.colCurr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurr.Width = 110;
            this.colCurr.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // col1P
            // 
            this.col1P.HeaderText = "1期";
            this.col1P.Name = "col1P";
            this.col1P.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col1P.Width = 110;
            this.col1P.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // col2P
            // 
            this.col2P.HeaderText = "2期";
            this.col2P.Name = "col2P";
            this.col2P.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col2P.Width = 110;
            this.col2P.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // col3P
            // 
            this.col3P.HeaderText = "3期";
            this.col3P.Name = "col3P";
            this.col3P.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col3P.Width = 110;
            this.col3P.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // col4P
            // 
            this.col4P.HeaderText = "4期";
            this.col4P.Name = "col4P";
            this.col4P.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col4P.Width = 110;
            this.col4P.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // col5P
            // 
            this.col5P.HeaderText = "5期";
            this.col5P.Name = "col5P";
            this.col5P.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col5P.Width = 110;
            this.col5P.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // btn_Undo
            // 
            this.btn_Undo.Location = new System.Drawing.Point(530, 305);
            this.btn_Undo.Name = "btn_Undo";
            this.btn_Undo.Size = new System.Drawing.Size(120, 23);
            this.btn_Undo.TabIndex = 4;
            this.btn_Undo.Text = "デフォルトに戻る";
            this.btn_Undo.UseVisualStyleBackColor = true;
            this.btn_Undo.Click += new System.EventHandler(this.btn_Undo_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(670, 305);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(85, 23);
            this.btn_Ok.TabIndex = 5;
            this.btn_Ok.Text = "確　定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(769, 305);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 23);
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // FrmCostInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 345);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_Undo);
            this.Controls.Add(this.m_dgvInput);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.m_lblItemName);
            this.Controls.Add(this.m_lblHint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCostInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmCostInput";
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_lblHint;
        private System.Windows.Forms.Label m_lblItemName;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.DataGridView m_dgvInput;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurr;
        private System.Windows.Forms.DataGridViewTextBoxColumn col1P;
        private System.Windows.Forms.DataGridViewTextBoxColumn col2P;
        private System.Windows.Forms.DataGridViewTextBoxColumn col3P;
        private System.Windows.Forms.DataGridViewTextBoxColumn col4P;
        private System.Windows.Forms.DataGridViewTextBoxColumn col5P;
        private System.Windows.Forms.Button btn_Undo;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
