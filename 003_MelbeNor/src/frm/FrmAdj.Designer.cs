using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MelbeNor.frm {
    public partial class FrmAdj : Form {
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
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdj));
            this._gdItemList = new System.Windows.Forms.DataGridView();
            this._bntOk = new System.Windows.Forms.Button();
            this._bntCancel = new System.Windows.Forms.Button();
            this._btnDel = new System.Windows.Forms.Button();
            this._cmbPeriod = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._bntSelItem = new System.Windows.Forms.Button();
            this.refNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analyItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemCls = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._btnExport = new System.Windows.Forms.Button();
            this._btnDec = new System.Windows.Forms.Button();
            this._btnInc = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._lblUnitName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._lblPeriod = new System.Windows.Forms.Label();
            this._btnCopy = new System.Windows.Forms.Button();
            this._btnReuse = new System.Windows.Forms.Button();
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
            this.refNo,
            this.analyItem,
            this.itemCls,
            this.itemName,
            this.dbtType,
            this.amount,
            this.cmt1,
            this.cmt2});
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
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gdItemList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this._gdItemList.RowHeadersVisible = false;
            this._gdItemList.RowTemplate.Height = 21;
            this._gdItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gdItemList.Size = new System.Drawing.Size(925, 335);
            this._gdItemList.TabIndex = 0;
            this._gdItemList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._gdItemList_CellEndEdit);
            // 
            // _bntOk
            // 
            this._bntOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bntOk.Location = new System.Drawing.Point(761, 413);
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
            this._bntCancel.Location = new System.Drawing.Point(851, 413);
            this._bntCancel.Name = "_bntCancel";
            this._bntCancel.Size = new System.Drawing.Size(75, 23);
            this._bntCancel.TabIndex = 2;
            this._bntCancel.Text = "戻る";
            this._bntCancel.UseVisualStyleBackColor = true;
            this._bntCancel.Click += new System.EventHandler(this._bntCancel_Click);
            // 
            // _btnDel
            // 
            this._btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDel.Location = new System.Drawing.Point(505, 28);
            this._btnDel.Name = "_btnDel";
            this._btnDel.Size = new System.Drawing.Size(104, 23);
            this._btnDel.TabIndex = 3;
            this._btnDel.Text = "選択行削除";
            this._btnDel.UseVisualStyleBackColor = true;
            this._btnDel.Click += new System.EventHandler(this._btnDel_Click);
            // 
            // _cmbPeriod
            // 
            this._cmbPeriod.FormattingEnabled = true;
            this._cmbPeriod.Location = new System.Drawing.Point(47, 6);
            this._cmbPeriod.Name = "_cmbPeriod";
            this._cmbPeriod.Size = new System.Drawing.Size(121, 20);
            this._cmbPeriod.TabIndex = 5;
            this._cmbPeriod.SelectedIndexChanged += new System.EventHandler(this._cmbPeriod_SelectedIndexChanged);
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
            // _bntSelItem
            // 
            this._bntSelItem.Location = new System.Drawing.Point(643, 28);
            this._bntSelItem.Name = "_bntSelItem";
            this._bntSelItem.Size = new System.Drawing.Size(104, 23);
            this._bntSelItem.TabIndex = 6;
            this._bntSelItem.Text = "科目選択";
            this._bntSelItem.UseVisualStyleBackColor = true;
            this._bntSelItem.Click += new System.EventHandler(this._bntSelItem_Click);
            // 
            // refNo
            // 
            this.refNo.HeaderText = "参照番号";
            this.refNo.Name = "refNo";
            this.refNo.Width = 80;
            // 
            // analyItem
            // 
            this.analyItem.HeaderText = "分析科目";
            this.analyItem.Name = "analyItem";
            this.analyItem.ReadOnly = true;
            this.analyItem.Width = 120;
            // 
            // itemCls
            // 
            this.itemCls.HeaderText = "区分";
            this.itemCls.Name = "itemCls";
            this.itemCls.ReadOnly = true;
            this.itemCls.Width = 120;
            // 
            // itemName
            // 
            this.itemName.HeaderText = "科目";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            this.itemName.Width = 120;
            // 
            // dbtType
            // 
            this.dbtType.HeaderText = "借/貸";
            this.dbtType.Name = "dbtType";
            this.dbtType.ReadOnly = true;
            this.dbtType.Visible = false;
            // 
            // amount
            // 
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "0";
            this.amount.DefaultCellStyle = dataGridViewCellStyle4;
            this.amount.HeaderText = "調整金額";
            this.amount.Name = "amount";
            // 
            // cmt1
            // 
            this.cmt1.HeaderText = "調整事項説明1";
            this.cmt1.Name = "cmt1";
            this.cmt1.Width = 180;
            // 
            // cmt2
            // 
            this.cmt2.HeaderText = "調整事項説明2";
            this.cmt2.Name = "cmt2";
            this.cmt2.Width = 180;
            // 
            // _btnExport
            // 
            this._btnExport.Location = new System.Drawing.Point(395, 28);
            this._btnExport.Name = "_btnExport";
            this._btnExport.Size = new System.Drawing.Size(104, 23);
            this._btnExport.TabIndex = 7;
            this._btnExport.Text = "一覧エクスポート";
            this._btnExport.UseVisualStyleBackColor = true;
            this._btnExport.Click += new System.EventHandler(this._btnExport_Click);
            // 
            // _btnDec
            // 
            this._btnDec.Location = new System.Drawing.Point(774, 28);
            this._btnDec.Name = "_btnDec";
            this._btnDec.Size = new System.Drawing.Size(40, 23);
            this._btnDec.TabIndex = 8;
            this._btnDec.Text = "←.00";
            this._btnDec.UseVisualStyleBackColor = true;
            this._btnDec.Click += new System.EventHandler(this._btnDec_Click);
            // 
            // _btnInc
            // 
            this._btnInc.Location = new System.Drawing.Point(820, 28);
            this._btnInc.Name = "_btnInc";
            this._btnInc.Size = new System.Drawing.Size(41, 23);
            this._btnInc.TabIndex = 9;
            this._btnInc.Text = ".00→";
            this._btnInc.UseVisualStyleBackColor = true;
            this._btnInc.Click += new System.EventHandler(this._btnInc_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(196, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "金額単位";
            // 
            // _lblUnitName
            // 
            this._lblUnitName.AutoSize = true;
            this._lblUnitName.Location = new System.Drawing.Point(255, 10);
            this._lblUnitName.Name = "_lblUnitName";
            this._lblUnitName.Size = new System.Drawing.Size(35, 12);
            this._lblUnitName.TabIndex = 11;
            this._lblUnitName.Text = "label3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(306, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "期間";
            // 
            // _lblPeriod
            // 
            this._lblPeriod.AutoSize = true;
            this._lblPeriod.Location = new System.Drawing.Point(341, 9);
            this._lblPeriod.Name = "_lblPeriod";
            this._lblPeriod.Size = new System.Drawing.Size(35, 12);
            this._lblPeriod.TabIndex = 13;
            this._lblPeriod.Text = "label4";
            // 
            // _btnCopy
            // 
            this._btnCopy.Location = new System.Drawing.Point(109, 413);
            this._btnCopy.Name = "_btnCopy";
            this._btnCopy.Size = new System.Drawing.Size(75, 23);
            this._btnCopy.TabIndex = 69;
            this._btnCopy.Text = "調整コピー";
            this._btnCopy.UseVisualStyleBackColor = true;
            this._btnCopy.Click += new System.EventHandler(this._btnCopy_Click);
            // 
            // _btnReuse
            // 
            this._btnReuse.Location = new System.Drawing.Point(14, 413);
            this._btnReuse.Name = "_btnReuse";
            this._btnReuse.Size = new System.Drawing.Size(75, 23);
            this._btnReuse.TabIndex = 68;
            this._btnReuse.Text = "調整流用";
            this._btnReuse.UseVisualStyleBackColor = true;
            this._btnReuse.Click += new System.EventHandler(this._btnReuse_Click);
            // 
            // FrmAdj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 448);
            this.Controls.Add(this._btnCopy);
            this.Controls.Add(this._btnReuse);
            this.Controls.Add(this._lblPeriod);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._lblUnitName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._btnInc);
            this.Controls.Add(this._btnDec);
            this.Controls.Add(this._btnExport);
            this.Controls.Add(this._bntSelItem);
            this.Controls.Add(this._cmbPeriod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btnDel);
            this.Controls.Add(this._bntCancel);
            this.Controls.Add(this._bntOk);
            this.Controls.Add(this._gdItemList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmAdj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "調整処理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAdj_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView _gdItemList;
        private System.Windows.Forms.Button _bntOk;
        private System.Windows.Forms.Button _bntCancel;
        private System.Windows.Forms.Button _btnDel;
        private System.Windows.Forms.ComboBox _cmbPeriod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _bntSelItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn refNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn analyItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemCls;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dbtType;
        private System.Windows.Forms.DataGridViewTextBoxColumn amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmt1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmt2;
        private System.Windows.Forms.Button _btnExport;
        private System.Windows.Forms.Button _btnDec;
        private System.Windows.Forms.Button _btnInc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _lblUnitName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label _lblPeriod;
        private System.Windows.Forms.Button _btnCopy;
        private System.Windows.Forms.Button _btnReuse;
    }
}
