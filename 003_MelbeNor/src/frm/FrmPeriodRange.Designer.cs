using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MelbeNor.frm {
    public partial class FrmPeriodRange : Form {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent() {
            this._lblFrom = new System.Windows.Forms.Label();
            this._cmbFrom = new System.Windows.Forms.ComboBox();
            this._lblTo = new System.Windows.Forms.Label();
            this._cmbTo = new System.Windows.Forms.ComboBox();
            this._lblProject = new System.Windows.Forms.Label();
            this._cmbProject = new System.Windows.Forms.ComboBox();
            this._lblUnit = new System.Windows.Forms.Label();
            this._cmbUnit = new System.Windows.Forms.ComboBox();
            this._lblCmt = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblFrom
            // 
            this._lblFrom.AutoSize = true;
            this._lblFrom.Location = new System.Drawing.Point(12, 15);
            this._lblFrom.Name = "_lblFrom";
            this._lblFrom.Size = new System.Drawing.Size(65, 12);
            this._lblFrom.TabIndex = 0;
            this._lblFrom.Text = "開始決算期";
            // 
            // _cmbFrom
            // 
            this._cmbFrom.FormattingEnabled = true;
            this._cmbFrom.Location = new System.Drawing.Point(110, 12);
            this._cmbFrom.Name = "_cmbFrom";
            this._cmbFrom.Size = new System.Drawing.Size(121, 20);
            this._cmbFrom.TabIndex = 1;
            // 
            // _lblTo
            // 
            this._lblTo.AutoSize = true;
            this._lblTo.Location = new System.Drawing.Point(12, 43);
            this._lblTo.Name = "_lblTo";
            this._lblTo.Size = new System.Drawing.Size(65, 12);
            this._lblTo.TabIndex = 2;
            this._lblTo.Text = "終了決算期";
            // 
            // _cmbTo
            // 
            this._cmbTo.FormattingEnabled = true;
            this._cmbTo.Location = new System.Drawing.Point(110, 40);
            this._cmbTo.Name = "_cmbTo";
            this._cmbTo.Size = new System.Drawing.Size(121, 20);
            this._cmbTo.TabIndex = 3;
            // 
            // _lblProject
            // 
            this._lblProject.AutoSize = true;
            this._lblProject.Location = new System.Drawing.Point(12, 71);
            this._lblProject.Name = "_lblProject";
            this._lblProject.Size = new System.Drawing.Size(89, 12);
            this._lblProject.TabIndex = 4;
            this._lblProject.Text = "流用プロジェクト";
            // 
            // _cmbProject
            // 
            this._cmbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbProject.FormattingEnabled = true;
            this._cmbProject.Location = new System.Drawing.Point(110, 68);
            this._cmbProject.Name = "_cmbProject";
            this._cmbProject.Size = new System.Drawing.Size(234, 20);
            this._cmbProject.TabIndex = 5;
            // 
            // _lblUnit
            // 
            this._lblUnit.AutoSize = true;
            this._lblUnit.Location = new System.Drawing.Point(12, 99);
            this._lblUnit.Name = "_lblUnit";
            this._lblUnit.Size = new System.Drawing.Size(53, 12);
            this._lblUnit.TabIndex = 6;
            this._lblUnit.Text = "出力単位";
            // 
            // _cmbUnit
            // 
            this._cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbUnit.FormattingEnabled = true;
            this._cmbUnit.Location = new System.Drawing.Point(110, 96);
            this._cmbUnit.Name = "_cmbUnit";
            this._cmbUnit.Size = new System.Drawing.Size(121, 20);
            this._cmbUnit.TabIndex = 7;
            // 
            // _lblCmt
            // 
            this._lblCmt.Location = new System.Drawing.Point(12, 124);
            this._lblCmt.Name = "_lblCmt";
            this._lblCmt.Size = new System.Drawing.Size(332, 48);
            this._lblCmt.TabIndex = 8;
            this._lblCmt.Text = "決算期は年月（例：2012/03）で指定してください。\n流用プロジェクトを選択すると、そのプロジェクトの科目構成で入力シートを作成します。";
            this._lblCmt.Visible = false;
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(188, 180);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 9;
            this._btnOk.Text = "OK";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(269, 180);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 10;
            this._btnCancel.Text = "キャンセル";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // FrmPeriodRange
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(356, 215);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._lblCmt);
            this.Controls.Add(this._cmbUnit);
            this.Controls.Add(this._lblUnit);
            this.Controls.Add(this._cmbProject);
            this.Controls.Add(this._lblProject);
            this.Controls.Add(this._cmbTo);
            this.Controls.Add(this._lblTo);
            this.Controls.Add(this._cmbFrom);
            this.Controls.Add(this._lblFrom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPeriodRange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "期間選択";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _lblFrom;
        private System.Windows.Forms.ComboBox _cmbFrom;
        private System.Windows.Forms.Label _lblTo;
        private System.Windows.Forms.ComboBox _cmbTo;
        private System.Windows.Forms.Label _lblProject;
        private System.Windows.Forms.ComboBox _cmbProject;
        private System.Windows.Forms.Label _lblUnit;
        private System.Windows.Forms.ComboBox _cmbUnit;
        private System.Windows.Forms.Label _lblCmt;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
    }
}
