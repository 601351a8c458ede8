namespace MelbeNor.frm
{
    partial class FrmRefreshMst
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRefreshMst));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._cmbTables = new System.Windows.Forms.ComboBox();
            this._txtXlsPath = new System.Windows.Forms.TextBox();
            this._btnSelXls = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnBatchRefresh = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this._lblCurrentVer = new System.Windows.Forms.Label();
            this._btnEdit = new System.Windows.Forms.Button();
            this._btnExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 64);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "マスタデータシート";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 124);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(141, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "マスタデータファイル";
            // 
            // _cmbTables
            // 
            this._cmbTables.FormattingEnabled = true;
            this._cmbTables.Location = new System.Drawing.Point(208, 64);
            this._cmbTables.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._cmbTables.Name = "_cmbTables";
            this._cmbTables.Size = new System.Drawing.Size(409, 26);
            this._cmbTables.TabIndex = 3;
            // 
            // _txtXlsPath
            // 
            this._txtXlsPath.Location = new System.Drawing.Point(208, 120);
            this._txtXlsPath.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._txtXlsPath.Name = "_txtXlsPath";
            this._txtXlsPath.Size = new System.Drawing.Size(570, 25);
            this._txtXlsPath.TabIndex = 4;
            // 
            // _btnSelXls
            // 
            this._btnSelXls.Location = new System.Drawing.Point(796, 115);
            this._btnSelXls.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnSelXls.Name = "_btnSelXls";
            this._btnSelXls.Size = new System.Drawing.Size(85, 34);
            this._btnSelXls.TabIndex = 6;
            this._btnSelXls.Text = "...";
            this._btnSelXls.UseVisualStyleBackColor = true;
            this._btnSelXls.Click += new System.EventHandler(this._btnSelXls_Click);
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(151, 357);
            this._btnOk.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(125, 34);
            this._btnOk.TabIndex = 8;
            this._btnOk.Text = "更新";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Location = new System.Drawing.Point(796, 357);
            this._btnClose.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(125, 34);
            this._btnClose.TabIndex = 9;
            this._btnClose.Text = "終了";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // _btnBatchRefresh
            // 
            this._btnBatchRefresh.Location = new System.Drawing.Point(16, 357);
            this._btnBatchRefresh.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._btnBatchRefresh.Name = "_btnBatchRefresh";
            this._btnBatchRefresh.Size = new System.Drawing.Size(125, 34);
            this._btnBatchRefresh.TabIndex = 10;
            this._btnBatchRefresh.Text = "一括更新";
            this._btnBatchRefresh.UseVisualStyleBackColor = true;
            this._btnBatchRefresh.Click += new System.EventHandler(this._btnBatchRefresh_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 14);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 18);
            this.label3.TabIndex = 11;
            this.label3.Text = "現在のバージョン";
            // 
            // _lblCurrentVer
            // 
            this._lblCurrentVer.AutoSize = true;
            this._lblCurrentVer.Location = new System.Drawing.Point(205, 14);
            this._lblCurrentVer.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._lblCurrentVer.Name = "_lblCurrentVer";
            this._lblCurrentVer.Size = new System.Drawing.Size(121, 18);
            this._lblCurrentVer.TabIndex = 12;
            this._lblCurrentVer.Text = "current version";
            // 
            // _btnEdit
            // 
            this._btnEdit.AutoSize = true;
            this._btnEdit.Location = new System.Drawing.Point(638, 357);
            this._btnEdit.Name = "_btnEdit";
            this._btnEdit.Size = new System.Drawing.Size(140, 34);
            this._btnEdit.TabIndex = 13;
            this._btnEdit.Text = "編集画面表示";
            this._btnEdit.UseVisualStyleBackColor = true;
            this._btnEdit.Click += new System.EventHandler(this._btnEdit_Click);
            // 
            // _btnExport
            // 
            this._btnExport.AutoSize = true;
            this._btnExport.Location = new System.Drawing.Point(322, 357);
            this._btnExport.Name = "_btnExport";
            this._btnExport.Size = new System.Drawing.Size(183, 34);
            this._btnExport.TabIndex = 14;
            this._btnExport.Text = "マスタデータエクスポート";
            this._btnExport.UseVisualStyleBackColor = true;
            this._btnExport.Click += new System.EventHandler(this._btnExport_Click);
            // 
            // FrmRefreshMst
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(935, 404);
            this.Controls.Add(this._btnExport);
            this.Controls.Add(this._btnEdit);
            this.Controls.Add(this._lblCurrentVer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnBatchRefresh);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnSelXls);
            this.Controls.Add(this._txtXlsPath);
            this.Controls.Add(this._cmbTables);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "FrmRefreshMst";
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "マスタデータ更新";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRefreshMst_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox _cmbTables;
        private System.Windows.Forms.TextBox _txtXlsPath;
        private System.Windows.Forms.Button _btnSelXls;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Button _btnBatchRefresh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label _lblCurrentVer;
        private System.Windows.Forms.Button _btnEdit;
        private System.Windows.Forms.Button _btnExport;
    }
}
