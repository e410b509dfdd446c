/*
 * Exposes the worksheet members this program uses over COM: reading and renaming, activating,
 * selecting and deleting a sheet, and reaching its cells, columns, used range, address-based
 * ranges, custom properties and owning application. Each member is a runtime stub, so every call
 * crosses into the host and a COM failure reaches the caller as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Worksheet interface matched to the host by its GUID. The DispIds, not the member
    /// order or names, decide which host member runs.
    /// </summary>
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface _Worksheet
    {
        [DispId(148)]
        Application Application
        {
            [DispId(148)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(304)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [LCIDConversion(0)]
        void Activate();

        /// <summary>
        /// With the host's DisplayAlerts on, deleting a sheet can stop on a confirmation prompt.
        /// </summary>
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [LCIDConversion(0)]
        void Delete();

        [DispId(110)]
        string Name
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// LCIDConversion(1) places the locale ID second, after Replace, in the unmanaged call.
        /// </summary>
        [DispId(235)]
        [LCIDConversion(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Select([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Replace);

        [DispId(238)]
        Range Cells
        {
            [DispId(238)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(241)]
        Range Columns
        {
            [DispId(241)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IndexerName makes this the Range property to COM and reflection, while C# reads it as
        /// sheet[Cell1, Cell2]; Cell2 may be left out to pass a single address.
        /// </summary>
        [IndexerName("Range")]
        [DispId(197)]
        Range this[[In] [MarshalAs(UnmanagedType.Struct)] object Cell1, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Cell2] { [DispId(197)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Read again on each access, so it reflects cells changed since the last read.
        /// </summary>
        [DispId(412)]
        Range UsedRange
        {
            [DispId(412)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [LCIDConversion(0)]
            get;
        }

        /// <summary>
        /// Property collection held by this sheet rather than by the workbook.
        /// </summary>
        [DispId(2030)]
        CustomProperties CustomProperties
        {
            [DispId(2030)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
