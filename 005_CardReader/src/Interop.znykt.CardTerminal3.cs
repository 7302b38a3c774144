/*
 * Gives .NET code early-bound access to a COM component through one imported interface, so every
 * member here is carried out by the COM object and none has a managed body. The members fall into
 * a few shapes: string and number conversion helpers, default-printer helpers, a byte property
 * with two write-only int properties, and a long run of calls that take a short MachNo, often a
 * BSTR DataStr and an optional byte tryCount, and return a BSTR. Callers get an instance by
 * casting a runtime callable wrapper to the interface, which makes the runtime query the COM
 * object for the GUID below. With no InterfaceType attribute the interface is dual, so calls go
 * through vtable slots in declaration order, while the DispIds serve late-bound IDispatch callers.
 */
namespace CardReader
{
    /// <summary>
    /// ComImport plus Guid tells the runtime that this interface already exists in COM under that
    /// IID, so it builds no implementation of its own and binds each member to the COM object's
    /// vtable. TypeLibType keeps the type-library flags as a raw value. With no InterfaceType
    /// attribute the interface is treated as dual, and managed members map to vtable slots after
    /// the IUnknown and IDispatch slots, in the order they are declared. Reordering, inserting or
    /// removing any member, including property accessors, shifts every later slot and sends calls
    /// to the wrong native function. A changed GUID makes the cast from the COM object throw
    /// InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("98732B7B-F672-4920-85E3-46ACC3D5F24D"), System.Runtime.InteropServices.TypeLibType(0x10)]
    public interface ICardTerminal3
    {
        /// <summary>
        /// InternalCall marks the method as having no IL body; the runtime forwards the call
        /// through the COM wrapper. DispId is only the dispatch id a late-bound IDispatch caller
        /// would use; it has no effect on early-bound vtable calls. MSec is [In, Out] by ref, so
        /// the int goes to the COM side and whatever that side writes back replaces the caller's
        /// value. No PreserveSig is applied, so a failing HRESULT comes back as a thrown exception
        /// (usually COMException) rather than a return code. MSec can carry any Int32 value;
        /// nothing in this declaration limits it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030003)]
        void Delay([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int MSec);
        /// <summary>
        /// Same shape as Delay: one int passed by reference, in and out, and no return value. C#
        /// lets COM interop calls omit the ref keyword and pass a plain value; the compiler then
        /// passes a hidden temporary, so any value the COM side writes back is dropped. Pass a real
        /// variable when the written-back MSec matters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030004)]
        void MinDelay([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int MSec);
        /// <summary>
        /// The argument is marshalled as IDispatch, so whatever is passed must be a COM-visible
        /// object the runtime can expose through IDispatch, or null. Because it is in/out by ref,
        /// the COM side may hand back a different object in the same variable. The result is
        /// marshalled as a VARIANT, so it arrives as a boxed value, a string, a COM object or null,
        /// and the caller must test its runtime type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030005)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetPath([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object oObject);
        /// <summary>
        /// strXT goes out as a BSTR and, being in/out by ref, may come back as a different string;
        /// a null string goes out as a null BSTR. The BSTR result is copied into a managed string
        /// and its native memory is freed by the marshaller; a null BSTR result becomes null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetsRevision([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strXT);
        /// <summary>
        /// The input string goes out as a BSTR by reference and the result comes back as a plain
        /// double. A double represents whole numbers exactly only up to 2^53
        /// (9,007,199,254,740,992), so any larger result can't be an exact integer and may be
        /// rounded. InputData may also be rewritten by the COM side because it is in/out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030007)]
        double Bin2Dec([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string InputData);
        /// <summary>
        /// Takes a double by reference, in and out, and returns a BSTR, so it runs the other way
        /// from Bin2Dec. The ref double must be a variable unless the caller relies on the omit-ref
        /// rule for COM calls, in which case any written-back value is lost. Results for fractional
        /// or negative doubles are decided by the COM side, not by anything declared here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030008)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Dec2Bin([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double InputData);
        /// <summary>
        /// String in, string out: both the argument and the result are BSTRs, and the argument is
        /// in/out by ref. The returned value and the possibly rewritten InputData are separate
        /// strings; callers that keep both must not assume they are the same.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030009)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Bin2Hex([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string InputData);
        /// <summary>
        /// Mirrors Bin2Hex: one in/out BSTR argument, a BSTR result. A null InputData crosses as a
        /// null BSTR; how the COM side treats that is not set by this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003000a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Hex2Bin([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string InputData);
        /// <summary>
        /// Returns a double rather than a string, unlike HexToDec further down, which takes a hex
        /// string too but returns a BSTR. The 2^53 exactness limit of double applies here as well:
        /// a 16-digit hex input above 0x20000000000000 may not come back as an exact integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003000b)]
        double Hex2Dec([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string InputData);
        /// <summary>
        /// Double by reference in, BSTR out. Because the parameter is declared double and not long,
        /// passing an integral C# variable needs an explicit double variable to satisfy ref; the
        /// omit-ref form lets a plain long be widened to double implicitly, but then no
        /// written-back value is seen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003000c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Dec2Hex([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double InputData);
        /// <summary>
        /// hexStr is an in/out BSTR and the result is a BSTR, so the decimal form comes back as
        /// text, not as a number. Use Hex2Dec instead when a numeric double is wanted; the two have
        /// separate DispIds and vtable slots and are not interchangeable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003000d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HexToDec([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string hexStr);
        /// <summary>
        /// Although the parameter is named decStr it is declared as a byte passed by reference, so
        /// only 0 to 255 can be sent. A larger int must be cast first, and in an unchecked context
        /// (byte)300 becomes 44 (300 minus 256), silently changing the input; in a checked context
        /// the cast throws OverflowException instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003000e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DecToHex([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte decStr);
        /// <summary>
        /// Takes no arguments and returns a BSTR. A null BSTR from the COM side becomes null here,
        /// so callers should handle null as well as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030010)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDefaultPrinter();
        /// <summary>
        /// DeviceName goes out as a BSTR by reference and may be rewritten by the COM side. There
        /// is no return value, so the only failure signal this declaration allows is an exception
        /// raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030011)]
        void SetDefaultPrinter([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DeviceName);

        /// <summary>
        /// CommNo is a read-write byte property, limited to 0 to 255. Both accessors carry the
        /// property's DispId, and a late-bound caller would tell them apart with property-get and
        /// property-put flags. Each accessor is still a separate vtable slot, so the get-before-set
        /// order must stay as it is. The setter's value is marked In only, so nothing is copied
        /// back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x68030002)]
        byte CommNo { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x68030002)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x68030002)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// PropertyX has a setter and no getter, so C# code can assign it but can't read it, and a
        /// read attempt fails to compile. The int is passed In only. Its dispatch id comes just
        /// before CommNo's even though the property is declared after it; vtable order, not DispId
        /// order, decides the slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x68030001)]
        int PropertyX { [param: System.Runtime.InteropServices.In] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x68030001)] set; }
        /// <summary>
        /// Write-only int like PropertyX, with the lowest property DispId of the three. Its single
        /// setter occupies the vtable slot right after PropertyX's setter, and that slot order must
        /// be preserved.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x68030000)]
        int PropertyY { [param: System.Runtime.InteropServices.In] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x68030000)] set; }

