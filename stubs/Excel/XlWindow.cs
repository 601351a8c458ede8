// Excel の画面の代わり: Application.Visible = true で開く素朴なウィンドウ。表示中のシートごとのタブに、セルを
// DataGridView で並べる。選んだセルが ActiveCell になり、打ち込んだ値はシートに書き込まれる。Excel と同じく
// プログラムのダイアログが開いていても操作できる。
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    internal class XlWindow : Form
    {
        private readonly ApplicationClass _app;
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 300 };

        private XlWindow(ApplicationClass app)
        {
            _app = app;
            Text = "Excel";
            Width = 1000;
            Height = 700;
            Controls.Add(_tabs);
            _tabs.SelectedIndexChanged += (s, e) =>
            {
                var sh = _tabs.SelectedTab == null ? null : (WorksheetClass)_tabs.SelectedTab.Tag;
                if (sh != null)
                {
                    sh.Book.ActiveSht = sh;
                    _app.Active = sh.Book;
                }
            };
            FormClosed += (s, e) =>
            {
                _timer.Dispose();
                if (_app.Window == this)
                {
                    _app.Window = null;
                }
            };
            Build();
            // モーダルダイアログの間はほかのウィンドウが無効にされる。
            // Excel の画面はダイアログ中も操作できるので、無効にされたら有効に戻す (子のウィンドウも無効にされるので全部)
            var xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            if (xplat != null)
            {
                var flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                _timer.Enabled = true;
                Action<Control> enable = null;
                enable = c =>
                {
                    if (c.IsHandleCreated && !(bool)xplat.GetMethod("IsEnabled", flags).Invoke(null, new object[] { c.Handle }))
                    {
                        xplat.GetMethod("EnableWindow", flags).Invoke(null, new object[] { c.Handle, true });
                    }
                    foreach (Control k in c.Controls)
                    {
                        enable(k);
                    }
                };
                _timer.Tick += (s, e) =>
                {
                    if (!Enabled)
                    {
                        Enabled = true;
                    }
                    enable(this);
                };
            }
        }

        internal static void Show(ApplicationClass app, bool visible)
        {
            var w = app.Window;
            if (visible && w == null)
            {
                app.Window = new XlWindow(app);
                app.Window.Show();
            }
            else if (!visible && w != null)
            {
                app.Window = null;
                w.Close();
            }
            else if (w != null)
            {
                Sync(app);
            }
        }

        // シートの変更・アクティブセルの移動を画面に映す (グリッドが値を書き込んでいる最中には作り直さず、今の処理の後で)
        internal static void Sync(ApplicationClass app)
        {
            var w = app.Window;
            if (w != null && w.IsHandleCreated)
            {
                w.BeginInvoke((Action)w.Build);
            }
        }

        // 表示中のシートごとにタブを作り (シートの顔ぶれが変わったときだけ作り直す)、アクティブセルを選ぶ
        private void Build()
        {
            var sheets = _app.Books.SelectMany(b => b.SheetList()).Where(s => s.Visible == XlSheetVisibility.xlSheetVisible).ToList();
            if (!sheets.SequenceEqual(_tabs.TabPages.Cast<TabPage>().Select(p => (WorksheetClass)p.Tag))
                || _tabs.TabPages.Cast<TabPage>().Any(p => p.Text != ((WorksheetClass)p.Tag).Name))
            {
                _tabs.TabPages.Clear();
                foreach (var sh in sheets)
                {
                    var page = new TabPage(sh.Name) { Tag = sh };
                    page.Controls.Add(Grid(sh));
                    _tabs.TabPages.Add(page);
                }
            }
            var act = _app.Active == null ? null : _app.Active.ActiveSht;
            foreach (TabPage p in _tabs.TabPages)
            {
                var g = (DataGridView)p.Controls[0];
                if (p.Tag == act)
                {
                    _tabs.SelectedTab = p;
                    if (act.ActR <= g.RowCount && act.ActC <= g.ColumnCount)
                    {
                        g.CurrentCell = g[act.ActC - 1, act.ActR - 1];
                    }
                }
                g.Invalidate();
            }
            Text = _app.Active == null ? "Excel" : _app.Active.FullName + " - Excel";
        }

        private static DataGridView Grid(WorksheetClass sh)
        {
            var used = (RangeClass)sh.UsedRange;
            // The grid has only the used range plus 20 rows and 5 columns, with at least 100 rows
            // and 26 columns, and takes a single cell at a time, so cells beyond it cannot be
            // reached and no range can be selected, unlike Excel's full sheet.
            var g = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                MultiSelect = false,
                RowHeadersWidth = 60,
                ColumnCount = Math.Max(used.C2 + 5, 26),
                RowCount = Math.Max(used.R2 + 20, 100),
            };
            for (int c = 0; c < g.ColumnCount; c++)
            {
                g.Columns[c].HeaderText = ExcelCellBase.GetAddress(1, c + 1).TrimEnd('1');
                g.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int r = 0; r < g.RowCount; r++)
            {
                g.Rows[r].HeaderCell.Value = (r + 1).ToString();
            }
            g.CellValueNeeded += (s, e) => e.Value = new RangeClass(sh, e.RowIndex + 1, e.ColumnIndex + 1, e.RowIndex + 1, e.ColumnIndex + 1).Text;
            // 打ち込んでいない編集 (今のセルをもう一度クリックしただけ) は何も書かない。その間にプログラムが書いた値を消さない
            g.CellValuePushed += (s, e) =>
            {
                var ed = g.EditingControl as IDataGridViewEditingControl;
                if (ed == null || ed.EditingControlValueChanged)
                {
                    new RangeClass(sh, e.RowIndex + 1, e.ColumnIndex + 1, e.RowIndex + 1, e.ColumnIndex + 1).Value = Convert.ToString(e.Value);
                }
            };
            // プログラムのダイアログが開いている間は、クリックしても入力のフォーカスが移らないので、自分で移す
            var focus = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI")
                .GetMethod("SetFocus", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            g.MouseDown += (s, e) => focus.Invoke(null, new object[] { g.Handle });
            g.EditingControlShowing += (s, e) => focus.Invoke(null, new object[] { e.Control.Handle });
            g.CurrentCellChanged += (s, e) =>
            {
                if (g.CurrentCell != null)
                {
                    sh.ActR = g.CurrentCell.RowIndex + 1;
                    sh.ActC = g.CurrentCell.ColumnIndex + 1;
                }
            };
            return g;
        }
    }
}
