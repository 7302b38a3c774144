/*
 * Declares a managed view of a COM interface so that .NET code can call a native COM server
 * through a runtime-callable wrapper. No member has a body: the runtime routes each call to the
 * COM object. A caller gets an object that implements this IID, casts it to the interface and
 * calls its members. Arguments marked [In][Out] ref are copied to the server and copied back, so
 * the caller's variables may change after a call. Strings travel as BSTR and object results as
 * VARIANT. Many commands take a MachNo short plus a byte retry count, which defaults to 5, or to 1
 * on the NoRet members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CardReader
{
    /// <summary>
    /// ComImport and Guid tell the runtime that this is an existing COM interface with the given
    /// IID, and the runtime gets it from the object through QueryInterface. TypeLibType(16) is the
    /// TypeLibTypeFlags.FHidden bit. There is no InterfaceType attribute, so the interface is
    /// treated as dual. Early-bound calls therefore go through vtable slots in declaration order.
    /// Inserting, removing or reordering members shifts every later slot, and those calls would
    /// then reach the wrong server routine. No member uses PreserveSig, so a failing HRESULT is
    /// thrown as an exception, and the declared return type is the method's retval.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(16)]
    [global::System.Runtime.InteropServices.Guid("94BC9505-15CB-4E3F-A82C-FB816AE4BB8E")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface ICardReaderDevice
    {
        /// <summary>
        /// Takes MSec as a ref int. The server receives the caller's value and may write a new one
        /// back into the same variable, so pass a local rather than a field whose value must
        /// survive the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809347)]
        void Delay([In][Out] ref int MSec);

        /// <summary>
        /// Has the same ref-int shape as Delay but its own DispId and vtable slot. If the two were
        /// swapped in the declaration, early-bound calls would reach the other routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809348)]
        void MinDelay([In][Out] ref int MSec);

        /// <summary>
        /// oObject is marshaled as an IDispatch pointer, so the argument must be a COM-visible
        /// object or null. The result is a VARIANT that arrives as a boxed managed value, so check
        /// its runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809349)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPath([In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object oObject);

        /// <summary>
        /// strXT goes out and comes back as a BSTR. A null managed string is sent as a null BSTR,
        /// and the returned BSTR is copied into a new managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809350)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetsRevision([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strXT);

        /// <summary>
        /// Returns a double, not an integer type, so a caller that needs a whole number must round
        /// or convert the result explicitly. InputData is by reference and may be rewritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809351)]
        double Bin2Dec([In][Out][MarshalAs(UnmanagedType.BStr)] ref string InputData);

        /// <summary>
        /// Takes a ref double and returns a BSTR. The order of its attributes differs from its
        /// neighbours, but attribute order has no effect on marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809352)]
        string Dec2Bin([In][Out] ref double InputData);

        /// <summary>
        /// Input and result are both BSTRs. Because InputData is ref, a C# call must pass an
        /// assignable string variable, unless it uses the omit-ref form C# allows for ComImport
        /// interfaces; then the compiler copies the value into a temporary and the write-back is
        /// lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809353)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Bin2Hex([In][Out][MarshalAs(UnmanagedType.BStr)] ref string InputData);

        /// <summary>
        /// Has the same shape as Bin2Hex: a BSTR in by reference and a BSTR out. Only the DispId
        /// and slot differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809354)]
        string Hex2Bin([In][Out][MarshalAs(UnmanagedType.BStr)] ref string InputData);

        /// <summary>
        /// Like Bin2Dec, it yields a double. A double holds integers exactly only up to 2^53, so
        /// 9007199254740993 cannot be represented and arrives as a neighbouring value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809355)]
        double Hex2Dec([In][Out][MarshalAs(UnmanagedType.BStr)] ref string InputData);

        /// <summary>
        /// Takes the value as a ref double. A caller holding an int or long must first copy it into
        /// a double local, because C# ref arguments need an exact type match.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809356)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Dec2Hex([In][Out] ref double InputData);

        /// <summary>
        /// Unlike Hex2Dec, this member returns a BSTR rather than a double. The two occupy separate
        /// slots and cannot be used in place of each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809357)]
        string HexToDec([In][Out][MarshalAs(UnmanagedType.BStr)] ref string hexStr);

        /// <summary>
        /// The input is a ref byte, so only 0 to 255 can be passed. A larger int has to be narrowed
        /// by the caller, and an unchecked cast of 300 sends 44 (300 − 256).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809358)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DecToHex([In][Out] ref byte decStr);

        /// <summary>
        /// Takes no arguments. A null BSTR result becomes a null managed string, so check for null
        /// as well as for an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809360)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultPrinter();

        /// <summary>
        /// DeviceName is sent by reference as a BSTR. Nothing is returned, so the only sign of
        /// success is that no exception was thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809361)]
        void SetDefaultPrinter([In][Out][MarshalAs(UnmanagedType.BStr)] ref string DeviceName);

        /// <summary>
        /// A read-write byte property. The getter and setter share one DispId, as COM get/put pairs
        /// do, and each accessor has its own MethodImpl because each is a separate vtable method.
        /// </summary>
        [DispId(1745027074)]
        byte CommNo
        {
            // Reads the value from the server, limited to 0–255 by the byte type.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1745027074)]
            get;
            // [param: In] copies the value to the server only, and nothing is written back to the
            // caller.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1745027074)]
            [param: In]
            set;
        }

        /// <summary>
        /// Write-only, because only a setter is declared. C# code cannot read PropertyX back
        /// through this interface, and a read does not compile.
        /// </summary>
        [DispId(1745027073)]
        int PropertyX
        {
            // Sends an int by value. The accessor's DispId repeats the property's.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1745027073)]
            [param: In]
            set;
        }

        /// <summary>
        /// Also write-only and int-valued, but with its own DispId, so a value meant for PropertyX
        /// cannot reach it by accident.
        /// </summary>
        [DispId(1745027072)]
        int PropertyY
        {
            // The value is in-only, so the caller's source variable is never changed.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1745027072)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both arguments are by value: iCmd is a short and Str a BSTR, so nothing the server does
        /// to them reaches the caller. This member has no retry-count argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809366)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadStr2010znyk([In] short iCmd, [In][MarshalAs(UnmanagedType.BStr)] string Str);

        /// <summary>
        /// Takes no parameters and returns void. With no result value, a failure can only show up
        /// as an exception from the failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809367)]
        void ZbSpeak_();

        /// <summary>
        /// Same empty shape as ZbSpeak_: no arguments, no result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809368)]
        void ZbSleep_();

        /// <summary>
        /// Takes no arguments and returns a BSTR. To tell an empty reply from a null one, a caller
        /// must test for both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809369)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbSearch_();

        /// <summary>
        /// BlockNo is a ref byte. tryCount is optional with a default of 5, so a C# call may give
        /// only BlockNo and the compiler passes a temporary byte holding 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809370)]
        string ZbReadCard_([In][Out] ref byte BlockNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same signature as ZbReadCard_ but a different DispId, so choosing the wrong member of
        /// the pair sends the call to a different server routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809371)]
        string ZbReadCard2002_([In][Out] ref byte BlockNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Puts a ref DataStr BSTR between BlockNo and tryCount. BlockNo and DataStr must be
        /// supplied and both may be overwritten on return. tryCount can be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809372)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbWriteCard_([In][Out] ref byte BlockNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo is a ref short, so its range is −32768 to 32767. The retry count keeps its
        /// optional default of 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809373)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Its only parameter is the optional retry count, so a bare ReadCtrlNo_() call is valid
        /// and sends 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809374)]
        string ReadCtrlNo_([Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo and tryCount shape as ReadTime_. The name suffix picks a different DispId
        /// and slot, not different marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809375)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime2002_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same two-argument shape again, with its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809376)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Adds two by-value ints, ltmp1 and ltmp2, between MachNo and the retry count. Because
        /// they are [In] only, any change the server makes to them is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809377)]
        string ReadTime2010znyktB_([In][Out] ref short MachNo, [In] int ltmp1, [In] int ltmp2, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Has the plain ReadTime_ shape. The B member just above is the one that carries the two
        /// extra ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809378)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime2010znykt_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and Cmd are ref shorts that may be written back, while iLen is a by-value short.
        /// A caller that reuses Cmd across calls should set it again before each call in case the
        /// server changed it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809379)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadByte2010znykt_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Extends ReadByte2010znykt_ with a ref DataStr BSTR after iLen. Nothing in this
        /// declaration ties iLen to DataStr's actual length, so the two values are passed
        /// independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809380)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByte2010znykt_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same parameter list and defaults as LoadByte2010znykt_. Only the DispId and slot differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809381)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByteNoX2010znykt_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Takes two ref command shorts, Cmd and Cmd1, before the by-value iLen and the ref
        /// DataStr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809382)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLs2010znykt_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In][Out] ref short Cmd1, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same six-parameter shape as LoadLs2010znykt_, but without the trailing underscore most
        /// members have. A late-bound call by name must use this exact spelling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809383)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadListNoXV2010([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In][Out] ref short Cmd1, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Shares the MachNo, Cmd, iLen, DataStr, tryCount order of LoadByte2010znykt_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809384)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLed2010znykt_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Carries two by-value short lengths, iLen and iLenR. Each is capped at 32767, and a
        /// negative value passes through with no check here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809385)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadReadByteNoX2010znykt_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In] short iLenR, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same argument order as LoadByte2010znykt_. Its tryCount default of 5 differs from the 1
        /// used by General2010znyktNoRet_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809386)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string General2010znykt_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and a DataStr BSTR are both by reference and may be rewritten, and they are
        /// followed by the optional retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809387)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same three-argument shape as LoadTime_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809388)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadCtrlNo_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, DataStr, tryCount shape. Its string argument must not be null if the server
        /// expects text; marshaling passes null on as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809389)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadOpenTime_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same shape as the neighbouring Load members. Its DispId is not the next value after
        /// LoadOpenTime_'s, which is harmless because DispIds are matched by exact value, not by
        /// sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809391)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadPrinterInfo2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, DataStr, tryCount form as LoadTime_, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809392)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime2002_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form again, in a separate slot from LoadTime2002_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809393)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in the slot after LoadTime2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809394)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Returns bool, which COM interop marshals as VARIANT_BOOL by default. Bauds is a ref int,
        /// so a variable such as one holding 9600 must be passed, and it may come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809395)]
        bool OpenCom_([In][Out] ref int Bauds);

        /// <summary>
        /// Also returns a VARIANT_BOOL-marshaled bool. A false result and a thrown exception are
        /// separate outcomes, so a caller that checks only one of them misses the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809396)]
        bool CloseCom_();

        /// <summary>
        /// Takes MachNo by reference plus the optional retry count, and returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809397)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InitControl_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same shape as InitControl_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809398)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InitControl2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same shape as InitControl_, in the next slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809399)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InitControl2010znykt_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Another MachNo plus tryCount member that returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809400)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same shape as ReadLostICNo_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo512_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same shape again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809402)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo2000_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Adds a ref short Group between MachNo and the retry count, so Group may be changed by
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809403)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo2001_([In][Out] ref short MachNo, [In][Out] ref short Group, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, Group, tryCount form as ReadLostICNo2001_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809404)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo2004_([In][Out] ref short MachNo, [In][Out] ref short Group, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// SeqNo, a ref short, takes the place Group has in ReadLostICNo2001_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809405)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadOptInfo2004_([In][Out] ref short MachNo, [In][Out] ref short SeqNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Sends a DataStr BSTR by reference along with MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809406)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, DataStr, tryCount form as LoadLostICNo_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809407)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo512_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Returns a byte instead of a BSTR, so the result is a number from 0 to 255. iSpeed is a
        /// ref short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809408)]
        byte LoadBaudSpeed_([In][Out] ref short MachNo, [In][Out] ref short iSpeed, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same byte-returning shape as LoadBaudSpeed_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809409)]
        byte LoadBaudSpeed2002SE_([In][Out] ref short MachNo, [In][Out] ref short iSpeed, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same byte-returning shape, with iTime as the ref short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809410)]
        byte LoadTimeOut2002SE_([In][Out] ref short MachNo, [In][Out] ref short iTime, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Adds cFlag, a ref byte, after DataStr. It is not optional, so it must be supplied even
        /// when tryCount is left at 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809411)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNoSingle_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In][Out] ref byte cFlag, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same three-argument form as LoadLostICNo_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809412)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo2000_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Takes a ref short Group before DataStr, mirroring ReadLostICNo2001_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809413)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo2001_([In][Out] ref short MachNo, [In][Out] ref short Group, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, Group, DataStr, tryCount form as LoadLostICNo2001_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809414)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo2004_([In][Out] ref short MachNo, [In][Out] ref short Group, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// SeqNo, a ref short, stands where Group stands in LoadLostICNo2004_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809415)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadOptInfo2004_([In][Out] ref short MachNo, [In][Out] ref short SeqNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Flag is a ref byte, and MachNo is also by reference here, unlike in the OpenEtc2002SE_
        /// form below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809416)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc_([In][Out] ref short MachNo, [In][Out] ref byte Flag, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo (a short) and Para1 and Para2 (bytes) are all by value, so a C# caller can pass
        /// literals such as 1 directly. Only tryCount is by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809417)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc2002SE_([In] short MachNo, [In] byte Para1, [In] byte Para2, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Adds the by-value ints ltmp1 and ltmp2 after Para2, like the extra pair on
        /// ReadTime2010znyktB_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809418)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc2010znyktB_([In] short MachNo, [In] byte Para1, [In] byte Para2, [In] int ltmp1, [In] int ltmp2, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same by-value MachNo, Para1, Para2 form as OpenEtc2002SE_, without the int pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809419)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc2010znykt_([In] short MachNo, [In] byte Para1, [In] byte Para2, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Has two optional bytes: delFlag defaults to 1 and tryCount to 5. A named argument lets a
        /// caller set tryCount while leaving delFlag at 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809420)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadGateRec_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte delFlag, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Takes only MachNo and has no tryCount parameter, so no retry value is sent with this
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809421)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DelRecord_([In][Out] ref short MachNo);

        /// <summary>
        /// Same single-argument form as DelRecord_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809422)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DelRecordTicket_([In][Out] ref short MachNo);

        /// <summary>
        /// Same single ref-MachNo form, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809423)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DelRecord2006_([In][Out] ref short MachNo);

        /// <summary>
        /// Mode is a ref byte. Like DelRecord_, this member has no tryCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809424)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SelectMode_([In][Out] ref short MachNo, [In][Out] ref byte Mode);

        /// <summary>
        /// Same MachNo and Mode form as SelectMode_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809425)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SelectMode2002SE_([In][Out] ref short MachNo, [In][Out] ref byte Mode);

        /// <summary>
        /// Same form again, with no retry argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809426)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SelectMode2010znykt_([In][Out] ref short MachNo, [In][Out] ref byte Mode);

        /// <summary>
        /// MachNo by reference with the default retry count of 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809427)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollStd_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Sends a DataStr BSTR by reference together with MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809428)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTollStd_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Pairs MachNo with a ref byte BlockNo, so block values are limited to 0–255.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809429)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard_([In][Out] ref short MachNo, [In][Out] ref byte BlockNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, BlockNo, tryCount form as ReadCard_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809430)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard2002_([In][Out] ref short MachNo, [In][Out] ref byte BlockNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in a different slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809431)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard2002SE_([In][Out] ref short MachNo, [In][Out] ref byte BlockNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in the next slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809432)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard2010znykt_([In][Out] ref short MachNo, [In][Out] ref byte BlockNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo is by value here. The trailing optional byte is named recallcounts, not tryCount,
        /// with the same default of 5, so a named-argument call must use recallcounts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809433)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadID2002SE_([In] short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte recallcounts);

        /// <summary>
        /// Same by-value MachNo and recallcounts form as ReadID2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809434)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadID2010znykt_([In] short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte recallcounts);

        /// <summary>
        /// Takes MachNo, BlockNo and the DataStr BSTR, all by reference, then the optional retry
        /// count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809435)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard_([In][Out] ref short MachNo, [In][Out] ref byte BlockNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same four-argument form as WriteCard_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809436)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard2002_([In][Out] ref short MachNo, [In][Out] ref byte BlockNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, with its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809437)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard2002SE_([In][Out] ref short MachNo, [In][Out] ref byte BlockNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in the slot after WriteCard2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809438)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard2010znykt_([In][Out] ref short MachNo, [In][Out] ref byte BlockNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo by reference plus the default retry count, returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809439)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as ReadParkRec_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Its name ends in "znykto_", not the "znykt_" of ReadParkRec2010znykt_ a few members
        /// below. The two are distinct slots and easy to confuse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809441)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2010znykto_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same two-argument form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809442)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002SE2_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form. Compare its spelling with ReadParkRec2010znykto_ above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809443)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2010znykt_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Its optional iDelFlag is a short defaulting to 0, unlike the byte delFlag defaulting to
        /// 1 on ReadGateRec_. Swapping one for the other changes both the type and the default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809444)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002Ticket_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((short)0)][In][Out] ref short iDelFlag, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo and tryCount form as ReadParkRec_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809445)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002SE1_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Sends a DataStr BSTR by reference with MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809446)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same three-argument form as PreLoadCar_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809447)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Another "znykto_" spelling, separate from PreLoadCar2010znykt_ below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809448)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2010znykto_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809449)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2002SE2_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form. Do not confuse it with the "znykto_" member above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809450)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// DataStr travels as a BSTR, which holds UTF-16 text. This declaration applies no other
        /// encoding to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809451)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadPassword2002_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, DataStr, tryCount form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809452)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadParkNumber2002_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo by reference plus the retry count, returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809453)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkNumber2002_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Sends a DataStr BSTR by reference with MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809454)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShow_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as LedShow_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809455)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShow2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in the next slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809456)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShow2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Cmd and CmdLen are ref bytes. DataStr is optional with an empty-string default, so a
        /// call giving only MachNo, Cmd and CmdLen sends an empty BSTR and a retry count of 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809457)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShowAll_([In][Out] ref short MachNo, [In][Out] ref byte Cmd, [In][Out] ref byte CmdLen, [Optional][DefaultParameterValue("")][In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same optional-DataStr shape as LedShowAll_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809458)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShowAll2002SE_([In][Out] ref short MachNo, [In][Out] ref byte Cmd, [In][Out] ref byte CmdLen, [Optional][DefaultParameterValue("")][In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr by reference plus the retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809459)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DispDateTime_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as DispDateTime_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809460)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DispDateTime2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Has no trailing underscore, unlike most members. It takes MachNo plus the optional retry
        /// count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809461)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskIn([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as LskIn, spelled with a V suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809462)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskInV2002SE([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in its own slot. LskInV2010NoRet is the variant whose retry default is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809463)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskInV2010([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Sends a DataStr BSTR by reference with MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809464)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as LskOut_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809465)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form. LskOut2010znyktNoRet_ lowers the retry default to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809466)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr are both by reference here, while the V2002SE and V2010 variants
        /// below use by-value arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809467)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkIn([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr are by value and zhiling is an extra by-value short, so only tryCount
        /// can come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809468)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkInV2002SE([In] short MachNo, [In][MarshalAs(UnmanagedType.BStr)] string DataStr, [In] short zhiling, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same by-value form as YkInV2002SE. YkInV2010NoRet has the same form with a retry default
        /// of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809469)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkInV2010([In] short MachNo, [In][MarshalAs(UnmanagedType.BStr)] string DataStr, [In] short zhiling, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Keeps MachNo and DataStr by reference and has no zhiling argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809470)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Adds a by-value zhiling short after the ref DataStr. MachNo and DataStr stay by
        /// reference here, unlike in YkInV2002SE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809471)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In] short zhiling, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same ref MachNo, ref DataStr, by-value zhiling form as YkOut2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809472)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOutV2010([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In] short zhiling, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr both by reference, followed by the retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809473)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkIn([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr are by value, plus a by-value byte Myfistrd (0–255). Only tryCount
        /// can come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809474)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInV2002SE([In] short MachNo, [In][MarshalAs(UnmanagedType.BStr)] string DataStr, [In] byte Myfistrd, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same by-value form as CzkInV2002SE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809475)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInV2010([In] short MachNo, [In][MarshalAs(UnmanagedType.BStr)] string DataStr, [In] byte Myfistrd, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Sends DataStr by reference together with MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809476)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as CzkInOut_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809477)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in the next slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809478)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr by reference plus the optional retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809479)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkOut_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as CzkOut_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809480)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkOut2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, with a V-style name and no trailing underscore.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809481)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkOutV2010([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Takes just MachNo and the retry count, and returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809482)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyIn_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same two-argument form as NoMoneyIn_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809483)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyInOut2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in the slot after NoMoneyInOut2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809484)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyInOut2010znykt_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as NoMoneyIn_, in a separate slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809485)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyOut_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo by reference plus the default retry count of 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809486)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountIn_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as NoDayCountIn_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809487)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountInOut2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809488)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountInOut2010znykt_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same two-argument form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809489)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountOut_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// No trailing underscore. It takes MachNo and the retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809490)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoIn([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as NoIn.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809491)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoInV2002SE([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809492)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoInV2010([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo plus the optional retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809493)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoOut_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as NoOut_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809494)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoOut2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in the next slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809495)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoOut2010znykt_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo plus the retry count, returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809496)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardIn_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as InvalidCardIn_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809497)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardInOut2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809498)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardInOut2010znykt_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same two-argument form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809499)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardOut_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo plus the default retry count of 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809500)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskIllegalOut_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo and tryCount form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809501)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDisp_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form. Like the rest, a failing HRESULT throws rather than returning a code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809502)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PleaseReadManageCard_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same two-argument form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809503)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NotValidManageCard_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo by reference plus the retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809504)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HaveNoCard2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809505)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCardValid2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809506)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HandInCard2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809507)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ForbidReadCard2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as ForbidReadCard2002SE_, in a separate slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809508)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ForbidReadCard2010znykt_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo and tryCount form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809509)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoHandInFee2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809510)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoTimeOut2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as NoTimeOut2002SE_, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809511)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TimeOut2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same two-argument form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809512)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCardPosInValid2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809513)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CarPosFull2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809514)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CardCarNoMatch2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809515)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InBrakeBreak2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as InBrakeBreak2002SE_, with its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809516)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OutBrakeBreak2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809517)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CarNoPass2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HaveNo2002SE_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// V-style name with no trailing underscore. It takes MachNo and the retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809519)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FeeV2002SE([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Here DataStr is a ref BSTR alongside MachNo, so the call may hand back a new string in
        /// DataStr as well as through the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809520)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadRecCount2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same ref DataStr form as ReadRecCount2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809521)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadRecCount2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Its only argument is the optional retry count, so ZbReadID_() is a valid call that sends
        /// 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809522)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbReadID_([Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Takes SectNo, a ref short, where most members take MachNo, followed by a ref DataStr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809523)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ZbLoadPassword2002_([In][Out] ref short SectNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo plus the retry count, returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809524)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as ReadDinnerTime_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809525)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime2001_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Unlike the two members above, it also takes a ref DataStr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809526)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime2002_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same ref DataStr form as ReadDinnerTime2002_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809527)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in the next slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809528)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerTime2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Sends a DataStr BSTR by reference with MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809529)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as LoadDinnerTime_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809530)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2001_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809531)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2002_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809532)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809533)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo and DataStr by reference plus the retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809534)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteDinnerTime2002SE_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form as DeleteDinnerTime2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809535)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteDinnerTime2010znykt_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// ICType is a ref byte placed between MachNo and the retry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809536)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, ICType, tryCount form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809537)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2001_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809538)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2002_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809539)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2002SE_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809540)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2010znykt_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form. The "42001" inside the name is part of the identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809541)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2002SE42001_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form. The name carries two underscored numeric parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809542)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2001_2006_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Adds a ref DataStr after ICType, so MachNo, ICType and DataStr may all come back
        /// changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809543)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same MachNo, ICType, DataStr, tryCount form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809544)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2001_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809545)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2002_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809546)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2002SE_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809547)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2010znykt_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form. Its spelling pairs it with ReadDinnerPrice2002SE42001_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809548)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2002SE42001_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form. It is the load counterpart in spelling to ReadDinnerPrice2001_2006_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809549)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2001_2006_([In][Out] ref short MachNo, [In][Out] ref byte ICType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// MachNo plus the retry count, returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809550)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadMenuPrice_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Sends a DataStr BSTR by reference with MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809551)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadMenuPrice_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Optional delFlag, a byte, defaults to 1 and tryCount to 5, the same pair as
        /// ReadGateRec_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809552)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollRec_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte delFlag, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same delFlag and tryCount defaults as ReadTollRec_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809553)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollRec2000_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte delFlag, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same form, in its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809554)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollRec2006_([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte delFlag, [Optional][DefaultParameterValue((byte)5)][In][Out] ref byte tryCount);

        /// <summary>
        /// Returns a VARIANT as object, and ICNoICType is a ref BSTR. The result is a boxed value
        /// whose managed type follows the VARIANT type, so test it with a type pattern before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809555)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Short2Long([In][Out][MarshalAs(UnmanagedType.BStr)] ref string ICNoICType);

        /// <summary>
        /// Same VARIANT-returning shape as Short2Long, taking trueICNo by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809556)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Long2Short([In][Out][MarshalAs(UnmanagedType.BStr)] ref string trueICNo);

        /// <summary>
        /// sBaudRate is [Optional] with no DefaultParameterValue, so when it is left out the caller
        /// sends the byte type's default of 0, not a chosen value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809557)]
        void SetBaudRate_([Optional][In][Out] ref byte sBaudRate);

        /// <summary>
        /// Returns a BSTR, not a number, so comparing it with a byte given to SetBaudRate_ means
        /// parsing it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809558)]
        string GetBaudRate_();

        /// <summary>
        /// Same parameters as LoadLed2010znykt_, but tryCount defaults to 1 instead of 5, so
        /// leaving it out sends 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809564)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLed2010znyktNoRet_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same argument list as General2010znykt_, with the lower retry default of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809565)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string General2010znyktNoRet_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// Matches LoadByte2010znykt_ except that the default retry count is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809571)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByte2010znyktNoRet_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// Matches LoadByteNoX2010znykt_ except that the default retry count is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809572)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByteNoX2010znyktNoRet_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// Has the Cmd and Cmd1 shape of LoadLs2010znykt_, with a retry default of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809573)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLs2010znyktNoRet_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In][Out] ref short Cmd1, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same two-command shape, with the default retry count of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809574)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLsNoX2010znyktNoRet_([In][Out] ref short MachNo, [In][Out] ref short Cmd, [In][Out] ref short Cmd1, [In] short iLen, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same arguments as LskInV2010, but an omitted tryCount sends 1, not 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809581)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskInV2010NoRet([In][Out] ref short MachNo, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// Same as LskOut2010znykt_ except for the retry default of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809582)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut2010znyktNoRet_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// By-value MachNo, DataStr and zhiling like YkInV2010, with the retry default lowered to
        /// 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809583)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkInV2010NoRet([In] short MachNo, [In][MarshalAs(UnmanagedType.BStr)] string DataStr, [In] short zhiling, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);

        /// <summary>
        /// Keeps ref MachNo and ref DataStr with a by-value zhiling, and tryCount defaults to 1.
        /// Like every member here, it fails by throwing when the server returns a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809584)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut2010znyktNoRet_([In][Out] ref short MachNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In] short zhiling, [Optional][DefaultParameterValue((byte)1)][In][Out] ref byte tryCount);
    }
}
