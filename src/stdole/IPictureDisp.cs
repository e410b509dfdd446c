/*
 * Late-bound picture interface: InterfaceIsIDispatch sends each call through IDispatch by DispId,
 * and Handle, DispId 0, is its default member.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace stdole
{
    [DefaultMember("Handle")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
    [ComImport]
    public interface IPictureDisp
    {
        [DispId(0)]
        int Handle { [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
