// Excel.Worksheet とグラフ (ChartObject / Chart / SeriesCollection / Series) の代わり: EPPlus の ExcelWorksheet と
// ExcelChart の上に作る。シートのコントロールは XlControls.cs。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;

namespace Microsoft.Office.Interop.Excel
{
    public class WorksheetClass : Worksheet
    {
        internal readonly WorkbookClass Book;
        internal readonly ExcelWorksheet Ws;
        internal int ActR = 1, ActC = 1;   // アクティブセル

        internal WorksheetClass(WorkbookClass book, ExcelWorksheet ws)
        {
            Book = book;
            Ws = ws;
        }

        public Application Application { get { return Book.App; } }
        internal RangeClass ActiveCell { get { return new RangeClass(this, ActR, ActC, ActR, ActC); } }

        public void Activate()
        {
            Book.ActiveSht = this;
            Book.App.Active = Book;
            XlWindow.Sync(Book.App);
        }

        /// <summary>
        /// Removes the sheet at once, without the confirmation prompt Excel shows and without
        /// Excel's refusal to delete the last visible sheet.
        /// </summary>
        public void Delete()
        {
            lock (Book)
            {
                XlControls.Rename(Book, Name, null);
                Book.Pkg.Workbook.Worksheets.Delete(Ws);
                if (Book.ActiveSht == this)
                {
                    Book.ActiveSht = Book.SheetList().FirstOrDefault();
                }
            }
        }

        // EPPlus 4.5 には CodeName が無いので sheetPr/@codeName を読む
        public string CodeName
        {
            get
            {
                XmlNode n = Ws.WorksheetXml.DocumentElement.SelectSingleNode("*[local-name()='sheetPr']/@codeName");
                return n == null ? "" : n.Value;
            }
        }

        public string Name
        {
            get { return Ws.Name; }
            set
            {
                XlControls.Rename(Book, Ws.Name, value);
                Ws.Name = value;
            }
        }

        public XlSheetVisibility Visible
        {
            get
            {
                return Ws.Hidden == eWorkSheetHidden.Visible ? XlSheetVisibility.xlSheetVisible
                    : Ws.Hidden == eWorkSheetHidden.Hidden ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVeryHidden;
            }
            set
            {
                Ws.Hidden = value == XlSheetVisibility.xlSheetVisible ? eWorkSheetHidden.Visible
                    : value == XlSheetVisibility.xlSheetHidden ? eWorkSheetHidden.Hidden : eWorkSheetHidden.VeryHidden;
            }
        }

        public Range Cells { get { return new RangeClass(this, 1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns); } }
        public Range Rows { get { return new RangeClass(this, 1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns, RangeClass.KindRows); } }
        public Range Columns { get { return new RangeClass(this, 1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns, RangeClass.KindColumns); } }
        // Range[a, b] はシート全体の Range の添字 (RangeClass.Item) で解く
        public Range Range { get { return Cells; } }

        public Range get_Range(object Cell1, object Cell2)
        {
            return ((RangeClass)Cells).At(Cell1, Cell2);
        }

        // A1 から使われている最後のセルまで (空のシートは A1)
        public Range UsedRange
        {
            get
            {
                var d = Ws.Dimension;
                return d == null ? new RangeClass(this, 1, 1, 1, 1) : new RangeClass(this, d.Start.Row, d.Start.Column, d.End.Row, d.End.Column);
            }
        }

        public Shapes Shapes { get { return new ShapesClass(XlControls.On(this, false)); } }

        public dynamic OLEObjects(object Index)
        {
            var list = XlControls.On(this, false);
            return Index is int ? (object)list[(int)Index - 1] : Index is string ? list.First(o => o.Name == (string)Index) : list;
        }

        // フォームのチェックボックス: 引数なしなら一覧 (Count を持つ)、番号なら 1 個
        public dynamic CheckBoxes(object Index)
        {
            var list = XlControls.On(this, true).Select(o => new FormCheckBox(o)).ToList();
            return Index is int ? (object)list[(int)Index - 1] : list;
        }

        /// <summary>
        /// Only a name or a 1-based number is taken, and the number counts every drawing, pictures
        /// included, where Excel counts only charts; a call without an index gives no collection
        /// here, unlike Excel.
        /// </summary>
        public dynamic ChartObjects(object Index)
        {
            var chart = (Index is string ? Ws.Drawings[(string)Index] : Ws.Drawings[Convert.ToInt32(Index) - 1]) as ExcelChart;
            if (chart == null)
            {
                throw new ArgumentException("no chart " + Index);
            }
            return new ChartObjectClass(this, chart);
        }

