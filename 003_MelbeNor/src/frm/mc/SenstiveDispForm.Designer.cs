namespace MelbeNor.frm.mc
{
    partial class SenstiveDispForm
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.label1 = new System.Windows.Forms.Label();
            this._lblEvalItemNm = new System.Windows.Forms.Label();
            this._dgvSens = new System.Windows.Forms.DataGridView();
            this.inpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._sensChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this._chkAbs = new System.Windows.Forms.CheckBox();
            this._btnReport = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sensChart)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "評価対象：";
            // 
            // _lblEvalItemNm
            // 
            this._lblEvalItemNm.AutoSize = true;
            this._lblEvalItemNm.Location = new System.Drawing.Point(73, 11);
            this._lblEvalItemNm.Name = "_lblEvalItemNm";
            this._lblEvalItemNm.Size = new System.Drawing.Size(0, 12);
            this._lblEvalItemNm.TabIndex = 1;
            // 
            // _dgvSens
            // 
            this._dgvSens.AllowUserToAddRows = false;
            this._dgvSens.AllowUserToDeleteRows = false;
            this._dgvSens.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this._dgvSens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvSens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.inpName,
            this.sens});
            this._dgvSens.Location = new System.Drawing.Point(10, 36);
            this._dgvSens.Name = "_dgvSens";
            this._dgvSens.ReadOnly = true;
            this._dgvSens.RowHeadersVisible = false;
            this._dgvSens.RowTemplate.Height = 21;
            this._dgvSens.Size = new System.Drawing.Size(260, 370);
            this._dgvSens.TabIndex = 2;
            // 
            // inpName
            // 
            this.inpName.HeaderText = "相関項目";
            this.inpName.Name = "inpName";
            this.inpName.ReadOnly = true;
            this.inpName.Width = 170;
            // 
            // sens
            // 
            this.sens.HeaderText = "感度";
            this.sens.Name = "sens";
            this.sens.ReadOnly = true;
            this.sens.Width = 70;
            // 
            // _sensChart
            // 
            this._sensChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this._sensChart.ChartAreas.Add(chartArea1);
            this._sensChart.Location = new System.Drawing.Point(280, 36);
            this._sensChart.Name = "_sensChart";
            this._sensChart.Size = new System.Drawing.Size(450, 370);
            this._sensChart.TabIndex = 3;
            this._sensChart.Text = "chart1";
            // 
            // _chkAbs
            // 
            this._chkAbs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkAbs.AutoSize = true;
            this._chkAbs.Location = new System.Drawing.Point(10, 420);
            this._chkAbs.Name = "_chkAbs";
            this._chkAbs.Size = new System.Drawing.Size(84, 16);
            this._chkAbs.TabIndex = 4;
            this._chkAbs.Text = "絶対値表示";
            this._chkAbs.UseVisualStyleBackColor = true;
            this._chkAbs.CheckedChanged += new System.EventHandler(this._chkAbs_CheckedChanged);
            // 
            // _btnReport
            // 
            this._btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnReport.Location = new System.Drawing.Point(574, 416);
            this._btnReport.Name = "_btnReport";
            this._btnReport.Size = new System.Drawing.Size(75, 23);
            this._btnReport.TabIndex = 5;
            this._btnReport.Text = "レポート出力";
            this._btnReport.UseVisualStyleBackColor = true;
            this._btnReport.Click += new System.EventHandler(this._btnReport_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.Location = new System.Drawing.Point(655, 416);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 6;
            this._btnClose.Text = "閉じる";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // SenstiveDispForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 451);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnReport);
            this.Controls.Add(this._chkAbs);
            this.Controls.Add(this._sensChart);
            this.Controls.Add(this._dgvSens);
            this.Controls.Add(this._lblEvalItemNm);
            this.Controls.Add(this.label1);
            this.Name = "SenstiveDispForm";
            this.Text = "感度表示";
            ((System.ComponentModel.ISupportInitialize)(this._dgvSens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sensChart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _lblEvalItemNm;
        private System.Windows.Forms.DataGridView _dgvSens;
        private System.Windows.Forms.DataGridViewTextBoxColumn inpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn sens;
        private System.Windows.Forms.DataVisualization.Charting.Chart _sensChart;
        private System.Windows.Forms.CheckBox _chkAbs;
        private System.Windows.Forms.Button _btnReport;
        private System.Windows.Forms.Button _btnClose;
    }
}
