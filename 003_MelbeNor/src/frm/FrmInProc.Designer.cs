namespace MelbeNor.frm
{
    partial class FrmInProc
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
            this._lblProcName = new System.Windows.Forms.Label();
            this._pgbProgress = new System.Windows.Forms.ProgressBar();
            this._lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _lblProcName
            // 
            this._lblProcName.AutoSize = true;
            this._lblProcName.Location = new System.Drawing.Point(12, 12);
            this._lblProcName.Name = "_lblProcName";
            this._lblProcName.Size = new System.Drawing.Size(65, 12);
            this._lblProcName.TabIndex = 0;
            this._lblProcName.Text = "処理中です。";
            // 
            // _pgbProgress
            // 
            this._pgbProgress.Location = new System.Drawing.Point(12, 36);
            this._pgbProgress.Name = "_pgbProgress";
            this._pgbProgress.Size = new System.Drawing.Size(376, 23);
            this._pgbProgress.TabIndex = 1;
            // 
            // _lblMessage
            // 
            this._lblMessage.AutoEllipsis = true;
            this._lblMessage.Location = new System.Drawing.Point(12, 68);
            this._lblMessage.Name = "_lblMessage";
            this._lblMessage.Size = new System.Drawing.Size(376, 36);
            this._lblMessage.TabIndex = 2;
            // 
            // FrmInProc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 112);
            this.ControlBox = false;
            this.Controls.Add(this._lblMessage);
            this.Controls.Add(this._pgbProgress);
            this.Controls.Add(this._lblProcName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmInProc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "処理中";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInProc_FormClosing);
            this.Shown += new System.EventHandler(this.FrmInProc_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _lblProcName;
        private System.Windows.Forms.ProgressBar _pgbProgress;
        private System.Windows.Forms.Label _lblMessage;
    }
}
