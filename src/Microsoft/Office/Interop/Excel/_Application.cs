/*
 * Exposes the part of the Excel application object that this program reads or switches through
 * COM: the active cell, sheet, window and workbook, the calculation mode, the alert, interaction
 * and screen-update flags, the version text and the main window handle. Every member is a
 * runtime-supplied stub, so each read goes to the host again and a failing COM call comes back to
 * the caller as an exception.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// DefaultMember points at _Default, which carries DispId 0, so reflection calls that name no
    /// member land on that property.
    /// </summary>
    [global::System.Reflection.DefaultMember("_Default")]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface _Application
    {
        [DispId(305)]
        Range ActiveCell
        {
            [DispId(305)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Typed only as an IDispatch object, so callers cast it, for instance to _Worksheet, and
        /// that cast throws InvalidCastException when the active sheet lacks the interface.
        /// </summary>
        [DispId(307)]
        object ActiveSheet
        {
            [DispId(307)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(759)]
        Window ActiveWindow
        {
            [DispId(759)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(308)]
        Workbook ActiveWorkbook
        {
            [DispId(308)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// LCIDConversion(0) has the runtime insert the locale ID as the first unmanaged argument,
        /// ahead of the value on the setter; the other members marked this way work the same way.
        /// </summary>
        [DispId(316)]
        XlCalculation Calculation
        {
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [LCIDConversion(0)]
            get;
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            [LCIDConversion(0)]
            set;
        }

        [DispId(0)]
        string _Default
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// This flag and the two below belong to the application, not to one workbook or sheet.
        /// </summary>
        [DispId(343)]
        bool DisplayAlerts
        {
            [DispId(343)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [LCIDConversion(0)]
            get;
            [DispId(343)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            [LCIDConversion(0)]
            set;
        }

        [DispId(361)]
        bool Interactive
        {
            [DispId(361)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [LCIDConversion(0)]
            get;
            [DispId(361)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            [LCIDConversion(0)]
            set;
        }

        [DispId(382)]
        bool ScreenUpdating
        {
            [DispId(382)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [LCIDConversion(0)]
            get;
            [DispId(382)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            [LCIDConversion(0)]
            set;
        }

        [DispId(392)]
        string Version
        {
            [DispId(392)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [LCIDConversion(0)]
            get;
        }

        /// <summary>
        /// The window handle arrives as a 32-bit int; wrap it in IntPtr for APIs that take a
        /// handle.
        /// </summary>
        [DispId(1950)]
        int Hwnd
        {
            [DispId(1950)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
