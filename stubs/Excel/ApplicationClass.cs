// Excel.Application / Workbooks / Workbook / Sheets の代わり: ブックは EPPlus 4.5.3.3 の ExcelPackage で、
// 保存すれば本物の .xlsx になる。Visible = true で XlWindow (セルのグリッド表示) を開く。
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using OfficeOpenXml;
using OfficeOpenXml.FormulaParsing;

namespace Microsoft.Office.Interop.Excel
{
    public class ApplicationClass : Application
    {
        internal readonly List<WorkbookClass> Books = new List<WorkbookClass>();
        internal WorkbookClass Active;
        internal RangeClass Clip;          // Copy() で覚えたコピー元 (Insert / PasteSpecial が使う)
        internal XlWindow Window;
        private bool _visible;

        public ApplicationClass()
        {
            Workbooks = new WorkbooksClass(this);
            DisplayAlerts = ScreenUpdating = EnableEvents = true;
        }

        public Range ActiveCell { get { return Active == null ? null : Active.ActiveSht.ActiveCell; } }
        public Workbook ActiveWorkbook { get { return Active; } }
        public Workbooks Workbooks { get; private set; }
        public Sheets Worksheets { get { return Active.Worksheets; } }
        public bool DisplayAlerts { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool EnableEvents { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; XlWindow.Show(this, value); }
        }

        public void Quit()
        {
            Visible = false;
            Books.Clear();
            Active = null;
            Clip = null;
        }

        // マクロは動かせない (呼び出し箇所も無い)
        public object Run(object Macro, object Arg1, object Arg2, object Arg3, object Arg4, object Arg5, object Arg6, object Arg7, object Arg8, object Arg9, object Arg10, object Arg11, object Arg12, object Arg13, object Arg14, object Arg15, object Arg16, object Arg17, object Arg18, object Arg19, object Arg20, object Arg21, object Arg22, object Arg23, object Arg24, object Arg25, object Arg26, object Arg27, object Arg28, object Arg29, object Arg30)
        {
            throw new NotSupportedException("Excel macros cannot run in the stand-in");
        }

        // コードは '\' でパスをつなぐ。Excel はどちらも受け付けるので、ファイルを開く/保存するときに '/' に直す
        internal static string MapPath(string path) { return path.Replace('\\', '/'); }
    }

    public class WorkbooksClass : Workbooks
    {
        private readonly ApplicationClass _app;
        internal WorkbooksClass(ApplicationClass app) { _app = app; }

        public int Count { get { return _app.Books.Count; } }
        public IEnumerator GetEnumerator() { return _app.Books.GetEnumerator(); }

        // 新規ブック (シート 1 枚)
        public Workbook Add(object Template)
        {
            var pkg = new ExcelPackage();
            pkg.Workbook.Worksheets.Add("Sheet1");
            return new WorkbookClass(_app, pkg, "Book" + (_app.Books.Count + 1));
        }

        public Workbook Open(string Filename)
        {
            return new WorkbookClass(_app, new ExcelPackage(new FileInfo(ApplicationClass.MapPath(Filename))), Filename);
        }
    }

    public class WorkbookClass : Workbook
    {
        internal const string ControlSheet = "_MsFormsControls";   // コントロール宣言の隠しシート (XlControls.cs)
        internal readonly ApplicationClass App;
        internal readonly ExcelPackage Pkg;
        internal bool Dirty = true;        // 書き込み後、まだ全体を再計算していない
        internal WorksheetClass ActiveSht;
        private readonly Dictionary<ExcelWorksheet, WorksheetClass> _sheets = new Dictionary<ExcelWorksheet, WorksheetClass>();
        private string _fullName;

        internal WorkbookClass(ApplicationClass app, ExcelPackage pkg, string fullName)
        {
            App = app;
            Pkg = pkg;
            _fullName = fullName;
            app.Books.Add(this);
            app.Active = this;
            int tab = pkg.Workbook.View.ActiveTab;
            var list = SheetList();
            ActiveSht = list.FirstOrDefault(s => s.Ws.Index - 1 == tab && s.Ws.Hidden == eWorkSheetHidden.Visible)
                ?? list.FirstOrDefault(s => s.Ws.Hidden == eWorkSheetHidden.Visible) ?? list.FirstOrDefault();
        }

