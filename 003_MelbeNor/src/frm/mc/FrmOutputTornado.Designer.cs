namespace MelbeNor.frm.mc
{
    public partial class FrmOutputTornado
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOutputTornado));
            this._btnReport = new System.Windows.Forms.Button();
            this._btnCLose = new System.Windows.Forms.Button();
            this._tornadoChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this._lblEvalItemNm = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._tornadoChart)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnReport
            // 
            this._btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnReport.Location = new System.Drawing.Point(479, 429);
            this._btnReport.Name = "_btnReport";
            this._btnReport.Size = new System.Drawing.Size(75, 23);
            this._btnReport.TabIndex = 12;
            this._btnReport.Text = "レポート出力";
            this._btnReport.UseVisualStyleBackColor = true;
            this._btnReport.Click += new System.EventHandler(this._btnReport_Click);
            // 
            // _btnCLose
            // 
            this._btnCLose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCLose.Location = new System.Drawing.Point(561, 429);
            this._btnCLose.Name = "_btnCLose";
            this._btnCLose.Size = new System.Drawing.Size(75, 23);
            this._btnCLose.TabIndex = 11;
            this._btnCLose.Text = "閉じる";
            this._btnCLose.UseVisualStyleBackColor = true;
            this._btnCLose.Click += new System.EventHandler(this._btnCLose_Click);
            // 
            // _tornadoChart
            // 
            this._tornadoChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this._tornadoChart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this._tornadoChart.Legends.Add(legend1);
            this._tornadoChart.Location = new System.Drawing.Point(22, 46);
            this._tornadoChart.Name = "_tornadoChart";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this._tornadoChart.Series.Add(series1);
            this._tornadoChart.Size = new System.Drawing.Size(597, 360);
            this._tornadoChart.TabIndex = 10;
            this._tornadoChart.Text = "chart1";
            // 
            // _lblEvalItemNm
            // 
            this._lblEvalItemNm.AutoSize = true;
            this._lblEvalItemNm.Location = new System.Drawing.Point(73, 11);
            this._lblEvalItemNm.Name = "_lblEvalItemNm";
            this._lblEvalItemNm.Size = new System.Drawing.Size(78, 12);
            this._lblEvalItemNm.TabIndex = 9;
            this._lblEvalItemNm.Text = "lblEvalItemNm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "評価対象：";
            // 
            // FrmOutputTornado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 462);
            this.Controls.Add(this._btnReport);
            this.Controls.Add(this._btnCLose);
            this.Controls.Add(this._tornadoChart);
            this.Controls.Add(this._lblEvalItemNm);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmOutputTornado";
            this.Text = "トルネードグラフ";
            ((System.ComponentModel.ISupportInitialize)(this._tornadoChart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _btnReport;
        private System.Windows.Forms.Button _btnCLose;
        private System.Windows.Forms.DataVisualization.Charting.Chart _tornadoChart;
        private System.Windows.Forms.Label _lblEvalItemNm;
        private System.Windows.Forms.Label label1;
    }
}
