/*
 * Declares ICardTerminal2, the managed view of a native COM interface, so .NET code can call a
 * component that implements it through a runtime callable wrapper. No logic lives here: each
 * member is InternalCall, and the runtime forwards the call to the COM object. Strings cross as
 * BSTR, object results as VARIANT, and most arguments are passed by reference so the component can
 * write them back. Most device methods share one shape: a MachNo, sometimes a block, command or
 * length value and a DataStr, then an optional retry count, returning a string. That retry count
 * defaults to 5, or 1 for the NoRet members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CardReader
{
    /// <summary>
    /// ComImport with this Guid makes a cast of a COM object to this interface query for that IID;
    /// the cast throws InvalidCastException if the object does not implement it. With no
    /// InterfaceType attribute the interface is treated as dual. Its vtable slots follow
    /// declaration order after the IDispatch methods, so reordering, inserting or removing members
    /// breaks early-bound calls even when every DispId is kept. Because no member uses PreserveSig,
    /// a failing HRESULT surfaces as a COMException rather than a return value.
    /// </summary>
    [ComImport]
    [Guid("31086E4E-B6CC-4608-9632-BFB45564EAE0")]
    [TypeLibType(16)]
    public interface ICardTerminal2
    {
        /// <summary>
        /// MSec is a 32-bit int passed by reference, so the caller supplies a variable the
        /// component may overwrite. With no return value, a result can only come back through MSec
        /// or as a thrown COMException.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delay([In][Out] ref int MSec);
        
        /// <summary>
        /// Same signature as Delay but its own DispId and vtable slot. The two are dispatched
        /// independently, and swapping their declaration order would swap which native method each
        /// name reaches.
        /// </summary>
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MinDelay([In][Out] ref int MSec);
        
        /// <summary>
        /// oObject is marshaled as an IDispatch pointer; a managed object passed here is exposed to
        /// the component through a COM callable wrapper. Being by reference, the variable may hold
        /// a different object afterwards. The VARIANT result arrives as object, so callers test its
        /// runtime type before using it.
        /// </summary>
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPath([In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object oObject);
        
        /// <summary>
        /// strXT travels as a BSTR in both directions. Read both the returned string and strXT
        /// after the call, because either can carry data back.
        /// </summary>
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetsRevision([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strXT);
        
        /// <summary>
        /// The result is a double, not an integer type. Whole numbers above 2^53 (9007199254740992)
        /// cannot all be represented exactly, so very long inputs can come back rounded.
        /// </summary>
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double Bin2Dec([In][Out][MarshalAs(UnmanagedType.BStr)] ref string InputData);
        
        /// <summary>
        /// Takes a double by reference, so the signature admits fractional and negative values as
        /// well as whole numbers. A literal cannot be passed by ref directly; the caller needs a
        /// double variable.
        /// </summary>
        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Dec2Bin([In][Out] ref double InputData);
        
        /// <summary>
        /// String in, string out. InputData is by reference, so the caller's variable may differ
        /// after the call.
        /// </summary>
        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Bin2Hex([In][Out][MarshalAs(UnmanagedType.BStr)] ref string InputData);
        
        /// <summary>
        /// Same string-to-string signature as Bin2Hex. The two are told apart only by DispId and
        /// slot, so mixing up the names compiles without complaint.
        /// </summary>
        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Hex2Bin([In][Out][MarshalAs(UnmanagedType.BStr)] ref string InputData);
        
        /// <summary>
        /// Returns a double, whereas HexToDec returns a string for the same kind of string input.
        /// Pick by the result type the caller needs.
        /// </summary>
        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double Hex2Dec([In][Out][MarshalAs(UnmanagedType.BStr)] ref string InputData);
        
        /// <summary>
        /// Takes a double, whereas DecToHex takes only a byte. Use this one for values outside
        /// 0..255.
        /// </summary>
        [DispId(1610809356)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Dec2Hex([In][Out] ref double InputData);
        
        /// <summary>
        /// Returns a BSTR rather than a number. Callers needing arithmetic must parse the string,
        /// or use Hex2Dec to get a double directly.
        /// </summary>
        [DispId(1610809357)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HexToDec([In][Out][MarshalAs(UnmanagedType.BStr)] ref string hexStr);
        
        /// <summary>
        /// The input is a byte, so only 0..255 can be passed. An int such as 300 must be cast
        /// first, and in an unchecked context that cast wraps to 44 (300 - 256) without any error.
        /// </summary>
        [DispId(1610809358)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DecToHex([In][Out] ref byte decStr);
        
        /// <summary>
        /// Takes no arguments and returns a BSTR. The marshaler frees the native string after
        /// copying it into a managed string.
        /// </summary>
        [DispId(1610809360)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultPrinter();
        
        /// <summary>
        /// Returns nothing, so failure shows only as a COMException. DeviceName is by reference and
        /// may be rewritten by the component.
        /// </summary>
        [DispId(1610809361)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaultPrinter([In][Out][MarshalAs(UnmanagedType.BStr)] ref string DeviceName);
        
        /// <summary>
        /// A byte property, so it holds 0..255. Its getter and setter share one DispId but occupy
        /// separate vtable slots, getter first, in the order declared below.
        /// </summary>
        [DispId(1745027074)]
        byte CommNo
        {
            // The getter takes the vtable slot before the setter. Moving it after the setter would
            // shift slots.
            [DispId(1745027074)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In] marks the assigned value as input-only. Whatever the component does with
            // it is not copied back to the caller.
            [DispId(1745027074)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Write-only: reading PropertyX from C# is a compile-time error, because no getter slot is
        /// declared.
        /// </summary>
        [DispId(1745027073)]
        int PropertyX
        {
            [DispId(1745027073)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Also write-only, with the next lower DispId. Like PropertyX, it only accepts
        /// assignments.
        /// </summary>
        [DispId(1745027072)]
        int PropertyY
        {
            [DispId(1745027072)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// iCmd and Str are passed by value, unlike most members. Literals work, nothing is written
        /// back, and there is no retry-count parameter.
        /// </summary>
        [DispId(1610809366)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadStr2010znyk(
            [In] short iCmd, 
            [In][MarshalAs(UnmanagedType.BStr)] string Str);

        /// <summary>
        /// No arguments and no return value. Success can only be inferred from the absence of a
        /// COMException.
        /// </summary>
        [DispId(1610809367)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ZbSpeak_();

        /// <summary>
        /// Same empty signature as ZbSpeak_. The two are distinguished only by DispId and slot.
        /// </summary>
        [DispId(1610809368)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ZbSleep_();

        /// <summary>
        /// Takes no MachNo, unlike most device methods, and returns its outcome as a string.
        /// </summary>
        [DispId(1610809369)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbSearch_();

        /// <summary>
        /// BlockNo is a byte by reference and tryCount is optional. Calling ZbReadCard_(ref block)
        /// sends tryCount 5. Overriding the count needs a byte value, because the optional
        /// parameters are bytes passed by reference.
        /// </summary>
        [DispId(1610809370)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbReadCard_(
            [In][Out] ref byte BlockNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Identical parameter list to ZbReadCard_. Picking the wrong one of the pair is not caught
        /// at compile time.
        /// </summary>
        [DispId(1610809371)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbReadCard2002_(
            [In][Out] ref byte BlockNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// DataStr sits between BlockNo and tryCount. Because tryCount is optional, a call with
        /// just block and data uses 5.
        /// </summary>
        [DispId(1610809372)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbWriteCard_(
            [In][Out] ref byte BlockNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo is a 16-bit short, so -32768..32767, passed by reference. The default retry count
        /// applies when tryCount is left out.
        /// </summary>
        [DispId(1610809373)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Has no MachNo. Calling it with no arguments at all passes tryCount 5.
        /// </summary>
        [DispId(1610809374)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCtrlNo_([Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadTime_. Only the member name, DispId and slot tell the variants
        /// apart.
        /// </summary>
        [DispId(1610809375)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime2002_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature again. Each suffix variant maps to its own native entry, and a wrong
        /// choice fails only at run time, if at all.
        /// </summary>
        [DispId(1610809376)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Two extra int arguments, ltmp1 and ltmp2, come by value between MachNo and tryCount.
        /// Positional calls must supply both before any retry count.
        /// </summary>
        [DispId(1610809377)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime2010znyktB_(
            [In][Out] ref short MachNo, 
            [In] int ltmp1, 
            [In] int ltmp2, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// The plain variant of the previous member, without ltmp1 and ltmp2.
        /// </summary>
        [DispId(1610809378)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime2010znykt_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Cmd is by reference while iLen is by value. No data string goes in, so everything read
        /// comes back as the returned string.
        /// </summary>
        [DispId(1610809379)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadByte2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// iLen is a separate short from DataStr, and nothing here checks that the two agree. A
        /// length that doesn't match the string still compiles and marshals.
        /// </summary>
        [DispId(1610809380)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByte2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Parameter list identical to LoadByte2010znykt_. The compiler cannot help choose between
        /// them.
        /// </summary>
        [DispId(1610809381)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByteNoX2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Carries two command codes, Cmd and Cmd1, both shorts by reference. Swapping them
        /// compiles silently because they share a type.
        /// </summary>
        [DispId(1610809382)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLs2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In][Out] ref short Cmd1, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same parameters as LoadLs2010znykt_ under a different name and DispId. Calls reach a
        /// separate native method.
        /// </summary>
        [DispId(1610809383)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLsDataRaw(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In][Out] ref short Cmd1, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same shape as LoadByte2010znykt_: MachNo, Cmd, iLen by value, DataStr, optional
        /// tryCount.
        /// </summary>
        [DispId(1610809384)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLed2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// iLen and iLenR are both shorts by value and sit next to each other. Passing them in the
        /// wrong order compiles and is only noticed at run time.
        /// </summary>
        [DispId(1610809385)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadReadByteNoX2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In] short iLenR, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same shape as LoadByte2010znykt_. Only the DispId routes it elsewhere.
        /// </summary>
        [DispId(1610809386)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string General2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// The simplest load shape: MachNo, DataStr and an optional retry count, all by reference.
        /// Several members below repeat it exactly.
        /// </summary>
        [DispId(1610809387)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LoadTime_. DataStr may be rewritten by the component, so a caller
        /// reusing the variable should reset it.
        /// </summary>
        [DispId(1610809388)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadCtrlNo_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape. Both the return value and DataStr can carry data back.
        /// </summary>
        [DispId(1610809389)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadOpenTime_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape with its own DispId.
        /// </summary>
        [DispId(1610809391)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadPrinterInfo2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape. The variant is chosen by name alone.
        /// </summary>
        [DispId(1610809392)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime2002_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape as LoadTime2002_. The two differ only in DispId and slot.
        /// </summary>
        [DispId(1610809393)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape, for the 2010znykt_ family.
        /// </summary>
        [DispId(1610809394)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Returns a bool instead of a string, so success here is a boolean check. Bauds is an int
        /// by reference, and a failing HRESULT still throws rather than returning false.
        /// </summary>
        [DispId(1610809395)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OpenCom_([In][Out] ref int Bauds);

        /// <summary>
        /// Takes no arguments and returns a bool, like OpenCom_.
        /// </summary>
        [DispId(1610809396)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CloseCom_();

        /// <summary>
        /// MachNo plus an optional retry count, returning a string. Omitting the count sends 5.
        /// </summary>
        [DispId(1610809397)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InitControl_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as InitControl_.
        /// </summary>
        [DispId(1610809398)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InitControl2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature again, differing only in name and DispId.
        /// </summary>
        [DispId(1610809399)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InitControl2010znykt_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and an optional retry count, returning the result as a string.
        /// </summary>
        [DispId(1610809400)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadLostICNo_.
        /// </summary>
        [DispId(1610809401)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo512_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature, its own DispId.
        /// </summary>
        [DispId(1610809402)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo2000_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Adds Group, a short by reference, before tryCount. MachNo and Group share a type, so
        /// swapping them compiles.
        /// </summary>
        [DispId(1610809403)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo2001_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Group, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadLostICNo2001_, including Group.
        /// </summary>
        [DispId(1610809404)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo2004_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Group, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// SeqNo replaces Group in the same position. It is also a short by reference.
        /// </summary>
        [DispId(1610809405)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadOptInfo2004_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short SeqNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Follows the MachNo, DataStr, tryCount load shape.
        /// </summary>
        [DispId(1610809406)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape as LoadLostICNo_.
        /// </summary>
        [DispId(1610809407)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo512_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Returns a byte rather than a string. A caller compares a number instead of inspecting
        /// text; iSpeed is a short by reference.
        /// </summary>
        [DispId(1610809408)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte LoadBaudSpeed_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short iSpeed, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same byte-returning signature as LoadBaudSpeed_.
        /// </summary>
        [DispId(1610809409)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte LoadBaudSpeed2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short iSpeed, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// iTime takes iSpeed's place with the same short type, and the byte return also matches.
        /// </summary>
        [DispId(1610809410)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte LoadTimeOut2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short iTime, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Adds cFlag, a byte by reference, after DataStr and before the optional retry count.
        /// </summary>
        [DispId(1610809411)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNoSingle_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [In][Out] ref byte cFlag, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Standard load shape with its own DispId.
        /// </summary>
        [DispId(1610809412)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo2000_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Group comes between MachNo and DataStr. Both MachNo and Group are shorts, so their order
        /// matters and is unchecked.
        /// </summary>
        [DispId(1610809413)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo2001_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Group, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same parameters as LoadLostICNo2001_.
        /// </summary>
        [DispId(1610809414)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo2004_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Group, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Uses SeqNo where the previous member used Group. Otherwise the signature is the same.
        /// </summary>
        [DispId(1610809415)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadOptInfo2004_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short SeqNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Flag is a byte by reference, so the component may change the caller's value.
        /// </summary>
        [DispId(1610809416)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte Flag, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo, Para1 and Para2 are passed by value. Literals are allowed and none of them is
        /// written back; only tryCount is by reference.
        /// </summary>
        [DispId(1610809417)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc2002SE_(
            [In] short MachNo, 
            [In] byte Para1, 
            [In] byte Para2, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Like OpenEtc2002SE_ but with ltmp1 and ltmp2 ints by value, as in ReadTime2010znyktB_.
        /// </summary>
        [DispId(1610809418)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc2010znyktB_(
            [In] short MachNo, 
            [In] byte Para1, 
            [In] byte Para2, 
            [In] int ltmp1, 
            [In] int ltmp2, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same by-value signature as OpenEtc2002SE_.
        /// </summary>
        [DispId(1610809419)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc2010znykt_(
            [In] short MachNo, 
            [In] byte Para1, 
            [In] byte Para2, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Two optional bytes follow MachNo: delFlag (default 1), then tryCount (default 5).
        /// ReadGateRec_(ref m) sends 1 and 5. Changing only the retry count needs the named
        /// argument tryCount:, since a positional value would land in delFlag.
        /// </summary>
        [DispId(1610809420)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadGateRec_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte delFlag, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Takes only MachNo, with no optional retry count. Every call passes exactly one argument.
        /// </summary>
        [DispId(1610809421)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DelRecord_([In][Out] ref short MachNo);

        /// <summary>
        /// Same single-argument signature as DelRecord_.
        /// </summary>
        [DispId(1610809422)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DelRecordTicket_([In][Out] ref short MachNo);

        /// <summary>
        /// Same single-argument signature, its own DispId.
        /// </summary>
        [DispId(1610809423)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DelRecord2006_([In][Out] ref short MachNo);

        /// <summary>
        /// Mode is a byte by reference, and there is no retry count. Both arguments are required.
        /// </summary>
        [DispId(1610809424)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SelectMode_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte Mode);

        /// <summary>
        /// Same two-argument signature as SelectMode_.
        /// </summary>
        [DispId(1610809425)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SelectMode2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte Mode);

        /// <summary>
        /// Same two-argument signature.
        /// </summary>
        [DispId(1610809426)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SelectMode2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte Mode);

        /// <summary>
        /// MachNo and an optional retry count, returning a string.
        /// </summary>
        [DispId(1610809427)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollStd_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809428)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTollStd_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr,
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Unlike ZbReadCard_, this takes a MachNo before BlockNo. The two families are not
        /// interchangeable.
        /// </summary>
        [DispId(1610809429)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte BlockNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadCard_.
        /// </summary>
        [DispId(1610809430)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard2002_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte BlockNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadCard_.
        /// </summary>
        [DispId(1610809431)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte BlockNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature, for the 2010znykt_ family.
        /// </summary>
        [DispId(1610809432)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte BlockNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo is by value here. The optional count is named recallcounts, not tryCount, so a
        /// named argument must use that name; its default is still 5.
        /// </summary>
        [DispId(1610809433)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadID2002SE_(
            [In] short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte recallcounts);

        /// <summary>
        /// Same signature as ReadID2002SE_, including the recallcounts name.
        /// </summary>
        [DispId(1610809434)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadID2010znykt_(
            [In] short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte recallcounts);

        /// <summary>
        /// MachNo, BlockNo and DataStr, all by reference, then the optional retry count.
        /// </summary>
        [DispId(1610809435)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte BlockNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as WriteCard_.
        /// </summary>
        [DispId(1610809436)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard2002_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte BlockNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as WriteCard_.
        /// </summary>
        [DispId(1610809437)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte BlockNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature, its own DispId.
        /// </summary>
        [DispId(1610809438)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte BlockNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and an optional retry count, returning a string.
        /// </summary>
        [DispId(1610809439)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadParkRec_.
        /// </summary>
        [DispId(1610809440)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Differs from ReadParkRec2010znykt_ further down by one trailing letter. Both have the
        /// same signature, so a typo between them still compiles.
        /// </summary>
        [DispId(1610809441)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2010znykto_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature, its own DispId.
        /// </summary>
        [DispId(1610809442)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002SE2_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// The sibling of ReadParkRec2010znykto_ with an identical parameter list.
        /// </summary>
        [DispId(1610809443)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2010znykt_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// iDelFlag is a short defaulting to 0, unlike delFlag elsewhere, which is a byte
        /// defaulting to 1. Omitting both optionals sends 0 and 5.
        /// </summary>
        [DispId(1610809444)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002Ticket_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((short)0)] ref short iDelFlag, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadParkRec_.
        /// </summary>
        [DispId(1610809445)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002SE1_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809446)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape as PreLoadCar_.
        /// </summary>
        [DispId(1610809447)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Name ends in znykto_, one letter off PreLoadCar2010znykt_ below, with the same
        /// signature.
        /// </summary>
        [DispId(1610809448)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2010znykto_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape.
        /// </summary>
        [DispId(1610809449)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2002SE2_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape as PreLoadCar2010znykto_.
        /// </summary>
        [DispId(1610809450)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape. DataStr is by reference, so any text passed in may be overwritten.
        /// </summary>
        [DispId(1610809451)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadPassword2002_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape with its own DispId.
        /// </summary>
        [DispId(1610809452)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadParkNumber2002_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and optional retry count only; no DataStr goes in.
        /// </summary>
        [DispId(1610809453)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkNumber2002_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809454)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShow_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LedShow_.
        /// </summary>
        [DispId(1610809455)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShow2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr,
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature, its own DispId.
        /// </summary>
        [DispId(1610809456)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShow2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Cmd and CmdLen are bytes (0..255) by reference. DataStr and tryCount are both optional,
        /// so LedShowAll_(ref m, ref c, ref len) passes an empty string and 5.
        /// </summary>
        [DispId(1610809457)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShowAll_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte Cmd, 
            [In][Out] ref byte CmdLen, 
            [Optional][In, Out, DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature and defaults as LedShowAll_.
        /// </summary>
        [DispId(1610809458)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShowAll2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte Cmd, 
            [In][Out] ref byte CmdLen, 
            [Optional][In, Out, DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] ref string DataStr,
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809459)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DispDateTime_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as DispDateTime_.
        /// </summary>
        [DispId(1610809460)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DispDateTime2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and an optional retry count. Unlike most members the name has no trailing
        /// underscore, and it must match exactly.
        /// </summary>
        [DispId(1610809461)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ChannelIn(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ChannelIn.
        /// </summary>
        [DispId(1610809462)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ChannelInSe(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ChannelIn.
        /// </summary>
        [DispId(1610809463)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ChannelInNamed(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809464)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LskOut_.
        /// </summary>
        [DispId(1610809465)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LskOut_.
        /// </summary>
        [DispId(1610809466)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr are by reference here, while the Se and Named variants below take
        /// them by value.
        /// </summary>
        [DispId(1610809467)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ControlIn(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr are by value, and zhiling is a short by value. Literals work, but
        /// nothing except tryCount is written back.
        /// </summary>
        [DispId(1610809468)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ControlInSe(
            [In] short MachNo, 
            [In][MarshalAs(UnmanagedType.BStr)] string DataStr, 
            [In] short zhiling, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same by-value signature as ControlInSe.
        /// </summary>
        [DispId(1610809469)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ControlInNamed(
            [In] short MachNo, 
            [In][MarshalAs(UnmanagedType.BStr)] string DataStr, 
            [In] short zhiling, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809470)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Adds zhiling, a short by value, after DataStr. MachNo and DataStr remain by reference.
        /// </summary>
        [DispId(1610809471)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [In] short zhiling, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Mixes passing modes: MachNo and DataStr by reference, zhiling by value. This matches
        /// YkOut2002SE_ rather than ControlInNamed.
        /// </summary>
        [DispId(1610809472)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ControlOutNamed(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [In] short zhiling, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape, with MachNo and DataStr by reference.
        /// </summary>
        [DispId(1610809473)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StoredValueIn(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr by value, plus Myfistrd, a byte by value. Only tryCount can be
        /// written back.
        /// </summary>
        [DispId(1610809474)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StoredValueInSe(
            [In] short MachNo, 
            [In][MarshalAs(UnmanagedType.BStr)] string DataStr, 
            [In] byte Myfistrd, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same by-value signature as StoredValueInSe.
        /// </summary>
        [DispId(1610809475)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StoredValueInNamed(
            [In] short MachNo, 
            [In][MarshalAs(UnmanagedType.BStr)] string DataStr, 
            [In] byte Myfistrd, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809476)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as CzkInOut_.
        /// </summary>
        [DispId(1610809477)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as CzkInOut_.
        /// </summary>
        [DispId(1610809478)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape.
        /// </summary>
        [DispId(1610809479)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkOut_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as CzkOut_.
        /// </summary>
        [DispId(1610809480)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkOut2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape with MachNo and DataStr by reference, unlike the by-value StoredValueInNamed.
        /// </summary>
        [DispId(1610809481)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StoredValueOutNamed(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Starts a long run of members taking only MachNo and an optional retry count, each
        /// returning a string. Calling with just ref MachNo sends tryCount 5.
        /// </summary>
        [DispId(1610809482)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyIn_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809483)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyInOut2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809484)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyInOut2010znykt_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809485)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyOut_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature, its own DispId.
        /// </summary>
        [DispId(1610809486)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountIn_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809487)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountInOut2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809488)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountInOut2010znykt_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809489)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountOut_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// No trailing underscore, like ChannelIn. The member name must be typed exactly.
        /// </summary>
        [DispId(1610809490)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoIn(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as NoIn.
        /// </summary>
        [DispId(1610809491)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoInSe(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as NoIn.
        /// </summary>
        [DispId(1610809492)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoInNamed(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809493)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoOut_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809494)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoOut2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809495)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoOut2010znykt_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature; the result comes back only as the returned string.
        /// </summary>
        [DispId(1610809496)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardIn_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809497)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardInOut2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809498)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardInOut2010znykt_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809499)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardOut_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature, its own DispId.
        /// </summary>
        [DispId(1610809500)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskIllegalOut_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809501)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDisp_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809502)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PleaseReadManageCard_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809503)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NotValidManageCard_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature. It and the members after it through FeeSe are told apart
        /// only by name and DispId.
        /// </summary>
        [DispId(1610809504)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HaveNoCard2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809505)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCardValid2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809506)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HandInCard2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809507)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ForbidReadCard2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809508)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ForbidReadCard2010znykt_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809509)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoHandInFee2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809510)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoTimeOut2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809511)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TimeOut2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809512)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCardPosInValid2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809513)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CarPosFull2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809514)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CardCarNoMatch2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809515)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InBrakeBreak2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809516)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OutBrakeBreak2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809517)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CarNoPass2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same two-parameter signature.
        /// </summary>
        [DispId(1610809518)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HaveNo2002SE_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// The last of the two-parameter run, with no trailing underscore.
        /// </summary>
        [DispId(1610809519)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FeeSe(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// DataStr is passed in and out even though this reads, so both it and the return value can
        /// carry data back.
        /// </summary>
        [DispId(1610809520)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadRecCount2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadRecCount2002SE_.
        /// </summary>
        [DispId(1610809521)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadRecCount2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Takes only the optional retry count, so it can be called with no arguments, sending 5.
        /// </summary>
        [DispId(1610809522)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbReadID_(
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// SectNo, a short, takes the place other members give to MachNo.
        /// </summary>
        [DispId(1610809523)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbLoadPassword2002_(
            [In][Out] ref short SectNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and optional tryCount only. The 2002 and later variants below also take a
        /// DataStr.
        /// </summary>
        [DispId(1610809524)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerTime_.
        /// </summary>
        [DispId(1610809525)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime2001_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Adds DataStr by reference before tryCount, unlike the two earlier ReadDinnerTime
        /// members.
        /// </summary>
        [DispId(1610809526)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime2002_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerTime2002_.
        /// </summary>
        [DispId(1610809527)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerTime2002_.
        /// </summary>
        [DispId(1610809528)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809529)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape.
        /// </summary>
        [DispId(1610809530)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2001_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape.
        /// </summary>
        [DispId(1610809531)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2002_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape.
        /// </summary>
        [DispId(1610809532)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same load shape.
        /// </summary>
        [DispId(1610809533)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape. DataStr is by reference as in the loads, so it may be rewritten.
        /// </summary>
        [DispId(1610809534)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteDinnerTime2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as DeleteDinnerTime2002SE_.
        /// </summary>
        [DispId(1610809535)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteDinnerTime2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// ICType is a byte by reference between MachNo and tryCount.
        /// </summary>
        [DispId(1610809536)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [DispId(1610809537)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2001_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [DispId(1610809538)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2002_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [DispId(1610809539)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [DispId(1610809540)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerPrice_; the digits in the name are part of the identifier.
        /// </summary>
        [DispId(1610809541)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2002SE42001_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [DispId(1610809542)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2001_2006_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Adds DataStr after ICType, with the same optional tryCount.
        /// </summary>
        [DispId(1610809543)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [DispId(1610809544)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2001_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [DispId(1610809545)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2002_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [DispId(1610809546)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2002SE_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [DispId(1610809547)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2010znykt_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [DispId(1610809548)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2002SE42001_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [DispId(1610809549)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2001_2006_(
            [In][Out] ref short MachNo, 
            [In][Out] ref byte ICType, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// MachNo and an optional retry count, returning a string.
        /// </summary>
        [DispId(1610809550)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadMenuPrice_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Load shape: MachNo, DataStr, optional tryCount.
        /// </summary>
        [DispId(1610809551)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadMenuPrice_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Like ReadGateRec_: delFlag defaults to 1 ahead of tryCount at 5. Use the named argument
        /// tryCount: to change only the retry count.
        /// </summary>
        [DispId(1610809552)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollRec_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte delFlag, 
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature and defaults as ReadTollRec_.
        /// </summary>
        [DispId(1610809553)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollRec2000_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte delFlag,
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// Same signature and defaults as ReadTollRec_.
        /// </summary>
        [DispId(1610809554)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollRec2006_(
            [In][Out] ref short MachNo, 
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte delFlag,
            [Optional][In, Out, DefaultParameterValue((byte)5)] ref byte tryCount);

        /// <summary>
        /// The result is a VARIANT surfaced as object, so callers check its runtime type before
        /// casting. The input string is by reference.
        /// </summary>
        [DispId(1610809555)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Short2Long([In][Out][MarshalAs(UnmanagedType.BStr)] ref string ICNoICType);

        /// <summary>
        /// Same VARIANT-returning shape as Short2Long.
        /// </summary>
        [DispId(1610809556)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Long2Short([In][Out][MarshalAs(UnmanagedType.BStr)] ref string trueICNo);

        /// <summary>
        /// Optional with no DefaultParameterValue. For a byte, C# fills an omitted argument with
        /// the type's default, 0.
        /// </summary>
        [DispId(1610809557)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBaudRate_([In][Out][Optional] ref byte sBaudRate);

        /// <summary>
        /// Returns the rate as a string although SetBaudRate_ takes a byte. A numeric comparison
        /// needs parsing first.
        /// </summary>
        [DispId(1610809558)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBaudRate_();

        /// <summary>
        /// From here the NoRet members default tryCount to 1 rather than 5. Omitting it makes a
        /// single attempt.
        /// </summary>
        [DispId(1610809564)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLed2010znyktNoRet_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr,
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// Same shape as General2010znykt_ but with tryCount defaulting to 1.
        /// </summary>
        [DispId(1610809565)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string General2010znyktNoRet_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// Same shape as LoadByte2010znykt_, retry default 1.
        /// </summary>
        [DispId(1610809571)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByte2010znyktNoRet_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// Same shape as LoadByteNoX2010znykt_, retry default 1.
        /// </summary>
        [DispId(1610809572)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByteNoX2010znyktNoRet_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr,
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// Same two-command shape as LoadLs2010znykt_, retry default 1.
        /// </summary>
        [DispId(1610809573)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLs2010znyktNoRet_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In][Out] ref short Cmd1, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr,
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// Same parameters as LoadLs2010znyktNoRet_, including Cmd and Cmd1, with its own DispId.
        /// </summary>
        [DispId(1610809574)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLsNoX2010znyktNoRet_(
            [In][Out] ref short MachNo, 
            [In][Out] ref short Cmd, 
            [In][Out] ref short Cmd1, 
            [In] short iLen, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// Same shape as ChannelIn, but an omitted tryCount sends 1.
        /// </summary>
        [DispId(1610809581)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ChannelInNoRet(
            [In][Out] ref short MachNo,
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// Same shape as LskOut2010znykt_, retry default 1.
        /// </summary>
        [DispId(1610809582)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut2010znyktNoRet_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr,
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// By-value MachNo, DataStr and zhiling like ControlInSe, but the retry count defaults to
        /// 1.
        /// </summary>
        [DispId(1610809583)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ControlInNoRet(
            [In] short MachNo, 
            [In][MarshalAs(UnmanagedType.BStr)] string DataStr, 
            [In] short zhiling, 
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);

        /// <summary>
        /// Like YkOut2002SE_, with zhiling by value after DataStr, but the default retry count is
        /// 1.
        /// </summary>
        [DispId(1610809584)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut2010znyktNoRet_(
            [In][Out] ref short MachNo, 
            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, 
            [In] short zhiling,
            [Optional][In, Out, DefaultParameterValue((byte)1)] ref byte tryCount);
    }
}
