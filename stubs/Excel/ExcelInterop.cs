// Excel COM 型ライブラリ (Microsoft.Office.Interop.Excel / MSForms) の代替: 呼び出し側が使うインターフェースと列挙型だけを宣言する。
// 実装は同じフォルダの EPPlus 版クラス (ApplicationClass ほか)。
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138, xlThick = 4 }
    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
    public enum XlInsertShiftDirection { xlShiftDown = -4121, xlShiftToRight = -4161 }
    public enum XlDeleteShiftDirection { xlShiftUp = -4162, xlShiftToLeft = -4159 }

    // new Application() は CoClass により ApplicationClass の生成になる
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application { }

    public interface Workbooks : IEnumerable
    {
        int Count { get; }
        Workbook Add([Optional] object Template);
        Workbook Open(string Filename);
    }

    public interface Workbook : _Workbook { }

    public interface Sheets : IEnumerable
    {
        int Count { get; }
        dynamic this[object Index] { get; }
        dynamic Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type);
    }

    public interface Worksheet : _Worksheet
    {
        Range get_Range(object Cell1, [Optional] object Cell2);
    }

    public interface Range : IEnumerable
    {
        // Cells[r, c] / Rows[i] / Columns[i] / Range[cell1, cell2] / Range["A1:B2"]
        dynamic this[object Cell1, [Optional] object Cell2] { get; set; }
        Range _Default { get; }
        RangeAddress Address { get; }
        string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo);
        Borders Borders { get; }
        Range Cells { get; }
        Range Columns { get; }
        Range Rows { get; }
        Range EntireRow { get; }
        int Row { get; }
        int Column { get; }
        int Count { get; }
        dynamic Clear();
        dynamic Copy([Optional] object Destination);
        dynamic Delete([Optional] object Shift);
        dynamic Insert([Optional] object Shift, [Optional] object CopyOrigin);
        dynamic PasteSpecial(XlPasteType Paste, XlPasteSpecialOperation Operation, object SkipBlanks, object Transpose);
        bool GoalSeek(object Goal, Range ChangingCell);
        dynamic Formula { get; set; }
        dynamic NumberFormat { get; set; }
        dynamic NumberFormatLocal { get; set; }
        dynamic Value { get; set; }
        dynamic get_Value([Optional] object RangeValueDataType);
        dynamic Value2 { get; set; }
        Interior Interior { get; }
    }

    // Range.Address[...] (インデックス付きプロパティ) の受け口
    public interface RangeAddress
    {
        string this[object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo] { get; }
    }

    public interface Borders
    {
        Border this[XlBordersIndex Index] { get; }
        dynamic Color { get; set; }
        dynamic LineStyle { get; set; }
        dynamic Weight { get; set; }
    }

    public interface Border
    {
        dynamic Color { get; set; }
        dynamic LineStyle { get; set; }
        dynamic Weight { get; set; }
    }

    public interface Interior
    {
        dynamic Color { get; set; }
    }

    public interface Shapes
    {
        int Count { get; }
        Shape Item(object Index);
    }

    public interface Shape
    {
        OLEFormat OLEFormat { get; }
    }

    public interface OLEFormat
    {
        dynamic Object { get; }
    }

    public interface OLEObject
    {
        string Name { get; }
        dynamic Object { get; }
        Range TopLeftCell { get; }
    }

    // フォームツールバーのチェックボックス
    public interface CheckBox
    {
        string Name { get; }
        Range TopLeftCell { get; }
        dynamic Value { get; set; }
    }

    public interface ChartObject
    {
        Chart Chart { get; }
    }

    public interface Chart : _Chart { }

    public interface SeriesCollection
    {
        int Count { get; }
        Series Item(object Index);
    }

    public interface Series
    {
        string Name { get; set; }
        dynamic XValues { get; set; }
    }
}

namespace Microsoft.Vbe.Interop.Forms
{
    public interface IMdcCheckBox
    {
        dynamic Value { get; set; }
        string Caption { get; set; }
    }

    public interface CheckBox : IMdcCheckBox { }

    public interface ComboBox : IMdcCombo
    {
        int ListIndex { get; set; }
        dynamic get_List(object pvargIndex, [Optional] object pvargColumn);
    }
}
