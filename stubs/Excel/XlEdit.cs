// Excel のコピー・貼り付け・挿入・削除の代わり: 相対参照をずらして貼り付け、部分範囲の挿入/削除ではセルを
// 動かして、ブックの全シートの数式の参照を付け替える (消えたセルへの参照は #REF!)。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Only references that name both a column and a row are matched and adjusted, so whole-column
    /// or whole-row references such as A:A or 1:1, and defined names, keep their old addresses
    /// after a paste, insert or delete, whereas Excel adjusts them too.
    /// </summary>
    internal static class XlEdit
    {
        // [シート名!]$A$1[:$B$2] (文字列リテラルの外だけ)
        private static readonly Regex RefRx = new Regex(
            @"(?<![\w.$!\]])((?:'(?:[^']|'')+'|[^\W\d][\w.]*)!)?(\$?)([A-Za-z]{1,3})(\$?)(\d+)(?::(\$?)([A-Za-z]{1,3})(\$?)(\d+))?(?![\w(!])");

        private class Item
        {
            internal int R, C, Style;
            internal object V;
            internal string F;
        }

        // 数式中の参照を f (シート名 or null, [行1,列1,行2,列2], [$行1,$列1,$行2,$列2], 範囲か) で書き換える。null は #REF!
        internal static string Rewrite(string formula, Func<string, int[], bool[], bool, int[]> f)
        {
            var parts = formula.Split('"');
            for (int i = 0; i < parts.Length; i += 2)
            {
                parts[i] = RefRx.Replace(parts[i], m =>
                {
                    var g = m.Groups;
                    string sh = g[1].Success ? g[1].Value.TrimEnd('!') : null;
                    if (sh != null && sh.StartsWith("'"))
                    {
                        sh = sh.Substring(1, sh.Length - 2).Replace("''", "'");
                    }
                    bool range = g[7].Success;
                    int[] p = { int.Parse(g[5].Value), Col(g[3].Value), int.Parse(range ? g[9].Value : g[5].Value), Col(range ? g[7].Value : g[3].Value) };
                    bool[] abs = { g[4].Length > 0, g[2].Length > 0, range ? g[8].Length > 0 : g[4].Length > 0, range ? g[6].Length > 0 : g[2].Length > 0 };
                    int[] n = f(sh, p, abs, range);
                    if (n == null || n.Any(x => x < 1) || n[0] > ExcelPackage.MaxRows || n[2] > ExcelPackage.MaxRows
                        || n[1] > ExcelPackage.MaxColumns || n[3] > ExcelPackage.MaxColumns)
                    {
                        return g[1].Value + "#REF!";
                    }
                    string s = g[1].Value + Addr(n[0], n[1], abs[0], abs[1]);
                    return range ? s + ":" + Addr(n[2], n[3], abs[2], abs[3]) : s;
                });
            }
            return string.Join("\"", parts);
        }

        private static int Col(string letters)
        {
            return letters.ToUpperInvariant().Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1);
        }

        private static string Addr(int r, int c, bool absR, bool absC)
        {
            return (absC ? "$" : "") + ExcelCellBase.GetAddress(1, c).TrimEnd('1') + (absR ? "$" : "") + r;
        }

        // 相対参照だけを (dr, dc) ずらす (コピー先の数式)
        private static string Shifted(string f, int dr, int dc)
        {
            return Rewrite(f, (sh, p, a, range) => new[] { a[0] ? p[0] : p[0] + dr, a[1] ? p[1] : p[1] + dc, a[2] ? p[2] : p[2] + dr, a[3] ? p[3] : p[3] + dc });
        }

        private static List<Item> Take(ExcelWorksheet ws, int r1, int c1, int r2, int c2)
        {
            var list = new List<Item>();
            var d = ws.Dimension;
            if (d != null && r1 <= d.End.Row && c1 <= d.End.Column)
            {
                foreach (var cell in ws.Cells[r1, c1, Math.Min(r2, d.End.Row), Math.Min(c2, d.End.Column)])
                {
                    // Only the value, the formula and the style ID of each cell are carried, so
                    // comments, hyperlinks, data validation and conditional formats do not travel
                    // with pasted or shifted cells as they do in Excel.
                    list.Add(new Item { R = cell.Start.Row - r1, C = cell.Start.Column - c1, V = cell.Value, F = cell.Formula, Style = cell.StyleID });
                }
            }
            return list;
        }

        // 貼り付け (値・数式・書式)。先が元の整数倍の大きさなら敷き詰める
        internal static void Paste(RangeClass src, RangeClass dst)
        {
            lock (dst.Book)
            {
                var items = Take(src.Ws, src.R1, src.C1, src.R2, src.C2);
                int h = src.R2 - src.R1 + 1, w = src.C2 - src.C1 + 1;
                int th = dst.R2 - dst.R1 + 1, tw = dst.C2 - dst.C1 + 1;
                var ws = dst.Ws;
                for (int i = 0; i < (th % h == 0 ? th / h : 1); i++)
                {
                    for (int j = 0; j < (tw % w == 0 ? tw / w : 1); j++)
                    {
                        int r0 = dst.R1 + i * h, c0 = dst.C1 + j * w;
                        new RangeClass(dst.Sh, r0, c0, Math.Min(r0 + h - 1, ExcelPackage.MaxRows), Math.Min(c0 + w - 1, ExcelPackage.MaxColumns)).Clear();
                        foreach (var it in items)
                        {
                            var cell = ws.Cells[r0 + it.R, c0 + it.C];
                            // Between different workbooks the style is not copied and only values
                            // and formulas arrive, while Excel pastes the formats as well.
                            if (src.Book == dst.Book)
                            {
                                cell.StyleID = it.Style;
                            }
                            if (it.F.Length > 0)
                            {
                                cell.Formula = Shifted(it.F, r0 - src.R1, c0 - src.C1);
                            }
                            else
                            {
                                cell.Value = it.V;
                            }
                        }
                    }
                }
                dst.Book.Dirty = true;
            }
        }

        // 挿入。クリップボードにコピー元があれば「コピーしたセルの挿入」(その大きさで挿入して貼り付け)
        internal static void Insert(RangeClass t, object shift)
        {
            var clip = t.Book.App.Clip;
            t.Book.App.Clip = null;
            int h = t.R2 - t.R1 + 1, w = t.C2 - t.C1 + 1;
            if (clip != null)
            {
                h = t.IsColumns ? h : clip.R2 - clip.R1 + 1;
                w = t.IsRows ? w : clip.C2 - clip.C1 + 1;
            }
            bool down = shift == null || shift is Missing ? !t.IsColumns && (t.IsRows || w >= h) : Convert.ToInt32(shift) == (int)XlInsertShiftDirection.xlShiftDown;
            lock (t.Book)
            {
                var ws = t.Ws;
                Func<int[], bool, int[]> map;
                if (down)
                {
                    map = Mapper(true, t.R1, t.R1 + h - 1, t.C1, t.C1 + w - 1, true);
                    if (t.IsRows)
                    {
                        ws.InsertRow(t.R1, h, Math.Max(t.R1 - 1, 1));   // 書式は上の行から。参照は EPPlus が全シート直す
                    }
                    else
                    {
                        Shift(t.Sh, true, t.R1, t.R1 + h - 1, t.C1, t.C1 + w - 1, true, map);
                    }
                }
                else
                {
                    map = Mapper(false, t.C1, t.C1 + w - 1, t.R1, t.R1 + h - 1, true);
                    if (t.IsColumns)
                    {
                        ws.InsertColumn(t.C1, w, Math.Max(t.C1 - 1, 1));
                    }
                    else
                    {
                        Shift(t.Sh, false, t.C1, t.C1 + w - 1, t.R1, t.R1 + h - 1, true, map);
                    }
                }
                t.Book.Dirty = true;
                if (clip != null)
                {
                    // コピー元が動いた先から貼り付ける
                    var q = clip.Sh == t.Sh ? map(new[] { clip.R1, clip.C1, clip.R2, clip.C2 }, true) : null;
                    var src = q == null ? clip : new RangeClass(clip.Sh, q[0], q[1], q[2], q[3]);
                    Paste(src, new RangeClass(t.Sh, t.R1, t.C1, t.R1 + h - 1, t.C1 + w - 1));
                }
            }
        }

        // 削除。行全体・列全体は EPPlus (同じシートの参照を直す) と、ほかのシートの参照の付け替え
        internal static void Delete(RangeClass t, object shift)
        {
            int h = t.R2 - t.R1 + 1, w = t.C2 - t.C1 + 1;
            bool up = shift == null || shift is Missing ? !t.IsColumns && (t.IsRows || w >= h) : Convert.ToInt32(shift) == (int)XlDeleteShiftDirection.xlShiftUp;
            lock (t.Book)
            {
                var map = up ? Mapper(true, t.R1, t.R2, t.C1, t.C2, false) : Mapper(false, t.C1, t.C2, t.R1, t.R2, false);
                if (up && t.IsRows)
                {
                    Repoint(t.Book, t.Ws, map, true);
                    t.Ws.DeleteRow(t.R1, h);
                }
                else if (!up && t.IsColumns)
                {
                    Repoint(t.Book, t.Ws, map, true);
                    t.Ws.DeleteColumn(t.C1, w);
                }
                else
                {
                    Shift(t.Sh, up, up ? t.R1 : t.C1, up ? t.R2 : t.C2, up ? t.C1 : t.R1, up ? t.C2 : t.R2, false, map);
                }
                t.Book.Dirty = true;
            }
        }

        // 参照 [行1,列1,行2,列2] の付け替え: 縦 (vertical) なら行 a1..a2 を、列 x1..x2 の帯の中で挿入/削除したあとの位置。
        // 帯からはみ出す参照はそのまま。消えた単独セルと、全部消えた範囲は null
        private static Func<int[], bool, int[]> Mapper(bool vertical, int a1, int a2, int x1, int x2, bool ins)
        {
            int n = a2 - a1 + 1;
            return (q, range) =>
            {
                int pa = vertical ? q[0] : q[1], pb = vertical ? q[2] : q[3];
                if ((vertical ? q[1] : q[0]) < x1 || (vertical ? q[3] : q[2]) > x2)
                {
                    return q;
                }
                if (ins)
                {
                    pa = pa >= a1 ? pa + n : pa;
                    pb = pb >= a1 ? pb + n : pb;
                }
                else
                {
                    if (!range && pa >= a1 && pa <= a2)
                    {
                        return null;
                    }
                    pa = pa > a2 ? pa - n : pa >= a1 ? a1 : pa;
                    pb = pb > a2 ? pb - n : pb >= a1 ? a1 - 1 : pb;
                    if (pa > pb)
                    {
                        return null;
                    }
                }
                return vertical ? new[] { pa, q[1], pb, q[3] } : new[] { q[0], pa, q[2], pb };
            };
        }

        // ブックの全シートの数式で、target シートを指す参照を map で付け替える (範囲は帯に収まるときだけ)
        private static void Repoint(WorkbookClass book, ExcelWorksheet target, Func<int[], bool, int[]> map, bool skipTarget)
        {
            foreach (var ws in book.Pkg.Workbook.Worksheets)
            {
                if (ws.Dimension == null || skipTarget && ws == target)
                {
                    continue;
                }
                var changes = new List<Tuple<int, int, string>>();
                foreach (var cell in ws.Cells[ws.Dimension.Address])
                {
                    string f = cell.Formula;
                    if (f.Length == 0)
                    {
                        continue;
                    }
                    string g = Rewrite(f, (sh, p, abs, range) =>
                        (sh == null ? ws == target : string.Equals(sh, target.Name, StringComparison.OrdinalIgnoreCase)) ? map(p, range) : p);
                    if (g != f)
                    {
                        changes.Add(Tuple.Create(cell.Start.Row, cell.Start.Column, g));
                    }
                }
                foreach (var ch in changes)
                {
                    ws.Cells[ch.Item1, ch.Item2].Formula = ch.Item3;
                }
            }
        }

        // 部分範囲の挿入/削除: 参照を付け替えてから、帯の中のセル (値・数式・書式・結合) を動かす
        private static void Shift(WorksheetClass sh, bool vertical, int a1, int a2, int x1, int x2, bool ins, Func<int[], bool, int[]> map)
        {
            Repoint(sh.Book, sh.Ws, map, false);
            var ws = sh.Ws;
            var d = ws.Dimension;
            if (d == null)
            {
                return;
            }
            int end = vertical ? d.End.Row : d.End.Column;
            if (end < a1)
            {
                return;
            }
            int n = a2 - a1 + 1;
            var region = vertical ? new ExcelAddressBase(a1, x1, end, x2) : new ExcelAddressBase(x1, a1, x2, end);
            var items = vertical ? Take(ws, a1, x1, end, x2) : Take(ws, x1, a1, x2, end);
            // Only merged areas lying wholly inside the moved region are unmerged and moved again;
            // an area that reaches past the band or the region stays where it was, where Excel
            // refuses an insert or delete that would split a merged area.
            var merges = ws.MergedCells.Where(m => m != null).Select(m => new ExcelAddressBase(m))
                .Where(m => m.Start.Row >= region.Start.Row && m.End.Row <= region.End.Row && m.Start.Column >= region.Start.Column && m.End.Column <= region.End.Column).ToList();
            foreach (var m in merges)
            {
                ws.Cells[m.Address].Merge = false;
            }
            ws.Cells[region.Address].Clear();
            int off = ins ? n : -n;
            foreach (var it in items)
            {
                int p = (vertical ? it.R : it.C) + a1;
                if (!ins && p <= a2)
                {
                    continue;   // 削除されたセル
                }
                var cell = vertical ? ws.Cells[a1 + it.R + off, x1 + it.C] : ws.Cells[x1 + it.R, a1 + it.C + off];
                cell.StyleID = it.Style;
                if (it.F.Length > 0)
                {
                    cell.Formula = it.F;
                }
                else
                {
                    cell.Value = it.V;
                }
            }
            foreach (var m in merges)
            {
                int p = vertical ? m.Start.Row : m.Start.Column;
                if (ins || p > a2)
                {
                    ws.Cells[vertical ? m.Start.Row + off : m.Start.Row, vertical ? m.Start.Column : m.Start.Column + off,
                        vertical ? m.End.Row + off : m.End.Row, vertical ? m.End.Column : m.End.Column + off].Merge = true;
                }
            }
        }
    }
}
