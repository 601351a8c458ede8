/*
 * Modal WinForms dialog that shows a current value and five period values and lets the user edit
 * the five in text boxes. The caller constructs it with the unit text and calls ShowFrmDlg, which
 * snapshots the incoming values into m_orgParams, fills the controls through InitParams, and
 * blocks in ShowDialog. Once it returns, the caller reads IsOkClicked and GetParams. The Undo
 * button reloads the controls from the same snapshot.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MelbeNor.estAction.frm
{
    public class FrmValueInput : Form
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Label m_lblHint;
        private Label m_lblItemName;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label m_lblCurrValue;
        private Label m_lbl1P;
        private Label m_lbl2P;
        private Label m_lbl3P;
        private Label m_lbl4P;
        private Label m_lbl5P;
        private TextBox m_txt1P;
        private TextBox m_txt2P;
        private TextBox m_txt3P;
        private TextBox m_txt4P;
        private TextBox m_txt5P;
        private Button btn_Undo;
        private Button btn_Ok;
        private Button btn_Cancel;
        private Label lblUnit;

        /// <summary>
        /// Only btn_Ok_Click sets this to true, so closing the window any other way leaves it false
        /// on a fresh instance.
        /// </summary>
        private bool m_bOkClicked;
        /// <summary>
        /// Index 0 holds the current value and indexes 1 onward hold the rate list in order;
        /// InitParams reads indexes 0 through 5, so the rate list needs at least five entries.
        /// </summary>
        private double[] m_orgParams;

        private void InitializeComponent()
        {
            m_lblHint = new System.Windows.Forms.Label();
            m_lblItemName = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            m_lblCurrValue = new System.Windows.Forms.Label();
            m_lbl1P = new System.Windows.Forms.Label();
            m_lbl2P = new System.Windows.Forms.Label();
            m_lbl3P = new System.Windows.Forms.Label();
            m_lbl4P = new System.Windows.Forms.Label();
            m_lbl5P = new System.Windows.Forms.Label();
            m_txt1P = new System.Windows.Forms.TextBox();
            m_txt2P = new System.Windows.Forms.TextBox();
            m_txt3P = new System.Windows.Forms.TextBox();
            m_txt4P = new System.Windows.Forms.TextBox();
            m_txt5P = new System.Windows.Forms.TextBox();
            btn_Undo = new System.Windows.Forms.Button();
            btn_Ok = new System.Windows.Forms.Button();
            btn_Cancel = new System.Windows.Forms.Button();
            lblUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblHint
            // 
            m_lblHint.AutoSize = true;
            m_lblHint.ForeColor = System.Drawing.SystemColors.Highlight;
            m_lblHint.Location = new System.Drawing.Point(60, 54);
            m_lblHint.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            m_lblHint.Name = "m_lblHint";
            m_lblHint.Size = new System.Drawing.Size(46, 18);
            m_lblHint.TabIndex = 0;
            m_lblHint.Text = "ヒント";
            // 
            // m_lblItemName
            // 
            m_lblItemName.AutoSize = true;
            m_lblItemName.Location = new System.Drawing.Point(60, 100);
            m_lblItemName.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            m_lblItemName.Name = "m_lblItemName";
            m_lblItemName.Size = new System.Drawing.Size(83, 18);
            m_lblItemName.TabIndex = 1;
            m_lblItemName.Text = "ItemName";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(60, 180);
            label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(77, 18);
            label1.TabIndex = 2;
            label1.Text = "現在の値";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(60, 236);
            label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(72, 18);
            label2.TabIndex = 3;
            label2.Text = "新しい値";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(232, 142);
            label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(98, 18);
            label3.TabIndex = 4;
            label3.Text = "直近調整後";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(454, 142);
            label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(35, 18);
            label4.TabIndex = 5;
            label4.Text = "1期";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(646, 142);
            label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(35, 18);
            label5.TabIndex = 6;
            label5.Text = "2期";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(839, 142);
            label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(35, 18);
            label6.TabIndex = 7;
            label6.Text = "3期";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(1007, 142);
            label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(35, 18);
            label7.TabIndex = 8;
            label7.Text = "4期";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(1197, 142);
            label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(35, 18);
            label8.TabIndex = 9;
            label8.Text = "5期";
            // 
            // m_lblCurrValue
            // 
            m_lblCurrValue.Location = new System.Drawing.Point(215, 180);
            m_lblCurrValue.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            m_lblCurrValue.Name = "m_lblCurrValue";
            m_lblCurrValue.Size = new System.Drawing.Size(133, 30);
            m_lblCurrValue.TabIndex = 10;
            m_lblCurrValue.Text = "1,234,567,890";
            m_lblCurrValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl1P
            // 
            m_lbl1P.Location = new System.Drawing.Point(405, 180);
            m_lbl1P.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            m_lbl1P.Name = "m_lbl1P";
            m_lbl1P.Size = new System.Drawing.Size(133, 30);
            m_lbl1P.TabIndex = 11;
            m_lbl1P.Text = "1,234,567,890";
            m_lbl1P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl2P
            // 
            m_lbl2P.Location = new System.Drawing.Point(597, 180);
            m_lbl2P.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            m_lbl2P.Name = "m_lbl2P";
            m_lbl2P.Size = new System.Drawing.Size(133, 30);
            m_lbl2P.TabIndex = 12;
            m_lbl2P.Text = "1,234,567,890";
            m_lbl2P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl3P
            // 
            m_lbl3P.Location = new System.Drawing.Point(790, 180);
            m_lbl3P.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            m_lbl3P.Name = "m_lbl3P";
            m_lbl3P.Size = new System.Drawing.Size(133, 30);
            m_lbl3P.TabIndex = 13;
            m_lbl3P.Text = "1,234,567,890";
            m_lbl3P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl4P
            // 
            m_lbl4P.Location = new System.Drawing.Point(958, 180);
            m_lbl4P.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            m_lbl4P.Name = "m_lbl4P";
            m_lbl4P.Size = new System.Drawing.Size(133, 30);
            m_lbl4P.TabIndex = 14;
            m_lbl4P.Text = "1,234,567,890";
            m_lbl4P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl5P
            // 
            m_lbl5P.Location = new System.Drawing.Point(1148, 180);
            m_lbl5P.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            m_lbl5P.Name = "m_lbl5P";
            m_lbl5P.Size = new System.Drawing.Size(133, 30);
            m_lbl5P.TabIndex = 15;
            m_lbl5P.Text = "1,234,567,890";
            m_lbl5P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_txt1P
            // 
            m_txt1P.BackColor = System.Drawing.Color.Gold;
            m_txt1P.Location = new System.Drawing.Point(407, 231);
            m_txt1P.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            m_txt1P.Name = "m_txt1P";
            m_txt1P.Size = new System.Drawing.Size(131, 25);
            m_txt1P.TabIndex = 22;
            m_txt1P.Text = "1,234,567,890";
            m_txt1P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            m_txt1P.Leave += new System.EventHandler(this.m_txt1P_Leave);
            // 
            // m_txt2P
            // 
            m_txt2P.BackColor = System.Drawing.Color.Gold;
            m_txt2P.Location = new System.Drawing.Point(599, 231);
            m_txt2P.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            m_txt2P.Name = "m_txt2P";
            m_txt2P.Size = new System.Drawing.Size(131, 25);
            m_txt2P.TabIndex = 23;
            m_txt2P.Text = "1,234,567,890";
            m_txt2P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            m_txt2P.Leave += new System.EventHandler(this.m_txt2P_Leave);
            // 
            // m_txt3P
            // 
            m_txt3P.BackColor = System.Drawing.Color.Gold;
            m_txt3P.Location = new System.Drawing.Point(792, 231);
            m_txt3P.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            m_txt3P.Name = "m_txt3P";
            m_txt3P.Size = new System.Drawing.Size(131, 25);
            m_txt3P.TabIndex = 24;
            m_txt3P.Text = "1,234,567,890";
            m_txt3P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            m_txt3P.Leave += new System.EventHandler(this.m_txt3P_Leave);
            // 
            // m_txt4P
            // 
            m_txt4P.BackColor = System.Drawing.Color.Gold;
            m_txt4P.Location = new System.Drawing.Point(960, 231);
            m_txt4P.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            m_txt4P.Name = "m_txt4P";
            m_txt4P.Size = new System.Drawing.Size(131, 25);
            m_txt4P.TabIndex = 25;
            m_txt4P.Text = "1,234,567,890";
            m_txt4P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            m_txt4P.Leave += new System.EventHandler(this.m_txt4P_Leave);
            // 
            // m_txt5P
            // 
            m_txt5P.BackColor = System.Drawing.Color.Gold;
            m_txt5P.Location = new System.Drawing.Point(1150, 231);
            m_txt5P.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            m_txt5P.Name = "m_txt5P";
            m_txt5P.Size = new System.Drawing.Size(131, 25);
            m_txt5P.TabIndex = 26;
            m_txt5P.Text = "1,234,567,890";
            m_txt5P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            m_txt5P.Leave += new System.EventHandler(this.m_txt5P_Leave);
            // 
            // btn_Undo
            // 
            btn_Undo.Location = new System.Drawing.Point(793, 549);
            btn_Undo.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            btn_Undo.Name = "btn_Undo";
            btn_Undo.Size = new System.Drawing.Size(167, 34);
            btn_Undo.TabIndex = 27;
            btn_Undo.Text = "デフォルトに戻る";
            btn_Undo.UseVisualStyleBackColor = true;
            btn_Undo.Click += new System.EventHandler(this.btn_Undo_Click);
            // 
            // btn_Ok
            // 
            btn_Ok.Location = new System.Drawing.Point(1032, 549);
            btn_Ok.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            btn_Ok.Name = "btn_Ok";
            btn_Ok.Size = new System.Drawing.Size(125, 34);
            btn_Ok.TabIndex = 28;
            btn_Ok.Text = "確　定";
            btn_Ok.UseVisualStyleBackColor = true;
            btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            btn_Cancel.Location = new System.Drawing.Point(1167, 549);
            btn_Cancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new System.Drawing.Size(125, 34);
            btn_Cancel.TabIndex = 29;
            btn_Cancel.Text = "キャンセル";
            btn_Cancel.UseVisualStyleBackColor = true;
            btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // lblUnit
            // 
            lblUnit.AutoSize = true;
            lblUnit.Location = new System.Drawing.Point(973, 51);
            lblUnit.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new System.Drawing.Size(52, 18);
            lblUnit.TabIndex = 30;
            lblUnit.Text = "label9";
            // 
            // FrmValueInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1338, 608);
            this.Controls.Add(lblUnit);
            this.Controls.Add(btn_Cancel);
            this.Controls.Add(btn_Ok);
            this.Controls.Add(btn_Undo);
            this.Controls.Add(m_txt5P);
            this.Controls.Add(m_txt4P);
            this.Controls.Add(m_txt3P);
            this.Controls.Add(m_txt2P);
            this.Controls.Add(m_txt1P);
            this.Controls.Add(m_lbl5P);
            this.Controls.Add(m_lbl4P);
            this.Controls.Add(m_lbl3P);
            this.Controls.Add(m_lbl2P);
            this.Controls.Add(m_lbl1P);
            this.Controls.Add(m_lblCurrValue);
            this.Controls.Add(label8);
            this.Controls.Add(label7);
            this.Controls.Add(label6);
            this.Controls.Add(label5);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(m_lblItemName);
            this.Controls.Add(m_lblHint);
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "FrmValueInput";
            this.Text = "FrmValueInput";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public FrmValueInput(string unitName)
        {
            InitializeComponent();

            this.lblUnit.Text = unitName;
        }

        public void ShowFrmDlg(beans.VoInpFrmParam par)
        {
            this.Text = par.Title;

            m_lblHint.Text = par.hint;
            m_lblItemName.Text = par.oprName;
            double[] rates = par.GetRateList();

            int len = rates.Length;

            m_orgParams = new double[len + 1];
            // The cast to long drops the fraction toward zero before storing, so 12.9 becomes 12.0
            // and -3.7 becomes -3.0.
            m_orgParams[0] = (long)par.GetCurrRate();

            for (int i = 0; i < len; i++)
            {
                m_orgParams[i + 1 ] = (long)rates[i];
            }

            InitParams();

            // ShowDialog blocks until btn_Ok or btn_Cancel calls Close, so the results are only
            // meaningful after this returns.
            this.ShowDialog();
        }

        private void InitParams()
        {
            // Plain long ToString prints no group separators, so 1234567 shows as "1234567" and
            // replaces the sample text from the designer.
            m_txt1P.Text = ((long)m_orgParams[1]).ToString();
            m_txt2P.Text = ((long)m_orgParams[2]).ToString();
            m_txt3P.Text = ((long)m_orgParams[3]).ToString();
            m_txt4P.Text = ((long)m_orgParams[4]).ToString();
            m_txt5P.Text = ((long)m_orgParams[5]).ToString();

            m_lblCurrValue.Text = ((long)m_orgParams[0]).ToString();
            m_lbl1P.Text = ((long)m_orgParams[1]).ToString();
            m_lbl2P.Text = ((long)m_orgParams[2]).ToString();
            m_lbl3P.Text = ((long)m_orgParams[3]).ToString();
            m_lbl4P.Text = ((long)m_orgParams[4]).ToString();
            m_lbl5P.Text = ((long)m_orgParams[5]).ToString();
        }

        /// <summary>
        /// Returns the trimmed raw text without parsing, so the caller must validate it; a blank
        /// box comes back as an empty string.
        /// </summary>
        public string[] GetParams()
        {
            string[] vals = new string[5];

            vals[0] = m_txt1P.Text.Trim();
            vals[1] = m_txt2P.Text.Trim();
            vals[2] = m_txt3P.Text.Trim();
            vals[3] = m_txt4P.Text.Trim();
            vals[4] = m_txt5P.Text.Trim();

            return vals;
        }

        public bool IsOkClicked()
        {
            return m_bOkClicked;
        }

        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            m_bOkClicked = false;

            this.Close();
        }

        private void btn_Ok_Click(object sender, System.EventArgs e)
        {
            m_bOkClicked = true;

            this.Close();
        }

        private void btn_Undo_Click(object sender, System.EventArgs e)
        {
            // Discards any edits by rewriting all five boxes from the snapshot taken in
            // ShowFrmDlg.
            InitParams();
        }

        private void m_txt1P_Leave(object sender, System.EventArgs e)
        {
        }

        private void m_txt2P_Leave(object sender, System.EventArgs e)
        {
        }

        private void m_txt3P_Leave(object sender, System.EventArgs e)
        {
        }

        private void m_txt4P_Leave(object sender, System.EventArgs e)
        {
        }

        private void m_txt5P_Leave(object sender, System.EventArgs e)
        {
        }
    }
}
