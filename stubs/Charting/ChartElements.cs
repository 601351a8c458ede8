// System.Windows.Forms.DataVisualization.Charting の代わり (Mono の同名アセンブリは中身が無いため):
// グラフの領域・軸・系列・データ点・列挙型。描画は Chart.cs が GDI+ で行う。
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Spline, Column, SplineArea, Pie, RangeBar, RangeColumn }

    public enum ChartElementType { Nothing, DataPoint }

    public enum ChartImageFormat { Bmp }

    public enum ChartDashStyle { Dash, Solid }

    public enum IntervalAutoMode { FixedCount }

    public enum DateTimeIntervalType { Number }

    /// <summary>要素が変わったらグラフを描き直させるコレクション</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Action Changed;

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(item); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(default(T)); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(default(T)); }

        protected virtual void OnChanged(T item)
        {
            if (Changed != null) Changed();
        }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        public ChartArea this[string name]
        {
            get
            {
                foreach (ChartArea a in this) if (a.Name == name) return a;
                throw new ArgumentException("ChartArea '" + name + "' not found.");
            }
        }
    }

    public class LegendCollection : ChartElementCollection<Legend>
    {
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        public Series this[string name]
        {
            get
            {
                foreach (Series s in this) if (s.Name == name) return s;
                throw new ArgumentException("Series '" + name + "' not found.");
            }
        }

        public Series Add(string name)
        {
            Series s = new Series();
            s.Name = name;
            Add(s);
            return s;
        }

        protected override void OnChanged(Series item)
        {
            // 系列の点が増えたときも同じ通知で描き直す
            if (item != null) item.Points.Changed = Changed;
            base.OnChanged(item);
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Axis
    {
        /// <summary>NaN のときはデータから決める</summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        /// <summary>0 のときは自動</summary>
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        /// <summary>値の軸の自動範囲に 0 を含める</summary>
        public bool IsStartedFromZero { get; set; } = true;
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class TickMark
    {
        public bool Enabled { get; set; } = true;
    }

    public class Legend
    {
        public string Name { get; set; } = "";
    }

    public class Series
    {
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public string LegendText { get; set; } = "";
        public bool IsVisibleInLegend { get; set; } = true;
        /// <summary>ラベルのツールチップ (保持のみ。点のラベルは Label / IsValueShownAsLabel で描く)</summary>
        public string LabelToolTip { get; set; } = "";
        /// <summary>"名前 = 値, ..." の形。PixelPointWidth と DrawingStyle = Cylinder を描画で使う</summary>
        public string CustomProperties { get; set; } = "";
        public DataPointCollection Points { get; } = new DataPointCollection();

        internal string GetCustomProperty(string name)
        {
            foreach (string pair in CustomProperties.Split(','))
            {
                string[] kv = pair.Split('=');
                if (kv.Length == 2 && kv[0].Trim() == name) return kv[1].Trim();
            }
            return null;
        }
    }

    public class DataPoint
    {
        public DataPoint()
        {
        }

        public DataPoint(double xValue, double[] yValues)
        {
            XValue = xValue;
            YValues = yValues;
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        /// <summary>Empty のときは系列の色</summary>
        public Color Color { get; set; } = Color.Empty;
        public bool IsValueShownAsLabel { get; set; }
        /// <summary>空でなければ点に表示する文字</summary>
        public string Label { get; set; } = "";
        /// <summary>空でなければ X 軸にこの文字を出す</summary>
        public string AxisLabel { get; set; } = "";

        public void SetValueXY(double xValue, params double[] yValue)
        {
            XValue = xValue;
            YValues = yValue;
        }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
    }

    public class ToolTipEventArgs : EventArgs
    {
        public ToolTipEventArgs(HitTestResult result)
        {
            HitTestResult = result;
        }

        public HitTestResult HitTestResult { get; private set; }
        public string Text { get; set; } = "";
    }
}
