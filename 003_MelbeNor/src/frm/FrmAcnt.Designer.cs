using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MelbeNor.frm {
    public partial class FrmAcnt : Form {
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
            this.itemCd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subCd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analyItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._btnSet = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).BeginInit();
            this.SuspendLayout();
            // 
            // _gdItemList
            // 
            this._gdItemList.AllowUserToAddRows = false;
            this._gdItemList.AllowUserToDeleteRows = false;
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
            this.itemCd,
            this.subCd,
            this.itemName,
            this.analyItem,
            this.dbtType});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._gdItemList.DefaultCellStyle = dataGridViewCellStyle2;
            this._gdItemList.Location = new System.Drawing.Point(12, 12);
            this._gdItemList.Name = "_gdItemList";
            this._gdItemList.ReadOnly = true;
            this._gdItemList.RowHeadersVisible = false;
            this._gdItemList.RowTemplate.Height = 21;
            this._gdItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gdItemList.Size = new System.Drawing.Size(560, 380);
            this._gdItemList.TabIndex = 0;
            this._gdItemList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._gdItemList_CellDoubleClick);
            // 
            // itemCd
            // 
            this.itemCd.HeaderText = "科目コード";
            this.itemCd.Name = "itemCd";
            this.itemCd.Width = 80;
            // 
            // subCd
            // 
            this.subCd.HeaderText = "補助コード";
            this.subCd.Name = "subCd";
            this.subCd.Width = 70;
            // 
            // itemName
            // 
            this.itemName.HeaderText = "科目";
            this.itemName.Name = "itemName";
            this.itemName.Width = 160;
            // 
            // analyItem
            // 
            this.analyItem.HeaderText = "分析科目";
            this.analyItem.Name = "analyItem";
            this.analyItem.Width = 160;
            // 
            // dbtType
            // 
            this.dbtType.HeaderText = "借/貸";
            this.dbtType.Name = "dbtType";
            this.dbtType.Width = 60;
            // 
            // _btnSet
            // 
            this._btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnSet.Location = new System.Drawing.Point(12, 404);
            this._btnSet.Name = "_btnSet";
            this._btnSet.Size = new System.Drawing.Size(104, 23);
            this._btnSet.TabIndex = 1;
            this._btnSet.Text = "科目設定";
            this._btnSet.UseVisualStyleBackColor = true;
            this._btnSet.Click += new System.EventHandler(this._btnSet_Click);
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOk.Location = new System.Drawing.Point(416, 404);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 2;
            this._btnOk.Text = "保存";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.Location = new System.Drawing.Point(497, 404);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "キャンセル";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // FrmAcnt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 439);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnSet);
            this.Controls.Add(this._gdItemList);
            this.MinimizeBox = false;
            this.Name = "FrmAcnt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "科目選択";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAcnt_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._gdItemList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView _gdItemList;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemCd;
        private System.Windows.Forms.DataGridViewTextBoxColumn subCd;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn analyItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dbtType;
        private System.Windows.Forms.Button _btnSet;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
    }
}
