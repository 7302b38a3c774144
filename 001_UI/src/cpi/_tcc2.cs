/*
 * Declares a COM interface through which managed code calls methods of a COM object. The runtime
 * routes every call through COM interop, so there are no managed bodies. Strings cross the
 * boundary as BSTRs and shorts as 16-bit integers.
 */
namespace cpi
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Together with TypeIdentifier, this GUID lets the runtime treat the interface as equivalent
    /// to other declarations with the same GUID, so changing it breaks the match.
    /// </summary>
    [Guid("330499ED-15EC-4487-845C-11E07A1458FB")]
    [TypeIdentifier]
    [ComImport]
    public interface _tcc2
    {
        /// <summary>
        /// Each DispId must match the dispatch ID on the COM side. UnmanagedType.Struct on an
        /// object return marshals a VARIANT into a boxed managed value.
        /// </summary>
        [DispId(0x60030002)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object InitData();
        /// <summary>
        /// In/Out ref shorts are copied back after the call, so the caller sees any values the COM
        /// method writes.
        /// </summary>
        [DispId(0x60030004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Txt2Str([In] short iXx, [In, Out] ref short iVersionInitX, [In, Out] ref short iVersionX, [In] bool bTypeEn, [In] short iTypeX, [In] short iTypeY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030006)]
        bool MinAutoStr([In] short iX, [In] short iT, [In, Out] ref short iY, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strT);
        [DispId(0x60030028)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CommStr([In] short iTpX);
        /// <summary>
        /// The Optional ref parameters mark trailing arguments that COM-aware callers may leave
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003004c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string strSetupDH([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strWord, [In, Out, Optional] ref short i0, [In, Out, Optional] ref short i1, [In, Out, Optional] ref short i2, [In, Out, Optional] ref short i3, [In, Out, Optional] ref short i4);
        [DispId(0x6003005e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string OpenSfirm([In, Out] ref short iType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Pwd, [In, Out] ref short Index, [In, Out, Optional] ref short iR, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string strDC);
        /// <summary>
        /// Each ref string is marshaled as a BSTR in both directions, so after the call it may hold
        /// a value the COM method wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030060)]
        string ReadSfirm([In, Out] ref short iType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Pwd, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string str0, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string Str1, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string Str2, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string str3, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string str4, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string str5, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string str6, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string str7, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string str8);
    }
}
