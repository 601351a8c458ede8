/*
 * Designer half of the normal-distribution dialog: InitializeComponent creates the mean,
 * standard-deviation and range-limit boxes, presets the limit boxes to "+∞" and "-∞", and wires OK
 * and Cancel to their click handlers, while Dispose releases the component container before the
 * base form.
 */
namespace MelbeNor.frm.mc
{
    partial class NormalDistriSettingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormalDistriSettingForm));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblAvg = new System.Windows.Forms.Label();
            this.lblStdDev = new System.Windows.Forms.Label();
            this.lblUppLmt = new System.Windows.Forms.Label();
            this.lblLowLmt = new System.Windows.Forms.Label();
            this.txtAvg = new System.Windows.Forms.TextBox();
            this.txtStdDev = new System.Windows.Forms.TextBox();
            this.txtUppLmt = new System.Windows.Forms.TextBox();
            this.txtLowLmt = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // btnOk
            //
            this.btnOk.Location = new System.Drawing.Point(111, 189);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(197, 189);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // lblAvg
            //
            this.lblAvg.AutoSize = true;
            this.lblAvg.Location = new System.Drawing.Point(25, 32);
            this.lblAvg.Name = "lblAvg";
            this.lblAvg.Size = new System.Drawing.Size(35, 12);
            this.lblAvg.TabIndex = 2;
            this.lblAvg.Text = "平均：";
            //
            // lblStdDev
            //
            this.lblStdDev.AutoSize = true;
            this.lblStdDev.Location = new System.Drawing.Point(25, 63);
            this.lblStdDev.Name = "lblStdDev";
            this.lblStdDev.Size = new System.Drawing.Size(59, 12);
            this.lblStdDev.TabIndex = 3;
            this.lblStdDev.Text = "標準偏差：";
            //
            // lblUppLmt
            //
            this.lblUppLmt.AutoSize = true;
            this.lblUppLmt.Location = new System.Drawing.Point(25, 91);
            this.lblUppLmt.Name = "lblUppLmt";
            this.lblUppLmt.Size = new System.Drawing.Size(59, 12);
            this.lblUppLmt.TabIndex = 4;
            this.lblUppLmt.Text = "範囲上限：";
            //
            // lblLowLmt
            //
            this.lblLowLmt.AutoSize = true;
            this.lblLowLmt.Location = new System.Drawing.Point(25, 121);
            this.lblLowLmt.Name = "lblLowLmt";
            this.lblLowLmt.Size = new System.Drawing.Size(59, 12);
            this.lblLowLmt.TabIndex = 5;
            this.lblLowLmt.Text = "範囲下限：";
            //
            // txtAvg
            //
            this.txtAvg.Location = new System.Drawing.Point(111, 32);
            this.txtAvg.Name = "txtAvg";
            this.txtAvg.Size = new System.Drawing.Size(100, 19);
            this.txtAvg.TabIndex = 6;
            //
            // txtStdDev
            //
            this.txtStdDev.Location = new System.Drawing.Point(111, 63);
            this.txtStdDev.Name = "txtStdDev";
            this.txtStdDev.Size = new System.Drawing.Size(100, 19);
            this.txtStdDev.TabIndex = 7;
            //
            // txtUppLmt
            //
            this.txtUppLmt.Location = new System.Drawing.Point(111, 92);
            this.txtUppLmt.Name = "txtUppLmt";
            this.txtUppLmt.Size = new System.Drawing.Size(100, 19);
            this.txtUppLmt.TabIndex = 8;
            this.txtUppLmt.Text = "+∞";
            //
            // txtLowLmt
            //
            this.txtLowLmt.Location = new System.Drawing.Point(111, 121);
            this.txtLowLmt.Name = "txtLowLmt";
            this.txtLowLmt.Size = new System.Drawing.Size(100, 19);
            this.txtLowLmt.TabIndex = 9;
            this.txtLowLmt.Text = "-∞";
            //
            // NormalDistriSettingForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 226);
            this.Controls.Add(this.txtLowLmt);
            this.Controls.Add(this.txtUppLmt);
            this.Controls.Add(this.txtStdDev);
            this.Controls.Add(this.txtAvg);
            this.Controls.Add(this.lblLowLmt);
            this.Controls.Add(this.lblUppLmt);
            this.Controls.Add(this.lblStdDev);
            this.Controls.Add(this.lblAvg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NormalDistriSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "正規分布";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// These controls are created in InitializeComponent and read or filled by ShowDialog and
        /// btnOk_Click.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblAvg;
        private System.Windows.Forms.Label lblStdDev;
        private System.Windows.Forms.Label lblUppLmt;
        private System.Windows.Forms.Label lblLowLmt;
        private System.Windows.Forms.TextBox txtAvg;
        private System.Windows.Forms.TextBox txtStdDev;
        private System.Windows.Forms.TextBox txtUppLmt;
        private System.Windows.Forms.TextBox txtLowLmt;
    }
}
