/*
 * Cost dialog whose fixed-cost input is an amount. It passes false for amount mode and takes
 * current costs and fixed amounts as numbers; only the variable rates are scaled to percent.
 */
using System;

namespace MelbeNor.estAction.frm
{
    /// <summary>
    ///  費用の変動比率・固定費額入力フォーム
    /// </summary>
    public class FrmCostValueInput : FrmCostInput
    {
        public FrmCostValueInput(string sUnitName)
            : base(sUnitName, "固定費額", false)
        {
        }

        /// <summary>
        /// 変動比率（0:直近調整後、1～5:各期）
        /// </summary>
        public void SetCostRateList(double[] rates)
        {
            SetOrgRates(rates);
        }

        /// <summary>
        /// 固定費額（0:直近調整後、1～5:各期）
        /// </summary>
        public void SetFixValueList(double[] values)
        {
            // Copies exactly six values without scaling; a shorter array makes Array.Copy throw
            // ArgumentException.
            Array.Copy(values, m_orgFixes, m_orgFixes.Length);
            ShowOrgFixes();
        }

        /// <summary>
        /// 現在の変動費
        /// </summary>
        public void SetVarList(double[] values)
        {
            SetRow(ROW_VAR, values, "");
        }

        /// <summary>
        /// 現在の固定費
        /// </summary>
        public void SetFixList(double[] values)
        {
            SetRow(ROW_FIX, values, "");
        }
    }
}
