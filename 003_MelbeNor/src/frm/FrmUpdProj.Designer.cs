using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MelbeNor.frm {
    public partial class FrmUpdProj : Form {
        private bool _bInitProc = false;
        private Boolean _isOk = false;

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdProj));
            this.label1 = new System.Windows.Forms.Label();
            this._txtProjNm = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._cmbUnit = new System.Windows.Forms.ComboBox();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "プロジェクト名：";
            // 
            // _txtProjNm
            // 
            this._txtProjNm.Location = new System.Drawing.Point(92, 16);
            this._txtProjNm.Name = "_txtProjNm";
            this._txtProjNm.Size = new System.Drawing.Size(180, 19);
            this._txtProjNm.TabIndex = 1;
            this._txtProjNm.TextChanged += new System.EventHandler(this._txtProjNm_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "金額単位：";
            // 
            // _cmbUnit
            // 
            this._cmbUnit.FormattingEnabled = true;
            this._cmbUnit.Location = new System.Drawing.Point(92, 50);
            this._cmbUnit.Name = "_cmbUnit";
            this._cmbUnit.Size = new System.Drawing.Size(77, 20);
            this._cmbUnit.TabIndex = 19;
            this._cmbUnit.SelectedIndexChanged += new System.EventHandler(this._cmbUnit_SelectedIndexChanged);
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(116, 127);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 20;
            this._btnOk.Text = "変更";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(197, 127);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 21;
            this._btnCancel.Text = "キャンセル";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // FrmUpdProj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 162);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._cmbUnit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._txtProjNm);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdProj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "プロジェクト変更";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _txtProjNm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox _cmbUnit;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private String _projName = "";
        private String _unitName = "円";
        private double _unitValue = 1;
    }

}