        /// <summary>
        /// Unlike most later methods, both arguments are passed by value and marked In only: iCmd
        /// as a short and Str as a BSTR. Nothing the COM side does can change the caller's
        /// variables, and ref is neither needed nor allowed. The result is a BSTR, which becomes
        /// null if the COM side returns a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030016)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadStr2010znyk([System.Runtime.InteropServices.In] short iCmd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Str);
        /// <summary>
        /// No arguments and no return value. The only failure signal is an exception raised from a
        /// failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030017)]
        void ZbSpeak_();
        /// <summary>
        /// Same shape as ZbSpeak_: no arguments, no result, and exceptions as the only failure
        /// path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030018)]
        void ZbSleep_();
        /// <summary>
        /// No arguments; the only output is the returned BSTR. Callers should be ready for a null
        /// or empty result, since the declaration doesn't restrict either.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030019)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ZbSearch_();
        /// <summary>
        /// BlockNo is an in/out byte, so it holds 0 to 255 and may be rewritten. tryCount is both
        /// Optional and given a default of 5, so a C# caller can leave it out, for example
        /// ZbReadCard_(ref block), and 5 is passed. Because tryCount is by reference, passing an
        /// explicit variable also exposes any value the COM side writes back to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003001a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ZbReadCard_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Signature identical to ZbReadCard_ (byte BlockNo, optional byte tryCount defaulting to
        /// 5, BSTR result), but it is a separate vtable slot with its own DispId, so the two can't
        /// be swapped by changing only the name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003001b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ZbReadCard2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Adds an in/out BSTR DataStr between BlockNo and tryCount. Leaving out tryCount still
        /// passes 5. DataStr may be replaced on return, so a caller that needs the original text
        /// should keep its own copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003001c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ZbWriteCard_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo is a short passed by reference, in and out, so it ranges from -32768 to 32767 and
        /// may be rewritten. Omitting tryCount passes 5. This MachNo-then-tryCount pair is the
        /// shape most of the later methods share.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003001d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTime_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes only the optional tryCount, default 5, and no MachNo, unlike the neighbouring
        /// ReadTime methods. Called as ReadCtrlNo_() from C#, it passes 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003001e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadCtrlNo_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same parameters as ReadTime_: in/out short MachNo and optional tryCount defaulting to 5,
        /// returning a BSTR. It has its own DispId and slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003001f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTime2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same parameters as ReadTime2002_, in its own vtable slot directly after it. Reordering
        /// these look-alike entries would route calls to a sibling without any compile error, since
        /// the signatures match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030020)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTime2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Between MachNo and tryCount it takes two ints, ltmp1 and ltmp2, passed by value and In
        /// only, so the caller's values are never written back. They are required; only tryCount
        /// can be left out, which passes 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030021)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTime2010znyktB_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In] int ltmp1, [System.Runtime.InteropServices.In] int ltmp2, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same MachNo and tryCount shape as ReadTime_, without the two extra ints of
        /// ReadTime2010znyktB_. The B variant is the one declared just before it, so callers
        /// choosing between them must match the parameter count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030022)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTime2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Cmd is an in/out short, while iLen is a short passed by value and In only. There is no
        /// DataStr here, so the only text coming back is the BSTR result. tryCount defaults to 5
        /// when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030023)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadByte2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Extends ReadByte2010znykt_ with an in/out BSTR DataStr after iLen. The declaration does
        /// not tie iLen to DataStr.Length; any check of that kind, if there is one, happens on the
        /// COM side, so callers should pass consistent values themselves. Omitting tryCount passes
        /// 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030024)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadByte2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Parameter list identical to LoadByte2010znykt_: MachNo, Cmd, iLen, DataStr and tryCount.
        /// Only the slot and DispId differ, so picking the wrong name compiles but calls a
        /// different native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030025)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadByteNoX2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes two in/out shorts, Cmd and Cmd1, before iLen, which is by value. Both Cmd and Cmd1
        /// may be rewritten on return, so callers that reuse them across calls must reset them each
        /// time. tryCount defaults to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030026)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLs2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd1, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same six parameters as LoadLs2010znykt_, in the same order and with the same default of
        /// 5 for tryCount. Its name doesn't follow the trailing-underscore pattern of its
        /// neighbours, but the name has no effect on binding; only the slot position does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030027)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLsRawV2010([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd1, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadByte2010znykt_: MachNo and Cmd in/out, iLen by value, DataStr in/out,
        /// and tryCount defaulting to 5. A later method, LoadLed2010znyktNoRet_, has the same
        /// parameters but defaults tryCount to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030028)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLed2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The only method here with two by-value length shorts, iLen and iLenR, both In only. They
        /// sit between Cmd and DataStr, so argument order matters: swapping the two lengths still
        /// compiles because both are shorts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030029)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadReadByteNoX2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In] short iLenR, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same parameter shape as LoadByte2010znykt_. A matching General2010znyktNoRet_ near the
        /// end of the interface has identical parameters but defaults tryCount to 1 instead of 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003002a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string General2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The common three-parameter shape: in/out short MachNo, in/out BSTR DataStr, optional
        /// tryCount defaulting to 5. Both MachNo and DataStr may come back changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003002b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadTime_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same MachNo, DataStr and tryCount shape as LoadTime_, in its own slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003002c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadCtrlNo_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadTime_. When tryCount is left out the caller can't see any value
        /// written back to it, because the compiler passes a temporary holding 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003002d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadOpenTime_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadTime_: MachNo and DataStr in/out, tryCount default 5, BSTR result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003002f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadPrinterInfo2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadTime_, placed between LoadPrinterInfo2002SE_ and LoadTime2002SE_ in
        /// vtable order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030030)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadTime2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadTime2002_, directly after it in the slot order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030031)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadTime2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadTime2002SE_. The three LoadTime variants differ only in name and slot,
        /// which again makes the declaration order the only thing keeping them apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030032)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadTime2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Returns bool rather than a BSTR. On a COM interface a bool result is marshalled as
        /// VARIANT_BOOL by default, so any non-zero native value reads as true. Bauds is an in/out
        /// int and may be rewritten. It takes no MachNo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030033)]
        bool OpenCom_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int Bauds);
        /// <summary>
        /// No arguments and a bool result, marshalled as VARIANT_BOOL like OpenCom_'s. A false
        /// result and a thrown exception are separate failure paths: false comes from the COM
        /// method's return value, the exception from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030034)]
        bool CloseCom_();
        /// <summary>
        /// MachNo in/out and tryCount defaulting to 5, returning a BSTR; no DataStr is sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030035)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InitControl_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as InitControl_, in the next slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030036)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InitControl2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as InitControl_ and InitControl2002SE_. Of the three, only the name and slot
        /// decide which native method runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030037)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InitControl2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo in/out plus tryCount default 5; the result is the only text output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030038)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadLostICNo_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadLostICNo_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030039)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadLostICNo512_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadLostICNo_, following ReadLostICNo512_ in slot order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003003a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadLostICNo2000_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Adds an in/out short Group after MachNo, so both shorts may be rewritten on return.
        /// Since both are shorts, swapping MachNo and Group at a call site still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003003b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadLostICNo2001_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Group, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same three parameters as ReadLostICNo2001_: MachNo, Group and tryCount defaulting to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003003c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadLostICNo2004_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Group, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Like ReadLostICNo2004_ but with SeqNo in place of Group, an in/out short that may be
        /// rewritten. tryCount defaults to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003003d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadOptInfo2004_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short SeqNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The common MachNo, DataStr and tryCount shape, returning a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003003e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLostICNo_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadLostICNo_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003003f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLostICNo512_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Returns a byte, so the result is limited to 0 to 255 and carries no text. iSpeed is an
        /// in/out short after MachNo. tryCount defaults to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030040)]
        byte LoadBaudSpeed_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short iSpeed, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same parameters and byte result as LoadBaudSpeed_, in the following slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030041)]
        byte LoadBaudSpeed2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short iSpeed, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Byte result like the LoadBaudSpeed methods, with iTime in place of iSpeed as an in/out
        /// short. Omitting tryCount passes 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030042)]
        byte LoadTimeOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short iTime, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes an in/out byte cFlag between DataStr and tryCount, 0 to 255, which may be
        /// rewritten. cFlag is required; only tryCount can be omitted, and then 5 is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030043)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLostICNoSingle_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte cFlag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape, without the cFlag of LoadLostICNoSingle_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030044)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLostICNo2000_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Adds an in/out short Group between MachNo and DataStr. tryCount defaults to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030045)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLostICNo2001_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Group, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same four parameters as LoadLostICNo2001_, in its own slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030046)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLostICNo2004_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Group, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Like LoadLostICNo2004_ but with SeqNo in the second position. SeqNo, MachNo and DataStr
        /// are all in/out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030047)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadOptInfo2004_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short SeqNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Flag is an in/out byte, 0 to 255, which may be rewritten. MachNo is in/out here, unlike
        /// the by-value MachNo of the OpenEtc variants that follow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030048)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string OpenEtc_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte Flag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo, Para1 and Para2 are all passed by value and In only, so the caller's variables
        /// are never changed and literal values can be passed directly. Para1 and Para2 are bytes
        /// limited to 0 to 255. Only tryCount is by reference, defaulting to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030049)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string OpenEtc2002SE_([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In] byte Para1, [System.Runtime.InteropServices.In] byte Para2, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Extends OpenEtc2002SE_ with two by-value ints, ltmp1 and ltmp2, after Para2. All five
        /// leading arguments are In only; tryCount stays optional with a default of 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003004a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string OpenEtc2010znyktB_([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In] byte Para1, [System.Runtime.InteropServices.In] byte Para2, [System.Runtime.InteropServices.In] int ltmp1, [System.Runtime.InteropServices.In] int ltmp2, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same by-value shape as OpenEtc2002SE_, without the two extra ints of OpenEtc2010znyktB_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003004b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string OpenEtc2010znykt_([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In] byte Para1, [System.Runtime.InteropServices.In] byte Para2, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has two optional bytes: delFlag defaults to 1 and tryCount to 5. Because both are
        /// optional, C# callers can pass tryCount by name and leave delFlag at 1; passing only one
        /// positional extra byte sets delFlag, not tryCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003004c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadGateRec_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte delFlag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes only MachNo, in/out, with no tryCount parameter at all, so there is nothing to
        /// override.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003004d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DelRecord_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo);
        /// <summary>
        /// Same single-parameter shape as DelRecord_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003004e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DelRecordTicket_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo);
        /// <summary>
        /// Same single-parameter shape as DelRecord_ and DelRecordTicket_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003004f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DelRecord2006_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo);
        /// <summary>
        /// Mode is an in/out byte and required; there is no tryCount. Mode can only carry 0 to 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030050)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SelectMode_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte Mode);
        /// <summary>
        /// Same MachNo and Mode shape as SelectMode_, without tryCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030051)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SelectMode2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte Mode);
        /// <summary>
        /// Same shape as SelectMode_ and SelectMode2002SE_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030052)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SelectMode2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte Mode);
        /// <summary>
        /// MachNo in/out with tryCount defaulting to 5; no DataStr.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030053)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTollStd_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape; DataStr may be replaced on return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030054)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadTollStd_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// BlockNo is an in/out byte after MachNo, 0 to 255. tryCount defaults to 5. Both MachNo
        /// and BlockNo may be rewritten, so reuse of these variables across calls should reset
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030055)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadCard_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same three parameters as ReadCard_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030056)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadCard2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadCard_, in the slot after ReadCard2002_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030057)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadCard2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadCard_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030058)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadCard2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo is by value and In only here, unlike ReadCard_'s. The optional byte is named
        /// recallcounts rather than tryCount but has the same default of 5 when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030059)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadID2002SE_([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte recallcounts);
        /// <summary>
        /// Same shape as ReadID2002SE_: by-value MachNo and optional recallcounts defaulting to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003005a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadID2010znykt_([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte recallcounts);
        /// <summary>
        /// MachNo and BlockNo in/out, then an in/out BSTR DataStr, then tryCount defaulting to 5.
        /// Keep a copy of DataStr if the original text is needed after the call, since it may be
        /// replaced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003005b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string WriteCard_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same four parameters as WriteCard_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003005c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string WriteCard2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as WriteCard_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003005d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string WriteCard2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as WriteCard_, the last of the four WriteCard slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003005e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string WriteCard2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte BlockNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo in/out and tryCount defaulting to 5; the result is the only text output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003005f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadParkRec_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadParkRec_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030060)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadParkRec2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadParkRec_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030061)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadParkRec2010znykto_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadParkRec_, between ReadParkRec2010znykto_ and ReadParkRec2010znykt_ in
        /// slot order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030062)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadParkRec2002SE2_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadParkRec_; its name differs from ReadParkRec2010znykto_ by a single
        /// letter, so a typo still compiles and binds to a different slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030063)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadParkRec2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// iDelFlag is an optional in/out short that defaults to 0, a different type and default
        /// from the byte delFlag of ReadGateRec_ and the ReadTollRec methods. tryCount still
        /// defaults to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030064)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadParkRec2002Ticket_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((short)0)] ref short iDelFlag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadParkRec_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030065)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadParkRec2002SE1_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape, with default 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030066)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string PreLoadCar_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as PreLoadCar_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030067)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string PreLoadCar2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as PreLoadCar_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030068)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string PreLoadCar2010znykto_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as PreLoadCar_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030069)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string PreLoadCar2002SE2_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as PreLoadCar_; it differs from PreLoadCar2010znykto_ only by the missing
        /// trailing letter in its name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003006a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string PreLoadCar2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape; DataStr is sent as a BSTR and may be overwritten
        /// on return, so a caller holding sensitive text should not assume it is unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003006b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadPassword2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadPassword2002_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003006c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadParkNumber2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo and tryCount only; the result is the only output text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003006d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadParkNumber2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003006e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LedShow_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LedShow_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003006f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LedShow2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LedShow_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030070)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LedShow2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Cmd and CmdLen are in/out bytes, each 0 to 255. DataStr is optional and defaults to an
        /// empty string, not null, so omitting it sends an empty BSTR. Because DataStr comes before
        /// tryCount, overriding tryCount without DataStr needs a named argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030071)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LedShowAll_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte Cmd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte CmdLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(""), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same parameters and defaults as LedShowAll_: empty DataStr and tryCount of 5 when
        /// omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030072)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LedShowAll2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte Cmd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte CmdLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(""), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030073)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DispDateTime_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as DispDateTime_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030074)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DispDateTime2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo and tryCount only. A later LockInV2010NoReturn has the same parameters but
        /// defaults tryCount to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030075)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LockIn([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LockIn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030076)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LockInV2002Se([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LockIn, with tryCount defaulting to 5, not the 1 used by
        /// LockInV2010NoReturn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030077)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LockInV2010([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030078)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LskOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LskOut_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030079)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LskOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LskOut_. LskOut2010znyktNoRet_ near the end has the same parameters but
        /// defaults tryCount to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003007a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LskOut2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo and DataStr are in/out here, unlike the by-value arguments of RemoteInV2002Se and
        /// RemoteInV2010 that follow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003007b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RemoteIn([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo, DataStr and the short zhiling are all by value and In only, so DataStr never
        /// comes back changed and literals can be passed. tryCount remains optional by reference,
        /// default 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003007c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RemoteInV2002Se([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DataStr, [System.Runtime.InteropServices.In] short zhiling, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same by-value shape as RemoteInV2002Se. RemoteInV2010NoReturn near the end matches it
        /// except that its tryCount defaults to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003007d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RemoteInV2010([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DataStr, [System.Runtime.InteropServices.In] short zhiling, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape, all in/out except that tryCount is optional with
        /// default 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003007e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string YkOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Keeps MachNo and DataStr in/out but adds a by-value short zhiling before tryCount, which
        /// makes it a mix of the two shapes used by the RemoteIn family.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003007f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string YkOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In] short zhiling, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same mixed shape as YkOut2002SE_: in/out MachNo and DataStr, by-value zhiling, tryCount
        /// default 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030080)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RemoteOutV2010([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In] short zhiling, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo and DataStr in/out, tryCount default 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030081)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string StoredCardIn([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo and DataStr are by value and In only; Myfistrd is a by-value byte, 0 to 255. Only
        /// tryCount is by reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030082)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string StoredCardInV2002Se([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DataStr, [System.Runtime.InteropServices.In] byte Myfistrd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same by-value shape as StoredCardInV2002Se.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030083)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string StoredCardInV2010([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DataStr, [System.Runtime.InteropServices.In] byte Myfistrd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030084)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CzkInOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as CzkInOut_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030085)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CzkInOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as CzkInOut_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030086)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CzkInOut2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as CzkInOut_, in its own slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030087)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CzkOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as CzkOut_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030088)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CzkOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape, all in/out apart from the optional default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030089)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string StoredCardOutV2010([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo in/out and tryCount default 5; this two-parameter shape repeats through many of
        /// the following declarations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003008a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoMoneyIn_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape as NoMoneyIn_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003008b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoMoneyInOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as NoMoneyIn_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003008c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoMoneyInOut2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as NoMoneyIn_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003008d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoMoneyOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as NoMoneyIn_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003008e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoDayCountIn_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003008f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoDayCountInOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030090)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoDayCountInOut2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030091)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoDayCountOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape as NoMoneyIn_, despite having no trailing underscore in its
        /// name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030092)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoEntry([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030093)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoEntryV2002Se([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030094)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoEntryV2010([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030095)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030096)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030097)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoOut2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030098)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InvalidCardIn_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60030099)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InvalidCardInOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003009a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InvalidCardInOut2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003009b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InvalidCardOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003009c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LskIllegalOut_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003009d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoDisp_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003009e)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string PleaseReadManageCard_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6003009f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NotValidManageCard_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape; from here on, a run of consecutive slots all share this
        /// signature, so their declaration order alone decides which native method each name
        /// reaches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HaveNoCard2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadCardValid2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HandInCard2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ForbidReadCard2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ForbidReadCard2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoHandInFee2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string NoTimeOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string TimeOut2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadCardPosInValid2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300a9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CarPosFull2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300aa)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CardCarNoMatch2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ab)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InBrakeBreak2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ac)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string OutBrakeBreak2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ad)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CarNoPass2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ae)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HaveNo2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape, the last of this run before DataStr returns as a parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300af)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FeeV2002Se([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes an in/out DataStr as well as MachNo, so text can come back both through DataStr
        /// and through the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadRecCount2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadRecCount2002SE_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadRecCount2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes only the optional tryCount, default 5, like ReadCtrlNo_; calling ZbReadID_()
        /// passes 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ZbReadID_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The first short is named SectNo rather than MachNo but is likewise an in/out short,
        /// -32768 to 32767. DataStr is in/out and tryCount defaults to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ZbLoadPassword2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short SectNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo in/out and tryCount default 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerTime_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same two-parameter shape as ReadDinnerTime_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerTime2001_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Unlike ReadDinnerTime_ and ReadDinnerTime2001_, this one also takes an in/out DataStr,
        /// so the same call pattern doesn't fit all ReadDinnerTime variants.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerTime2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same three-parameter shape as ReadDinnerTime2002_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerTime2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same three-parameter shape as ReadDinnerTime2002_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerTime2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300b9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerTime_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerTime_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ba)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerTime2001_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerTime_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300bb)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerTime2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerTime_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300bc)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerTime2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerTime_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300bd)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerTime2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300be)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DeleteDinnerTime2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as DeleteDinnerTime2002SE_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300bf)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DeleteDinnerTime2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// ICType is an in/out byte after MachNo, limited to 0 to 255 and possibly rewritten.
        /// tryCount defaults to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerPrice_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same MachNo, ICType and tryCount shape as ReadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerPrice2001_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerPrice2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerPrice2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerPrice2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerPrice2002SE42001_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as ReadDinnerPrice_, the last of the seven ReadDinnerPrice slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadDinnerPrice2001_2006_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Adds an in/out DataStr after ICType; tryCount still defaults to 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerPrice_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same four parameters as LoadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerPrice2001_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300c9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerPrice2002_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ca)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerPrice2002SE_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300cb)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerPrice2010znykt_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300cc)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerPrice2002SE42001_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same shape as LoadDinnerPrice_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300cd)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadDinnerPrice2001_2006_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref byte ICType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo in/out and tryCount default 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ce)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadMenuPrice_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The MachNo, DataStr and tryCount shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300cf)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadMenuPrice_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// delFlag is an optional byte defaulting to 1 and tryCount defaults to 5, the same pair as
        /// ReadGateRec_. To change only tryCount, pass it by name so delFlag keeps its default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300d0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTollRec_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte delFlag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same parameters and defaults as ReadTollRec_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300d1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTollRec2000_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte delFlag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Same parameters and defaults as ReadTollRec_.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300d2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadTollRec2006_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte delFlag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The result is a VARIANT, surfaced as object, so the caller must check its runtime type;
        /// it may be a string, a boxed number or null. The in/out BSTR argument may also be
        /// rewritten.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300d3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Short2Long([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ICNoICType);
        /// <summary>
        /// Same marshalling as Short2Long: one in/out BSTR in, a VARIANT out as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300d4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Long2Short([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string trueICNo);
        /// <summary>
        /// sBaudRate is marked Optional but, unlike the tryCount parameters, is given no
        /// DefaultParameterValue. It is an in/out byte, 0 to 255, and there is no return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300d5)]
        void SetBaudRate_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] ref byte sBaudRate);
        /// <summary>
        /// Takes nothing and returns a BSTR, so the result is text even though SetBaudRate_ takes a
        /// byte; callers must parse it themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300d6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetBaudRate_();
        /// <summary>
        /// Same parameters as LoadLed2010znykt_, but tryCount defaults to 1 instead of 5, so
        /// omitting it passes 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300dc)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLed2010znyktNoRet_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same parameters as General2010znykt_, with a tryCount default of 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300dd)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string General2010znyktNoRet_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same parameters as LoadByte2010znykt_, with a tryCount default of 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300e3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadByte2010znyktNoRet_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same parameters as LoadByteNoX2010znykt_, with a tryCount default of 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300e4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadByteNoX2010znyktNoRet_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same parameters as LoadLs2010znykt_: Cmd and Cmd1 in/out, iLen by value. tryCount
        /// defaults to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300e5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLs2010znyktNoRet_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd1, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same six-parameter shape as LoadLs2010znyktNoRet_, with tryCount defaulting to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300e6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LoadLsNoX2010znyktNoRet_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short Cmd1, [System.Runtime.InteropServices.In] short iLen, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same parameters as LockInV2010, with tryCount defaulting to 1 rather than 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ed)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LockInV2010NoReturn([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same parameters as LskOut2010znykt_, with tryCount defaulting to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ee)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LskOut2010znyktNoRet_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same by-value MachNo, DataStr and zhiling as RemoteInV2010, with tryCount defaulting to
        /// 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300ef)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RemoteInV2010NoReturn([System.Runtime.InteropServices.In] short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DataStr, [System.Runtime.InteropServices.In] short zhiling, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same mixed shape as YkOut2002SE_ (in/out MachNo and DataStr, by-value zhiling), with
        /// tryCount defaulting to 1. It is the final vtable slot, so new members can only be added
        /// after it without shifting existing slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x600300f0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string YkOut2010znyktNoRet_([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref short MachNo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DataStr, [System.Runtime.InteropServices.In] short zhiling, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((byte)1)] ref byte tryCount);
    }
}
