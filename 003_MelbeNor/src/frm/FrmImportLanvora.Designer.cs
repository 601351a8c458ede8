namespace MelbeNor.frm
{
    partial class FrmImportLanvora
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportLanvora));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._rdbUnion = new System.Windows.Forms.RadioButton();
            this._rdbSingle = new System.Windows.Forms.RadioButton();
            this._chkClear = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnExec = new System.Windows.Forms.Button();
            this._btnSelFld = new System.Windows.Forms.Button();
            this._lblDtatFolder = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._rdbUnion);
            this.groupBox1.Controls.Add(this._rdbSingle);
            this.groupBox1.Location = new System.Drawing.Point(139, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(287, 32);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // _rdbUnion
            // 
            this._rdbUnion.AutoSize = true;
            this._rdbUnion.Location = new System.Drawing.Point(101, 11);
            this._rdbUnion.Name = "_rdbUnion";
            this._rdbUnion.Size = new System.Drawing.Size(59, 16);
            this._rdbUnion.TabIndex = 1;
            this._rdbUnion.Text = "Manual";
            this._rdbUnion.UseVisualStyleBackColor = true;
            // 
            // _rdbSingle
            // 
            this._rdbSingle.AutoSize = true;
            this._rdbSingle.Checked = true;
            this._rdbSingle.Location = new System.Drawing.Point(6, 11);
            this._rdbSingle.Name = "_rdbSingle";
            this._rdbSingle.Size = new System.Drawing.Size(70, 16);
            this._rdbSingle.TabIndex = 0;
            this._rdbSingle.TabStop = true;
            this._rdbSingle.Text = "CIQ Auto";
            this._rdbSingle.UseVisualStyleBackColor = true;
            // 
            // _chkClear
            // 
            this._chkClear.AutoSize = true;
            this._chkClear.Location = new System.Drawing.Point(139, 54);
            this._chkClear.Name = "_chkClear";
            this._chkClear.Size = new System.Drawing.Size(187, 16);
            this._chkClear.TabIndex = 20;
            this._chkClear.Text = "既存データをクリアしてから取り込む";
            this._chkClear.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 12);
            this.label3.TabIndex = 18;
            this.label3.Text = "取込み対象";
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(510, 259);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 17;
            this._btnCancel.Text = "終了";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnExec
            // 
            this._btnExec.Location = new System.Drawing.Point(388, 259);
            this._btnExec.Name = "_btnExec";
            this._btnExec.Size = new System.Drawing.Size(75, 23);
            this._btnExec.TabIndex = 16;
            this._btnExec.Text = "取込実行";
            this._btnExec.UseVisualStyleBackColor = true;
            this._btnExec.Click += new System.EventHandler(this._btnExec_Click);
            // 
            // _btnSelFld
            // 
            this._btnSelFld.Location = new System.Drawing.Point(525, 91);
            this._btnSelFld.Name = "_btnSelFld";
            this._btnSelFld.Size = new System.Drawing.Size(75, 23);
            this._btnSelFld.TabIndex = 15;
            this._btnSelFld.Text = "選択";
            this._btnSelFld.UseVisualStyleBackColor = true;
            this._btnSelFld.Click += new System.EventHandler(this._btnSelFld_Click);
            // 
            // _lblDtatFolder
            // 
            this._lblDtatFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblDtatFolder.Location = new System.Drawing.Point(139, 91);
            this._lblDtatFolder.Name = "_lblDtatFolder";
            this._lblDtatFolder.Size = new System.Drawing.Size(375, 23);
            this._lblDtatFolder.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "取込元ファイルのフォルダ";
            // 
            // FrmImportLanvora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 292);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._chkClear);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnExec);
            this.Controls.Add(this._btnSelFld);
            this.Controls.Add(this._lblDtatFolder);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmImportLanvora";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AIGデータインポートツール";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton _rdbUnion;
        private System.Windows.Forms.RadioButton _rdbSingle;
        private System.Windows.Forms.CheckBox _chkClear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnExec;
        private System.Windows.Forms.Button _btnSelFld;
        private System.Windows.Forms.Label _lblDtatFolder;
        private System.Windows.Forms.Label label2;
    }
}
