/*
 * Looks up the detail rows for a base analysis item code typed by the user and lists them in a
 * read-only grid. On a search click, the typed code and the project name given at construction go
 * to MstMtnApp.GetBaseAnalyItemDtl, and ShowDtl copies the returned DataTable into the grid column
 * by column. The back button only closes the form.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using MelbeNor.app;

#endregion

namespace MelbeNor.frm
{
    public class FrmBaseItemDtl : Form
    {
        #region Private members

        /// <summary>
        /// Project name fixed at construction and sent with every search as the second argument of
        /// GetBaseAnalyItemDtl.
        /// </summary>
        private readonly string _pjNm = "";
        private IContainer components;
        private Label label1;
        private TextBox _txtBaseItemCode;
        private DataGridView _dgItemDtl;
        private Button _btnRetv;
        private Button _btnCancel;

        private DataGridViewTextBoxColumn BASE_ITEM_CD;
        private DataGridViewTextBoxColumn BASE_ANALY_NM;
        private DataGridViewTextBoxColumn BASE_ITEM_DEBT;
        private DataGridViewTextBoxColumn PERIOD_FROM;
        private DataGridViewTextBoxColumn PERIOD_TO;

        private DataGridViewTextBoxColumn ITEM_CD;
        private DataGridViewTextBoxColumn ITEM_NM;
        private DataGridViewTextBoxColumn ITEM_VAL;
        private DataGridViewTextBoxColumn VAR_FIX;
        private DataGridViewTextBoxColumn ITEM_DEBT;
        private DataGridViewTextBoxColumn ITEM_PL_BS;
        private DataGridViewTextBoxColumn ITEM_CF_DIR;

        #endregion

        #region Dispose(bool disposing)

        /// <summary>
        /// デザイナで使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent()

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaseItemDtl));
            label1 = new Label();
            _txtBaseItemCode = new TextBox();
            _dgItemDtl = new DataGridView();
            BASE_ITEM_CD = new DataGridViewTextBoxColumn();
            BASE_ANALY_NM = new DataGridViewTextBoxColumn();
            BASE_ITEM_DEBT = new DataGridViewTextBoxColumn();
            PERIOD_FROM = new DataGridViewTextBoxColumn();
            PERIOD_TO = new DataGridViewTextBoxColumn();
            ITEM_CD = new DataGridViewTextBoxColumn();
            ITEM_NM = new DataGridViewTextBoxColumn();
            ITEM_VAL = new DataGridViewTextBoxColumn();
            VAR_FIX = new DataGridViewTextBoxColumn();
            ITEM_DEBT = new DataGridViewTextBoxColumn();
            ITEM_PL_BS = new DataGridViewTextBoxColumn();
            ITEM_CF_DIR = new DataGridViewTextBoxColumn();
            _btnRetv = new Button();
            _btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(_dgItemDtl)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 28);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(104, 12);
            label1.TabIndex = 0;
            label1.Text = "基本分析科目コード";
            // 
            // _txtBaseItemCode
            // 
            _txtBaseItemCode.Location = new System.Drawing.Point(125, 28);
            _txtBaseItemCode.Name = "_txtBaseItemCode";
            _txtBaseItemCode.Size = new System.Drawing.Size(125, 19);
            _txtBaseItemCode.TabIndex = 1;
            // 
            // _dgItemDtl
            // 
            _dgItemDtl.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                   | AnchorStyles.Left)
                                                  | AnchorStyles.Right)));
            _dgItemDtl.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dgItemDtl.Columns.AddRange(new DataGridViewColumn[]
                {
                    BASE_ITEM_CD,
                    BASE_ANALY_NM,
                    BASE_ITEM_DEBT,
                    PERIOD_FROM,
                    PERIOD_TO,
                    ITEM_CD,
                    ITEM_NM,
                    ITEM_VAL,
                    VAR_FIX,
                    ITEM_DEBT,
                    ITEM_PL_BS,
                    ITEM_CF_DIR
                });
            _dgItemDtl.Location = new System.Drawing.Point(14, 67);
            _dgItemDtl.Name = "_dgItemDtl";
            _dgItemDtl.RowHeadersVisible = false;
            _dgItemDtl.RowTemplate.Height = 21;
            _dgItemDtl.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _dgItemDtl.Size = new System.Drawing.Size(870, 456);
            _dgItemDtl.TabIndex = 2;
            // 
            // BASE_ITEM_CD
            // 
            BASE_ITEM_CD.HeaderText = "基本分析コード";
            BASE_ITEM_CD.Name = "BASE_ITEM_CD";
            BASE_ITEM_CD.ReadOnly = true;
            BASE_ITEM_CD.Width = 120;
            // 
            // BASE_ANALY_NM
            // 
            BASE_ANALY_NM.HeaderText = "基本分析科目";
            BASE_ANALY_NM.Name = "BASE_ANALY_NM";
            BASE_ANALY_NM.ReadOnly = true;
            BASE_ANALY_NM.Width = 110;
            // 
            // BASE_ITEM_DEBT
            // 
            BASE_ITEM_DEBT.HeaderText = "借/貸";
            BASE_ITEM_DEBT.Name = "BASE_ITEM_DEBT";
            BASE_ITEM_DEBT.ReadOnly = true;
            BASE_ITEM_DEBT.Width = 80;
            // 
            // PERIOD_FROM
            // 
            PERIOD_FROM.HeaderText = "期(開始)";
            PERIOD_FROM.Name = "PERIOD_FROM";
            PERIOD_FROM.ReadOnly = true;
            // 
            // PERIOD_TO
            // 
            PERIOD_TO.HeaderText = "期(終了)";
            PERIOD_TO.Name = "PERIOD_TO";
            PERIOD_TO.ReadOnly = true;
            // 
            // ITEM_CD
            // 
            ITEM_CD.HeaderText = "勘定科目コード";
            ITEM_CD.Name = "ITEM_CD";
            ITEM_CD.ReadOnly = true;
            ITEM_CD.Width = 120;
            // 
            // ITEM_NM
            // 
            ITEM_NM.HeaderText = "勘定科目名称";
            ITEM_NM.Name = "ITEM_NM";
            ITEM_NM.ReadOnly = true;
            ITEM_NM.Width = 200;
            // 
            // ITEM_VAL
            // 
            ITEM_VAL.HeaderText = "科目値";
            ITEM_VAL.Name = "ITEM_VAL";
            ITEM_VAL.ReadOnly = true;
            // 
            // VAR_FIX
            // 
            VAR_FIX.HeaderText = "固/変";
            VAR_FIX.Name = "VAR_FIX";
            VAR_FIX.ReadOnly = true;
            VAR_FIX.Width = 80;
            // 
            // ITEM_DEBT
            // 
            ITEM_DEBT.HeaderText = "科目借/貸";
            ITEM_DEBT.Name = "ITEM_DEBT";
            ITEM_DEBT.ReadOnly = true;
            ITEM_DEBT.Width = 90;
            // 
            // ITEM_PL_BS
            // 
            ITEM_PL_BS.HeaderText = "PL/BS区分";
            ITEM_PL_BS.Name = "ITEM_PL_BS";
            ITEM_PL_BS.ReadOnly = true;
            // 
            // ITEM_CF_DIR
            // 
            ITEM_CF_DIR.HeaderText = "直接CF区分";
            ITEM_CF_DIR.Name = "ITEM_CF_DIR";
            ITEM_CF_DIR.ReadOnly = true;
            ITEM_CF_DIR.Width = 120;
            // 
            // _btnRetv
            // 
            _btnRetv.Location = new System.Drawing.Point(274, 26);
            _btnRetv.Name = "_btnRetv";
            _btnRetv.Size = new System.Drawing.Size(75, 23);
            _btnRetv.TabIndex = 3;
            _btnRetv.Text = "検索";
            _btnRetv.UseVisualStyleBackColor = true;
            _btnRetv.Click += _btnRetv_Click;
            // 
            // _btnCancel
            // 
            _btnCancel.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
            _btnCancel.Location = new System.Drawing.Point(809, 537);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(75, 23);
            _btnCancel.TabIndex = 4;
            _btnCancel.Text = "戻る";
            _btnCancel.UseVisualStyleBackColor = true;
            _btnCancel.Click += _btnCancel_Click;
            // 
            // FrmBaseItemDtl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(896, 572);
            Controls.Add(_btnCancel);
            Controls.Add(_btnRetv);
            Controls.Add(_dgItemDtl);
            Controls.Add(_txtBaseItemCode);
            Controls.Add(label1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "FrmBaseItemDtl";
            StartPosition = FormStartPosition.CenterParent;
            Text = "基本分析科目明細";
            ((System.ComponentModel.ISupportInitialize)(_dgItemDtl)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Constructor

        public FrmBaseItemDtl(string pjNm)
        {
            _pjNm = pjNm;
            InitializeComponent();
        }

        #endregion

        #region Event handler

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void _btnRetv_Click(object sender, EventArgs e)
        {
            // The logic object is fetched from AppLogicFactory by assembly and type name on each
            // click, and the cast throws if the factory returns any other type.
            var mtnApp = (MstMtnApp) AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.MstMtnApp");

            // The wait cursor is set before the query so it shows during the call, and it is reset
            // only after the grid has been filled.
            Cursor.Current = Cursors.WaitCursor;
            DataTable retvDt = mtnApp.GetBaseAnalyItemDtl(_txtBaseItemCode.Text, _pjNm);
            ShowDtl(retvDt, _dgItemDtl);
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Private method

        private void ShowDtl(DataTable dt, DataGridView dg)
        {
            // Clearing first makes each search replace the previous result and keeps grid row
            // indexes equal to DataTable row indexes, which the cell writes below rely on.
            dg.Rows.Clear();

            for (int row = 0; row < dt.Rows.Count; row++)
            {
                DataRow dr = dt.Rows[row];
                dg.Rows.Add();
                // Cells are addressed by the grid column Name set in InitializeComponent and
                // filled from source columns whose names can differ, e.g. ANALY_CD goes to
                // BASE_ITEM_CD. Each (string) cast needs the source value to be a string.
                dg["BASE_ITEM_CD", row].Value = (string) dr["ANALY_CD"];
                dg["BASE_ANALY_NM", row].Value = (string) dr["ANALY_NAME"];
                dg["BASE_ITEM_DEBT", row].Value = (string) dr["ANALY_DEBT"];
                dg["PERIOD_FROM", row].Value = (string) dr["PERIOD_FROM"];
                dg["PERIOD_TO", row].Value = (string) dr["PERIOD_TO"];
                dg["ITEM_CD", row].Value = (string) dr["ITEM_CD"];
                dg["ITEM_NM", row].Value = (string) dr["ITEM_NM"];
                // Only ITEM_VAL goes through ToString, so a numeric value shows as text and DBNull
                // shows as an empty cell.
                dg["ITEM_VAL", row].Value = dr["ITEM_VAL"].ToString();
                dg["VAR_FIX", row].Value = (string) dr["ITEM_VF"];
                dg["ITEM_DEBT", row].Value = (string) dr["ITEM_DEBT"];
                dg["ITEM_PL_BS", row].Value = (string) dr["PL_BS_TYPE"];
                dg["ITEM_CF_DIR", row].Value = (string) dr["ITEM_CF_DIR"];
            }
        }

        #endregion
    }
}
