/*
 * Runs a modal dialog where the user edits rates for five periods next to the current rate, the
 * per-period denominators and optional numerators, and previews the resulting amounts. ShowFrmDlg
 * copies the caller's lists into arrays with the current value in slot 0 and periods 1 to 5 in
 * slots 1 to 5. InitParams then fills the labels and text boxes from those arrays, and
 * RefreshNewValue computes the preview row from the displayed text. Leaving a rate box reformats
 * it and recomputes the preview, and the undo button reruns InitParams. After the blocking dialog
 * returns, the caller reads IsOkClicked and GetParams, which gives the rates as fractions.
 */
using System;
using System.Windows.Forms;

using MelbeNor.estAction.cmnProc;
using MelbeNor.estAction.beans;

namespace MelbeNor.estAction.frm
{
    /// <summary>
    ///  比率入力フォーム
    /// </summary>
    public class FrmRateInput : System.Windows.Forms.Form
    {
        #region メンバ変数

        // ラベル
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
        private Label label9;
        private Label m_lblDeno;
        private Label m_lblNume;
        private Label label12;

        // テキスト
        private Label m_lblCurrRate;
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
        private Label m_lblCurrDeno;
        private Label m_lblDeno1P;
        private Label m_lblDeno2P;
        private Label m_lblDeno3P;
        private Label m_lblDeno4P;
        private Label m_lblDeno5P;
        private Label m_lblNume5P;
        private Label m_lblNume4P;
        private Label m_lblNume3P;
        private Label m_lblNume2P;
        private Label m_lblNume1P;
        private Label m_lblNew5P;
        private Label m_lblNew4P;
        private Label m_lblNew3P;
        private Label m_lblNew2P;
        private Label m_lblNew1P;
        private Button btn_Undo;
        private Button btn_Ok;
        private Button btn_Cancel;
        private Label m_lblCurrNume;

        // 比率の単位
        private string m_unitStr;

        // OKボタンがクリックされたかのフラグ
        private bool m_bOkClicked;

        // 年度分の比率(%)リスト
        private double[] m_orgParams;


        // 数の入力フィールド
        // 分母
        private decimal[] m_denoList;

        // 分子
        private decimal[] m_numeList;

        // 単位表示
        private Label lblUnit;

        /// <summary>
        /// Selects the preview formula: false multiplies each rate by that period's own
        /// denominator, true compounds period by period from the current denominator; the
        /// constructor sets it to false.
        /// </summary>
        private bool m_incRate;

        #endregion


        #region データロード系の関数

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public FrmRateInput(string sUnitName)
        {
            // Must run first, because it creates lblUnit and every other control used below.
            this.InitializeComponent();

            m_incRate = false;
            // This caption comes from the constructor argument and is separate from m_unitStr,
            // which ShowFrmDlg takes from par and appends to the rate text.
            lblUnit.Text = sUnitName;
        }

        #endregion


        #region 入力フォームの表示


        /// <summary>
        ///  フォームを表示する
        /// </summary>
        public void ShowFrmDlg(VoInpFrmParam par)
        {
            this.Text = par.Title;
            m_lblHint.Text = par.hint;
            m_unitStr = par.unitStr;
            m_lblItemName.Text = par.oprName;
            m_lblDeno.Text = par.denoName;
            m_lblNume.Text = par.numeName;


            // Only hides the numerator row; InitParams still writes values into these labels.
            bool bShowNume = par.GetShowNumeFlag();
            m_lblNume.Visible = bShowNume;
            m_lblCurrNume.Visible = bShowNume;
            m_lblNume1P.Visible = bShowNume;
            m_lblNume2P.Visible = bShowNume;
            m_lblNume3P.Visible = bShowNume;
            m_lblNume4P.Visible = bShowNume;
            m_lblNume5P.Visible = bShowNume;


            //////////////////////////////////////////////
            // 分母のリスト
            decimal[] tmpDeno = par.GetDenoList();
            int size = tmpDeno.Length;
            // Slot 0 holds the current value, so five periods give six entries; InitParams reads
            // slots 0 to 5, so each list from par needs at least five entries, and any extra are
            // stored but never shown.
            m_denoList = new decimal[size + 1];
            m_denoList[0] = par.GetCurrDeno();
            for (int i = 0; i < size; i++)
            {
                m_denoList[i + 1] = tmpDeno[i];
            }

            //////////////////////////////////////////////
            // 分子のリスト
            decimal[] tmpNume = par.GetNumeList();
            size = tmpNume.Length;
            m_numeList = new decimal[size + 1];
            m_numeList[0] = par.GetCurrNume();
            for (int i = 0; i < size; i++)
            {
                m_numeList[i + 1] = tmpNume[i];
            }



            //////////////////////////////////////////////
            // 比率のリスト
            double[] tmpRate = par.GetRateList();
            size = tmpRate.Length;
            m_orgParams = new double[size + 1];
            // Rates are kept as percent values; GetParams divides by 100 only when handing them
            // back.
            m_orgParams[0] = par.GetCurrRate();
            for (int i = 0; i < size; i++)
            {
                m_orgParams[i + 1] = tmpRate[i];
            }


            // Needs all three arrays filled above, since it reads every slot of them.
            InitParams();


            // Blocks until btn_Ok or btn_Cancel closes the form; closing by the window's close box
            // leaves m_bOkClicked unchanged, which is false on a new form.
            this.ShowDialog();
        }




