// Excel.Range (と Borders / Border / Interior / Font) の代わり: EPPlus のシート上の矩形。値の読み書きは Excel と
// 同じ型 (数は double、空は null) で、読む前に再計算する。数の文字列は数に、"=" で始まる文字列は数式になる。
// dynamic から呼ばれるメンバーは呼び出し側の綴りのまま公開する (Value と value など)。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Microsoft.Office.Interop.Excel
{
    public class RangeClass : Range, RangeAddress
    {
        internal const int KindCells = 0, KindRows = 1, KindColumns = 2;
        internal readonly WorksheetClass Sh;
        internal readonly int R1, C1, R2, C2, Kind;   // Kind: Rows / Columns は Count と添字の数え方
        internal string Multi;                        // 複数範囲のアドレス ("E65:H65,E66:H66")

        internal RangeClass(WorksheetClass sh, int r1, int c1, int r2, int c2, int kind = KindCells)
        {
            Sh = sh;
            R1 = r1;
            C1 = c1;
            R2 = r2;
            C2 = c2;
            Kind = kind;
        }

        internal ExcelWorksheet Ws { get { return Sh.Ws; } }
        internal WorkbookClass Book { get { return Sh.Book; } }
        internal ExcelRange Er { get { return Ws.Cells[R1, C1, R2, C2]; } }
        internal bool IsRows { get { return C1 == 1 && C2 == ExcelPackage.MaxColumns; } }
        internal bool IsColumns { get { return R1 == 1 && R2 == ExcelPackage.MaxRows; } }

        // 添字: 数 2 つは範囲内の相対位置のセル、数 1 つは i 番目の行/列/セル、Range 2 つはその間、文字列はアドレス
        public dynamic this[object Cell1, [Optional] object Cell2]
        {
            get { return At(Cell1, Cell2); }
            set { At(Cell1, Cell2).Value = value; }
        }

        internal RangeClass At(object a, object b)
        {
            if (b is Missing)
            {
                b = null;
            }
            var ra = a as RangeClass;
            if (ra != null || a is string)
            {
                ra = ra ?? Parse((string)a);
                var rb = b is string ? Parse((string)b) : (b as RangeClass ?? ra);
                if (ra == rb)
                {
                    return ra;
                }
                return new RangeClass(Sh, Math.Min(ra.R1, rb.R1), Math.Min(ra.C1, rb.C1), Math.Max(ra.R2, rb.R2), Math.Max(ra.C2, rb.C2));
            }
            int i = Convert.ToInt32(a);
            if (b != null)
            {
                return Cell(R1 + i - 1, C1 + Convert.ToInt32(b) - 1);
            }
            if (Kind == KindRows)
            {
                return new RangeClass(Sh, R1 + i - 1, C1, R1 + i - 1, C2, KindRows);
            }
            if (Kind == KindColumns)
            {
                return new RangeClass(Sh, R1, C1 + i - 1, R2, C1 + i - 1, KindColumns);
            }
            int w = C2 - C1 + 1;
            return Cell(R1 + (i - 1) / w, C1 + (i - 1) % w);
        }

        private RangeClass Cell(int r, int c) { return new RangeClass(Sh, r, c, r, c); }

        private RangeClass Parse(string address)
        {
            var a = new ExcelAddressBase(address.Split(',')[0]);
            var r = new RangeClass(Sh, a.Start.Row, a.Start.Column, a.End.Row, a.End.Column);
            r.Multi = address.Contains(",") ? address : null;
            return r;
        }

        internal IEnumerable<RangeClass> Areas()
        {
            return Multi == null ? new[] { this } : Multi.Split(',').Select(Parse);
        }

        public Range _Default { get { return this; } }
        public Range Cells { get { return new RangeClass(Sh, R1, C1, R2, C2); } }
        public Range Rows { get { return new RangeClass(Sh, R1, C1, R2, C2, KindRows); } }
        public Range Columns { get { return new RangeClass(Sh, R1, C1, R2, C2, KindColumns); } }
        public Range EntireRow { get { return new RangeClass(Sh, R1, 1, R2, ExcelPackage.MaxColumns, KindRows); } }
        public Range EntireColumn { get { return new RangeClass(Sh, 1, C1, ExcelPackage.MaxRows, C2, KindColumns); } }
        public int Row { get { return R1; } }
        public int Column { get { return C1; } }
        public int Count { get { return Kind == KindRows ? R2 - R1 + 1 : Kind == KindColumns ? C2 - C1 + 1 : (R2 - R1 + 1) * (C2 - C1 + 1); } }

        // "$A$1" / "$A$1:$B$2" (dynamic からは Address()、型付きでは Address[...] と get_Address(...))
        public string Address()
        {
            return R1 == R2 && C1 == C2 ? ExcelCellBase.GetAddress(R1, C1, true) : ExcelCellBase.GetAddress(R1, C1, R2, C2, true);
        }

        RangeAddress Range.Address { get { return this; } }
        /// <summary>
        /// The arguments are ignored here and in get_Address below, so the address is always
        /// absolute A1, unlike Excel, which honours RowAbsolute, ColumnAbsolute, ReferenceStyle,
        /// External and RelativeTo.
        /// </summary>
        string RangeAddress.this[object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo] { get { return Address(); } }

        public string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo)
        {
            return Address();
        }

        public IEnumerator GetEnumerator()
        {
            lock (Book)
            {
                Book.Calc(this);
            }
            for (int r = R1; r <= R2; r++)
            {
                for (int c = C1; c <= C2; c++)
                {
                    yield return Cell(r, c);
                }
            }
        }

        #region 値
        public dynamic Value
        {
            get { return Get(false); }
            set { Set(value); }
        }

        public dynamic value
        {
            get { return Get(false); }
            set { Set(value); }
        }

        public dynamic Value2
        {
            get { return Get(true); }
            set { Set(value); }
        }

        /// <summary>
        /// RangeValueDataType is ignored, unlike Excel, where xlRangeValueXMLSpreadsheet and
        /// xlRangeValueMSPersistXML give XML instead of values.
        /// </summary>
        public dynamic get_Value(object RangeValueDataType) { return Get(false); }

        // 数式なら "=..."、定数ならその文字、空なら ""
        public dynamic Formula
        {
            get { return Each(FormulaText); }
            set { Set(value); }
        }

        public dynamic NumberFormat
        {
            // Only the top-left cell is read, whereas Excel gives null when the cells' formats
            // differ.
            get { return Ws.Cells[R1, C1].Style.Numberformat.Format; }
            set { Er.Style.Numberformat.Format = value; }
        }

        public dynamic NumberFormatLocal
        {
            get { return NumberFormat; }
            set { NumberFormat = value; }
        }

        // 画面表示用の文字 (表示形式どおり)
        internal string Text
        {
            get
            {
                lock (Book)
                {
                    Book.Calc(this);
                    return Ws.Cells[R1, C1].Text;
                }
            }
        }

        private object Get(bool v2)
        {
            lock (Book)
            {
                Book.Calc(this);
                return Each((r, c) => Out(Ws.GetValue(r, c), v2));
            }
        }

        // 1 セルなら値そのもの、複数なら 1 始まりの object[,]
        private object Each(Func<int, int, object> f)
        {
            if (R1 == R2 && C1 == C2)
            {
                return f(R1, C1);
            }
            var a = (object[,])Array.CreateInstance(typeof(object), new[] { R2 - R1 + 1, C2 - C1 + 1 }, new[] { 1, 1 });
            for (int r = R1; r <= R2; r++)
            {
                for (int c = C1; c <= C2; c++)
                {
                    a[r - R1 + 1, c - C1 + 1] = f(r, c);
                }
            }
            return a;
        }

        private string FormulaText(int r, int c)
        {
            string f = Ws.Cells[r, c].Formula;
            if (f.Length > 0)
            {
                return "=" + f;
            }
            object v = Out(Ws.GetValue(r, c), true);
            return v is bool ? ((bool)v ? "TRUE" : "FALSE") : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        // Excel が返す型にそろえる: 数は double、エラーは CVErr の整数
        private static object Out(object v, bool v2)
        {
            if (v is ExcelErrorValue)
            {
                var codes = new Dictionary<eErrorType, int> { { eErrorType.Null, 2000 }, { eErrorType.Div0, 2007 }, { eErrorType.Value, 2015 }, { eErrorType.Ref, 2023 }, { eErrorType.Name, 2029 }, { eErrorType.Num, 2036 }, { eErrorType.NA, 2042 } };
                return unchecked((int)0x800A0000) + codes[((ExcelErrorValue)v).Type];
            }
            if (v is DateTime && v2)
            {
                return ((DateTime)v).ToOADate();
            }
            return IsNumber(v) ? Convert.ToDouble(v) : v;
        }

        private static bool IsNumber(object v)
        {
            var code = v == null ? TypeCode.Empty : Type.GetTypeCode(v.GetType());
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        // 配列 (0 始まりでも 1 始まりでも) は左上から、単一の値は全セルへ。Excel と同じく、値を書くとコピーモードは終わる
        private void Set(object v)
        {
            lock (Book)
            {
                Book.Dirty = true;
                Book.App.Clip = null;
                var arr = v as Array;
                if (arr != null && arr.Rank == 2)
                {
                    int lr = arr.GetLowerBound(0), lc = arr.GetLowerBound(1);
                    for (int r = 0; r < arr.GetLength(0) && r <= R2 - R1; r++)
                    {
                        for (int c = 0; c < arr.GetLength(1) && c <= C2 - C1; c++)
                        {
                            Put(R1 + r, C1 + c, arr.GetValue(lr + r, lc + c));
                        }
                    }
                }
                else
                {
                    for (int r = R1; r <= R2; r++)
                    {
                        for (int c = C1; c <= C2; c++)
                        {
                            Put(r, c, v);
                        }
                    }
                }
            }
            XlWindow.Sync(Book.App);
        }

        // 書式が文字列 (@) でなければ、数の文字列 ("1,234" や "30%" も) は数、"=" で始まる文字列は数式、"" は空にする
        private void Put(int r, int c, object v)
        {
            var cell = Ws.Cells[r, c];
            var s = v as string;
            double d;
            if (s != null && cell.Style.Numberformat.Format != "@")
            {
                if (s.Length > 1 && s[0] == '=')
                {
                    cell.Formula = s.Substring(1);
                    return;
                }
                v = s.Length == 0 ? null
                    : double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d) ? (object)d
                    : s.EndsWith("%") && double.TryParse(s.TrimEnd('%'), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d) ? (object)(d / 100) : s;
            }
            cell.Value = v is DBNull ? null : IsNumber(v) ? Convert.ToDouble(v) : v;
        }
        #endregion

        #region 書式
        public Borders Borders { get { return new BordersClass(this, null); } }
        public Interior Interior { get { return new InteriorClass(this); } }
        public dynamic Font { get { return new FontClass(this); } }

        // 行全体なら行の、それ以外は列の非表示
        public dynamic Hidden
        {
            get { return Kind == KindRows || IsRows && !IsColumns ? Ws.Row(R1).Hidden : Ws.Column(C1).Hidden; }
            set
            {
                for (int i = 0; Kind == KindRows || IsRows && !IsColumns ? i <= R2 - R1 : i <= C2 - C1; i++)
                {
                    if (Kind == KindRows || IsRows && !IsColumns)
                    {
                        Ws.Row(R1 + i).Hidden = value;
                    }
                    else
                    {
                        Ws.Column(C1 + i).Hidden = value;
                    }
                }
            }
        }

        // アクティブセルにする (画面があれば選ぶ)
        public dynamic Activate()
        {
            Sh.ActR = R1;
            Sh.ActC = C1;
            Sh.Activate();
            return true;
        }

        public dynamic Merge()
        {
            Er.Merge = true;
            return true;
        }

        public dynamic AutoFit()
        {
            var d = Ws.Dimension;
            if (d != null)
            {
                Ws.Cells[1, C1, d.End.Row, Math.Min(C2, d.End.Column)].AutoFitColumns();
            }
            return true;
        }

        internal static Color ToColor(object v)
        {
            return v is Color ? (Color)v : ColorTranslator.FromOle(Convert.ToInt32(v));
        }
        #endregion

        #region 編集 (XlEdit.cs)
        public dynamic Clear()
        {
            lock (Book)
            {
                var d = Ws.Dimension;
                if (d != null && R1 <= d.End.Row && C1 <= d.End.Column)
                {
                    Ws.Cells[R1, C1, Math.Min(R2, d.End.Row), Math.Min(C2, d.End.Column)].Clear();
                }
                Book.Dirty = true;
            }
            return true;
        }

        // 先が無ければクリップボード (Application.Clip) に覚える
        public dynamic Copy([Optional] object Destination)
        {
            if (Destination == null || Destination is Missing)
            {
                Book.App.Clip = this;
            }
            else
            {
                XlEdit.Paste(this, (RangeClass)Destination);
            }
            return true;
        }

        /// <summary>
        /// Paste, Operation, SkipBlanks and Transpose are ignored, unlike Excel, which honours
        /// them.
        /// </summary>
        public dynamic PasteSpecial(XlPasteType Paste, XlPasteSpecialOperation Operation, object SkipBlanks, object Transpose)
        {
            XlEdit.Paste(Book.App.Clip, this);
            return true;
        }

        /// <summary>
        /// CopyOrigin is ignored, unlike Excel, which takes the format from the side it names.
        /// </summary>
        public dynamic Insert([Optional] object Shift, [Optional] object CopyOrigin)
        {
            XlEdit.Insert(this, Shift);
            return true;
        }

        public dynamic Delete([Optional] object Shift)
        {
            XlEdit.Delete(this, Shift);
            return true;
        }

        // ChangingCell を変えて、このセルの値を Goal にする (割線法、最大 100 回)
        public bool GoalSeek(object Goal, Range ChangingCell)
        {
            var x = (RangeClass)ChangingCell;
            double goal = Convert.ToDouble(Goal);
            Func<double, double> f = v =>
            {
                x.Value2 = v;
                return Convert.ToDouble(Value2) - goal;
            };
            double x0 = Convert.ToDouble(x.Value2 ?? 0.0);
            double x1 = x0 == 0 ? 0.01 : x0 * 1.01;
            double f0 = f(x0), f1 = f(x1);
            for (int i = 0; i < 100 && Math.Abs(f1) > 1e-9 * Math.Max(1.0, Math.Abs(goal)) && f1 != f0; i++)
            {
                double x2 = x1 - f1 * (x1 - x0) / (f1 - f0);
                x0 = x1;
                f0 = f1;
                x1 = x2;
                f1 = f(x1);
            }
            return Math.Abs(f1) <= 0.001;
        }
        #endregion
    }

    public class InteriorClass : Interior
    {
        private readonly RangeClass _r;
        internal InteriorClass(RangeClass r) { _r = r; }

        // OLE 色 (BGR)。塗りが無ければ白
        public dynamic Color
        {
            get
            {
                // Only the top-left cell is read, whereas Excel gives null when the cells' fill
                // colours differ.
                var fill = _r.Ws.Cells[_r.R1, _r.C1].Style.Fill;
                string rgb = fill.BackgroundColor.Rgb;
                if (fill.PatternType == ExcelFillStyle.None || string.IsNullOrEmpty(rgb))
                {
                    return 0xFFFFFF;
                }
                int argb = int.Parse(rgb, NumberStyles.HexNumber);
                return (argb >> 16 & 0xFF) | (argb & 0xFF00) | (argb & 0xFF) << 16;
            }
            set
            {
                var fill = _r.Er.Style.Fill;
                fill.PatternType = ExcelFillStyle.Solid;
                fill.BackgroundColor.SetColor(RangeClass.ToColor(value));
            }
        }
    }

    public class FontClass
    {
        private readonly RangeClass _r;
        internal FontClass(RangeClass r) { _r = r; }

        public bool Bold
        {
            // Only the top-left cell is read, whereas Excel gives null when the range mixes bold
            // and non-bold cells.
            get { return _r.Ws.Cells[_r.R1, _r.C1].Style.Font.Bold; }
            set { _r.Er.Style.Font.Bold = value; }
        }
    }

    // 罫線: 添字なしは範囲の全セルの四辺、添字ありは範囲の外周の一辺
    public class BordersClass : Borders, Border
    {
        private readonly RangeClass _r;
        private readonly XlBordersIndex? _edge;
        private object _lineStyle = XlLineStyle.xlContinuous, _weight = XlBorderWeight.xlThin;

        internal BordersClass(RangeClass r, XlBordersIndex? edge)
        {
            _r = r;
            _edge = edge;
        }

        public Border this[XlBordersIndex Index] { get { return new BordersClass(_r, Index); } }

        private IEnumerable<ExcelBorderItem> Items()
        {
            var ws = _r.Ws;
            switch (_edge)
            {
                case XlBordersIndex.xlEdgeTop: return new[] { ws.Cells[_r.R1, _r.C1, _r.R1, _r.C2].Style.Border.Top };
                case XlBordersIndex.xlEdgeBottom: return new[] { ws.Cells[_r.R2, _r.C1, _r.R2, _r.C2].Style.Border.Bottom };
                case XlBordersIndex.xlEdgeLeft: return new[] { ws.Cells[_r.R1, _r.C1, _r.R2, _r.C1].Style.Border.Left };
                case XlBordersIndex.xlEdgeRight: return new[] { ws.Cells[_r.R1, _r.C2, _r.R2, _r.C2].Style.Border.Right };
            }
            var b = _r.Er.Style.Border;
            return new[] { b.Top, b.Bottom, b.Left, b.Right };
        }

        public dynamic Color
        {
            // This always gives 0 in this stub, whereas Excel reports the colour set on the
            // borders.
            get { return 0; }
            set
            {
                foreach (var i in Items())
                {
                    // 線の無い辺に色を付けると (Excel と同じく) 細い実線になる
                    i.Style = i.Style == ExcelBorderStyle.None ? ExcelBorderStyle.Thin : i.Style;
                    i.Color.SetColor(RangeClass.ToColor(value));
                }
            }
        }

        public dynamic LineStyle
        {
            get { return _lineStyle; }
            set
            {
                _lineStyle = value;
                int ls = Convert.ToInt32(value);
                foreach (var i in Items())
                {
                    i.Style = ls == -4142 ? ExcelBorderStyle.None : ls == -4115 ? ExcelBorderStyle.Dashed : ls == -4118 ? ExcelBorderStyle.Dotted
                        : ls == -4119 ? ExcelBorderStyle.Double : ls == 4 ? ExcelBorderStyle.DashDot : ls == 5 ? ExcelBorderStyle.DashDotDot
                        : i.Style == ExcelBorderStyle.Medium || i.Style == ExcelBorderStyle.Thick || i.Style == ExcelBorderStyle.Hair ? i.Style : ExcelBorderStyle.Thin;
                }
            }
        }

        public dynamic Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                int w = Convert.ToInt32(value);
                foreach (var i in Items())
                {
                    i.Style = w == 1 ? ExcelBorderStyle.Hair : w == -4138 ? ExcelBorderStyle.Medium : w == 4 ? ExcelBorderStyle.Thick : ExcelBorderStyle.Thin;
                }
            }
        }
    }
}
