namespace MelbeNor.frm
{
    partial class FrmMstEditer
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
            this._tabMst = new System.Windows.Forms.TabControl();
            this._tabNameRef = new System.Windows.Forms.TabPage();
            this._dgvNameRef = new System.Windows.Forms.DataGridView();
            this._tabFsCode = new System.Windows.Forms.TabPage();
            this._dgvFsCode = new System.Windows.Forms.DataGridView();
            this._tabStdItem = new System.Windows.Forms.TabPage();
            this._dgvStdItem = new System.Windows.Forms.DataGridView();
            this._tabBasItem = new System.Windows.Forms.TabPage();
            this._dgvBasItem = new System.Windows.Forms.DataGridView();
            this._tabAccount = new System.Windows.Forms.TabPage();
            this._dgvAccount = new System.Windows.Forms.DataGridView();
            this._btnDelRow = new System.Windows.Forms.Button();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._tabMst.SuspendLayout();
            this._tabNameRef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvNameRef)).BeginInit();
            this._tabFsCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvFsCode)).BeginInit();
            this._tabStdItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvStdItem)).BeginInit();
            this._tabBasItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvBasItem)).BeginInit();
            this._tabAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvAccount)).BeginInit();
            this.SuspendLayout();
            // 
            // _tabMst
            // 
            this._tabMst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabMst.Controls.Add(this._tabNameRef);
            this._tabMst.Controls.Add(this._tabFsCode);
            this._tabMst.Controls.Add(this._tabStdItem);
            this._tabMst.Controls.Add(this._tabBasItem);
            this._tabMst.Controls.Add(this._tabAccount);
            this._tabMst.Location = new System.Drawing.Point(12, 12);
            this._tabMst.Name = "_tabMst";
            this._tabMst.SelectedIndex = 0;
            this._tabMst.Size = new System.Drawing.Size(960, 500);
            this._tabMst.TabIndex = 0;
            // 
            // _tabNameRef
            // 
            this._tabNameRef.Controls.Add(this._dgvNameRef);
            this._tabNameRef.Location = new System.Drawing.Point(4, 22);
            this._tabNameRef.Name = "_tabNameRef";
            this._tabNameRef.Size = new System.Drawing.Size(952, 474);
            this._tabNameRef.TabIndex = 0;
            this._tabNameRef.Text = "コード名称対応表マスタ";
            this._tabNameRef.UseVisualStyleBackColor = true;
            // 
            // _dgvNameRef
            // 
            this._dgvNameRef.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvNameRef.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvNameRef.Location = new System.Drawing.Point(0, 0);
            this._dgvNameRef.Name = "_dgvNameRef";
            this._dgvNameRef.RowTemplate.Height = 21;
            this._dgvNameRef.Size = new System.Drawing.Size(952, 474);
            this._dgvNameRef.TabIndex = 0;
            this._dgvNameRef.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this._dgv_DataError);
            // 
            // _tabFsCode
            // 
            this._tabFsCode.Controls.Add(this._dgvFsCode);
            this._tabFsCode.Location = new System.Drawing.Point(4, 22);
            this._tabFsCode.Name = "_tabFsCode";
            this._tabFsCode.Size = new System.Drawing.Size(952, 474);
            this._tabFsCode.TabIndex = 1;
            this._tabFsCode.Text = "決算書分類マスタ";
            this._tabFsCode.UseVisualStyleBackColor = true;
            // 
            // _dgvFsCode
            // 
            this._dgvFsCode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvFsCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvFsCode.Location = new System.Drawing.Point(0, 0);
            this._dgvFsCode.Name = "_dgvFsCode";
            this._dgvFsCode.RowTemplate.Height = 21;
            this._dgvFsCode.Size = new System.Drawing.Size(952, 474);
            this._dgvFsCode.TabIndex = 0;
            this._dgvFsCode.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this._dgv_DataError);
            // 
            // _tabStdItem
            // 
            this._tabStdItem.Controls.Add(this._dgvStdItem);
            this._tabStdItem.Location = new System.Drawing.Point(4, 22);
            this._tabStdItem.Name = "_tabStdItem";
            this._tabStdItem.Size = new System.Drawing.Size(952, 474);
            this._tabStdItem.TabIndex = 2;
            this._tabStdItem.Text = "標準科目マスタ";
            this._tabStdItem.UseVisualStyleBackColor = true;
            // 
            // _dgvStdItem
            // 
            this._dgvStdItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvStdItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvStdItem.Location = new System.Drawing.Point(0, 0);
            this._dgvStdItem.Name = "_dgvStdItem";
            this._dgvStdItem.RowTemplate.Height = 21;
            this._dgvStdItem.Size = new System.Drawing.Size(952, 474);
            this._dgvStdItem.TabIndex = 0;
            this._dgvStdItem.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this._dgv_DataError);
            // 
            // _tabBasItem
            // 
            this._tabBasItem.Controls.Add(this._dgvBasItem);
            this._tabBasItem.Location = new System.Drawing.Point(4, 22);
            this._tabBasItem.Name = "_tabBasItem";
            this._tabBasItem.Size = new System.Drawing.Size(952, 474);
            this._tabBasItem.TabIndex = 3;
            this._tabBasItem.Text = "基礎分析科目マスタ";
            this._tabBasItem.UseVisualStyleBackColor = true;
            // 
            // _dgvBasItem
            // 
            this._dgvBasItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvBasItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvBasItem.Location = new System.Drawing.Point(0, 0);
            this._dgvBasItem.Name = "_dgvBasItem";
            this._dgvBasItem.RowTemplate.Height = 21;
            this._dgvBasItem.Size = new System.Drawing.Size(952, 474);
            this._dgvBasItem.TabIndex = 0;
            this._dgvBasItem.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this._dgv_DataError);
            // 
            // _tabAccount
            // 
            this._tabAccount.Controls.Add(this._dgvAccount);
            this._tabAccount.Location = new System.Drawing.Point(4, 22);
            this._tabAccount.Name = "_tabAccount";
            this._tabAccount.Size = new System.Drawing.Size(952, 474);
            this._tabAccount.TabIndex = 4;
            this._tabAccount.Text = "勘定科目マスタ";
            this._tabAccount.UseVisualStyleBackColor = true;
            // 
            // _dgvAccount
            // 
            this._dgvAccount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvAccount.Location = new System.Drawing.Point(0, 0);
            this._dgvAccount.Name = "_dgvAccount";
            this._dgvAccount.RowTemplate.Height = 21;
            this._dgvAccount.Size = new System.Drawing.Size(952, 474);
            this._dgvAccount.TabIndex = 0;
            this._dgvAccount.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this._dgv_DataError);
            // 
            // _btnDelRow
            // 
            this._btnDelRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDelRow.Location = new System.Drawing.Point(735, 522);
            this._btnDelRow.Name = "_btnDelRow";
            this._btnDelRow.Size = new System.Drawing.Size(75, 23);
            this._btnDelRow.TabIndex = 1;
            this._btnDelRow.Text = "行削除";
            this._btnDelRow.UseVisualStyleBackColor = true;
            this._btnDelRow.Click += new System.EventHandler(this._btnDelRow_Click);
            // 
            // _btnSave
            // 
            this._btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSave.Location = new System.Drawing.Point(816, 522);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(75, 23);
            this._btnSave.TabIndex = 2;
            this._btnSave.Text = "保存";
            this._btnSave.UseVisualStyleBackColor = true;
            this._btnSave.Click += new System.EventHandler(this._btnSave_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.Location = new System.Drawing.Point(897, 522);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 3;
            this._btnClose.Text = "閉じる";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // FrmMstEditer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 557);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnDelRow);
            this.Controls.Add(this._tabMst);
            this.Name = "FrmMstEditer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "マスタデータ編集";
            this._tabMst.ResumeLayout(false);
            this._tabNameRef.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvNameRef)).EndInit();
            this._tabFsCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvFsCode)).EndInit();
            this._tabStdItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvStdItem)).EndInit();
            this._tabBasItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvBasItem)).EndInit();
            this._tabAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvAccount)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl _tabMst;
        private System.Windows.Forms.TabPage _tabNameRef;
        private System.Windows.Forms.DataGridView _dgvNameRef;
        private System.Windows.Forms.TabPage _tabFsCode;
        private System.Windows.Forms.DataGridView _dgvFsCode;
        private System.Windows.Forms.TabPage _tabStdItem;
        private System.Windows.Forms.DataGridView _dgvStdItem;
        private System.Windows.Forms.TabPage _tabBasItem;
        private System.Windows.Forms.DataGridView _dgvBasItem;
        private System.Windows.Forms.TabPage _tabAccount;
        private System.Windows.Forms.DataGridView _dgvAccount;
        private System.Windows.Forms.Button _btnDelRow;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Button _btnClose;
    }
}