        #endregion

        #region 比率の初期化
        /// <summary>
        ///  比率の初期化
        /// </summary>
        private void InitParams()
        {
            // 入力比率
            m_txt1P.Text = ConvertUtils.FmtInput(m_orgParams[1].ToString(), m_unitStr);
            m_txt2P.Text = ConvertUtils.FmtInput(m_orgParams[2].ToString(), m_unitStr);
            m_txt3P.Text = ConvertUtils.FmtInput(m_orgParams[3].ToString(), m_unitStr);
            m_txt4P.Text = ConvertUtils.FmtInput(m_orgParams[4].ToString(), m_unitStr);
            m_txt5P.Text = ConvertUtils.FmtInput(m_orgParams[5].ToString(), m_unitStr);


            // 現在の比率
            m_lblCurrRate.Text = ConvertUtils.FmtInput(m_orgParams[0].ToString(), m_unitStr);
            // The label row keeps the original rates for comparison while the boxes above hold the
            // editable copy.
            m_lbl1P.Text = ConvertUtils.FmtInput(m_orgParams[1].ToString(), m_unitStr);
            m_lbl2P.Text = ConvertUtils.FmtInput(m_orgParams[2].ToString(), m_unitStr);
            m_lbl3P.Text = ConvertUtils.FmtInput(m_orgParams[3].ToString(), m_unitStr);
            m_lbl4P.Text = ConvertUtils.FmtInput(m_orgParams[4].ToString(), m_unitStr);
            m_lbl5P.Text = ConvertUtils.FmtInput(m_orgParams[5].ToString(), m_unitStr);

            // 分母
            m_lblCurrDeno.Text = ConvertUtils.FmtInput(m_denoList[0].ToString(), "");
            // Amounts are formatted with an empty unit, so they carry no suffix.
            m_lblDeno1P.Text = ConvertUtils.FmtInput(m_denoList[1].ToString(), "");
            m_lblDeno2P.Text = ConvertUtils.FmtInput(m_denoList[2].ToString(), "");
            m_lblDeno3P.Text = ConvertUtils.FmtInput(m_denoList[3].ToString(), "");
            m_lblDeno4P.Text = ConvertUtils.FmtInput(m_denoList[4].ToString(), "");
            m_lblDeno5P.Text = ConvertUtils.FmtInput(m_denoList[5].ToString(), "");

            // 分子
            m_lblCurrNume.Text = ConvertUtils.FmtInput(m_numeList[0].ToString(), "");
            m_lblNume1P.Text = ConvertUtils.FmtInput(m_numeList[1].ToString(), "");
            m_lblNume2P.Text = ConvertUtils.FmtInput(m_numeList[2].ToString(), "");
            m_lblNume3P.Text = ConvertUtils.FmtInput(m_numeList[3].ToString(), "");
            m_lblNume4P.Text = ConvertUtils.FmtInput(m_numeList[4].ToString(), "");
            m_lblNume5P.Text = ConvertUtils.FmtInput(m_numeList[5].ToString(), "");


            // Must follow the assignments above, because the preview is parsed back from the text
            // just written into the boxes and labels.
            RefreshNewValue();

        }

        #endregion


