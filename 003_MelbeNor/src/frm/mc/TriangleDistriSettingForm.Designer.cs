namespace MelbeNor.frm.mc
{
    partial class TriangleDistriSettingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriangleDistriSettingForm));
            this.lblMaxVal = new System.Windows.Forms.Label();
            this.lblMinVal = new System.Windows.Forms.Label();
            this.lblMaxLikelihood = new System.Windows.Forms.Label();
            this.lblUpperLmt = new System.Windows.Forms.Label();
            this.lblLowerLmt = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtMaxVal = new System.Windows.Forms.TextBox();
            this.txtMinVal = new System.Windows.Forms.TextBox();
            this.txtMaxLikelihood = new System.Windows.Forms.TextBox();
            this.txtUpperLmt = new System.Windows.Forms.TextBox();
            this.txtLowerLmt = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblMaxVal
            // 
            this.lblMaxVal.AutoSize = true;
            this.lblMaxVal.Location = new System.Drawing.Point(12, 18);
            this.lblMaxVal.Name = "lblMaxVal";
            this.lblMaxVal.Size = new System.Drawing.Size(41, 12);
            this.lblMaxVal.TabIndex = 0;
            this.lblMaxVal.Text = "最大値";
            // 
            // lblMinVal
            // 
            this.lblMinVal.AutoSize = true;
            this.lblMinVal.Location = new System.Drawing.Point(12, 50);
            this.lblMinVal.Name = "lblMinVal";
            this.lblMinVal.Size = new System.Drawing.Size(41, 12);
            this.lblMinVal.TabIndex = 1;
            this.lblMinVal.Text = "最小値";
            // 
            // lblMaxLikelihood
            // 
            this.lblMaxLikelihood.AutoSize = true;
            this.lblMaxLikelihood.Location = new System.Drawing.Point(12, 84);
            this.lblMaxLikelihood.Name = "lblMaxLikelihood";
            this.lblMaxLikelihood.Size = new System.Drawing.Size(41, 12);
            this.lblMaxLikelihood.TabIndex = 2;
            this.lblMaxLikelihood.Text = "最尤値";
            // 
            // lblUpperLmt
            // 
            this.lblUpperLmt.AutoSize = true;
            this.lblUpperLmt.Location = new System.Drawing.Point(12, 116);
            this.lblUpperLmt.Name = "lblUpperLmt";
            this.lblUpperLmt.Size = new System.Drawing.Size(53, 12);
            this.lblUpperLmt.TabIndex = 3;
            this.lblUpperLmt.Text = "範囲上限";
            // 
            // lblLowerLmt
            // 
            this.lblLowerLmt.AutoSize = true;
            this.lblLowerLmt.Location = new System.Drawing.Point(12, 148);
            this.lblLowerLmt.Name = "lblLowerLmt";
            this.lblLowerLmt.Size = new System.Drawing.Size(53, 12);
            this.lblLowerLmt.TabIndex = 4;
            this.lblLowerLmt.Text = "範囲下限";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(92, 227);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(184, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtMaxVal
            // 
            this.txtMaxVal.Location = new System.Drawing.Point(85, 15);
            this.txtMaxVal.Name = "txtMaxVal";
            this.txtMaxVal.Size = new System.Drawing.Size(58, 19);
            this.txtMaxVal.TabIndex = 7;
            // 
            // txtMinVal
            // 
            this.txtMinVal.Location = new System.Drawing.Point(85, 50);
            this.txtMinVal.Name = "txtMinVal";
            this.txtMinVal.Size = new System.Drawing.Size(58, 19);
            this.txtMinVal.TabIndex = 8;
            // 
            // txtMaxLikelihood
            // 
            this.txtMaxLikelihood.Location = new System.Drawing.Point(85, 84);
            this.txtMaxLikelihood.Name = "txtMaxLikelihood";
            this.txtMaxLikelihood.Size = new System.Drawing.Size(58, 19);
            this.txtMaxLikelihood.TabIndex = 9;
            // 
            // txtUpperLmt
            // 
            this.txtUpperLmt.Location = new System.Drawing.Point(85, 113);
            this.txtUpperLmt.Name = "txtUpperLmt";
            this.txtUpperLmt.Size = new System.Drawing.Size(58, 19);
            this.txtUpperLmt.TabIndex = 10;
            // 
            // txtLowerLmt
            // 
            this.txtLowerLmt.Location = new System.Drawing.Point(85, 148);
            this.txtLowerLmt.Name = "txtLowerLmt";
            this.txtLowerLmt.Size = new System.Drawing.Size(58, 19);
            this.txtLowerLmt.TabIndex = 11;
            // 
            // TriangleDistriSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.txtLowerLmt);
            this.Controls.Add(this.txtUpperLmt);
            this.Controls.Add(this.txtMaxLikelihood);
            this.Controls.Add(this.txtMinVal);
            this.Controls.Add(this.txtMaxVal);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblLowerLmt);
            this.Controls.Add(this.lblUpperLmt);
            this.Controls.Add(this.lblMaxLikelihood);
            this.Controls.Add(this.lblMinVal);
            this.Controls.Add(this.lblMaxVal);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TriangleDistriSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "三角分布";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMaxVal;
        private System.Windows.Forms.Label lblMinVal;
        private System.Windows.Forms.Label lblMaxLikelihood;
        private System.Windows.Forms.Label lblUpperLmt;
        private System.Windows.Forms.Label lblLowerLmt;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtMaxVal;
        private System.Windows.Forms.TextBox txtMinVal;
        private System.Windows.Forms.TextBox txtMaxLikelihood;
        private System.Windows.Forms.TextBox txtUpperLmt;
        private System.Windows.Forms.TextBox txtLowerLmt;
    }
}
