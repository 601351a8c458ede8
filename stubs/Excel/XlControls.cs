// シート上のコントロール (ActiveX の MSForms CheckBox / ComboBox、フォームの CheckBox) の代わり: メモリ上の
// モデルで、宣言と状態はブック内の非表示シート "_MsFormsControls" の 1 行 (呼び出し側のシート一覧には出ない)。
//   1 行目: 見出し (読まない)。2 行目から 1 コントロール 1 行:
//   A シート名 / B 種類 (CheckBox, ComboBox = ActiveX, FormCheckBox = フォームのチェックボックス) / C 名前 (CheckBox5 など) /
//   D 左上のセル (F12 など) / E 値 (チェックボックスは TRUE/FALSE、コンボボックスは ListIndex、未選択は -1) /
//   F 表示文字 (Caption) / G 以降 コンボボックスの選択肢
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using OfficeOpenXml;
using Forms = Microsoft.Vbe.Interop.Forms;

namespace Microsoft.Office.Interop.Excel
{
    internal static class XlControls
    {
        // シートのコントロール (form = true でフォームのチェックボックス、false で ActiveX)
        internal static List<OleControl> On(WorksheetClass sh, bool form)
        {
            var list = new List<OleControl>();
            var c = sh.Book.Pkg.Workbook.Worksheets[WorkbookClass.ControlSheet];
            for (int r = 2; c != null && c.Dimension != null && r <= c.Dimension.End.Row; r++)
            {
                if (c.Cells[r, 1].Text == sh.Name && (c.Cells[r, 2].Text == "FormCheckBox") == form && c.Cells[r, 2].Text.Length > 0)
                {
                    list.Add(new OleControl(sh, c, r));
                }
            }
            return list;
        }

        // シート名の変更に付いて行く (newName = null はシート削除: その行を消す)
        internal static void Rename(WorkbookClass book, string oldName, string newName)
        {
            var c = book.Pkg.Workbook.Worksheets[WorkbookClass.ControlSheet];
            for (int r = c == null || c.Dimension == null ? 0 : c.Dimension.End.Row; r >= 2; r--)
            {
                if (c.Cells[r, 1].Text == oldName)
                {
                    if (newName == null)
                    {
                        c.DeleteRow(r);
                    }
                    else
                    {
                        c.Cells[r, 1].Value = newName;
                    }
                }
            }
        }
    }

    // Shape / OLEFormat / OLEObject を兼ねる (Shapes.Item(i).OLEFormat.Object はこれ自身)
    public class OleControl : OLEObject, Shape, OLEFormat
    {
        internal readonly WorksheetClass Sh;
        internal readonly ExcelWorksheet C;
        internal readonly int Row;

        internal OleControl(WorksheetClass sh, ExcelWorksheet c, int row)
        {
            Sh = sh;
            C = c;
            Row = row;
        }

        public string Name { get { return C.Cells[Row, 3].Text; } }
        public Range TopLeftCell { get { return ((RangeClass)Sh.Cells).At(C.Cells[Row, 4].Text, null); } }
        OLEFormat Shape.OLEFormat { get { return this; } }
        dynamic OLEFormat.Object { get { return this; } }

        // MSForms のコントロール本体
        public dynamic Object
        {
            get { return C.Cells[Row, 2].Text == "ComboBox" ? (object)new MsComboBox(this) : new MsCheckBox(this); }
        }

        internal object Value
        {
            get { return C.Cells[Row, 5].Value; }
            set { C.Cells[Row, 5].Value = value; }
        }

        internal bool Checked
        {
            get { return Value != null && Convert.ToBoolean(Value); }
        }
    }

    public class ShapesClass : Shapes
    {
        private readonly List<OleControl> _list;
        internal ShapesClass(List<OleControl> list) { _list = list; }

        public int Count { get { return _list.Count; } }
        public Shape Item(object Index) { return Index is string ? _list.First(o => o.Name == (string)Index) : _list[Convert.ToInt32(Index) - 1]; }
    }

    // フォームのチェックボックス: Value は Excel と同じく xlOn (1) / xlOff (-4146)
    public class FormCheckBox : CheckBox
    {
        private readonly OleControl _o;
        internal FormCheckBox(OleControl o) { _o = o; }

        public string Name { get { return _o.Name; } }
        public Range TopLeftCell { get { return _o.TopLeftCell; } }

        public dynamic Value
        {
            get { return _o.Checked ? 1.0 : -4146.0; }
            // Any value other than xlOn (1), xlMixed (2) included, is stored as unchecked, whereas
            // Excel keeps the mixed state.
            set { _o.Value = Convert.ToDouble(value) == 1.0; }
        }
    }

    public class MsCheckBox : Forms.CheckBox
    {
        private readonly OleControl _o;
        internal MsCheckBox(OleControl o) { _o = o; }

        public dynamic Value
        {
            get { return _o.Checked; }
            set { _o.Value = Convert.ToBoolean(value); }
        }

        public string Caption
        {
            get { return _o.C.Cells[_o.Row, 6].Text; }
            set { _o.C.Cells[_o.Row, 6].Value = value; }
        }
    }

    public class MsComboBox : Forms.ComboBox
    {
        private readonly OleControl _o;
        internal MsComboBox(OleControl o) { _o = o; }

        public int ListIndex
        {
            get { return _o.Value == null ? -1 : Convert.ToInt32(_o.Value); }
            // Any number is stored with no check against ListCount, whereas MSForms raises an
            // error for an index outside -1 to ListCount - 1.
            set { _o.Value = (double)value; }
        }

        public int ListCount
        {
            get
            {
                int n = 0;
                while (_o.C.Cells[_o.Row, 7 + n].Text.Length > 0)
                {
                    n++;
                }
                return n;
            }
        }

        public dynamic get_List(object pvargIndex, [Optional] object pvargColumn)
        {
            // The column argument is ignored, and an index past the list gives an empty string;
            // MSForms reads the given column of a multi-column list and raises an error out of
            // range.
            return _o.C.Cells[_o.Row, 7 + Convert.ToInt32(pvargIndex)].Text;
        }

        object Forms.IMdcCombo.get_ListIndex() { return ListIndex; }
        void Forms.IMdcCombo.set_ListIndex(ref object ListIndex) { this.ListIndex = Convert.ToInt32(ListIndex); }
        object Forms.IMdcCombo.get_List(ref object pvargIndex, ref object pvargColumn) { return get_List(pvargIndex, pvargColumn); }
        void Forms.IMdcCombo.set_List(ref object pvargIndex, ref object pvargColumn, ref object pvargValue)
        {
            _o.C.Cells[_o.Row, 7 + Convert.ToInt32(pvargIndex)].Value = pvargValue;
        }
    }
}
