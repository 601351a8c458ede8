/*
 * Cost dialog whose fixed-cost input is a sales ratio. It passes true for rate mode, takes current
 * costs as ready-formatted strings, and scales both rate arrays from fractions to percent before
 * display.
 */
using System;

namespace MelbeNor.estAction.frm
{
    /// <summary>
    ///  費用の売上高比率（変動比率・固定費比率）入力フォーム
    /// </summary>
    public class FrmCostRateInput : FrmCostInput
    {
        public FrmCostRateInput(string sUnitName)
            : base(sUnitName, "固定費比率", true)
        {
        }

        /// <summary>
        /// 現在の変動費
        /// </summary>
        public void SetVarList(string[] values)
        {
            SetRow(ROW_VAR, values);
        }

        /// <summary>
        /// 現在の固定費
        /// </summary>
        public void SetFixList(string[] values)
        {
            SetRow(ROW_FIX, values);
        }

        /// <summary>
        /// 変動比率（0:直近調整後、1～5:各期）
        /// </summary>
        public void SetVarRateList(double[] rates)
        {
            SetOrgRates(rates);
        }

        /// <summary>
        /// 固定費比率（0:直近調整後、1～5:各期）
        /// </summary>
        public void SetFixRateList(double[] rates)
        {
            for (int i = 0; i < m_orgFixes.Length; i++)
            {
                // A fraction of 0.05 is stored and shown as 5, and GetFixParams later divides it
                // back to 0.05.
                m_orgFixes[i] = rates[i] * 100;
            }
            ShowOrgFixes();
        }
    }
}
