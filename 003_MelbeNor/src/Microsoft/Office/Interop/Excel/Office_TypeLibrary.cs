/*
 * Declares Excel COM types: enums whose numbers are passed straight through to Excel, and
 * ComImport interfaces for the application, worksheet, chart and workbook. Each interface is bound
 * to a COM interface by its GUID, and each member carries the DispId that Excel uses for it.
 * Object-typed parameters are marshaled as VARIANTs and marked Optional, so callers may leave them
 * out. Several members return Range, Workbook, Sheets or Application objects, so a caller can go
 * from the application to its workbooks, then to sheets and cells, through these interfaces.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    #region 列挙型

    /// <summary>
    /// Local copies of Excel enums; values must match Excel's exactly or Excel misreads them.
    /// </summary>
    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlDash = -4115,
        xlDashDot = 4,
        xlDashDotDot = 5,
        xlDot = -4118,
        xlDouble = -4119,
        xlSlantDashDot = 13,
        /// <summary>
        /// xlLineStyleNone has the same number as xlPasteSpecialOperationNone, so casting an int
        /// between these two enums keeps the number, not the meaning.
        /// </summary>
        xlLineStyleNone = -4142,
    }

    public enum XlPasteSpecialOperation
    {
        xlPasteSpecialOperationAdd = 2,
        xlPasteSpecialOperationDivide = 5,
        xlPasteSpecialOperationMultiply = 4,
        xlPasteSpecialOperationNone = -4142,
        xlPasteSpecialOperationSubtract = 3,
    }

    /// <summary>
    /// Every member has a distinct value, so an integer read back from Excel converts to exactly
    /// one XlPasteType name.
    /// </summary>
    public enum XlPasteType
    {
        xlPasteAll = -4104,
        xlPasteAllUsingSourceTheme = 13,
        xlPasteAllMergingConditionalFormats = 14,
        xlPasteAllExceptBorders = 7,
        xlPasteFormats = -4122,
        xlPasteFormulas = -4123,
        xlPasteComments = -4144,
        xlPasteValues = -4163,
        xlPasteColumnWidths = 8,
        xlPasteValidation = 6,
        xlPasteFormulasAndNumberFormats = 11,
        xlPasteValuesAndNumberFormats = 12,
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1,
        xlR1C1 = -4150,
    }

    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3,
        /// <summary>
        /// SaveAs uses this member as the AccessMode default when the caller omits that argument.
        /// </summary>
        xlNoChange = 1,
        xlShared = 2,
    }

    public enum XlSheetVisibility
    {
        xlSheetVisible = -1,
        /// <summary>
        /// This is the zero member, so default(XlSheetVisibility) or an unset field of this type
        /// means hidden, not visible.
        /// </summary>
        xlSheetHidden = 0,
        xlSheetVeryHidden = 2,
    }
    #endregion //列挙型

    #region インターフェース
    /// <summary>
    /// ComImport ties this interface to the Excel COM interface with this GUID, so the GUID and
    /// every DispId must stay as they are for calls to reach the right Excel member.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), DefaultMember("_Default")]
    public interface _Application
    {
        Range ActiveCell { [DispId(305)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        Workbook ActiveWorkbook { [DispId(308)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Takes the macro plus up to 30 arguments, each marshaled as a VARIANT; the caller passes
        /// only the arguments the macro needs and omits the rest.
        /// </summary>
        [DispId(259)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Run([In, Optional, MarshalAs(UnmanagedType.Struct)] object Macro, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg2, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg3, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg4, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg5, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg6, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg7, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg8, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg9, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg10, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg11, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg12, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg13, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg14, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg15, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg16, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg17, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg18, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg19, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg20, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg21, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg22, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg23, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg24, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg25, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg26, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg27, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg28, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg29, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg30);
        Workbooks Workbooks { [DispId(572)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        Sheets Worksheets { [DispId(494)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// LCIDConversion(0) makes the runtime pass the locale ID as the first unmanaged argument
        /// of each accessor.
        /// </summary>
        bool DisplayAlerts { [DispId(343), LCIDConversion(0)] get; [DispId(343), LCIDConversion(0)] [param: In] set; }
        [DispId(302)]
        void Quit();
        bool ScreenUpdating { [DispId(382), LCIDConversion(0)] get; [DispId(382), LCIDConversion(0)] [param: In] set; }
        bool Visible { [DispId(558), LCIDConversion(0)] get; [DispId(558), LCIDConversion(0)] [param: In] set; }
        bool EnableEvents { [DispId(1212)] get; [DispId(1212)] [param: In] set; }
    }

    [ComImport, Guid("000208D8-0000-0000-C000-000000000046")]
    public interface _Worksheet
    {
        Application Application { [DispId(148)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(304), LCIDConversion(0)]
        void Activate();
        [DispId(117), LCIDConversion(0)]
        void Delete();
        string CodeName { [DispId(1373)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Name { [DispId(110)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(110)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Uses the sheet-visibility enum, so assigning 0 hides the sheet, and -1 shows it.
        /// </summary>
        XlSheetVisibility Visible { [DispId(558), LCIDConversion(0)] get; [DispId(558), LCIDConversion(0)] [param: In] set; }
        Shapes Shapes { [DispId(1377)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        Range Cells { [DispId(238)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns dynamic, so members used on the result are bound at run time, and a misspelled
        /// member fails only when that line runs.
        /// </summary>
        [DispId(1060)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [LCIDConversion(1)]
        dynamic ChartObjects([In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(824)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [LCIDConversion(1)]
        dynamic CheckBoxes([In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        Range Columns { [DispId(241)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns a plain object rather than dynamic, so callers must cast it or bind its members
        /// late themselves.
        /// </summary>
        [DispId(799)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [LCIDConversion(1)]
        object OLEObjects([In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// LCIDConversion(2) places the locale ID after Destination and Link in the unmanaged call.
        /// </summary>
        [DispId(211), LCIDConversion(2)]
        void Paste([In, Optional, MarshalAs(UnmanagedType.Struct)] object Destination, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Link);
        /// <summary>
        /// Excel's Range property: sheet.Range[cell1, cell2] selects a block from cell1 to
        /// cell2.
        /// </summary>
        Range Range { [DispId(197)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        Range Rows { [DispId(258)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        Range UsedRange { [DispId(412), LCIDConversion(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("000208D6-0000-0000-C000-000000000046")]
    public interface _Chart
    {
        [DispId(68)]
        [LCIDConversion(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object SeriesCollection([In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Source must be a Range interface; PlotBy is optional and goes to Excel as a VARIANT.
        /// </summary>
        [DispId(1413)]
        void SetSourceData([In, MarshalAs(UnmanagedType.Interface)] Range Source, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PlotBy);
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface _Workbook
    {
        Application Application { [DispId(148)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returned as dynamic, so the caller reaches the active sheet's members by late binding
        /// with no compile-time check.
        /// </summary>
        dynamic ActiveSheet { [DispId(307)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// LCIDConversion(3) appends the locale ID after the three optional arguments, each of
        /// which may be left out.
        /// </summary>
        [DispId(277), LCIDConversion(3)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
        string FullName { [DispId(289), LCIDConversion(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(283), LCIDConversion(0)]
        void Save();
        Sheets Sheets { [DispId(485)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        Sheets Worksheets { [DispId(494)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The locale ID goes after all twelve parameters; AccessMode is the only parameter not
        /// typed object and becomes xlNoChange when omitted.
        /// </summary>
        [DispId(1925), LCIDConversion(12)]
        void SaveAs([In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FileFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In, Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local);
    }
    #endregion //インターフェース

}
