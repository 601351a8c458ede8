namespace MelbeNor.frm
{
    partial class FrmEstMain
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
            this._tabPages = new System.Windows.Forms.TabControl();
            this._pnlBtn = new System.Windows.Forms.Panel();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnSaveAs = new System.Windows.Forms.Button();
            this._btnImplied = new System.Windows.Forms.Button();
            this._btnMc = new System.Windows.Forms.Button();
            this._btnMcResult = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabPages
            // 
            this._tabPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabPages.Location = new System.Drawing.Point(0, 0);
            this._tabPages.Name = "_tabPages";
            this._tabPages.SelectedIndex = 0;
            this._tabPages.Size = new System.Drawing.Size(1000, 621);
            this._tabPages.TabIndex = 0;
            // 
            // _pnlBtn
            // 
            this._pnlBtn.Controls.Add(this._btnSave);
            this._pnlBtn.Controls.Add(this._btnSaveAs);
            this._pnlBtn.Controls.Add(this._btnImplied);
            this._pnlBtn.Controls.Add(this._btnMc);
            this._pnlBtn.Controls.Add(this._btnMcResult);
            this._pnlBtn.Controls.Add(this._btnClose);
            this._pnlBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBtn.Location = new System.Drawing.Point(0, 621);
            this._pnlBtn.Name = "_pnlBtn";
            this._pnlBtn.Size = new System.Drawing.Size(1000, 40);
            this._pnlBtn.TabIndex = 1;
            // 
            // _btnSave
            // 
            this._btnSave.Location = new System.Drawing.Point(12, 8);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(100, 23);
            this._btnSave.TabIndex = 0;
            this._btnSave.Text = "保存";
            this._btnSave.UseVisualStyleBackColor = true;
            this._btnSave.Click += new System.EventHandler(this._btnSave_Click);
            // 
            // _btnSaveAs
            // 
            this._btnSaveAs.Location = new System.Drawing.Point(122, 8);
            this._btnSaveAs.Name = "_btnSaveAs";
            this._btnSaveAs.Size = new System.Drawing.Size(100, 23);
            this._btnSaveAs.TabIndex = 1;
            this._btnSaveAs.Text = "別名保存";
            this._btnSaveAs.UseVisualStyleBackColor = true;
            this._btnSaveAs.Click += new System.EventHandler(this._btnSaveAs_Click);
            // 
            // _btnImplied
            // 
            this._btnImplied.Location = new System.Drawing.Point(252, 8);
            this._btnImplied.Name = "_btnImplied";
            this._btnImplied.Size = new System.Drawing.Size(120, 23);
            this._btnImplied.TabIndex = 2;
            this._btnImplied.Text = "株主価値評価";
            this._btnImplied.UseVisualStyleBackColor = true;
            this._btnImplied.Click += new System.EventHandler(this._btnImplied_Click);
            // 
            // _btnMc
            // 
            this._btnMc.Location = new System.Drawing.Point(382, 8);
            this._btnMc.Name = "_btnMc";
            this._btnMc.Size = new System.Drawing.Size(200, 23);
            this._btnMc.TabIndex = 3;
            this._btnMc.Text = "モンテカルロシミュレーション";
            this._btnMc.UseVisualStyleBackColor = true;
            this._btnMc.Click += new System.EventHandler(this._btnMc_Click);
            // 
            // _btnMcResult
            // 
            this._btnMcResult.Location = new System.Drawing.Point(592, 8);
            this._btnMcResult.Name = "_btnMcResult";
            this._btnMcResult.Size = new System.Drawing.Size(200, 23);
            this._btnMcResult.TabIndex = 5;
            this._btnMcResult.Text = "モンテカルロ結果を開く";
            this._btnMcResult.UseVisualStyleBackColor = true;
            this._btnMcResult.Click += new System.EventHandler(this._btnMcResult_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.Location = new System.Drawing.Point(913, 8);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 4;
            this._btnClose.Text = "閉じる";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // FrmEstMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 661);
            this.Controls.Add(this._tabPages);
            this.Controls.Add(this._pnlBtn);
            this.Name = "FrmEstMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "簡易シミュレーション";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEstMain_FormClosing);
            this._pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl _tabPages;
        private System.Windows.Forms.Panel _pnlBtn;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Button _btnSaveAs;
        private System.Windows.Forms.Button _btnImplied;
        private System.Windows.Forms.Button _btnMc;
        private System.Windows.Forms.Button _btnMcResult;
        private System.Windows.Forms.Button _btnClose;
    }
}
