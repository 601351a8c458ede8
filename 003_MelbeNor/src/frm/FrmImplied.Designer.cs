namespace MelbeNor.frm
{
    partial class FrmImplied
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImplied));
            this._rdSalserate = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this._txtTargetValue = new System.Windows.Forms.TextBox();
            this._rdCostRate = new System.Windows.Forms.RadioButton();
            this._btnCal = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._lblFactorResult = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this._lblFinalValue = new System.Windows.Forms.Label();
            this._lblFactorOrg = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._lblOrgVal = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _rdSalserate
            // 
            this._rdSalserate.AutoSize = true;
            this._rdSalserate.Checked = true;
            this._rdSalserate.Location = new System.Drawing.Point(10, 27);
            this._rdSalserate.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._rdSalserate.Name = "_rdSalserate";
            this._rdSalserate.Size = new System.Drawing.Size(123, 22);
            this._rdSalserate.TabIndex = 0;
            this._rdSalserate.TabStop = true;
            this._rdSalserate.Text = "売上成長率";
            this._rdSalserate.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 202);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "株主価値の目標値";
            // 
            // _txtTargetValue
            // 
            this._txtTargetValue.Location = new System.Drawing.Point(200, 198);
            this._txtTargetValue.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._txtTargetValue.Name = "_txtTargetValue";
            this._txtTargetValue.Size = new System.Drawing.Size(164, 25);
            this._txtTargetValue.TabIndex = 2;
            this._txtTargetValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._txtTargetValue.Leave += new System.EventHandler(this._txtTargetValue_Leave);
            // 
            // _rdCostRate
            // 
            this._rdCostRate.AutoSize = true;
            this._rdCostRate.Enabled = false;
            this._rdCostRate.Location = new System.Drawing.Point(10, 60);
            this._rdCostRate.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._rdCostRate.Name = "_rdCostRate";
            this._rdCostRate.Size = new System.Drawing.Size(195, 22);
            this._rdCostRate.TabIndex = 3;
            this._rdCostRate.TabStop = true;
            this._rdCostRate.Text = "売上原価（変動費）率";
            this._rdCostRate.UseVisualStyleBackColor = true;
            // 
            // _btnCal
            // 
            this._btnCal.Location = new System.Drawing.Point(210, 340);
            this._btnCal.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnCal.Name = "_btnCal";
            this._btnCal.Size = new System.Drawing.Size(125, 34);
            this._btnCal.TabIndex = 4;
            this._btnCal.Text = "計算";
            this._btnCal.UseVisualStyleBackColor = true;
            this._btnCal.Click += new System.EventHandler(this._btnCal_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(438, 340);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(125, 34);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "戻る";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 248);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "ファクター計算結果";
            // 
            // _lblFactorResult
            // 
            this._lblFactorResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblFactorResult.Location = new System.Drawing.Point(398, 244);
            this._lblFactorResult.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._lblFactorResult.Name = "_lblFactorResult";
            this._lblFactorResult.Size = new System.Drawing.Size(167, 28);
            this._lblFactorResult.TabIndex = 7;
            this._lblFactorResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._rdSalserate);
            this.groupBox1.Controls.Add(this._rdCostRate);
            this.groupBox1.Location = new System.Drawing.Point(20, 18);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.groupBox1.Size = new System.Drawing.Size(457, 150);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ファクター";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 294);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 18);
            this.label3.TabIndex = 9;
            this.label3.Text = "目標達成値";
            // 
            // _lblFinalValue
            // 
            this._lblFinalValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblFinalValue.Location = new System.Drawing.Point(195, 284);
            this._lblFinalValue.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._lblFinalValue.Name = "_lblFinalValue";
            this._lblFinalValue.Size = new System.Drawing.Size(167, 28);
            this._lblFinalValue.TabIndex = 10;
            this._lblFinalValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblFactorOrg
            // 
            this._lblFactorOrg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblFactorOrg.Location = new System.Drawing.Point(195, 244);
            this._lblFactorOrg.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._lblFactorOrg.Name = "_lblFactorOrg";
            this._lblFactorOrg.Size = new System.Drawing.Size(167, 28);
            this._lblFactorOrg.TabIndex = 11;
            this._lblFactorOrg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(368, 252);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 18);
            this.label4.TabIndex = 12;
            this.label4.Text = "⇒";
            // 
            // _lblOrgVal
            // 
            this._lblOrgVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblOrgVal.Location = new System.Drawing.Point(398, 192);
            this._lblOrgVal.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._lblOrgVal.Name = "_lblOrgVal";
            this._lblOrgVal.Size = new System.Drawing.Size(167, 28);
            this._lblOrgVal.TabIndex = 13;
            this._lblOrgVal.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(368, 206);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 18);
            this.label5.TabIndex = 14;
            this.label5.Text = "⇒";
            this.label5.Visible = false;
            // 
            // FrmImplied
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(583, 393);
            this.Controls.Add(this.label5);
            this.Controls.Add(this._lblOrgVal);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._lblFactorOrg);
            this.Controls.Add(this._lblFinalValue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._lblFactorResult);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnCal);
            this.Controls.Add(this._txtTargetValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "FrmImplied";
            this.Text = "株主価値評価";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImplied_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton _rdSalserate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _txtTargetValue;
        private System.Windows.Forms.RadioButton _rdCostRate;
        private System.Windows.Forms.Button _btnCal;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _lblFactorResult;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label _lblFinalValue;
        private System.Windows.Forms.Label _lblFactorOrg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label _lblOrgVal;
        private System.Windows.Forms.Label label5;
    }
}
