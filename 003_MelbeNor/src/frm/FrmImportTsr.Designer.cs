#region Using Directives

using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using SOLDEVIA.AppLogic;
using MelbeNor.app;

#endregion

namespace MelbeNor.frm
{
	/// <summary>
	/// エントリフォーム
	/// </summary>
	partial class FrmImportTsr
	{
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportTsr));
            this.label2 = new System.Windows.Forms.Label();
            this._lblDtatFolder = new System.Windows.Forms.Label();
            this._btnSelFld = new System.Windows.Forms.Button();
            this._btnExec = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._chkClear = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._rdbFnc = new System.Windows.Forms.RadioButton();
            this._rdbUnion = new System.Windows.Forms.RadioButton();
            this._rdbSingle = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 138);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(180, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "取込元ファイルのフォルダ";
            // 
            // _lblDtatFolder
            // 
            this._lblDtatFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblDtatFolder.Location = new System.Drawing.Point(228, 138);
            this._lblDtatFolder.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._lblDtatFolder.Name = "_lblDtatFolder";
            this._lblDtatFolder.Size = new System.Drawing.Size(625, 34);
            this._lblDtatFolder.TabIndex = 3;
            // 
            // _btnSelFld
            // 
            this._btnSelFld.Location = new System.Drawing.Point(872, 138);
            this._btnSelFld.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnSelFld.Name = "_btnSelFld";
            this._btnSelFld.Size = new System.Drawing.Size(125, 34);
            this._btnSelFld.TabIndex = 5;
            this._btnSelFld.Text = "選択";
            this._btnSelFld.UseVisualStyleBackColor = true;
            this._btnSelFld.Click += new System.EventHandler(this._btnSelFld_Click);
            // 
            // _btnExec
            // 
            this._btnExec.Location = new System.Drawing.Point(643, 390);
            this._btnExec.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnExec.Name = "_btnExec";
            this._btnExec.Size = new System.Drawing.Size(125, 34);
            this._btnExec.TabIndex = 6;
            this._btnExec.Text = "取込実行";
            this._btnExec.UseVisualStyleBackColor = true;
            this._btnExec.Click += new System.EventHandler(this._btnExec_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(847, 390);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(125, 34);
            this._btnCancel.TabIndex = 7;
            this._btnCancel.Text = "終了";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 34);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 18);
            this.label3.TabIndex = 8;
            this.label3.Text = "取込み対象";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 84);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 18);
            this.label4.TabIndex = 10;
            // 
            // _chkClear
            // 
            this._chkClear.AutoSize = true;
            this._chkClear.Location = new System.Drawing.Point(228, 82);
            this._chkClear.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._chkClear.Name = "_chkClear";
            this._chkClear.Size = new System.Drawing.Size(279, 22);
            this._chkClear.TabIndex = 11;
            this._chkClear.Text = "既存データをクリアしてから取り込む";
            this._chkClear.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._rdbFnc);
            this.groupBox1.Controls.Add(this._rdbUnion);
            this.groupBox1.Controls.Add(this._rdbSingle);
            this.groupBox1.Location = new System.Drawing.Point(228, 18);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.groupBox1.Size = new System.Drawing.Size(478, 48);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // _rdbFnc
            // 
            this._rdbFnc.AutoSize = true;
            this._rdbFnc.Location = new System.Drawing.Point(318, 16);
            this._rdbFnc.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._rdbFnc.Name = "_rdbFnc";
            this._rdbFnc.Size = new System.Drawing.Size(105, 22);
            this._rdbFnc.TabIndex = 2;
            this._rdbFnc.Text = "企業情報";
            this._rdbFnc.UseVisualStyleBackColor = true;
            this._rdbFnc.CheckedChanged += new System.EventHandler(this._rdbFnc_CheckedChanged);
            // 
            // _rdbUnion
            // 
            this._rdbUnion.AutoSize = true;
            this._rdbUnion.Checked = true;
            this._rdbUnion.Location = new System.Drawing.Point(168, 16);
            this._rdbUnion.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._rdbUnion.Name = "_rdbUnion";
            this._rdbUnion.Size = new System.Drawing.Size(111, 22);
            this._rdbUnion.TabIndex = 1;
            this._rdbUnion.TabStop = true;
            this._rdbUnion.Text = "連結データ";
            this._rdbUnion.UseVisualStyleBackColor = true;
            // 
            // _rdbSingle
            // 
            this._rdbSingle.AutoSize = true;
            this._rdbSingle.Location = new System.Drawing.Point(10, 16);
            this._rdbSingle.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._rdbSingle.Name = "_rdbSingle";
            this._rdbSingle.Size = new System.Drawing.Size(111, 22);
            this._rdbSingle.TabIndex = 0;
            this._rdbSingle.Text = "単体データ";
            this._rdbSingle.UseVisualStyleBackColor = true;
            // 
            // FrmImportTsr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1017, 440);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._chkClear);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnExec);
            this.Controls.Add(this._btnSelFld);
            this.Controls.Add(this._lblDtatFolder);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "FrmImportTsr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "データインポートツール";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