        #region 新しい値を再計算する処理
        /// <summary>
        /// 新しい値を再計算する処理
        /// </summary>
        private void RefreshNewValue()
        {
            // 新しい金額(比率ｘ分母)


           if (m_incRate == false)
            {
                // Example: a box that parses to 5 and a denominator label that parses to 1000000
                // give 0.05 × 1000000 = 50,000.
                m_lblNew1P.Text = CalNewValue(m_txt1P.Text, m_lblDeno1P.Text);
                m_lblNew2P.Text = CalNewValue(m_txt2P.Text, m_lblDeno2P.Text);
                m_lblNew3P.Text = CalNewValue(m_txt3P.Text, m_lblDeno3P.Text);
                m_lblNew4P.Text = CalNewValue(m_txt4P.Text, m_lblDeno4P.Text);
                m_lblNew5P.Text = CalNewValue(m_txt5P.Text, m_lblDeno5P.Text);

            }

            else
            {
              
                // Growth mode chains the periods: period 1 grows the current denominator, and each
                // later period grows the previous preview. The next step reads the rounded,
                // formatted text rather than the exact product; for example, 1005 at 5 % gives
                // 1055.25, shown as "1,055", and period 2 starts from that.
                m_lblNew1P.Text=CalNewValue(m_txt1P.Text, m_lblCurrDeno.Text);
                m_lblNew2P.Text=CalNewValue(m_txt2P.Text,m_lblNew1P.Text);
                m_lblNew3P.Text=CalNewValue(m_txt3P.Text,m_lblNew2P.Text);
                m_lblNew4P.Text=CalNewValue(m_txt4P.Text,m_lblNew3P.Text);
                m_lblNew5P.Text=CalNewValue(m_txt5P.Text,m_lblNew4P.Text);

           }
        
        }

        /// <summary>
        ///  比率 x 分母 計算
        /// </summary>
        private string CalNewValue(string numeStr, string denoStr)
        {
            // numeStr is the rate text in percent, so dividing by 100 turns 12.5 into 0.125.
            double rate = ConvertUtils.GetValFromTxt(numeStr) / 100;
            double deno = ConvertUtils.GetValFromTxt(denoStr);
            double calVal;
            if (m_incRate == false)
            {
                calVal = rate*deno;
            }
            else {
                // Applies the rate as growth: 0 % keeps the amount, 10 % turns 1000 into 1100, and
                // -100 % gives zero.
                calVal = (rate+1)*deno;
            }


            // N0 rounds to a whole number and adds group separators according to the current
            // culture.
            return calVal.ToString("N0"); 
        }

        #endregion



        #region 外部からの呼び出し

        //////////////////////////////////////////////////////
        /// 外部アクセス用関数
        /// OKボタンがクリックされたかを返します
        public bool IsOkClicked() {
            // Set by btn_Ok_Click and cleared by btn_Cancel_Click, so it is meaningful only after
            // ShowFrmDlg has returned.
            return m_bOkClicked;
        }

        /// 入力された比率を文字列の配列で返します
        public string [] GetParams()
        {
            // Always five entries in period order, each a fraction formatted with the current
            // culture; for example, a box reading 12.5 yields "0.125".
            string[] resParams = new string[5];

            // 入力比率
            resParams[0] = (ConvertUtils.GetValFromTxt(m_txt1P.Text) / 100).ToString();
            resParams[1] = (ConvertUtils.GetValFromTxt(m_txt2P.Text) / 100).ToString();
            resParams[2] = (ConvertUtils.GetValFromTxt(m_txt3P.Text) / 100).ToString();
            resParams[3] = (ConvertUtils.GetValFromTxt(m_txt4P.Text) / 100).ToString();
            resParams[4] = (ConvertUtils.GetValFromTxt(m_txt5P.Text) / 100).ToString();

            return resParams;
        }

        /// <summary>
        /// Read only by RefreshNewValue and CalNewValue, so it must be set before ShowFrmDlg for
        /// the first preview to use it.
        /// </summary>
        public void SetIncRateMode(bool bMode)
        {
            m_incRate = bMode;
        }

        #endregion







        #region 分子と分母の文字列から比率の文字列を返す
        /// <summary>
        ///  分子と分母の文字列から比率の文字列を返す
        ///  分子  分母
        ///  e.g.
        ///  123   456  -> 26.9737%
        /// </summary>
        string GetRateString(string numeStr, string denoStr)
        {
            double num = ConvertUtils.GetValFromTxt(numeStr);
            double deno = ConvertUtils.GetValFromTxt(denoStr);
            double rate;

            // A zero denominator yields a rate of 0 instead of dividing by zero.
            if (deno == 0)
            {
                rate = 0;
            }
            else {
                rate = num / deno * 100;
            }

            // Four decimals followed by m_unitStr, which is only set once ShowFrmDlg has run.
            string resStr = rate.ToString("N4") + m_unitStr;

            return resStr;
        }
        #endregion








