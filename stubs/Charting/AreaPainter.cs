// System.Windows.Forms.DataVisualization.Charting の代わりの一部: Chart の 1 領域に軸・目盛・格子と
// 棒 (縦棒/範囲縦棒/範囲横棒)・折れ線・スプライン・スプライン面・点の系列を GDI+ で描く。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal class AreaPainter
    {
        /// <summary>
        /// Spline tension is fixed at 0.8 here, whereas the real Chart lets a LineTension custom
        /// property on the series change it.
        /// </summary>
        private const float Tension = 0.8f;

        private readonly Chart _chart;
        private readonly Graphics _g;
        private readonly Rectangle _bounds;
        private readonly ChartArea _area;
        private readonly List<Series> _series;
        // 範囲横棒のときは X 軸 (項目) が縦、Y 軸 (値) が横になる
        private readonly bool _horizontal;
        private double _xMin, _xMax, _yMin, _yMax, _spacing = 1;
        private RectangleF _plot;

        public AreaPainter(Chart chart, Graphics g, Rectangle bounds, ChartArea area, List<Series> series)
        {
            _chart = chart;
            _g = g;
            _bounds = bounds;
            _area = area;
            _series = series;
            _horizontal = series.Exists(s => s.ChartType == SeriesChartType.RangeBar);
        }

        private static bool IsBar(SeriesChartType t)
        {
            return t == SeriesChartType.Column || t == SeriesChartType.RangeColumn || t == SeriesChartType.RangeBar;
        }

        private static bool IsRange(SeriesChartType t)
        {
            return t == SeriesChartType.RangeColumn || t == SeriesChartType.RangeBar;
        }

        /// <summary>X がすべて 0 の系列は 1, 2, 3, ... の位置に並べる</summary>
        private static double X(Series s, int i)
        {
            foreach (DataPoint p in s.Points) if (p.XValue != 0) return s.Points[i].XValue;
            return i + 1;
        }

        internal static string PointLabel(DataPoint p)
        {
            if (!string.IsNullOrEmpty(p.Label)) return p.Label;
            if (!p.IsValueShownAsLabel) return "";
            return string.Join(", ", Array.ConvertAll(p.YValues, v => v.ToString("G6")));
        }

        public void Paint()
        {
            CalcRanges();
            Font font = _chart.Font;
            List<KeyValuePair<double, string>> xTicks = XTicks();
            List<KeyValuePair<double, string>> yTicks = Ticks(_area.AxisY, _yMin, _yMax, _area.AxisY.Interval > 0 ? _area.AxisY.Interval : Nice((_yMax - _yMin) / 5));

            // 縦に並ぶ軸の目盛文字の幅だけ左を空ける
            float leftLabels = 0;
            foreach (var t in _horizontal ? xTicks : yTicks) leftLabels = Math.Max(leftLabels, _g.MeasureString(t.Value, font).Width);
            float left = leftLabels + 12, top = 10 + font.Height / 2f, right = 20, bottom = font.Height + 14;
            _plot = new RectangleF(_bounds.Left + left, _bounds.Top + top, _bounds.Width - left - right, _bounds.Height - top - bottom);
            if (_plot.Width <= 1 || _plot.Height <= 1) return;

            DrawGrid(_area.AxisX, xTicks, true);
            DrawGrid(_area.AxisY, yTicks, false);

            _g.SetClip(_plot);
            foreach (Series s in _series)
            {
                // Every chart type other than the three bar types goes to DrawLines, so types such
                // as Pie or Area, which the real Chart draws in their own way, come out here as
                // lines.
                if (IsBar(s.ChartType)) DrawBars(s);
                else DrawLines(s);
            }
            _g.ResetClip();

            _g.DrawLine(Pens.Black, _plot.Left, _plot.Top, _plot.Left, _plot.Bottom);
            _g.DrawLine(Pens.Black, _plot.Left, _plot.Bottom, _plot.Right, _plot.Bottom);
            DrawAxisLabels(_area.AxisX, xTicks, true);
            DrawAxisLabels(_area.AxisY, yTicks, false);
        }

        // ---------------------------------------------------------------- 範囲と目盛

        private void CalcRanges()
        {
            List<double> xs = new List<double>();
            double yLo = double.MaxValue, yHi = double.MinValue;
            foreach (Series s in _series)
            {
                for (int i = 0; i < s.Points.Count; i++)
                {
                    xs.Add(X(s, i));
                    double[] ys = s.Points[i].YValues;
                    int n = IsRange(s.ChartType) ? Math.Min(2, ys.Length) : Math.Min(1, ys.Length);
                    for (int k = 0; k < n; k++)
                    {
                        if (double.IsNaN(ys[k]) || double.IsInfinity(ys[k])) continue;
                        yLo = Math.Min(yLo, ys[k]);
                        yHi = Math.Max(yHi, ys[k]);
                    }
                }
            }

            // X: 点の最小間隔の半分だけ両端を空ける
            xs.Sort();
            double minGap = double.MaxValue;
            for (int i = 1; i < xs.Count; i++) if (xs[i] > xs[i - 1]) minGap = Math.Min(minGap, xs[i] - xs[i - 1]);
            _spacing = minGap == double.MaxValue ? 1 : minGap;
            _xMin = xs.Count > 0 ? xs[0] - _spacing / 2 : 0;
            _xMax = xs.Count > 0 ? xs[xs.Count - 1] + _spacing / 2 : 1;
            if (!double.IsNaN(_area.AxisX.Minimum)) _xMin = _area.AxisX.Minimum;
            if (!double.IsNaN(_area.AxisX.Maximum)) _xMax = _area.AxisX.Maximum;
            if (_xMax <= _xMin) _xMax = _xMin + 1;

            // Y: 指定が無ければデータから。IsStartedFromZero なら 0 を含め、目盛間隔の倍数に丸める
            Axis ay = _area.AxisY;
            if (yLo > yHi) { yLo = 0; yHi = 1; }
            if (ay.IsStartedFromZero) { yLo = Math.Min(yLo, 0); yHi = Math.Max(yHi, 0); }
            _yMin = double.IsNaN(ay.Minimum) ? yLo : ay.Minimum;
            _yMax = double.IsNaN(ay.Maximum) ? yHi : ay.Maximum;
            if (_yMax <= _yMin)
            {
                if (double.IsNaN(ay.Maximum)) _yMax = _yMin + Math.Max(1, Math.Abs(_yMin) * 0.1);
                else _yMin = _yMax - Math.Max(1, Math.Abs(_yMax) * 0.1);
            }
            double iv = ay.Interval > 0 ? ay.Interval : Nice((_yMax - _yMin) / 5);
            if (double.IsNaN(ay.Minimum)) _yMin = Math.Floor(_yMin / iv) * iv;
            if (double.IsNaN(ay.Maximum)) _yMax = Math.Ceiling(_yMax / iv) * iv;
        }

        /// <summary>raw 以上で 1, 2, 5 × 10^n の間隔</summary>
        private static double Nice(double raw)
        {
            if (!(raw > 0) || double.IsInfinity(raw)) return 1;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / mag;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
        }

        private static int Decimals(double v)
        {
            for (int k = 0; k < 10; k++)
            {
                double s = Math.Abs(v) * Math.Pow(10, k);
                if (Math.Abs(s - Math.Round(s)) < 1e-6 * Math.Max(1, s)) return k;
            }
            return 10;
        }

        /// <summary>lo から hi まで、間隔 iv (+IntervalOffset) の倍数の位置の目盛</summary>
        private static List<KeyValuePair<double, string>> Ticks(Axis axis, double lo, double hi, double iv)
        {
            if (!(iv > 0) || (hi - lo) / iv > 1000) iv = Nice((hi - lo) / 5);
            double off = axis.IntervalOffset;
            string fmt = "N" + Math.Max(Decimals(iv), Decimals(off));
            List<KeyValuePair<double, string>> ticks = new List<KeyValuePair<double, string>>();
            for (double k = Math.Ceiling((lo - off) / iv - 1e-9); k * iv + off <= hi + iv * 1e-9; k++)
            {
                double v = k * iv + off;
                ticks.Add(new KeyValuePair<double, string>(v, (Math.Abs(v) < iv * 1e-9 ? 0 : v).ToString(fmt)));
            }
            return ticks;
        }

        /// <summary>AxisLabel のある点はその文字を、無ければ数値の目盛を X 軸に出す</summary>
        private List<KeyValuePair<double, string>> XTicks()
        {
            List<KeyValuePair<double, string>> ticks = new List<KeyValuePair<double, string>>();
            foreach (Series s in _series)
            {
                for (int i = 0; i < s.Points.Count; i++)
                {
                    if (!string.IsNullOrEmpty(s.Points[i].AxisLabel)) ticks.Add(new KeyValuePair<double, string>(X(s, i), s.Points[i].AxisLabel));
                }
            }
            if (ticks.Count > 0) return ticks;
            double iv = _area.AxisX.Interval > 0 ? _area.AxisX.Interval : Nice((_xMax - _xMin) / 8);
            return Ticks(_area.AxisX, _xMin, _xMax, iv);
        }

        // ---------------------------------------------------------------- 座標

        private PointF Map(double x, double y)
        {
            float fx = (float)Math.Max(-100, Math.Min(100, (x - _xMin) / (_xMax - _xMin)));
            float fy = (float)Math.Max(-100, Math.Min(100, (y - _yMin) / (_yMax - _yMin)));
            return _horizontal
                ? new PointF(_plot.Left + fy * _plot.Width, _plot.Bottom - fx * _plot.Height)
                : new PointF(_plot.Left + fx * _plot.Width, _plot.Bottom - fy * _plot.Height);
        }

        /// <summary>X 軸の値 v の、軸に沿った画面位置</summary>
        private float AxisPos(double v, bool isX)
        {
            PointF p = isX ? Map(v, _yMin) : Map(_xMin, v);
            return isX == _horizontal ? p.Y : p.X;
        }

        private double Baseline()
        {
            return Math.Max(_yMin, Math.Min(_yMax, 0));
        }

        // ---------------------------------------------------------------- 格子と目盛文字

        private void DrawGrid(Axis axis, List<KeyValuePair<double, string>> ticks, bool isX)
        {
            if (!axis.MajorGrid.Enabled) return;
            using (Pen pen = new Pen(axis.MajorGrid.LineColor))
            {
                // Only the Dash style is mapped. Every other ChartDashStyle, such as Dot or
                // DashDot, is drawn solid here, whereas the real Chart draws each dash style.
                pen.DashStyle = axis.MajorGrid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
                foreach (var t in ticks)
                {
                    float pos = AxisPos(t.Key, isX);
                    if (isX == _horizontal) _g.DrawLine(pen, _plot.Left, pos, _plot.Right, pos);
                    else _g.DrawLine(pen, pos, _plot.Top, pos, _plot.Bottom);
                }
            }
        }

        /// <summary>軸の外側に目盛線と文字を描く。前の文字と重なる文字は出さない</summary>
        private void DrawAxisLabels(Axis axis, List<KeyValuePair<double, string>> ticks, bool isX)
        {
            Font font = _chart.Font;
            bool vertical = isX == _horizontal;
            float last = float.NaN;
            List<KeyValuePair<float, string>> sorted = new List<KeyValuePair<float, string>>();
            foreach (var t in ticks) sorted.Add(new KeyValuePair<float, string>(AxisPos(t.Key, isX), t.Value));
            sorted.Sort((a, b) => a.Key.CompareTo(b.Key));
            using (Brush brush = new SolidBrush(_chart.ForeColor))
            {
                foreach (var t in sorted)
                {
                    if (vertical ? t.Key < _plot.Top - 1 || t.Key > _plot.Bottom + 1 : t.Key < _plot.Left - 1 || t.Key > _plot.Right + 1) continue;
                    SizeF size = _g.MeasureString(t.Value, font);
                    if (vertical)
                    {
                        if (axis.MajorTickMark.Enabled) _g.DrawLine(Pens.Black, _plot.Left - 5, t.Key, _plot.Left, t.Key);
                        // A label that would overlap the one before it is simply not drawn. The
                        // real Chart's label auto-fit can instead shrink, stagger or angle the
                        // labels.
                        if (!float.IsNaN(last) && t.Key - size.Height / 2 < last) continue;
                        _g.DrawString(t.Value, font, brush, _plot.Left - 7 - size.Width, t.Key - size.Height / 2);
                        last = t.Key + size.Height / 2;
                    }
                    else
                    {
                        if (axis.MajorTickMark.Enabled) _g.DrawLine(Pens.Black, t.Key, _plot.Bottom, t.Key, _plot.Bottom + 5);
                        // 端の文字はグラフの外にはみ出さないようにずらす
                        float x = Math.Max(_bounds.Left, Math.Min(_bounds.Right - size.Width, t.Key - size.Width / 2));
                        if (!float.IsNaN(last) && x < last + 4) continue;
                        _g.DrawString(t.Value, font, brush, x, _plot.Bottom + 7);
                        last = x + size.Width;
                    }
                }
            }
        }

        // ---------------------------------------------------------------- 系列

        private void DrawBars(Series s)
        {
            // 棒の太さ: PixelPointWidth があればその画素数、無ければ点の間隔の 8 割
            double halfWidth = 0.4 * _spacing;
            int pixelWidth;
            if (int.TryParse(s.GetCustomProperty("PixelPointWidth"), out pixelWidth) && pixelWidth > 0)
            {
                float axisLength = _horizontal ? _plot.Height : _plot.Width;
                halfWidth = pixelWidth / 2.0 * (_xMax - _xMin) / axisLength;
            }
            // Only "Cylinder" is recognised. The real Chart also offers Emboss, LightToDark and
            // Wedge drawing styles, which this stub draws as flat bars.
            bool cylinder = s.GetCustomProperty("DrawingStyle") == "Cylinder";

            for (int i = 0; i < s.Points.Count; i++)
            {
                double[] ys = s.Points[i].YValues;
                double x = X(s, i);
                double y0 = IsRange(s.ChartType) ? ys[0] : Baseline();
                double y1 = IsRange(s.ChartType) ? (ys.Length > 1 ? ys[1] : Baseline()) : ys[0];
                PointF a = Map(x - halfWidth, y0), b = Map(x + halfWidth, y1);
                RectangleF rect = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
                if (rect.Width < 1) rect.Width = 1;
                if (rect.Height < 1) rect.Height = 1;

                Color c = _chart.SeriesColor(s, i);
                using (Brush brush = cylinder ? CylinderBrush(rect, c) : new SolidBrush(c))
                {
                    _g.FillRectangle(brush, rect);
                }
                DrawPointLabel(s.Points[i], new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2));

                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(rect);
                _chart.AddHitArea(path, s, i);
            }
        }

        /// <summary>円柱風: 棒の太さ方向に 暗い→明るい→暗い のグラデーション</summary>
        private Brush CylinderBrush(RectangleF rect, Color c)
        {
            LinearGradientBrush brush = new LinearGradientBrush(rect, c, c, _horizontal ? 90f : 0f);
            Color dark = ControlPaint.Dark(c, 0.2f);
            ColorBlend blend = new ColorBlend();
            blend.Colors = new[] { dark, ControlPaint.Light(c, 0.8f), c, dark };
            blend.Positions = new[] { 0f, 0.3f, 0.6f, 1f };
            brush.InterpolationColors = blend;
            return brush;
        }

        /// <summary>折れ線・スプライン・スプライン面・点。区間の色はその区間の終わりの点の色</summary>
        private void DrawLines(Series s)
        {
            int n = s.Points.Count;
            PointF[] pts = new PointF[n];
            // Only the first Y value of each point is used.
            for (int i = 0; i < n; i++) pts[i] = Map(X(s, i), s.Points[i].YValues[0]);

            for (int i = 1; i < n; i++)
            {
                Color c = _chart.SeriesColor(s, i);
                if (s.ChartType == SeriesChartType.SplineArea)
                {
                    using (GraphicsPath area = new GraphicsPath())
                    using (Brush brush = new SolidBrush(c))
                    {
                        area.AddCurve(pts, i - 1, 1, Tension);
                        area.AddLine(pts[i], Map(X(s, i), Baseline()));
                        area.AddLine(Map(X(s, i), Baseline()), Map(X(s, i - 1), Baseline()));
                        area.CloseFigure();
                        _g.FillPath(brush, area);
                    }
                }
                else if (s.ChartType != SeriesChartType.Point)
                {
                    using (Pen pen = new Pen(c, 2))
                    {
                        if (s.ChartType == SeriesChartType.Spline) _g.DrawCurve(pen, pts, i - 1, 1, Tension);
                        else _g.DrawLine(pen, pts[i - 1], pts[i]);
                    }
                }
            }

            for (int i = 0; i < n; i++)
            {
                if (s.ChartType == SeriesChartType.Point)
                {
                    using (Brush brush = new SolidBrush(_chart.SeriesColor(s, i)))
                    {
                        // Point markers are always 8-pixel filled circles. The series' marker
                        // style and marker size settings, which the real Chart uses, are not read.
                        _g.FillEllipse(brush, pts[i].X - 4, pts[i].Y - 4, 8, 8);
                    }
                }
                DrawPointLabel(s.Points[i], new PointF(pts[i].X, pts[i].Y - _chart.Font.Height));
                GraphicsPath path = new GraphicsPath();
                path.AddEllipse(pts[i].X - 6, pts[i].Y - 6, 12, 12);
                _chart.AddHitArea(path, s, i);
            }
        }

        private void DrawPointLabel(DataPoint p, PointF center)
        {
            string label = PointLabel(p);
            if (label.Length == 0) return;
            SizeF size = _g.MeasureString(label, _chart.Font);
            _g.DrawString(label, _chart.Font, Brushes.Black, center.X - size.Width / 2, center.Y - size.Height / 2);
        }
    }
}