        // クリップボードの画像を Destination の左上に貼る (Mono の X11 クリップボードは画像を返さないので、
        // そこでは SetDataObject で置かれた画像を Mono のクリップボード保持先 XplatUIX11.Clipboard から読む)
        public void Paste(object Destination, object Link)
        {
            // Only an image is placed here and Link is ignored, whereas Excel's Paste puts
            // whatever the clipboard holds, text and cells included.
            var img = System.Windows.Forms.Clipboard.GetImage();
            var x11 = typeof(System.Windows.Forms.Clipboard).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            var store = x11 == null ? null : x11.GetField("Clipboard", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            if (img == null && store != null)
            {
                img = (System.Drawing.Image)store.GetType().GetMethod("GetImage").Invoke(store, null);
            }
            var dest = (RangeClass)Destination;
            if (img != null)
            {
                // 画像は PNG ファイルとして渡す (Image のままだと EPPlus は元の形式のまま image/jpeg として入れる)
                var png = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
                img.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                Ws.Drawings.AddPicture("Picture " + (Ws.Drawings.Count + 1), new System.IO.FileInfo(png)).SetPosition(dest.R1 - 1, 0, dest.C1 - 1, 0);
                System.IO.File.Delete(png);
            }
        }
    }

    // ChartObject と Chart を兼ねる (ChartObjects("グラフ 1").Chart はこれ自身)
    public class ChartObjectClass : ChartObject, Chart
    {
        private readonly WorksheetClass _sh;
        private readonly ExcelChart _chart;

        internal ChartObjectClass(WorksheetClass sh, ExcelChart chart)
        {
            _sh = sh;
            _chart = chart;
        }

        public Chart Chart { get { return this; } }

        // 引数なしなら系列の一覧、番号なら 1 系列
        public dynamic SeriesCollection(object Index)
        {
            var all = new SeriesCollectionClass(_chart);
            return Index is int ? (object)all.Item(Index) : all;
        }

        // 範囲の各行 (縦長なら各列) を 1 系列にする。複数範囲 ("E65:H65,E66:H66") は範囲ごと
        public void SetSourceData(Range Source, [System.Runtime.InteropServices.Optional] object PlotBy)
        {
            // PlotBy is ignored, so the direction comes only from each area's shape; in Excel,
            // xlRows or xlColumns chooses it.
            var src = (RangeClass)Source;
            var lines = new List<string>();
            foreach (var a in src.Areas())
            {
                bool byRow = a.R2 - a.R1 <= a.C2 - a.C1;
                for (int i = 0; i <= (byRow ? a.R2 - a.R1 : a.C2 - a.C1); i++)
                {
                    lines.Add(byRow ? _sh.Ws.Cells[a.R1 + i, a.C1, a.R1 + i, a.C2].FullAddressAbsolute
                        : _sh.Ws.Cells[a.R1, a.C1 + i, a.R2, a.C1 + i].FullAddressAbsolute);
                }
            }
            var series = _chart.Series;
            for (int i = 0; i < lines.Count; i++)
            {
                if (i < series.Count)
                {
                    series[i].Series = lines[i];
                }
                else
                {
                    series.Add(lines[i], series.Count > 0 ? series[0].XSeries : lines[i]);
                }
            }
            while (series.Count > lines.Count)
            {
                series.Delete(series.Count - 1);
            }
        }
    }

    public class SeriesCollectionClass : SeriesCollection
    {
        private readonly ExcelChart _chart;
        internal SeriesCollectionClass(ExcelChart chart) { _chart = chart; }

        public int Count { get { return _chart.Series.Count; } }
        public Series Item(object Index) { return new SeriesClass(_chart.Series[Convert.ToInt32(Index) - 1]); }
    }

    public class SeriesClass : Series
    {
        private readonly ExcelChartSerie _serie;
        internal SeriesClass(ExcelChartSerie serie) { _serie = serie; }

        public string Name
        {
            get { return _serie.Header; }
            set { _serie.Header = value; }
        }

        // 項目軸の範囲 (Range を受ける)
        public dynamic XValues
        {
            // Reading gives the address text of the category range, where Excel returns an array
            // of the values; the setter takes only a Range, not the array Excel also accepts.
            get { return _serie.XSeries; }
            set
            {
                var r = (RangeClass)value;
                _serie.XSeries = r.Sh.Ws.Cells[r.R1, r.C1, r.R2, r.C2].FullAddressAbsolute;
            }
        }
    }
}
