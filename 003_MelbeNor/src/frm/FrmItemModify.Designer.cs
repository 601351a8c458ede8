namespace MelbeNor.frm
{
    partial class FrmItemModify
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemModify));
            this.label1 = new System.Windows.Forms.Label();
            this._cmbPeriod = new System.Windows.Forms.ComboBox();
            this._gdDbtCrdtList = new System.Windows.Forms.DataGridView();
            this.refNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmt2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.periodFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.periodTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtAnaly = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtCls = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crdtAnaly = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crdtCls = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crdtItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crdtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mdyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._btnDel = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnSelDbtItem = new System.Windows.Forms.Button();
            this._btnSelCrdtItem = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this._txtRefNo = new System.Windows.Forms.TextBox();
            this._txtCmt1 = new System.Windows.Forms.TextBox();
            this._txtCmt2 = new System.Windows.Forms.TextBox();
            this._txtAmount = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this._lblAmount = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._lblDbtItem = new System.Windows.Forms.Label();
            this._lblDbtCls = new System.Windows.Forms.Label();
            this._lblDbtAnaly = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._lblCrdtItem = new System.Windows.Forms.Label();
            this._lblCrdtCls = new System.Windows.Forms.Label();
            this._lblCrdtAnaly = new System.Windows.Forms.Label();
            this._btnExport = new System.Windows.Forms.Button();
            this._btnDec = new System.Windows.Forms.Button();
            this._btnInc = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this._lblUnitName = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this._lblPeriod = new System.Windows.Forms.Label();
            this._btnCopy = new System.Windows.Forms.Button();
            this._btnReuse = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._gdDbtCrdtList)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "期間";
            // 
            // _cmbPeriod
            // 
            this._cmbPeriod.FormattingEnabled = true;
            this._cmbPeriod.Location = new System.Drawing.Point(73, 12);
            this._cmbPeriod.Name = "_cmbPeriod";
            this._cmbPeriod.Size = new System.Drawing.Size(121, 20);
            this._cmbPeriod.TabIndex = 1;
            this._cmbPeriod.SelectedIndexChanged += new System.EventHandler(this._cmbPeriod_SelectedIndexChanged);
            // 
            // _gdDbtCrdtList
            // 
            this._gdDbtCrdtList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gdDbtCrdtList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.refNo,
            this.cmt1,
            this.cmt2,
            this.periodFrom,
            this.periodTo,
            this.dbtAnaly,
            this.dbtCls,
            this.dbtItem,
            this.dbtType,
            this.crdtAnaly,
            this.crdtCls,
            this.crdtItem,
            this.crdtType,
            this.mdyAmount});
            this._gdDbtCrdtList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._gdDbtCrdtList.Location = new System.Drawing.Point(12, 58);
            this._gdDbtCrdtList.Name = "_gdDbtCrdtList";
            this._gdDbtCrdtList.RowHeadersVisible = false;
            this._gdDbtCrdtList.RowTemplate.Height = 21;
            this._gdDbtCrdtList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gdDbtCrdtList.Size = new System.Drawing.Size(830, 179);
            this._gdDbtCrdtList.TabIndex = 28;
            this._gdDbtCrdtList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._gdDbtCrdtList_CellEndEdit);
            this._gdDbtCrdtList.SelectionChanged += new System.EventHandler(this._gdDbtCrdtList_SelectionChanged);
            // 
            // refNo
            // 
            this.refNo.HeaderText = "参照番号";
            this.refNo.Name = "refNo";
            this.refNo.ReadOnly = true;
            // 
            // cmt1
            // 
            this.cmt1.HeaderText = "修正説明1";
            this.cmt1.Name = "cmt1";
            this.cmt1.ReadOnly = true;
            this.cmt1.Visible = false;
            // 
            // cmt2
            // 
            this.cmt2.HeaderText = "修正説明2";
            this.cmt2.Name = "cmt2";
            this.cmt2.ReadOnly = true;
            this.cmt2.Visible = false;
            // 
            // periodFrom
            // 
            this.periodFrom.HeaderText = "期間(開始)";
            this.periodFrom.Name = "periodFrom";
            this.periodFrom.ReadOnly = true;
            this.periodFrom.Visible = false;
            // 
            // periodTo
            // 
            this.periodTo.HeaderText = "期間(終了)";
            this.periodTo.Name = "periodTo";
            this.periodTo.ReadOnly = true;
            this.periodTo.Visible = false;
            // 
            // dbtAnaly
            // 
            this.dbtAnaly.HeaderText = "借方分析科目";
            this.dbtAnaly.Name = "dbtAnaly";
            this.dbtAnaly.ReadOnly = true;
            // 
            // dbtCls
            // 
            this.dbtCls.HeaderText = "借方区分";
            this.dbtCls.Name = "dbtCls";
            this.dbtCls.ReadOnly = true;
            // 
            // dbtItem
            // 
            this.dbtItem.HeaderText = "借方科目";
            this.dbtItem.Name = "dbtItem";
            this.dbtItem.ReadOnly = true;
            // 
            // dbtType
            // 
            this.dbtType.HeaderText = "借/貸";
            this.dbtType.Name = "dbtType";
            this.dbtType.ReadOnly = true;
            this.dbtType.Visible = false;
            // 
            // crdtAnaly
            // 
            this.crdtAnaly.HeaderText = "貸方分析科目";
            this.crdtAnaly.Name = "crdtAnaly";
            this.crdtAnaly.ReadOnly = true;
            // 
            // crdtCls
            // 
            this.crdtCls.HeaderText = "貸方区分";
            this.crdtCls.Name = "crdtCls";
            this.crdtCls.ReadOnly = true;
            // 
            // crdtItem
            // 
            this.crdtItem.HeaderText = "貸方科目";
            this.crdtItem.Name = "crdtItem";
            this.crdtItem.ReadOnly = true;
            // 
            // crdtType
            // 
            this.crdtType.HeaderText = "借/貸";
            this.crdtType.Name = "crdtType";
            this.crdtType.ReadOnly = true;
            this.crdtType.Visible = false;
            // 
            // mdyAmount
            // 
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = "0";
            this.mdyAmount.DefaultCellStyle = dataGridViewCellStyle1;
            this.mdyAmount.HeaderText = "修正金額";
            this.mdyAmount.Name = "mdyAmount";
            this.mdyAmount.ReadOnly = true;
            // 
            // _btnDel
            // 
            this._btnDel.Location = new System.Drawing.Point(720, 243);
            this._btnDel.Name = "_btnDel";
            this._btnDel.Size = new System.Drawing.Size(104, 23);
            this._btnDel.TabIndex = 29;
            this._btnDel.Text = "選択行削除";
            this._btnDel.UseVisualStyleBackColor = true;
            this._btnDel.Click += new System.EventHandler(this._btnDel_Click);
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(635, 509);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 30;
            this._btnOk.Text = "保存";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(762, 509);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 31;
            this._btnCancel.Text = "戻る";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnSelDbtItem
            // 
            this._btnSelDbtItem.Location = new System.Drawing.Point(281, 16);
            this._btnSelDbtItem.Name = "_btnSelDbtItem";
            this._btnSelDbtItem.Size = new System.Drawing.Size(75, 23);
            this._btnSelDbtItem.TabIndex = 33;
            this._btnSelDbtItem.Text = "科目選択";
            this._btnSelDbtItem.UseVisualStyleBackColor = true;
            this._btnSelDbtItem.Click += new System.EventHandler(this._btnSelDbtItem_Click);
            // 
            // _btnSelCrdtItem
            // 
            this._btnSelCrdtItem.Location = new System.Drawing.Point(290, 27);
            this._btnSelCrdtItem.Name = "_btnSelCrdtItem";
            this._btnSelCrdtItem.Size = new System.Drawing.Size(70, 23);
            this._btnSelCrdtItem.TabIndex = 34;
            this._btnSelCrdtItem.Text = "科目選択";
            this._btnSelCrdtItem.UseVisualStyleBackColor = true;
            this._btnSelCrdtItem.Click += new System.EventHandler(this._btnSelCrdtItem_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 281);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "参照番号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(188, 281);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 12);
            this.label3.TabIndex = 36;
            this.label3.Text = "修正説明１";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(526, 281);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 12);
            this.label4.TabIndex = 37;
            this.label4.Text = "修正説明２";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 38;
            this.label5.Text = "修正金額";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 39;
            this.label6.Text = "分析科目";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 81);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 40;
            this.label7.Text = "勘定科目";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 41;
            this.label8.Text = "分析科目";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 92);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 42;
            this.label9.Text = "勘定科目";
            // 
            // _txtRefNo
            // 
            this._txtRefNo.Location = new System.Drawing.Point(73, 278);
            this._txtRefNo.Name = "_txtRefNo";
            this._txtRefNo.Size = new System.Drawing.Size(100, 19);
            this._txtRefNo.TabIndex = 43;
            this._txtRefNo.TextChanged += new System.EventHandler(this._txtRefNo_TextChanged);
            // 
            // _txtCmt1
            // 
            this._txtCmt1.Location = new System.Drawing.Point(255, 278);
            this._txtCmt1.Multiline = true;
            this._txtCmt1.Name = "_txtCmt1";
            this._txtCmt1.Size = new System.Drawing.Size(253, 42);
            this._txtCmt1.TabIndex = 44;
            this._txtCmt1.TextChanged += new System.EventHandler(this._txtCmt1_TextChanged);
            // 
            // _txtCmt2
            // 
            this._txtCmt2.Location = new System.Drawing.Point(589, 278);
            this._txtCmt2.Multiline = true;
            this._txtCmt2.Name = "_txtCmt2";
            this._txtCmt2.Size = new System.Drawing.Size(253, 39);
            this._txtCmt2.TabIndex = 45;
            this._txtCmt2.TextChanged += new System.EventHandler(this._txtCmt2_TextChanged);
            // 
            // _txtAmount
            // 
            this._txtAmount.Location = new System.Drawing.Point(62, 111);
            this._txtAmount.Name = "_txtAmount";
            this._txtAmount.Size = new System.Drawing.Size(213, 19);
            this._txtAmount.TabIndex = 46;
            this._txtAmount.TextChanged += new System.EventHandler(this._txtAmount_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 51;
            this.label10.Text = "価値区分";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 53;
            this.label11.Text = "価値区分";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 129);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 55;
            this.label12.Text = "修正金額";
            // 
            // _lblAmount
            // 
            this._lblAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblAmount.Location = new System.Drawing.Point(72, 128);
            this._lblAmount.Name = "_lblAmount";
            this._lblAmount.Size = new System.Drawing.Size(213, 17);
            this._lblAmount.TabIndex = 56;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._lblDbtItem);
            this.groupBox1.Controls.Add(this._lblDbtCls);
            this.groupBox1.Controls.Add(this._lblDbtAnaly);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this._txtAmount);
            this.groupBox1.Controls.Add(this._btnSelDbtItem);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(16, 341);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(372, 156);
            this.groupBox1.TabIndex = 57;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "借方";
            // 
            // _lblDbtItem
            // 
            this._lblDbtItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblDbtItem.Location = new System.Drawing.Point(62, 80);
            this._lblDbtItem.Name = "_lblDbtItem";
            this._lblDbtItem.Size = new System.Drawing.Size(213, 23);
            this._lblDbtItem.TabIndex = 55;
            this._lblDbtItem.Text = "label13";
            // 
            // _lblDbtCls
            // 
            this._lblDbtCls.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblDbtCls.Location = new System.Drawing.Point(62, 49);
            this._lblDbtCls.Name = "_lblDbtCls";
            this._lblDbtCls.Size = new System.Drawing.Size(213, 23);
            this._lblDbtCls.TabIndex = 54;
            this._lblDbtCls.Text = "label13";
            // 
            // _lblDbtAnaly
            // 
            this._lblDbtAnaly.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblDbtAnaly.Location = new System.Drawing.Point(62, 17);
            this._lblDbtAnaly.Name = "_lblDbtAnaly";
            this._lblDbtAnaly.Size = new System.Drawing.Size(213, 23);
            this._lblDbtAnaly.TabIndex = 53;
            this._lblDbtAnaly.Text = "label13";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._lblCrdtItem);
            this.groupBox2.Controls.Add(this._lblCrdtCls);
            this.groupBox2.Controls.Add(this._lblCrdtAnaly);
            this.groupBox2.Controls.Add(this._lblAmount);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this._btnSelCrdtItem);
            this.groupBox2.Location = new System.Drawing.Point(448, 330);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(376, 167);
            this.groupBox2.TabIndex = 58;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "貸方";
            // 
            // _lblCrdtItem
            // 
            this._lblCrdtItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblCrdtItem.Location = new System.Drawing.Point(73, 91);
            this._lblCrdtItem.Name = "_lblCrdtItem";
            this._lblCrdtItem.Size = new System.Drawing.Size(211, 23);
            this._lblCrdtItem.TabIndex = 59;
            this._lblCrdtItem.Text = "label13";
            // 
            // _lblCrdtCls
            // 
            this._lblCrdtCls.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblCrdtCls.Location = new System.Drawing.Point(72, 60);
            this._lblCrdtCls.Name = "_lblCrdtCls";
            this._lblCrdtCls.Size = new System.Drawing.Size(212, 23);
            this._lblCrdtCls.TabIndex = 58;
            this._lblCrdtCls.Text = "label13";
            // 
            // _lblCrdtAnaly
            // 
            this._lblCrdtAnaly.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblCrdtAnaly.Location = new System.Drawing.Point(71, 27);
            this._lblCrdtAnaly.Name = "_lblCrdtAnaly";
            this._lblCrdtAnaly.Size = new System.Drawing.Size(212, 23);
            this._lblCrdtAnaly.TabIndex = 57;
            this._lblCrdtAnaly.Text = "label13";
            // 
            // _btnExport
            // 
            this._btnExport.Location = new System.Drawing.Point(589, 243);
            this._btnExport.Name = "_btnExport";
            this._btnExport.Size = new System.Drawing.Size(104, 23);
            this._btnExport.TabIndex = 59;
            this._btnExport.Text = "一覧エクスポート";
            this._btnExport.UseVisualStyleBackColor = true;
            this._btnExport.Click += new System.EventHandler(this._btnExport_Click);
            // 
            // _btnDec
            // 
            this._btnDec.Location = new System.Drawing.Point(718, 25);
            this._btnDec.Name = "_btnDec";
            this._btnDec.Size = new System.Drawing.Size(39, 23);
            this._btnDec.TabIndex = 60;
            this._btnDec.Text = "←.00";
            this._btnDec.UseVisualStyleBackColor = true;
            this._btnDec.Click += new System.EventHandler(this._btnDec_Click);
            // 
            // _btnInc
            // 
            this._btnInc.Location = new System.Drawing.Point(763, 25);
            this._btnInc.Name = "_btnInc";
            this._btnInc.Size = new System.Drawing.Size(39, 23);
            this._btnInc.TabIndex = 61;
            this._btnInc.Text = ".00→";
            this._btnInc.UseVisualStyleBackColor = true;
            this._btnInc.Click += new System.EventHandler(this._btnInc_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(234, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 62;
            this.label13.Text = "金額単位";
            // 
            // _lblUnitName
            // 
            this._lblUnitName.AutoSize = true;
            this._lblUnitName.Location = new System.Drawing.Point(293, 15);
            this._lblUnitName.Name = "_lblUnitName";
            this._lblUnitName.Size = new System.Drawing.Size(41, 12);
            this._lblUnitName.TabIndex = 63;
            this._lblUnitName.Text = "label14";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(347, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 64;
            this.label14.Text = "期間";
            // 
            // _lblPeriod
            // 
            this._lblPeriod.AutoSize = true;
            this._lblPeriod.Location = new System.Drawing.Point(382, 15);
            this._lblPeriod.Name = "_lblPeriod";
            this._lblPeriod.Size = new System.Drawing.Size(41, 12);
            this._lblPeriod.TabIndex = 65;
            this._lblPeriod.Text = "label15";
            // 
            // _btnCopy
            // 
            this._btnCopy.Location = new System.Drawing.Point(111, 509);
            this._btnCopy.Name = "_btnCopy";
            this._btnCopy.Size = new System.Drawing.Size(75, 23);
            this._btnCopy.TabIndex = 67;
            this._btnCopy.Text = "修正コピー";
            this._btnCopy.UseVisualStyleBackColor = true;
            this._btnCopy.Click += new System.EventHandler(this._btnCopy_Click);
            // 
            // _btnReuse
            // 
            this._btnReuse.Location = new System.Drawing.Point(16, 509);
            this._btnReuse.Name = "_btnReuse";
            this._btnReuse.Size = new System.Drawing.Size(75, 23);
            this._btnReuse.TabIndex = 66;
            this._btnReuse.Text = "修正流用";
            this._btnReuse.UseVisualStyleBackColor = true;
            this._btnReuse.Click += new System.EventHandler(this._btnReuse_Click);
            // 
            // FrmItemModify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 544);
            this.Controls.Add(this._btnCopy);
            this.Controls.Add(this._btnReuse);
            this.Controls.Add(this._lblPeriod);
            this.Controls.Add(this.label14);
            this.Controls.Add(this._lblUnitName);
            this.Controls.Add(this.label13);
            this.Controls.Add(this._btnInc);
            this.Controls.Add(this._btnDec);
            this.Controls.Add(this._btnExport);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._txtCmt2);
            this.Controls.Add(this._txtCmt1);
            this.Controls.Add(this._txtRefNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnDel);
            this.Controls.Add(this._gdDbtCrdtList);
            this.Controls.Add(this._cmbPeriod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmItemModify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "科目修正";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmItemModify_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._gdDbtCrdtList)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _cmbPeriod;
        private System.Windows.Forms.DataGridView _gdDbtCrdtList;
        private System.Windows.Forms.Button _btnDel;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnSelDbtItem;
        private System.Windows.Forms.Button _btnSelCrdtItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox _txtRefNo;
        private System.Windows.Forms.TextBox _txtCmt1;
        private System.Windows.Forms.TextBox _txtCmt2;
        private System.Windows.Forms.TextBox _txtAmount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label _lblAmount;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label _lblDbtItem;
        private System.Windows.Forms.Label _lblDbtCls;
        private System.Windows.Forms.Label _lblDbtAnaly;
        private System.Windows.Forms.Label _lblCrdtAnaly;
        private System.Windows.Forms.Label _lblCrdtItem;
        private System.Windows.Forms.Label _lblCrdtCls;
        private System.Windows.Forms.Button _btnExport;
        private System.Windows.Forms.DataGridViewTextBoxColumn refNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmt1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmt2;
        private System.Windows.Forms.DataGridViewTextBoxColumn periodFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn periodTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dbtAnaly;
        private System.Windows.Forms.DataGridViewTextBoxColumn dbtCls;
        private System.Windows.Forms.DataGridViewTextBoxColumn dbtItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dbtType;
        private System.Windows.Forms.DataGridViewTextBoxColumn crdtAnaly;
        private System.Windows.Forms.DataGridViewTextBoxColumn crdtCls;
        private System.Windows.Forms.DataGridViewTextBoxColumn crdtItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn crdtType;
        private System.Windows.Forms.DataGridViewTextBoxColumn mdyAmount;
        private System.Windows.Forms.Button _btnDec;
        private System.Windows.Forms.Button _btnInc;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label _lblUnitName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label _lblPeriod;
        private System.Windows.Forms.Button _btnCopy;
        private System.Windows.Forms.Button _btnReuse;
    }
}
