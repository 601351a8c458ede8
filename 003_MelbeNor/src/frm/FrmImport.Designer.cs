using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeNor.frm
{
    public partial class FrmImport
    {
        private IContainer components;
    	
        private Button _btnImportFq;
    	
        private Button _btnImportTsr;
    	
        private Button _btnClose;
    	/// <summary>
    	/// Labelled for S&amp;P data; its click opens FrmImportLanvora.
    	/// </summary>
    	private Button _btnImportLanvora;

        protected override void Dispose(bool disposing)
        {
            // Only when disposing and components exist; the base form disposes its controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmImport));
            this._btnImportFq = new System.Windows.Forms.Button();
            this._btnImportTsr = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnImportLanvora = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnImportFq
            // 
            this._btnImportFq.Location = new System.Drawing.Point(53, 24);
            this._btnImportFq.Name = "_btnImportFq";
            this._btnImportFq.Size = new System.Drawing.Size(188, 23);
            this._btnImportFq.TabIndex = 0;
            this._btnImportFq.Text = "FQデータを取込む";
            this._btnImportFq.UseVisualStyleBackColor = true;
            this._btnImportFq.Click += new System.EventHandler(this._btnImportFq_Click);
            // 
            // _btnImportTsr
            // 
            this._btnImportTsr.Location = new System.Drawing.Point(53, 55);
            this._btnImportTsr.Name = "_btnImportTsr";
            this._btnImportTsr.Size = new System.Drawing.Size(188, 23);
            this._btnImportTsr.TabIndex = 1;
            this._btnImportTsr.Text = "TSRデータを取込む";
            this._btnImportTsr.UseVisualStyleBackColor = true;
            this._btnImportTsr.Click += new System.EventHandler(this._btnImportTsr_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Location = new System.Drawing.Point(202, 127);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 2;
            this._btnClose.Text = "閉じる";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // _btnImportLanvora
            // 
            this._btnImportLanvora.Location = new System.Drawing.Point(50, 86);
            this._btnImportLanvora.Name = "_btnImportLanvora";
            this._btnImportLanvora.Size = new System.Drawing.Size(188, 23);
            this._btnImportLanvora.TabIndex = 3;
            this._btnImportLanvora.Text = "S＆Pデータを取込む";
            this._btnImportLanvora.UseVisualStyleBackColor = true;
            this._btnImportLanvora.Click += new System.EventHandler(this._btnImportLanvora_Click);
            // 
            // FrmImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 162);
            this.Controls.Add(this._btnImportLanvora);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnImportTsr);
            this.Controls.Add(this._btnImportFq);
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.Name = "FrmImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "データの取り込";
            this.ResumeLayout(false);

        }
    }
}
