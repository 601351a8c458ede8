/*
 * Rates how strongly each input item moves with one chosen output item, using the Pearson
 * correlation of their sample values as the sensitivity. Show works out every coefficient and
 * inserts each one into two parallel lists, kept in descending order of absolute value.
 * RefreshView draws those lists into the grid and a horizontal bar chart, either signed or as
 * absolute values. The report button hands the same data and a snapshot of the chart to
 * ReportForm, which writes them to Excel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.utils;

namespace MelbeNor.frm.mc
{
    /// <summary>
    /// 感度表示画面。
    /// 選択した計算結果（出力項目）と各評価パラメータの乱数値との相関係数を感度として表示する。
    /// </summary>
    public partial class SenstiveDispForm : Form
    {
        private string _outputName = "";
        // 感度の大きい（絶対値）順に並べた入力項目名と感度
        private List<string> _inpNames = new List<string>();
        /// <summary>
        /// Parallel to _inpNames: the same index holds the same input item.
        /// </summary>
        private List<double> _sensValues = new List<double>();

        public SenstiveDispForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 指定した計算結果の感度を計算して表示する。
        /// </summary>
        /// <param name="evalItems">評価項目</param>
        /// <param name="outputIndex">計算結果のインデックス</param>
        public void Show(EvalItems evalItems, int outputIndex)
        {
            OutputItem outItem = (OutputItem)evalItems.getOutputEvalItemAt(outputIndex);
            _outputName = outItem.Title;
            _lblEvalItemNm.Text = _outputName;

            List<InputItem> inputs = evalItems.GetEvalInputItems();
            for (int i = 0; i < inputs.Count; i++)
            {
                double sens = CalCorrelation(inputs[i].Value, outItem.Value);
                // 絶対値の大きい順に挿入
                int pos = 0;
                // Insertion sort on absolute value. Ties keep the earlier input first. For
                // example, with [0.8, -0.5] a new value of -0.6 stops at position 1, giving [0.8,
                // -0.6, -0.5].
                while (pos < _sensValues.Count && Math.Abs(_sensValues[pos]) >= Math.Abs(sens))
                {
                    pos++;
                }
                _inpNames.Insert(pos, inputs[i].Title);
                _sensValues.Insert(pos, sens);
            }

            RefreshView();
            base.Show();
        }

        /// <summary>
        /// 相関係数（ピアソン）を求める。データ数は少ない方に合わせる。
        /// 分散が0の場合は0を返す。
        /// </summary>
        private static double CalCorrelation(double[] inpValues, List<double> outValues)
        {
            // Only paired samples are used. With 100 input values and 98 output values, n is 98.
            int n = Math.Min(inpValues.Length, outValues.Count);
            if (n == 0)
            {
                return 0;
            }
            double avgX = 0;
            double avgY = 0;
            for (int i = 0; i < n; i++)
            {
                avgX += inpValues[i];
                avgY += outValues[i];
            }
            avgX /= n;
            avgY /= n;

            double sxy = 0;
            double sxx = 0;
            double syy = 0;
            for (int i = 0; i < n; i++)
            {
                double dx = inpValues[i] - avgX;
                double dy = outValues[i] - avgY;
                sxy += dx * dy;
                sxx += dx * dx;
                syy += dy * dy;
            }
            // A constant series has zero variance. Returning 0 avoids dividing by zero and getting
            // NaN.
            if (sxx == 0 || syy == 0)
            {
                return 0;
            }
            // Worked example: x=[1,2,3] and y=[2,4,6] give means 2 and 4, sxy=4, sxx=2 and syy=8.
            // That is 4/√16, so the result is 1.
            return sxy / Math.Sqrt(sxx * syy);
        }

        /// <summary>
        /// 一覧とグラフに感度を反映する。
        /// </summary>
        private void RefreshView()
        {
            bool dispAbs = _chkAbs.Checked;

            _dgvSens.Rows.Clear();
            for (int i = 0; i < _inpNames.Count; i++)
            {
                double val = dispAbs ? Math.Abs(_sensValues[i]) : _sensValues[i];
                _dgvSens.Rows.Add(_inpNames[i], val.ToString("0.00"));
            }

            _sensChart.Series.Clear();
            _sensChart.Series.Add("sens");
            // Each RangeBar point spans from 0 to the value, so negative sensitivities draw to the
            // left of zero.
            _sensChart.Series["sens"].ChartType = SeriesChartType.RangeBar;
            _sensChart.Series["sens"].IsVisibleInLegend = false;
            _sensChart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            _sensChart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
            _sensChart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gray;
            _sensChart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            // Correlations lie in [-1, 1], and absolute values lie in [0, 1].
            _sensChart.ChartAreas[0].AxisY.Minimum = dispAbs ? 0 : -1;
            _sensChart.ChartAreas[0].AxisY.Maximum = 1;

            // 横棒グラフは X=1 が下になるため、感度の小さい順に追加して大きいものを上にする
            int num = 0;
            for (int i = _inpNames.Count - 1; i >= 0; i--)
            {
                double val = dispAbs ? Math.Abs(_sensValues[i]) : _sensValues[i];
                // With sorted items [a, b, c], c is placed at X=1 and a at X=3, so the largest
                // sensitivity appears at the top.
                DataPoint point = new DataPoint(num + 1, new double[] { 0, val });
                point.IsValueShownAsLabel = false;
                point.Label = val.ToString("0.00");
                point.AxisLabel = _inpNames[i];
                _sensChart.Series["sens"].Points.Add(point);
                num++;
            }
        }

        private void _chkAbs_CheckedChanged(object sender, EventArgs e)
        {
            // Only the display changes; the sensitivities are not recalculated.
            RefreshView();
        }

        /// <summary>
        /// レポート出力ボタン押下
        /// </summary>
        private void _btnReport_Click(object sender, EventArgs e)
        {
            ExcelApp excelApp = new ExcelApp("", false);
            ReportForm reportFrm = new ReportForm(excelApp);

            MemoryStream ms = new MemoryStream();
            // The image captures the chart as currently drawn, including the absolute-value
            // setting.
            _sensChart.SaveImage(ms, ChartImageFormat.Bmp);
            ms.Position = 0;
            Image chartImage = Image.FromStream(ms);

            ArrayList sensList = new ArrayList();
            for (int i = 0; i < _inpNames.Count; i++)
            {
                // The report gets the signed, unrounded values, with the absolute-value flag
                // passed separately rather than already applied.
                sensList.Add(new CodeNameParam(_inpNames[i], _sensValues[i].ToString()));
            }
            reportFrm.ShowSensReport(_outputName, sensList, chartImage, _chkAbs.Checked);

            // Excel is made visible only when the report was saved. Otherwise the Excel instance
            // is shut down.
            if (reportFrm.IsSaved())
            {
                MsgUtil.ShowMessage("レポート出力は完了しました。表示されるExcelファイルを別名保存してください", "情報", null);
                excelApp.SetVisible(true);
            }
            else
            {
                excelApp.Quit();
            }
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
