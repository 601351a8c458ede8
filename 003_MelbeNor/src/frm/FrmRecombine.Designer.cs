using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MelbeNor.frm {
    public partial class FrmRecombine : Form {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent() {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this._gdItemList = new System.Windows.Forms.DataGridView();
            this.srcAnalyItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.srcKbn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.srcItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.srcDbtCrit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.srcAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.destAnalyItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.destKbn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.destItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.destDbtCrit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.destAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bntOk = new System.Windows.Forms.Button();
            this._bntCancel = new System.Windows.Forms.Button();
            this._btnDel = new System.Windows.Forms.Button();
            this._cmbPeriod = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._btnSelSrc = new System.Windows.Forms.Button();
            this._btnSelDest = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._lblUnitName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._lblPeriod = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).BeginInit();
            this.SuspendLayout();
            // 
            // _gdItemList
            // 
            this._gdItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gdItemList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._gdItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gdItemList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.srcAnalyItem,
            this.srcKbn,
            this.srcItem,
            this.srcDbtCrit,
            this.srcAmount,
            this.destAnalyItem,
            this.destKbn,
            this.destItem,
            this.destDbtCrit,
            this.destAmount,
            this.cmt});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._gdItemList.DefaultCellStyle = dataGridViewCellStyle2;
            this._gdItemList.Location = new System.Drawing.Point(12, 59);
            this._gdItemList.Name = "_gdItemList";
            this._gdItemList.RowHeadersVisible = false;
            this._gdItemList.RowTemplate.Height = 21;
            this._gdItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gdItemList.Size = new System.Drawing.Size(976, 335);
            this._gdItemList.TabIndex = 0;
            this._gdItemList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._gdItemList_CellEndEdit);
            // 
            // srcAnalyItem
            // 
            this.srcAnalyItem.HeaderText = "振替元分析科目";
            this.srcAnalyItem.Name = "srcAnalyItem";
            this.srcAnalyItem.ReadOnly = true;
            this.srcAnalyItem.Width = 120;
            // 
            // srcKbn
            // 
            this.srcKbn.HeaderText = "区分";
            this.srcKbn.Name = "srcKbn";
            this.srcKbn.ReadOnly = true;
            this.srcKbn.Width = 80;
            // 
            // srcItem
            // 
            this.srcItem.HeaderText = "振替元科目";
            this.srcItem.Name = "srcItem";
            this.srcItem.ReadOnly = true;
            this.srcItem.Width = 120;
            // 
            // srcDbtCrit
            // 
            this.srcDbtCrit.HeaderText = "借/貸";
            this.srcDbtCrit.Name = "srcDbtCrit";
            this.srcDbtCrit.ReadOnly = true;
            this.srcDbtCrit.Width = 50;
            // 
            // srcAmount
            // 
            DataGridViewCellStyle srcAmountStyle = new DataGridViewCellStyle();
            srcAmountStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            srcAmountStyle.Format = "N0";
            srcAmountStyle.NullValue = "0";
            this.srcAmount.DefaultCellStyle = srcAmountStyle;
            this.srcAmount.HeaderText = "振替元金額";
            this.srcAmount.Name = "srcAmount";
            this.srcAmount.ReadOnly = true;
            this.srcAmount.Width = 100;
            // 
            // destAnalyItem
            // 
            this.destAnalyItem.HeaderText = "振替先分析科目";
            this.destAnalyItem.Name = "destAnalyItem";
            this.destAnalyItem.ReadOnly = true;
            this.destAnalyItem.Width = 120;
            // 
            // destKbn
            // 
            this.destKbn.HeaderText = "区分";
            this.destKbn.Name = "destKbn";
            this.destKbn.ReadOnly = true;
            this.destKbn.Width = 80;
            // 
            // destItem
            // 
            this.destItem.HeaderText = "振替先科目";
            this.destItem.Name = "destItem";
            this.destItem.ReadOnly = true;
            this.destItem.Width = 120;
            // 
            // destDbtCrit
            // 
            this.destDbtCrit.HeaderText = "借/貸";
            this.destDbtCrit.Name = "destDbtCrit";
            this.destDbtCrit.ReadOnly = true;
            this.destDbtCrit.Width = 50;
            // 
            // destAmount
            // 
            DataGridViewCellStyle destAmountStyle = new DataGridViewCellStyle();
            destAmountStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            destAmountStyle.Format = "N0";
            destAmountStyle.NullValue = "0";
            this.destAmount.DefaultCellStyle = destAmountStyle;
            this.destAmount.HeaderText = "組替金額";
            this.destAmount.Name = "destAmount";
            this.destAmount.Width = 100;
            // 
            // cmt
            // 
            this.cmt.HeaderText = "コメント";
            this.cmt.Name = "cmt";
            this.cmt.Width = 180;
            // 
            // _bntOk
            // 
            this._bntOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bntOk.Location = new System.Drawing.Point(832, 413);
            this._bntOk.Name = "_bntOk";
            this._bntOk.Size = new System.Drawing.Size(75, 23);
            this._bntOk.TabIndex = 1;
            this._bntOk.Text = "保存";
            this._bntOk.UseVisualStyleBackColor = true;
            this._bntOk.Click += new System.EventHandler(this._bntOk_Click);
            // 
            // _bntCancel
            // 
            this._bntCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bntCancel.Location = new System.Drawing.Point(913, 413);
            this._bntCancel.Name = "_bntCancel";
            this._bntCancel.Size = new System.Drawing.Size(75, 23);
            this._bntCancel.TabIndex = 2;
            this._bntCancel.Text = "戻る";
            this._bntCancel.UseVisualStyleBackColor = true;
            this._bntCancel.Click += new System.EventHandler(this._bntCancel_Click);
            // 
            // _btnDel
            // 
            this._btnDel.Location = new System.Drawing.Point(505, 28);
            this._btnDel.Name = "_btnDel";
            this._btnDel.Size = new System.Drawing.Size(104, 23);
            this._btnDel.TabIndex = 3;
            this._btnDel.Text = "選択行削除";
            this._btnDel.UseVisualStyleBackColor = true;
            this._btnDel.Click += new System.EventHandler(this._btnDel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "期間";
            // 
            // _cmbPeriod
            // 
            this._cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbPeriod.FormattingEnabled = true;
            this._cmbPeriod.Location = new System.Drawing.Point(47, 6);
            this._cmbPeriod.Name = "_cmbPeriod";
            this._cmbPeriod.Size = new System.Drawing.Size(121, 20);
            this._cmbPeriod.TabIndex = 5;
            this._cmbPeriod.SelectedIndexChanged += new System.EventHandler(this._cmbPeriod_SelectedIndexChanged);
            // 
            // _btnSelSrc
            // 
            this._btnSelSrc.Location = new System.Drawing.Point(643, 28);
            this._btnSelSrc.Name = "_btnSelSrc";
            this._btnSelSrc.Size = new System.Drawing.Size(104, 23);
            this._btnSelSrc.TabIndex = 6;
            this._btnSelSrc.Text = "振替元科目選択";
            this._btnSelSrc.UseVisualStyleBackColor = true;
            this._btnSelSrc.Click += new System.EventHandler(this._btnSelSrc_Click);
            // 
            // _btnSelDest
            // 
            this._btnSelDest.Location = new System.Drawing.Point(753, 28);
            this._btnSelDest.Name = "_btnSelDest";
            this._btnSelDest.Size = new System.Drawing.Size(104, 23);
            this._btnSelDest.TabIndex = 7;
            this._btnSelDest.Text = "振替先科目選択";
            this._btnSelDest.UseVisualStyleBackColor = true;
            this._btnSelDest.Click += new System.EventHandler(this._btnSelDest_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(196, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "金額単位";
            // 
            // _lblUnitName
            // 
            this._lblUnitName.AutoSize = true;
            this._lblUnitName.Location = new System.Drawing.Point(255, 10);
            this._lblUnitName.Name = "_lblUnitName";
            this._lblUnitName.Size = new System.Drawing.Size(35, 12);
            this._lblUnitName.TabIndex = 9;
            this._lblUnitName.Text = "label3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(306, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "期間";
            // 
            // _lblPeriod
            // 
            this._lblPeriod.AutoSize = true;
            this._lblPeriod.Location = new System.Drawing.Point(341, 9);
            this._lblPeriod.Name = "_lblPeriod";
            this._lblPeriod.Size = new System.Drawing.Size(35, 12);
            this._lblPeriod.TabIndex = 11;
            this._lblPeriod.Text = "label4";
            // 
            // FrmRecombine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 448);
            this.Controls.Add(this._lblPeriod);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._lblUnitName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._btnSelDest);
            this.Controls.Add(this._btnSelSrc);
            this.Controls.Add(this._cmbPeriod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btnDel);
            this.Controls.Add(this._bntCancel);
            this.Controls.Add(this._bntOk);
            this.Controls.Add(this._gdItemList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmRecombine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "組替処理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRecombine_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView _gdItemList;
        private System.Windows.Forms.DataGridViewTextBoxColumn srcAnalyItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn srcKbn;
        private System.Windows.Forms.DataGridViewTextBoxColumn srcItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn srcDbtCrit;
        private System.Windows.Forms.DataGridViewTextBoxColumn srcAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn destAnalyItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn destKbn;
        private System.Windows.Forms.DataGridViewTextBoxColumn destItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn destDbtCrit;
        private System.Windows.Forms.DataGridViewTextBoxColumn destAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmt;

        private System.Windows.Forms.Button _bntOk;
        private System.Windows.Forms.Button _bntCancel;
        private System.Windows.Forms.Button _btnDel;
        private System.Windows.Forms.ComboBox _cmbPeriod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _btnSelSrc;
        private System.Windows.Forms.Button _btnSelDest;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _lblUnitName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label _lblPeriod;
    }
}
