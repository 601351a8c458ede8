/*
 * Declares a COM combo-box interface whose ListIndex and List are explicit get_/set_ method pairs;
 * each pair shares one DispId, so both the read and the write of a property reach the same
 * dispatch member.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Vbe.Interop.Forms
{
    [ComImport]
    [DefaultMember("Value")]
    [Guid("8BD21D33-EC42-11CE-9E0D-00AA006002F3")]
    public interface IMdcCombo
    {
        int ListCount { [DispId(-531)] get; }

        /// <summary>
        /// The value goes by ref, so the caller must pass a variable, not a literal.
        /// </summary>
        [DispId(-526)]
        void set_ListIndex([In][MarshalAs(UnmanagedType.Struct)] ref object ListIndex);

        [DispId(-526)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_ListIndex();

        /// <summary>
        /// Index and column are optional ref VARIANTs that select the list entry to read.
        /// </summary>
        [DispId(-528)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_List([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvargIndex, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvargColumn);

        [DispId(-528)]
        void set_List([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvargIndex, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvargColumn, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvargValue);

    }
}
