namespace MelbeNor.frm
{
    partial class FrmOpr
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOpr));
            this._btnCLose = new System.Windows.Forms.Button();
            this._btnShowXls = new System.Windows.Forms.Button();
            this._btnHideExcel = new System.Windows.Forms.Button();
            this._btnSetItem = new System.Windows.Forms.Button();
            this._btnPrtA1 = new System.Windows.Forms.Button();
            this._btnRecombin = new System.Windows.Forms.Button();
            this._btnFixVar = new System.Windows.Forms.Button();
            this._btnPrtA2 = new System.Windows.Forms.Button();
            this._btnPrtA3 = new System.Windows.Forms.Button();
            this._btnPrtA5 = new System.Windows.Forms.Button();
            this._btnModify = new System.Windows.Forms.Button();
            this._btnAdjust = new System.Windows.Forms.Button();
            this._btnSim = new System.Windows.Forms.Button();
            this._btnPrtA3_2 = new System.Windows.Forms.Button();
            this._btnPrtA4_1 = new System.Windows.Forms.Button();
            this._btnPrtA4_2 = new System.Windows.Forms.Button();
            this._btnDtl = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._btnExportA5 = new System.Windows.Forms.Button();
            this._btnExportA4_2 = new System.Windows.Forms.Button();
            this._btnExportA4_1 = new System.Windows.Forms.Button();
            this._btnExportA3_2 = new System.Windows.Forms.Button();
            this._btnExportA3_1 = new System.Windows.Forms.Button();
            this._btnExportA2 = new System.Windows.Forms.Button();
            this._btnExportA1 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._btnReSim = new System.Windows.Forms.Button();
            this._btnExportA6 = new System.Windows.Forms.Button();
            this._chkUseSimOnly = new System.Windows.Forms.CheckBox();
            this._lblCmt = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnCLose
            // 
            this._btnCLose.Location = new System.Drawing.Point(477, 426);
            this._btnCLose.Name = "_btnCLose";
            this._btnCLose.Size = new System.Drawing.Size(75, 23);
            this._btnCLose.TabIndex = 1;
            this._btnCLose.Text = "戻る";
            this._btnCLose.UseVisualStyleBackColor = true;
            this._btnCLose.Click += new System.EventHandler(this._btnCLose_Click);
            // 
            // _btnShowXls
            // 
            this._btnShowXls.Location = new System.Drawing.Point(12, 426);
            this._btnShowXls.Name = "_btnShowXls";
            this._btnShowXls.Size = new System.Drawing.Size(119, 23);
            this._btnShowXls.TabIndex = 3;
            this._btnShowXls.Text = "入力シート表示";
            this._btnShowXls.UseVisualStyleBackColor = true;
            this._btnShowXls.Click += new System.EventHandler(this._btnShowXls_Click);
            // 
            // _btnHideExcel
            // 
            this._btnHideExcel.Location = new System.Drawing.Point(141, 426);
            this._btnHideExcel.Name = "_btnHideExcel";
            this._btnHideExcel.Size = new System.Drawing.Size(114, 23);
            this._btnHideExcel.TabIndex = 4;
            this._btnHideExcel.Text = "入力シート非表示";
            this._btnHideExcel.UseVisualStyleBackColor = true;
            this._btnHideExcel.Click += new System.EventHandler(this._btnHideExcel_Click);
            // 
            // _btnSetItem
            // 
            this._btnSetItem.Location = new System.Drawing.Point(23, 27);
            this._btnSetItem.Name = "_btnSetItem";
            this._btnSetItem.Size = new System.Drawing.Size(110, 23);
            this._btnSetItem.TabIndex = 0;
            this._btnSetItem.Text = "1. 実績入力/編集";
            this._btnSetItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSetItem.UseVisualStyleBackColor = true;
            this._btnSetItem.Click += new System.EventHandler(this._btnSetItem_Click);
            // 
            // _btnPrtA1
            // 
            this._btnPrtA1.Location = new System.Drawing.Point(6, 27);
            this._btnPrtA1.Name = "_btnPrtA1";
            this._btnPrtA1.Size = new System.Drawing.Size(160, 23);
            this._btnPrtA1.TabIndex = 5;
            this._btnPrtA1.Text = "1.決算書出力";
            this._btnPrtA1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnPrtA1.UseVisualStyleBackColor = true;
            this._btnPrtA1.Click += new System.EventHandler(this.btnPrtA1_Click);
            // 
            // _btnRecombin
            // 
            this._btnRecombin.Enabled = false;
            this._btnRecombin.Location = new System.Drawing.Point(23, 65);
            this._btnRecombin.Name = "_btnRecombin";
            this._btnRecombin.Size = new System.Drawing.Size(110, 23);
            this._btnRecombin.TabIndex = 6;
            this._btnRecombin.Text = "2. 組替処理";
            this._btnRecombin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnRecombin.UseVisualStyleBackColor = true;
            this._btnRecombin.Click += new System.EventHandler(this._btnRecombin_Click);
            // 
            // _btnFixVar
            // 
            this._btnFixVar.Enabled = false;
            this._btnFixVar.Location = new System.Drawing.Point(23, 103);
            this._btnFixVar.Name = "_btnFixVar";
            this._btnFixVar.Size = new System.Drawing.Size(110, 23);
            this._btnFixVar.TabIndex = 7;
            this._btnFixVar.Text = "3. 固変処理";
            this._btnFixVar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnFixVar.UseVisualStyleBackColor = true;
            this._btnFixVar.Click += new System.EventHandler(this._btnFixVar_Click);
            // 
            // _btnPrtA2
            // 
            this._btnPrtA2.Enabled = false;
            this._btnPrtA2.Location = new System.Drawing.Point(6, 65);
            this._btnPrtA2.Name = "_btnPrtA2";
            this._btnPrtA2.Size = new System.Drawing.Size(160, 23);
            this._btnPrtA2.TabIndex = 8;
            this._btnPrtA2.Text = "2.組替結果出力";
            this._btnPrtA2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnPrtA2.UseVisualStyleBackColor = true;
            this._btnPrtA2.Click += new System.EventHandler(this._btnPrtA2_Click);
            // 
            // _btnPrtA3
            // 
            this._btnPrtA3.Enabled = false;
            this._btnPrtA3.Location = new System.Drawing.Point(6, 103);
            this._btnPrtA3.Name = "_btnPrtA3";
            this._btnPrtA3.Size = new System.Drawing.Size(160, 23);
            this._btnPrtA3.TabIndex = 9;
            this._btnPrtA3.Text = "3-1.変動固定分析";
            this._btnPrtA3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnPrtA3.UseVisualStyleBackColor = true;
            this._btnPrtA3.Click += new System.EventHandler(this._btnPrtA3_Click);
            // 
            // _btnPrtA5
            // 
            this._btnPrtA5.Enabled = false;
            this._btnPrtA5.Location = new System.Drawing.Point(6, 257);
            this._btnPrtA5.Name = "_btnPrtA5";
            this._btnPrtA5.Size = new System.Drawing.Size(160, 23);
            this._btnPrtA5.TabIndex = 10;
            this._btnPrtA5.Text = "5.会計の質評価";
            this._btnPrtA5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnPrtA5.UseVisualStyleBackColor = true;
            this._btnPrtA5.Click += new System.EventHandler(this._btnPrtA5_Click);
            // 
            // _btnModify
            // 
            this._btnModify.Enabled = false;
            this._btnModify.Location = new System.Drawing.Point(23, 142);
            this._btnModify.Name = "_btnModify";
            this._btnModify.Size = new System.Drawing.Size(110, 23);
            this._btnModify.TabIndex = 12;
            this._btnModify.Text = "4. 修正処理";
            this._btnModify.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnModify.UseVisualStyleBackColor = true;
            this._btnModify.Click += new System.EventHandler(this._btnModify_Click);
            // 
            // _btnAdjust
            // 
            this._btnAdjust.Enabled = false;
            this._btnAdjust.Location = new System.Drawing.Point(23, 180);
            this._btnAdjust.Name = "_btnAdjust";
            this._btnAdjust.Size = new System.Drawing.Size(110, 23);
            this._btnAdjust.TabIndex = 13;
            this._btnAdjust.Text = "5. 調整処理";
            this._btnAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnAdjust.UseVisualStyleBackColor = true;
            this._btnAdjust.Click += new System.EventHandler(this._btnAdjust_Click);
            // 
            // _btnSim
            // 
            this._btnSim.Enabled = false;
            this._btnSim.Location = new System.Drawing.Point(41, 377);
            this._btnSim.Name = "_btnSim";
            this._btnSim.Size = new System.Drawing.Size(160, 23);
            this._btnSim.TabIndex = 14;
            this._btnSim.Text = "6. 簡易シミュレーション(廃止)";
            this._btnSim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSim.UseVisualStyleBackColor = true;
            this._btnSim.Visible = false;
            this._btnSim.Click += new System.EventHandler(this._btnSim_Click);
            // 
            // _btnPrtA3_2
            // 
            this._btnPrtA3_2.Enabled = false;
            this._btnPrtA3_2.Location = new System.Drawing.Point(6, 142);
            this._btnPrtA3_2.Name = "_btnPrtA3_2";
            this._btnPrtA3_2.Size = new System.Drawing.Size(160, 23);
            this._btnPrtA3_2.TabIndex = 15;
            this._btnPrtA3_2.Text = "3-2.純資産分析";
            this._btnPrtA3_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnPrtA3_2.UseVisualStyleBackColor = true;
            this._btnPrtA3_2.Click += new System.EventHandler(this._btnPrtA3_2_Click);
            // 
            // _btnPrtA4_1
            // 
            this._btnPrtA4_1.Enabled = false;
            this._btnPrtA4_1.Location = new System.Drawing.Point(6, 180);
            this._btnPrtA4_1.Name = "_btnPrtA4_1";
            this._btnPrtA4_1.Size = new System.Drawing.Size(160, 23);
            this._btnPrtA4_1.TabIndex = 16;
            this._btnPrtA4_1.Text = "4-1.正常収益力分析";
            this._btnPrtA4_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnPrtA4_1.UseVisualStyleBackColor = true;
            this._btnPrtA4_1.Click += new System.EventHandler(this._btnPrtA4_1_Click);
            // 
            // _btnPrtA4_2
            // 
            this._btnPrtA4_2.Enabled = false;
            this._btnPrtA4_2.Location = new System.Drawing.Point(6, 219);
            this._btnPrtA4_2.Name = "_btnPrtA4_2";
            this._btnPrtA4_2.Size = new System.Drawing.Size(160, 23);
            this._btnPrtA4_2.TabIndex = 17;
            this._btnPrtA4_2.Text = "4-2.純資産・運転資本分析";
            this._btnPrtA4_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnPrtA4_2.UseVisualStyleBackColor = true;
            this._btnPrtA4_2.Click += new System.EventHandler(this._btnPrtA4_2_Click);
            // 
            // _btnDtl
            // 
            this._btnDtl.Location = new System.Drawing.Point(321, 426);
            this._btnDtl.Name = "_btnDtl";
            this._btnDtl.Size = new System.Drawing.Size(86, 23);
            this._btnDtl.TabIndex = 20;
            this._btnDtl.Text = "科目明細表示";
            this._btnDtl.UseVisualStyleBackColor = true;
            this._btnDtl.Click += new System.EventHandler(this._btnDtl_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._btnSetItem);
            this.groupBox1.Controls.Add(this._btnRecombin);
            this.groupBox1.Controls.Add(this._btnAdjust);
            this.groupBox1.Controls.Add(this._btnModify);
            this.groupBox1.Controls.Add(this._btnFixVar);
            this.groupBox1.Location = new System.Drawing.Point(18, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(154, 223);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "実績データ処理";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._btnExportA5);
            this.groupBox2.Controls.Add(this._btnExportA4_2);
            this.groupBox2.Controls.Add(this._btnExportA4_1);
            this.groupBox2.Controls.Add(this._btnExportA3_2);
            this.groupBox2.Controls.Add(this._btnExportA3_1);
            this.groupBox2.Controls.Add(this._btnExportA2);
            this.groupBox2.Controls.Add(this._btnExportA1);
            this.groupBox2.Controls.Add(this._btnPrtA1);
            this.groupBox2.Controls.Add(this._btnPrtA4_2);
            this.groupBox2.Controls.Add(this._btnPrtA2);
            this.groupBox2.Controls.Add(this._btnPrtA4_1);
            this.groupBox2.Controls.Add(this._btnPrtA3);
            this.groupBox2.Controls.Add(this._btnPrtA3_2);
            this.groupBox2.Controls.Add(this._btnPrtA5);
            this.groupBox2.Location = new System.Drawing.Point(196, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(389, 299);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "レポート出力/表示";
            // 
            // _btnExportA5
            // 
            this._btnExportA5.Location = new System.Drawing.Point(178, 257);
            this._btnExportA5.Name = "_btnExportA5";
            this._btnExportA5.Size = new System.Drawing.Size(200, 23);
            this._btnExportA5.TabIndex = 24;
            this._btnExportA5.Text = "5.会計の質評価書表示";
            this._btnExportA5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnExportA5.UseVisualStyleBackColor = true;
            this._btnExportA5.Click += new System.EventHandler(this._btnExportA5_Click);
            // 
            // _btnExportA4_2
            // 
            this._btnExportA4_2.Location = new System.Drawing.Point(178, 219);
            this._btnExportA4_2.Name = "_btnExportA4_2";
            this._btnExportA4_2.Size = new System.Drawing.Size(200, 23);
            this._btnExportA4_2.TabIndex = 23;
            this._btnExportA4_2.Text = "4-2.純資産・運転資本分析書表示";
            this._btnExportA4_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnExportA4_2.UseVisualStyleBackColor = true;
            this._btnExportA4_2.Click += new System.EventHandler(this._btnExportA4_2_Click);
            // 
            // _btnExportA4_1
            // 
            this._btnExportA4_1.Location = new System.Drawing.Point(178, 180);
            this._btnExportA4_1.Name = "_btnExportA4_1";
            this._btnExportA4_1.Size = new System.Drawing.Size(200, 23);
            this._btnExportA4_1.TabIndex = 22;
            this._btnExportA4_1.Text = "4-1.正常収益力分析書表示";
            this._btnExportA4_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnExportA4_1.UseVisualStyleBackColor = true;
            this._btnExportA4_1.Click += new System.EventHandler(this._btnExportA4_1_Click);
            // 
            // _btnExportA3_2
            // 
            this._btnExportA3_2.Location = new System.Drawing.Point(178, 142);
            this._btnExportA3_2.Name = "_btnExportA3_2";
            this._btnExportA3_2.Size = new System.Drawing.Size(200, 23);
            this._btnExportA3_2.TabIndex = 21;
            this._btnExportA3_2.Text = "3-2.純資産分析書表示";
            this._btnExportA3_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnExportA3_2.UseVisualStyleBackColor = true;
            this._btnExportA3_2.Click += new System.EventHandler(this._btnExportA3_2_Click);
            // 
            // _btnExportA3_1
            // 
            this._btnExportA3_1.Location = new System.Drawing.Point(178, 103);
            this._btnExportA3_1.Name = "_btnExportA3_1";
            this._btnExportA3_1.Size = new System.Drawing.Size(200, 23);
            this._btnExportA3_1.TabIndex = 20;
            this._btnExportA3_1.Text = "3-1.変動固定分析書表示";
            this._btnExportA3_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnExportA3_1.UseVisualStyleBackColor = true;
            this._btnExportA3_1.Click += new System.EventHandler(this._btnExportA3_1_Click);
            // 
            // _btnExportA2
            // 
            this._btnExportA2.Location = new System.Drawing.Point(178, 65);
            this._btnExportA2.Name = "_btnExportA2";
            this._btnExportA2.Size = new System.Drawing.Size(200, 23);
            this._btnExportA2.TabIndex = 19;
            this._btnExportA2.Text = "2.組替計算書表示";
            this._btnExportA2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnExportA2.UseVisualStyleBackColor = true;
            this._btnExportA2.Click += new System.EventHandler(this._btnExportA2_Click);
            // 
            // _btnExportA1
            // 
            this._btnExportA1.Location = new System.Drawing.Point(178, 27);
            this._btnExportA1.Name = "_btnExportA1";
            this._btnExportA1.Size = new System.Drawing.Size(200, 23);
            this._btnExportA1.TabIndex = 18;
            this._btnExportA1.Text = "1.決算書表示";
            this._btnExportA1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnExportA1.UseVisualStyleBackColor = true;
            this._btnExportA1.Click += new System.EventHandler(this._btnExportA1_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._btnReSim);
            this.groupBox3.Controls.Add(this._btnExportA6);
            this.groupBox3.Location = new System.Drawing.Point(18, 324);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(266, 84);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "予測分析処理";
            // 
            // _btnReSim
            // 
            this._btnReSim.Location = new System.Drawing.Point(23, 25);
            this._btnReSim.Name = "_btnReSim";
            this._btnReSim.Size = new System.Drawing.Size(160, 23);
            this._btnReSim.TabIndex = 15;
            this._btnReSim.Text = "6. 簡易シミュレーション";
            this._btnReSim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnReSim.UseVisualStyleBackColor = true;
            this._btnReSim.Click += new System.EventHandler(this._btnReSim_Click);
            // 
            // _btnExportA6
            // 
            this._btnExportA6.Location = new System.Drawing.Point(70, 51);
            this._btnExportA6.Name = "_btnExportA6";
            this._btnExportA6.Size = new System.Drawing.Size(160, 23);
            this._btnExportA6.TabIndex = 0;
            this._btnExportA6.Text = "簡易シミュレーション結果表示";
            this._btnExportA6.UseVisualStyleBackColor = true;
            this._btnExportA6.Visible = false;
            this._btnExportA6.Click += new System.EventHandler(this._btnExportA6_Click);
            // 
            // _chkUseSimOnly
            // 
            this._chkUseSimOnly.AutoSize = true;
            this._chkUseSimOnly.Location = new System.Drawing.Point(300, 336);
            this._chkUseSimOnly.Margin = new System.Windows.Forms.Padding(2);
            this._chkUseSimOnly.Name = "_chkUseSimOnly";
            this._chkUseSimOnly.Size = new System.Drawing.Size(143, 16);
            this._chkUseSimOnly.TabIndex = 24;
            this._chkUseSimOnly.Text = "予測分析だけを使用する";
            this._chkUseSimOnly.UseVisualStyleBackColor = true;
            this._chkUseSimOnly.CheckedChanged += new System.EventHandler(this._chkUseSimOnly_CheckedChanged);
            // 
            // _lblCmt
            // 
            this._lblCmt.AutoSize = true;
            this._lblCmt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this._lblCmt.Location = new System.Drawing.Point(319, 355);
            this._lblCmt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblCmt.Name = "_lblCmt";
            this._lblCmt.Size = new System.Drawing.Size(254, 12);
            this._lblCmt.TabIndex = 25;
            this._lblCmt.Text = "※チェックして組替処理～調整処理までを省略します";
            // 
            // FrmOpr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 465);
            this.Controls.Add(this._lblCmt);
            this.Controls.Add(this._chkUseSimOnly);
            this.Controls.Add(this._btnDtl);
            this.Controls.Add(this._btnSim);
            this.Controls.Add(this._btnHideExcel);
            this.Controls.Add(this._btnShowXls);
            this.Controls.Add(this._btnCLose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmOpr";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "帳票操作";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOpr_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _btnCLose;
        private System.Windows.Forms.Button _btnShowXls;
        private System.Windows.Forms.Button _btnHideExcel;
        private System.Windows.Forms.Button _btnSetItem;
        private System.Windows.Forms.Button _btnPrtA1;
        private System.Windows.Forms.Button _btnRecombin;
        private System.Windows.Forms.Button _btnFixVar;
        private System.Windows.Forms.Button _btnPrtA2;
        private System.Windows.Forms.Button _btnPrtA3;
        private System.Windows.Forms.Button _btnPrtA5;
        private System.Windows.Forms.Button _btnModify;
        private System.Windows.Forms.Button _btnAdjust;
        private System.Windows.Forms.Button _btnSim;
        private System.Windows.Forms.Button _btnPrtA3_2;
        private System.Windows.Forms.Button _btnPrtA4_1;
        private System.Windows.Forms.Button _btnPrtA4_2;
        private System.Windows.Forms.Button _btnDtl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button _btnExportA5;
        private System.Windows.Forms.Button _btnExportA4_2;
        private System.Windows.Forms.Button _btnExportA4_1;
        private System.Windows.Forms.Button _btnExportA3_2;
        private System.Windows.Forms.Button _btnExportA3_1;
        private System.Windows.Forms.Button _btnExportA2;
        private System.Windows.Forms.Button _btnExportA1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button _btnExportA6;
        private System.Windows.Forms.Button _btnReSim;
        private System.Windows.Forms.CheckBox _chkUseSimOnly;
        private System.Windows.Forms.Label _lblCmt;
    }
}