        public Application Application { get { return App; } }
        public dynamic ActiveSheet { get { return ActiveSht; } }
        public string FullName { get { return _fullName; } }
        public Sheets Sheets { get { return new SheetsClass(this); } }
        public Sheets Worksheets { get { return Sheets; } }

        // 呼び出し側から見えるシート (コントロール宣言シートは除く)
        internal List<WorksheetClass> SheetList()
        {
            return Pkg.Workbook.Worksheets.Where(w => w.Name != ControlSheet).Select(Wrap).ToList();
        }

        internal WorksheetClass Wrap(ExcelWorksheet ws)
        {
            WorksheetClass s;
            if (!_sheets.TryGetValue(ws, out s))
            {
                _sheets[ws] = s = new WorksheetClass(this, ws);
            }
            return s;
        }

        // 循環参照があっても (Excel と同じく) 止めない
        private static readonly ExcelCalculationOption CalcOption = new ExcelCalculationOption { AllowCirculareReferences = true };

        // 読む前の再計算: 1 セルならその依存関係だけ、複数セルならブック全体を計算する
        internal void Calc(RangeClass r)
        {
            if (!Dirty)
            {
                return;
            }
            if (r.R1 == r.R2 && r.C1 == r.C2)
            {
                var cell = r.Sh.Ws.Cells[r.R1, r.C1];
                if (cell.Formula.Length > 0)
                {
                    cell.Calculate(CalcOption);
                }
            }
            else
            {
                Pkg.Workbook.Calculate(CalcOption);
                Dirty = false;
            }
        }

        public void Save()
        {
            lock (this)
            {
                if (Dirty)
                {
                    Pkg.Workbook.Calculate(CalcOption);
                    Dirty = false;
                }
                Pkg.SaveAs(new FileInfo(ApplicationClass.MapPath(_fullName)));
            }
        }

        // 拡張子が無ければ .xlsx を付ける。FullName は以後この名前
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            string name = (string)Filename;
            if (Path.GetExtension(ApplicationClass.MapPath(name)).Length == 0)
            {
                name += ".xlsx";
            }
            _fullName = name;
            Save();
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Save();
            }
            App.Books.Remove(this);
            if (App.Active == this)
            {
                App.Active = App.Books.LastOrDefault();
            }
        }
    }

    public class SheetsClass : Sheets
    {
        private readonly WorkbookClass _book;
        internal SheetsClass(WorkbookClass book) { _book = book; }

        public int Count { get { return _book.SheetList().Count; } }
        public IEnumerator GetEnumerator() { return _book.SheetList().GetEnumerator(); }

        // 1 から始まる番号かシート名。無ければ Excel と同じく例外
        public dynamic this[object Index]
        {
            get
            {
                var list = _book.SheetList();
                var s = Index is string ? list.FirstOrDefault(w => string.Equals(w.Name, (string)Index, StringComparison.OrdinalIgnoreCase)) : list[Convert.ToInt32(Index) - 1];
                if (s == null)
                {
                    throw new ArgumentException("no sheet named " + Index);
                }
                return s;
            }
        }

        // 新しいシートをアクティブシートの前に足す (Excel の既定)
        public dynamic Add(object Before, object After, object Count, object Type)
        {
            var names = _book.Pkg.Workbook.Worksheets.Select(w => w.Name).ToList();
            int n = names.Count + 1;
            while (names.Contains("Sheet" + n))
            {
                n++;
            }
            var ws = _book.Pkg.Workbook.Worksheets.Add("Sheet" + n);
            if (_book.ActiveSht != null)
            {
                _book.Pkg.Workbook.Worksheets.MoveBefore(ws.Name, _book.ActiveSht.Name);
            }
            var s = _book.Wrap(ws);
            s.Activate();
            return s;
        }
    }
}
