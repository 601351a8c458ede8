/*
 * Base dialog for editing per-period variable cost rates and fixed costs against sales. The
 * constructor builds nine grid rows and leaves only the rate and fixed-input cells of the period
 * columns editable. Subclasses load the originals through SetOrgRates, SetRow and ShowOrgFixes.
 * Each edit reformats its cell and recomputes the new variable, fixed and total rows, and Undo
 * restores the originals. After the dialog closes, callers read IsOkClicked and the Get*Params
 * arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction.frm
{
    /// <summary>
    ///  費用の変動比率・固定費入力フォームの共通部分（FrmCostRateInput、FrmCostValueInput）
    ///  列は直近調整後と1期～5期、黄色の欄（変動比率と固定費の1期～5期）に入力する
    /// </summary>
    public partial class FrmCostInput : Form
    {
        #region メンバ変数

        // 行位置
        protected const int ROW_SAL = 0;
        /// <summary>
        /// Row indexes follow the order of rowNames in the constructor, so changing one means
        /// reordering that array too.
        /// </summary>
        protected const int ROW_VAR_RATE = 1;
        protected const int ROW_FIX_INPUT = 2;
        protected const int ROW_VAR = 3;
        protected const int ROW_FIX = 4;
        private const int ROW_TOTAL = 5;
        private const int ROW_NEW_VAR = 6;
        private const int ROW_NEW_FIX = 7;
        private const int ROW_NEW_TOTAL = 8;

        // OKボタンがクリックされたかのフラグ
        private bool m_bOkClicked;

        // 固定費の入力欄が売上高比率（%）か金額か
        private bool m_isFixRate;

        // デフォルトに戻すための入力欄の初期値（比率は%）
        private double[] m_orgRates = new double[6];
        /// <summary>
        /// Index 0 is the latest adjusted value and 1 to 5 are the periods; SetRow writes index i
        /// into grid column i+1. The fixed values are percentages only in rate mode.
        /// </summary>
        protected double[] m_orgFixes = new double[6];

        #endregion

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        protected FrmCostInput(string sUnitName, string fixInputName, bool isFixRate)
        {
            InitializeComponent();

            m_isFixRate = isFixRate;
            lblUnit.Text = sUnitName;
            string[] rowNames = {
                "売上高", "変動比率", fixInputName, "変動費", "固定費", "合計", "新しい変動費", "新しい固定費", "新しい合計" };
            for (int r = 0; r < rowNames.Length; r++)
            {
                m_dgvInput.Rows.Add(rowNames[r]);
                for (int c = 0; c < m_dgvInput.Columns.Count; c++)
                {
                    // 入力欄は変動比率と固定費の1期～5期
                    bool isInput = (r == ROW_VAR_RATE || r == ROW_FIX_INPUT) && c >= 2;
                    // Column 0 holds the row name and column 1 the latest adjusted value, so c >=
                    // 2 limits editing to the five period columns.
                    m_dgvInput[c, r].ReadOnly = !isInput;
                    if (isInput)
                    {
                        m_dgvInput[c, r].Style.BackColor = Color.Gold;
                    }
                }
            }
        }

        #region 外部からの呼び出し

        public void SetHint(string hint)
        {
            m_lblHint.Text = hint;
        }

        public void SetItemName(string itemName)
        {
            m_lblItemName.Text = itemName;
        }

        public void SetSalList(string[] sales)
        {
            SetRow(ROW_SAL, sales);
        }

        /// <summary>
        /// 現在の合計（変動費＋固定費）を計算する
        /// </summary>
        public void CalTotal()
        {
            // Covers columns 1 to 6, including the latest adjusted column, from the current-cost
            // rows filled by the subclass.
            for (int c = 1; c <= 6; c++)
            {
                m_dgvInput[c, ROW_TOTAL].Value = (GetCellValue(c, ROW_VAR) + GetCellValue(c, ROW_FIX)).ToString("N0");
            }
        }

        /// <summary>
        /// 入力値から新しい値（変動比率ｘ売上高、固定費、合計）を再計算する
        /// </summary>
        public void RefreshNewValue()
        {
            for (int c = 2; c <= 6; c++)
            {
                // Rates are shown in percent, so dividing by 100 gives a fraction. For example,
                // rate 30 on sales 1,000 gives 300, and in rate mode a fixed input of 5 gives 50,
                // making the new total 350.
                double varVal = GetCellValue(c, ROW_VAR_RATE) / 100 * GetCellValue(c, ROW_SAL);
                double fix = m_isFixRate ? GetCellValue(c, ROW_FIX_INPUT) / 100 * GetCellValue(c, ROW_SAL) : GetCellValue(c, ROW_FIX_INPUT);
                // N0 adds group separators and drops decimals, so 299.6 is shown as 300.
                m_dgvInput[c, ROW_NEW_VAR].Value = varVal.ToString("N0");
                m_dgvInput[c, ROW_NEW_FIX].Value = fix.ToString("N0");
                m_dgvInput[c, ROW_NEW_TOTAL].Value = (varVal + fix).ToString("N0");
            }
        }

        public bool IsOkClicked()
        {
            return m_bOkClicked;
        }

        /// <summary>
        /// 入力された変動比率（1期～5期）
        /// </summary>
        public string[] GetVarParams()
        {
            string[] resParams = new string[5];
            for (int i = 0; i < 5; i++)
            {
                // Turns the percent display back into a fraction, so 30 becomes "0.3", formatted
                // by the current culture.
                resParams[i] = (GetCellValue(i + 2, ROW_VAR_RATE) / 100).ToString();
            }
            return resParams;
        }

        /// <summary>
        /// 入力された固定費（比率または金額、1期～5期）
        /// </summary>
        public string[] GetFixParams()
        {
            string[] resParams = new string[5];
            for (int i = 0; i < 5; i++)
            {
                // In rate mode the fixed input is divided by 100 like the variable rate; in amount
                // mode it is returned as entered.
                resParams[i] = (m_isFixRate ? GetCellValue(i + 2, ROW_FIX_INPUT) / 100 : GetCellValue(i + 2, ROW_FIX_INPUT)).ToString();
            }
            return resParams;
        }

        #endregion

        /// <summary>
        /// 変動比率（0:直近調整後、1～5:各期）
        /// </summary>
        protected void SetOrgRates(double[] rates)
        {
            for (int i = 0; i < m_orgRates.Length; i++)
            {
                // Fractions are scaled to percent for display, so 0.25 becomes 25; rates must hold
                // at least six values.
                m_orgRates[i] = rates[i] * 100;
            }
            SetRow(ROW_VAR_RATE, m_orgRates, "%");
        }

        /// <summary>
        /// 固定費の入力欄の初期値を表示する
        /// </summary>
        protected void ShowOrgFixes()
        {
            SetRow(ROW_FIX_INPUT, m_orgFixes, m_isFixRate ? "%" : "");
        }

        /// <summary>
        /// 行に値を表示する（0:直近調整後の列から）
        /// </summary>
        protected void SetRow(int row, double[] values, string unitStr)
        {
            // Values fill columns 1 onward, so an array of at most six covers the latest adjusted
            // column and the five periods.
            for (int i = 0; i < values.Length; i++)
            {
                m_dgvInput[i + 1, row].Value = ConvertUtils.FmtInput(values[i].ToString(), unitStr);
            }
        }

        /// <summary>
        /// 行に文字列の値を表示する（0:直近調整後の列から）
        /// </summary>
        protected void SetRow(int row, string[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                m_dgvInput[i + 1, row].Value = ConvertUtils.FmtInput(values[i], "");
            }
        }

        /// <summary>
        /// セルの数値（数値でない場合は0）
        /// </summary>
        private double GetCellValue(int col, int row)
        {
            // Convert.ToString turns a null cell value into an empty string before parsing.
            return ConvertUtils.GetValFromTxt(Convert.ToString(m_dgvInput[col, row].Value));
        }

        #region イベント

        /// <summary>
        /// Closing by the title bar also leaves m_bOkClicked at its default of false, so callers
        /// see it as a cancel.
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

        private void btn_Undo_Click(object sender, EventArgs e)
        {
            // Restores both input rows from the saved originals and then recomputes; the
            // current-value and total rows are left as they are.
            SetRow(ROW_VAR_RATE, m_orgRates, "%");
            ShowOrgFixes();
            RefreshNewValue();
        }

        private void m_dgvInput_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // In rate mode both editable rows are percentages, so every edited cell gets %; in
            // amount mode only the variable-rate row does.
            string unitStr = (e.RowIndex == ROW_VAR_RATE || m_isFixRate) ? "%" : "";
            m_dgvInput[e.ColumnIndex, e.RowIndex].Value = ConvertUtils.FmtInput(Convert.ToString(m_dgvInput[e.ColumnIndex, e.RowIndex].Value), unitStr);
            RefreshNewValue();
        }

        #endregion
    }
}