        #region InitializeComponent
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblHint = new System.Windows.Forms.Label();
            this.m_lblItemName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.m_lblDeno = new System.Windows.Forms.Label();
            this.m_lblNume = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.m_lblCurrRate = new System.Windows.Forms.Label();
            this.m_lbl1P = new System.Windows.Forms.Label();
            this.m_lbl2P = new System.Windows.Forms.Label();
            this.m_lbl3P = new System.Windows.Forms.Label();
            this.m_lbl4P = new System.Windows.Forms.Label();
            this.m_lbl5P = new System.Windows.Forms.Label();
            this.m_txt1P = new System.Windows.Forms.TextBox();
            this.m_txt2P = new System.Windows.Forms.TextBox();
            this.m_txt3P = new System.Windows.Forms.TextBox();
            this.m_txt4P = new System.Windows.Forms.TextBox();
            this.m_txt5P = new System.Windows.Forms.TextBox();
            this.m_lblCurrDeno = new System.Windows.Forms.Label();
            this.m_lblDeno1P = new System.Windows.Forms.Label();
            this.m_lblDeno2P = new System.Windows.Forms.Label();
            this.m_lblDeno3P = new System.Windows.Forms.Label();
            this.m_lblDeno4P = new System.Windows.Forms.Label();
            this.m_lblDeno5P = new System.Windows.Forms.Label();
            this.m_lblNume5P = new System.Windows.Forms.Label();
            this.m_lblNume4P = new System.Windows.Forms.Label();
            this.m_lblNume3P = new System.Windows.Forms.Label();
            this.m_lblNume2P = new System.Windows.Forms.Label();
            this.m_lblNume1P = new System.Windows.Forms.Label();
            this.m_lblCurrNume = new System.Windows.Forms.Label();
            this.m_lblNew5P = new System.Windows.Forms.Label();
            this.m_lblNew4P = new System.Windows.Forms.Label();
            this.m_lblNew3P = new System.Windows.Forms.Label();
            this.m_lblNew2P = new System.Windows.Forms.Label();
            this.m_lblNew1P = new System.Windows.Forms.Label();
            this.btn_Undo = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lblUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblHint
            // 
            this.m_lblHint.AutoSize = true;
            this.m_lblHint.ForeColor = System.Drawing.SystemColors.Highlight;
            this.m_lblHint.Location = new System.Drawing.Point(34, 21);
            this.m_lblHint.Name = "m_lblHint";
            this.m_lblHint.Size = new System.Drawing.Size(46, 18);
            this.m_lblHint.TabIndex = 0;
            this.m_lblHint.Text = "ヒント";
            // 
            // m_lblItemName
            // 
            this.m_lblItemName.AutoSize = true;
            this.m_lblItemName.Location = new System.Drawing.Point(31, 45);
            this.m_lblItemName.Name = "m_lblItemName";
            this.m_lblItemName.Size = new System.Drawing.Size(48, 18);
            this.m_lblItemName.TabIndex = 1;
            this.m_lblItemName.Text = "XX率";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(198, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "直近調整後";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(339, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "1期";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(457, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "2期";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(572, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 18);
            this.label4.TabIndex = 5;
            this.label4.Text = "3期";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(689, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 18);
            this.label5.TabIndex = 6;
            this.label5.Text = "4期";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(802, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 18);
            this.label6.TabIndex = 7;
            this.label6.Text = "5期";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(54, 114);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 18);
            this.label7.TabIndex = 8;
            this.label7.Text = "現在の比率";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(54, 155);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 18);
            this.label8.TabIndex = 9;
            this.label8.Text = "新しい比率";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(31, 202);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(150, 18);
            this.label9.TabIndex = 10;
            this.label9.Text = "(参考：現在の金額)";
            // 
            // m_lblDeno
            // 
            this.m_lblDeno.AutoSize = true;
            this.m_lblDeno.Location = new System.Drawing.Point(54, 239);
            this.m_lblDeno.Name = "m_lblDeno";
            this.m_lblDeno.Size = new System.Drawing.Size(44, 18);
            this.m_lblDeno.TabIndex = 11;
            this.m_lblDeno.Text = "分母";
            // 
            // m_lblNume
            // 
            this.m_lblNume.AutoSize = true;
            this.m_lblNume.Location = new System.Drawing.Point(54, 277);
            this.m_lblNume.Name = "m_lblNume";
            this.m_lblNume.Size = new System.Drawing.Size(44, 18);
            this.m_lblNume.TabIndex = 12;
            this.m_lblNume.Text = "分子";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(54, 326);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(195, 18);
            this.label12.TabIndex = 13;
            this.label12.Text = "新しい比率適用後の金額";
            // 
            // m_lblCurrRate
            // 
            this.m_lblCurrRate.Location = new System.Drawing.Point(198, 114);
            this.m_lblCurrRate.Name = "m_lblCurrRate";
            this.m_lblCurrRate.Size = new System.Drawing.Size(90, 18);
            this.m_lblCurrRate.TabIndex = 14;
            this.m_lblCurrRate.Text = "100.0000%";
            this.m_lblCurrRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl1P
            // 
            this.m_lbl1P.Location = new System.Drawing.Point(311, 114);
            this.m_lbl1P.Name = "m_lbl1P";
            this.m_lbl1P.Size = new System.Drawing.Size(90, 18);
            this.m_lbl1P.TabIndex = 15;
            this.m_lbl1P.Text = "100.0000%";
            this.m_lbl1P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl2P
            // 
            this.m_lbl2P.Location = new System.Drawing.Point(429, 114);
            this.m_lbl2P.Name = "m_lbl2P";
            this.m_lbl2P.Size = new System.Drawing.Size(90, 18);
            this.m_lbl2P.TabIndex = 16;
            this.m_lbl2P.Text = "100.0000%";
            this.m_lbl2P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl3P
            // 
            this.m_lbl3P.Location = new System.Drawing.Point(544, 114);
            this.m_lbl3P.Name = "m_lbl3P";
            this.m_lbl3P.Size = new System.Drawing.Size(90, 18);
            this.m_lbl3P.TabIndex = 17;
            this.m_lbl3P.Text = "100.0000%";
            this.m_lbl3P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl4P
            // 
            this.m_lbl4P.Location = new System.Drawing.Point(661, 114);
            this.m_lbl4P.Name = "m_lbl4P";
            this.m_lbl4P.Size = new System.Drawing.Size(90, 18);
            this.m_lbl4P.TabIndex = 18;
            this.m_lbl4P.Text = "100.0000%";
            this.m_lbl4P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lbl5P
            // 
            this.m_lbl5P.Location = new System.Drawing.Point(774, 114);
            this.m_lbl5P.Name = "m_lbl5P";
            this.m_lbl5P.Size = new System.Drawing.Size(90, 18);
            this.m_lbl5P.TabIndex = 19;
            this.m_lbl5P.Text = "100.0000%";
            this.m_lbl5P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_txt1P
            // 
            this.m_txt1P.BackColor = System.Drawing.Color.Gold;
            this.m_txt1P.Location = new System.Drawing.Point(311, 152);
            this.m_txt1P.Name = "m_txt1P";
            this.m_txt1P.Size = new System.Drawing.Size(90, 25);
            this.m_txt1P.TabIndex = 21;
            this.m_txt1P.Text = "100.0000%";
            this.m_txt1P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_txt1P.TextChanged += new System.EventHandler(this.m_txt1P_TextChanged);
            this.m_txt1P.Leave += new System.EventHandler(this.m_txt1P_Leave);
            // 
            // m_txt2P
            // 
            this.m_txt2P.BackColor = System.Drawing.Color.Gold;
            this.m_txt2P.Location = new System.Drawing.Point(429, 152);
            this.m_txt2P.Name = "m_txt2P";
            this.m_txt2P.Size = new System.Drawing.Size(90, 25);
            this.m_txt2P.TabIndex = 22;
            this.m_txt2P.Text = "100.0000%";
            this.m_txt2P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_txt2P.TextChanged += new System.EventHandler(this.m_txt2P_TextChanged);
            this.m_txt2P.Leave += new System.EventHandler(this.m_txt2P_Leave);
            // 
            // m_txt3P
            // 
            this.m_txt3P.BackColor = System.Drawing.Color.Gold;
            this.m_txt3P.Location = new System.Drawing.Point(544, 152);
            this.m_txt3P.Name = "m_txt3P";
            this.m_txt3P.Size = new System.Drawing.Size(90, 25);
            this.m_txt3P.TabIndex = 23;
            this.m_txt3P.Text = "100.0000%";
            this.m_txt3P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_txt3P.TextChanged += new System.EventHandler(this.m_txt3P_TextChanged);
            this.m_txt3P.Leave += new System.EventHandler(this.m_txt3P_Leave);
            // 
            // m_txt4P
            // 
            this.m_txt4P.BackColor = System.Drawing.Color.Gold;
            this.m_txt4P.Location = new System.Drawing.Point(661, 152);
            this.m_txt4P.Name = "m_txt4P";
            this.m_txt4P.Size = new System.Drawing.Size(90, 25);
            this.m_txt4P.TabIndex = 24;
            this.m_txt4P.Text = "100.0000%";
            this.m_txt4P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_txt4P.TextChanged += new System.EventHandler(this.m_txt4P_TextChanged);
            this.m_txt4P.Leave += new System.EventHandler(this.m_txt4P_Leave);
            // 
            // m_txt5P
            // 
            this.m_txt5P.BackColor = System.Drawing.Color.Gold;
            this.m_txt5P.Location = new System.Drawing.Point(774, 152);
            this.m_txt5P.Name = "m_txt5P";
            this.m_txt5P.Size = new System.Drawing.Size(90, 25);
            this.m_txt5P.TabIndex = 25;
            this.m_txt5P.Text = "100.0000%";
            this.m_txt5P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_txt5P.TextChanged += new System.EventHandler(this.m_txt5P_TextChanged);
            this.m_txt5P.Leave += new System.EventHandler(this.m_txt5P_Leave);
            // 
            // m_lblCurrDeno
            // 
            this.m_lblCurrDeno.Location = new System.Drawing.Point(171, 239);
            this.m_lblCurrDeno.Name = "m_lblCurrDeno";
            this.m_lblCurrDeno.Size = new System.Drawing.Size(117, 18);
            this.m_lblCurrDeno.TabIndex = 26;
            this.m_lblCurrDeno.Text = "123,4567,890";
            this.m_lblCurrDeno.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblDeno1P
            // 
            this.m_lblDeno1P.Location = new System.Drawing.Point(284, 239);
            this.m_lblDeno1P.Name = "m_lblDeno1P";
            this.m_lblDeno1P.Size = new System.Drawing.Size(117, 18);
            this.m_lblDeno1P.TabIndex = 27;
            this.m_lblDeno1P.Text = "123,4567,890";
            this.m_lblDeno1P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblDeno2P
            // 
            this.m_lblDeno2P.Location = new System.Drawing.Point(402, 239);
            this.m_lblDeno2P.Name = "m_lblDeno2P";
            this.m_lblDeno2P.Size = new System.Drawing.Size(117, 18);
            this.m_lblDeno2P.TabIndex = 28;
            this.m_lblDeno2P.Text = "123,4567,890";
            this.m_lblDeno2P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblDeno3P
            // 
            this.m_lblDeno3P.Location = new System.Drawing.Point(517, 239);
            this.m_lblDeno3P.Name = "m_lblDeno3P";
            this.m_lblDeno3P.Size = new System.Drawing.Size(117, 18);
            this.m_lblDeno3P.TabIndex = 29;
            this.m_lblDeno3P.Text = "123,4567,890";
            this.m_lblDeno3P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblDeno4P
            // 
            this.m_lblDeno4P.Location = new System.Drawing.Point(634, 239);
            this.m_lblDeno4P.Name = "m_lblDeno4P";
            this.m_lblDeno4P.Size = new System.Drawing.Size(117, 18);
            this.m_lblDeno4P.TabIndex = 30;
            this.m_lblDeno4P.Text = "123,4567,890";
            this.m_lblDeno4P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblDeno5P
            // 
            this.m_lblDeno5P.Location = new System.Drawing.Point(747, 239);
            this.m_lblDeno5P.Name = "m_lblDeno5P";
            this.m_lblDeno5P.Size = new System.Drawing.Size(117, 18);
            this.m_lblDeno5P.TabIndex = 31;
            this.m_lblDeno5P.Text = "123,4567,890";
            this.m_lblDeno5P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNume5P
            // 
            this.m_lblNume5P.Location = new System.Drawing.Point(747, 277);
            this.m_lblNume5P.Name = "m_lblNume5P";
            this.m_lblNume5P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNume5P.TabIndex = 37;
            this.m_lblNume5P.Text = "123,4567,890";
            this.m_lblNume5P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNume4P
            // 
            this.m_lblNume4P.Location = new System.Drawing.Point(634, 277);
            this.m_lblNume4P.Name = "m_lblNume4P";
            this.m_lblNume4P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNume4P.TabIndex = 36;
            this.m_lblNume4P.Text = "123,4567,890";
            this.m_lblNume4P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNume3P
            // 
            this.m_lblNume3P.Location = new System.Drawing.Point(517, 277);
            this.m_lblNume3P.Name = "m_lblNume3P";
            this.m_lblNume3P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNume3P.TabIndex = 35;
            this.m_lblNume3P.Text = "123,4567,890";
            this.m_lblNume3P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNume2P
            // 
            this.m_lblNume2P.Location = new System.Drawing.Point(402, 277);
            this.m_lblNume2P.Name = "m_lblNume2P";
            this.m_lblNume2P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNume2P.TabIndex = 34;
            this.m_lblNume2P.Text = "123,4567,890";
            this.m_lblNume2P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNume1P
            // 
            this.m_lblNume1P.Location = new System.Drawing.Point(284, 277);
            this.m_lblNume1P.Name = "m_lblNume1P";
            this.m_lblNume1P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNume1P.TabIndex = 33;
            this.m_lblNume1P.Text = "123,4567,890";
            this.m_lblNume1P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblCurrNume
            // 
            this.m_lblCurrNume.Location = new System.Drawing.Point(171, 277);
            this.m_lblCurrNume.Name = "m_lblCurrNume";
            this.m_lblCurrNume.Size = new System.Drawing.Size(117, 18);
            this.m_lblCurrNume.TabIndex = 32;
            this.m_lblCurrNume.Text = "123,4567,890";
            this.m_lblCurrNume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNew5P
            // 
            this.m_lblNew5P.Location = new System.Drawing.Point(747, 326);
            this.m_lblNew5P.Name = "m_lblNew5P";
            this.m_lblNew5P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNew5P.TabIndex = 43;
            this.m_lblNew5P.Text = "123,4567,890";
            this.m_lblNew5P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNew4P
            // 
            this.m_lblNew4P.Location = new System.Drawing.Point(634, 326);
            this.m_lblNew4P.Name = "m_lblNew4P";
            this.m_lblNew4P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNew4P.TabIndex = 42;
            this.m_lblNew4P.Text = "123,4567,890";
            this.m_lblNew4P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNew3P
            // 
            this.m_lblNew3P.Location = new System.Drawing.Point(517, 326);
            this.m_lblNew3P.Name = "m_lblNew3P";
            this.m_lblNew3P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNew3P.TabIndex = 41;
            this.m_lblNew3P.Text = "123,4567,890";
            this.m_lblNew3P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNew2P
            // 
            this.m_lblNew2P.Location = new System.Drawing.Point(402, 326);
            this.m_lblNew2P.Name = "m_lblNew2P";
            this.m_lblNew2P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNew2P.TabIndex = 40;
            this.m_lblNew2P.Text = "123,4567,890";
            this.m_lblNew2P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblNew1P
            // 
            this.m_lblNew1P.Location = new System.Drawing.Point(284, 326);
            this.m_lblNew1P.Name = "m_lblNew1P";
            this.m_lblNew1P.Size = new System.Drawing.Size(117, 18);
            this.m_lblNew1P.TabIndex = 39;
            this.m_lblNew1P.Text = "123,4567,890";
            this.m_lblNew1P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_Undo
            // 
            this.btn_Undo.Location = new System.Drawing.Point(438, 390);
            this.btn_Undo.Name = "btn_Undo";
            this.btn_Undo.Size = new System.Drawing.Size(100, 23);
            this.btn_Undo.TabIndex = 44;
            this.btn_Undo.Text = "デフォルトに戻る";
            this.btn_Undo.UseVisualStyleBackColor = true;
            this.btn_Undo.Click += new System.EventHandler(this.btn_Undo_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(629, 390);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 45;
            this.btn_Ok.Text = "確  定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(742, 390);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 46;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(604, 21);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(61, 18);
            this.lblUnit.TabIndex = 47;
            this.lblUnit.Text = "label10";
            // 
            // FrmRateInput
            // 
            this.ClientSize = new System.Drawing.Size(888, 444);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_Undo);
            this.Controls.Add(this.m_lblNew5P);
            this.Controls.Add(this.m_lblNew4P);
            this.Controls.Add(this.m_lblNew3P);
            this.Controls.Add(this.m_lblNew2P);
            this.Controls.Add(this.m_lblNew1P);
            this.Controls.Add(this.m_lblNume5P);
            this.Controls.Add(this.m_lblNume4P);
            this.Controls.Add(this.m_lblNume3P);
            this.Controls.Add(this.m_lblNume2P);
            this.Controls.Add(this.m_lblNume1P);
            this.Controls.Add(this.m_lblCurrNume);
            this.Controls.Add(this.m_lblDeno5P);
            this.Controls.Add(this.m_lblDeno4P);
            this.Controls.Add(this.m_lblDeno3P);
            this.Controls.Add(this.m_lblDeno2P);
            this.Controls.Add(this.m_lblDeno1P);
            this.Controls.Add(this.m_lblCurrDeno);
            this.Controls.Add(this.m_txt5P);
            this.Controls.Add(this.m_txt4P);
            this.Controls.Add(this.m_txt3P);
            this.Controls.Add(this.m_txt2P);
            this.Controls.Add(this.m_txt1P);
            this.Controls.Add(this.m_lbl5P);
            this.Controls.Add(this.m_lbl4P);
            this.Controls.Add(this.m_lbl3P);
            this.Controls.Add(this.m_lbl2P);
            this.Controls.Add(this.m_lbl1P);
            this.Controls.Add(this.m_lblCurrRate);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.m_lblNume);
            this.Controls.Add(this.m_lblDeno);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lblItemName);
            this.Controls.Add(this.m_lblHint);
            this.Name = "FrmRateInput";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region イベント
        /// <summary>
        /// Clears the flag before closing so the caller's IsOkClicked sees a cancel even if OK had
        /// been pressed on an earlier showing.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            m_bOkClicked = false;
            this.Close();
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            m_bOkClicked = true;
            this.Close();
        }

        /// <summary>
        /// Rewrites every box from m_orgParams, which is never modified after ShowFrmDlg, so all
        /// edits are discarded and the preview is recomputed.
        /// </summary>
        private void btn_Undo_Click(object sender, EventArgs e)
        {
            InitParams();
        }

        /// <summary>
        /// The preview is not updated while typing; recalculation happens in the Leave handlers
        /// below.
        /// </summary>
        private void m_txt1P_TextChanged(object sender, EventArgs e)
        {

        }

        private void m_txt2P_TextChanged(object sender, EventArgs e)
        {

        }

        private void m_txt3P_TextChanged(object sender, EventArgs e)
        {

        }

        private void m_txt4P_TextChanged(object sender, EventArgs e)
        {

        }

        private void m_txt5P_TextChanged(object sender, EventArgs e)
        {

        }





        /// <summary>
        /// Reformats the typed value before RefreshNewValue runs, because the preview parses the
        /// box text, so both the box and the preview show the normalised value.
        /// </summary>
        private void m_txt1P_Leave(object sender, EventArgs e)
        {
            m_txt1P.Text = ConvertUtils.FmtInput(m_txt1P.Text, m_unitStr);
            RefreshNewValue();
        }

        private void m_txt2P_Leave(object sender, EventArgs e)
        {
            m_txt2P.Text = ConvertUtils.FmtInput(m_txt2P.Text, m_unitStr);
            RefreshNewValue();
        }

        private void m_txt3P_Leave(object sender, EventArgs e)
        {

            m_txt3P.Text = ConvertUtils.FmtInput(m_txt3P.Text, m_unitStr);
            RefreshNewValue();
        }

        private void m_txt4P_Leave(object sender, EventArgs e)
        {
            m_txt4P.Text = ConvertUtils.FmtInput(m_txt4P.Text, m_unitStr);
            RefreshNewValue();
        }

        private void m_txt5P_Leave(object sender, EventArgs e)
        {
            m_txt5P.Text = ConvertUtils.FmtInput(m_txt5P.Text, m_unitStr);
            RefreshNewValue();
        }
        #endregion

    }
}
