/*
 * Exposes a COM class to .NET as a set of extern stubs: the class is marked ComImport with a Guid,
 * so constructing it activates the registered COM object with that class id, and the runtime
 * routes every call below into that object. Arguments go in by value or as [In, Out] references.
 * Results come back through the BSTR, bool, byte, double or VARIANT return value and through any
 * ref argument the COM side overwrote. Most members share one shape: a short MachNo, call-specific
 * arguments, then a trailing optional byte tryCount that defaults to 5, or to 1 in the NoRet group
 * at the end. ClassInterfaceType.None means no class interface is generated, the
 * ComSourceInterfaces string names the event source interface as a null-separated list, a failing
 * HRESULT is raised as a COMException, and no call order is enforced on the managed side.
 */
namespace znykt
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("66BE2C43-28B2-47AD-BF13-65EC223970BB")]
    [ComSourceInterfaces("znykt.__znykt_\0\0")]
    [TypeLibType(((short)(32)))]
    [ClassInterface(((short)(0)))]
    [ComImport()]
    public partial class znykt_Class : _znykt_, znykt_, __znykt__Event
    {
        /// <summary>
        /// MSec is an int passed by reference in both directions, so after the call the caller's
        /// variable holds whatever the COM side left in it; pass a copy when the original value
        /// must survive. Like the members up to SetDefaultPrinter, it has no tryCount argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809347)]
        public virtual extern void Delay([In()] [Out()] ref int MSec);
        
        /// <summary>
        /// Same signature as Delay but bound to the next DispId. Late-bound callers reach it by
        /// that id, and a failure comes back as a COMException rather than a return value.
        /// </summary>
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MinDelay([In()] [Out()] ref int MSec);
        
        /// <summary>
        /// oObject crosses as an IDispatch pointer in both directions, so the caller's reference
        /// may point to a different object afterwards. The result is marshaled from a VARIANT
        /// (UnmanagedType.Struct) into object, so its runtime type depends on what the COM side
        /// stored in the variant; check it before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetPath([In()] [Out()] [MarshalAs(UnmanagedType.IDispatch)] ref object oObject);
        
        /// <summary>
        /// strXT and the return value are separate BSTRs. A null string is sent as a null BSTR and
        /// a null BSTR comes back as null, so test the result for null before using it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetsRevision([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strXT);
        
        /// <summary>
        /// Takes a BSTR by reference and returns a double rather than a string. A double holds
        /// whole numbers exactly only up to 2^53, which is 9,007,199,254,740,992, so a larger
        /// whole-number result may lose its low digits.
        /// </summary>
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double Bin2Dec([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string InputData);
        
        /// <summary>
        /// The reverse signature of Bin2Dec: a double goes in by reference and a BSTR comes back.
        /// C# lets a call to a ComImport member omit ref, in which case the compiler passes a
        /// temporary, and any write-back to that temporary is lost.
        /// </summary>
        [DispId(1610809352)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string Dec2Bin([In()] [Out()] ref double InputData);
        
        /// <summary>
        /// Both the argument and the result are BSTRs. Because InputData is [In, Out], the caller's
        /// string variable may also be replaced by the call, separately from the returned string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string Bin2Hex([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string InputData);
        
        /// <summary>
        /// Same signature as Bin2Hex. The stub has no managed body, so input checking and error
        /// reporting happen inside the COM object or arrive as a COMException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string Hex2Bin([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string InputData);
        
        /// <summary>
        /// Returns a double, whereas HexToDec further down takes the same kind of BSTR argument but
        /// returns a string; pick the member by the result type needed.
        /// </summary>
        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double Hex2Dec([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string InputData);
        
        /// <summary>
        /// Takes a double by reference, while DecToHex takes a byte, so values outside 0..255 can
        /// be passed here but cannot be passed to DecToHex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809356)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string Dec2Hex([In()] [Out()] ref double InputData);
        
        /// <summary>
        /// String-returning counterpart of Hex2Dec. hexStr is marshaled exactly like InputData
        /// there: an [In, Out] BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809357)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string HexToDec([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string hexStr);
        
        /// <summary>
        /// decStr is declared as a byte, so only 0..255 fit. In an unchecked context (byte)300
        /// becomes 44 before the call is ever made, so range-check before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809358)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string DecToHex([In()] [Out()] ref byte decStr);
        
        /// <summary>
        /// Takes no arguments, so the returned BSTR is the only output.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809360)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetDefaultPrinter();
        
        /// <summary>
        /// Returns nothing, so a failure shows only as a thrown COMException; reading the value
        /// back through GetDefaultPrinter is the way to confirm it. DeviceName is [In, Out] and may
        /// be changed by the call.
        /// </summary>
        [DispId(1610809361)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDefaultPrinter([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DeviceName);
        
        /// <summary>
        /// Both arguments are [In] only and passed by value, so nothing is written back to the
        /// caller. iCmd is a short and limited to -32768..32767.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809366)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadStr2010znyk([In()] short iCmd, [In()] [MarshalAs(UnmanagedType.BStr)] string Str);
        
        /// <summary>
        /// Parameterless and void: no return value or out argument reports the outcome, so a
        /// failure reaches the caller only as an exception from the runtime.
        /// </summary>
        [DispId(1610809367)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ZbSpeak_();
        
        /// <summary>
        /// Same empty void signature as ZbSpeak_, bound to its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809368)]
        public virtual extern void ZbSleep_();
        
        /// <summary>
        /// Parameterless like the two members before it, but returns a BSTR, so its outcome can be
        /// read from a value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809369)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ZbSearch_();
        
        /// <summary>
        /// The first member with the optional tryCount. It is a ref byte with DefaultParameterValue
        /// 5, so a caller who leaves it out gets 5 in a compiler temporary, while passing a
        /// variable lets the COM side write a new value into it. BlockNo is also [In, Out]. Unlike
        /// ReadCard_ below, there is no MachNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809370)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ZbReadCard_([In()] [Out()] ref byte BlockNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Identical parameter list and defaults to ZbReadCard_. Only the DispId differs, so any
        /// difference in behaviour lies in the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809371)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ZbReadCard2002_([In()] [Out()] ref byte BlockNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Adds DataStr between BlockNo and tryCount. All three are [In, Out], so the caller's
        /// BlockNo, DataStr and tryCount variables may all hold new values when the call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809372)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ZbWriteCard_([In()] [Out()] ref byte BlockNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Starts the MachNo-then-tryCount shape used by most members below. MachNo is a ref short,
        /// so values above 32767 cannot be expressed, and a variable holding 3 before the call may
        /// hold something else after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809373)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadTime_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Takes no MachNo, only the optional tryCount, so this signature gives no way to aim the
        /// call at a particular MachNo.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809374)]
        public virtual extern string ReadCtrlNo_([In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters and defaults as ReadTime_, including MachNo being written back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809375)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadTime2002_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters and defaults as ReadTime_; only the DispId distinguishes the three
        /// ReadTime variants so far.
        /// </summary>
        [DispId(1610809376)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadTime2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// ltmp1 and ltmp2 are [In]-only ints passed by value: they are sent but never updated.
        /// They come before tryCount, so a positional call must supply both before any tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809377)]
        public virtual extern string ReadTime2010znyktB_([In()] [Out()] ref short MachNo, [In()] int ltmp1, [In()] int ltmp2, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same as ReadTime2010znyktB_ without ltmp1 and ltmp2.
        /// </summary>
        [DispId(1610809378)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadTime2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo and Cmd are ref shorts that may be written back, while iLen is an [In]-only short
        /// passed by value; no data string is sent, so the result travels in the returned BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809379)]
        public virtual extern string ReadByte2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Extends ReadByte2010znykt_ with DataStr between iLen and tryCount. iLen is passed
        /// separately from DataStr and nothing here derives one from the other, so the caller must
        /// keep them consistent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809380)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadByte2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameter list and marshaling as LoadByte2010znykt_, under its own DispId. A NoRet
        /// variant below differs only in tryCount defaulting to 1.
        /// </summary>
        [DispId(1610809381)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadByteNoX2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Has a second ref short, Cmd1, after Cmd. Both may be rewritten by the call, while iLen
        /// stays by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809382)]
        public virtual extern string LoadLs2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] [Out()] ref short Cmd1, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadLs2010znykt_. Its NoRet variant near the end changes only the
        /// tryCount default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809383)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadLsNoX2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] [Out()] ref short Cmd1, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Shaped like LoadByte2010znykt_. LoadLed2010znyktNoRet_ has the same parameters but sends
        /// 1 instead of 5 when tryCount is omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809384)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadLed2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Takes two by-value shorts, iLen and then iLenR, before DataStr. Swapping them still
        /// compiles because both are shorts, so naming the arguments at the call site guards the
        /// order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809385)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadReadByteNoX2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] short iLenR, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameter list as LoadByte2010znykt_, with Cmd chosen by the caller.
        /// General2010znyktNoRet_ mirrors it with tryCount defaulting to 1.
        /// </summary>
        [DispId(1610809386)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string General2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Starts the MachNo, DataStr, tryCount shape shared by most Load members. DataStr goes out
        /// as a BSTR and, being [In, Out], can come back changed alongside the returned string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809387)]
        public virtual extern string LoadTime_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Unlike ReadCtrlNo_, which has no MachNo, this member takes one ahead of DataStr.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809388)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadCtrlNo_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same MachNo, DataStr, tryCount shape as LoadTime_. Omitting tryCount sends 5.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809389)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadOpenTime_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same shape as LoadTime_. Any layout DataStr must follow is not visible in this
        /// signature; it is defined by the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809391)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadPrinterInfo2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same shape as LoadTime_, under its own DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809392)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadTime2002_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same shape as LoadTime_. Only the DispId separates it from LoadTime2002_.
        /// </summary>
        [DispId(1610809393)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadTime2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same shape as LoadTime_. It is one of the time members suffixed 2010znykt, like
        /// ReadTime2010znykt_.
        /// </summary>
        [DispId(1610809394)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadTime2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Returns a bool, marshaled from the COM boolean. Bauds is an int by reference, so the
        /// value the COM side settles on may be written back into the caller's variable. There is
        /// no tryCount.
        /// </summary>
        [DispId(1610809395)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OpenCom_([In()] [Out()] ref int Bauds);
        
        /// <summary>
        /// Parameterless and returns a bool. Because it takes no MachNo, its signature is not tied
        /// to any one MachNo.
        /// </summary>
        [DispId(1610809396)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CloseCom_();
        
        /// <summary>
        /// MachNo plus the optional tryCount, returning a BSTR. Omitting tryCount sends 5.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809397)]
        public virtual extern string InitControl_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as InitControl_, bound to its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809398)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InitControl2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as InitControl_. The three InitControl members differ only by DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809399)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InitControl2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount. The result is read from the returned BSTR, since nothing
        /// else is sent out.
        /// </summary>
        [DispId(1610809400)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadLostICNo_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadLostICNo_; the 512 suffix is part of the name only, and nothing
        /// here constrains a size.
        /// </summary>
        [DispId(1610809401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadLostICNo512_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadLostICNo_, under its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809402)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadLostICNo2000_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Adds Group as a ref short after MachNo, so both may come back changed. A named tryCount
        /// argument lets Group be passed while tryCount keeps its default of 5.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809403)]
        public virtual extern string ReadLostICNo2001_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Group, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadLostICNo2001_, including Group.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809404)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadLostICNo2004_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Group, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// SeqNo takes the place of Group: a ref short that the COM side may write back.
        /// </summary>
        [DispId(1610809405)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadOptInfo2004_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short SeqNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount, with DataStr [In, Out], so the caller's string may be
        /// replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809406)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadLostICNo_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadLostICNo_, under its own DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809407)]
        public virtual extern string LoadLostICNo512_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Returns a byte rather than a string, so its outcome is a number from 0 to 255. iSpeed is
        /// a ref short and may be rewritten.
        /// </summary>
        [DispId(1610809408)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern byte LoadBaudSpeed_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short iSpeed, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature and byte result as LoadBaudSpeed_.
        /// </summary>
        [DispId(1610809409)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern byte LoadBaudSpeed2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short iSpeed, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Shaped like LoadBaudSpeed2002SE_ with iTime in place of iSpeed, and also returns a byte.
        /// </summary>
        [DispId(1610809410)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern byte LoadTimeOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short iTime, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Adds cFlag, a ref byte, between DataStr and tryCount. Because cFlag is required, a
        /// positional call must give it before any tryCount.
        /// </summary>
        [DispId(1610809411)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadLostICNoSingle_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] ref byte cFlag, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same MachNo, DataStr, tryCount shape as LoadLostICNo_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809412)]
        public virtual extern string LoadLostICNo2000_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Adds Group before DataStr, matching ReadLostICNo2001_'s Group argument.
        /// </summary>
        [DispId(1610809413)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadLostICNo2001_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Group, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadLostICNo2001_.
        /// </summary>
        [DispId(1610809414)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadLostICNo2004_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Group, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Shaped like LoadLostICNo2004_ with SeqNo in place of Group, pairing with
        /// ReadOptInfo2004_.
        /// </summary>
        [DispId(1610809415)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadOptInfo2004_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short SeqNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Flag is a ref byte after MachNo; both may be written back by the COM side.
        /// </summary>
        [DispId(1610809416)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string OpenEtc_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte Flag, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Here MachNo is an [In] short passed by value, unlike OpenEtc_, so the caller's variable
        /// is never updated. Para1 and Para2 are by-value bytes.
        /// </summary>
        [DispId(1610809417)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string OpenEtc2002SE_([In()] short MachNo, [In()] byte Para1, [In()] byte Para2, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Like OpenEtc2002SE_ with the same by-value ltmp1 and ltmp2 ints seen on
        /// ReadTime2010znyktB_.
        /// </summary>
        [DispId(1610809418)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string OpenEtc2010znyktB_([In()] short MachNo, [In()] byte Para1, [In()] byte Para2, [In()] int ltmp1, [In()] int ltmp2, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same by-value arguments as OpenEtc2002SE_, under its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809419)]
        public virtual extern string OpenEtc2010znykt_([In()] short MachNo, [In()] byte Para1, [In()] byte Para2, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Has two optional ref bytes: delFlag defaults to 1 and tryCount to 5. To change only
        /// tryCount, name it, as in ReadGateRec_(ref m, tryCount: 3), which keeps delFlag at 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809420)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadGateRec_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte delFlag, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Takes only MachNo, with no tryCount, so nothing on the managed side influences how often
        /// the COM object tries.
        /// </summary>
        [DispId(1610809421)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DelRecord_([In()] [Out()] ref short MachNo);
        
        /// <summary>
        /// Same MachNo-only signature as DelRecord_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809422)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DelRecordTicket_([In()] [Out()] ref short MachNo);
        
        /// <summary>
        /// Same MachNo-only signature as DelRecord_, under its own DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809423)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string DelRecord2006_([In()] [Out()] ref short MachNo);
        
        /// <summary>
        /// Mode is a required ref byte and there is no tryCount. A caller who needs the Mode that
        /// was sent should keep a copy, because the variable may be overwritten.
        /// </summary>
        [DispId(1610809424)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SelectMode_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte Mode);
        
        /// <summary>
        /// Same signature as SelectMode_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809425)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string SelectMode2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte Mode);
        
        /// <summary>
        /// Same signature as SelectMode_; the three differ only by DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809426)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string SelectMode2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte Mode);
        
        /// <summary>
        /// MachNo plus optional tryCount, returning a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809427)]
        public virtual extern string ReadTollStd_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Takes DataStr alongside MachNo, in the same shape as LoadTime_.
        /// </summary>
        [DispId(1610809428)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadTollStd_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo and BlockNo are both [In, Out]. It is the MachNo-taking counterpart of
        /// ZbReadCard_, whose parameter list starts at BlockNo.
        /// </summary>
        [DispId(1610809429)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadCard_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte BlockNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadCard_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809430)]
        public virtual extern string ReadCard2002_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte BlockNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadCard_, under its own DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809431)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadCard2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte BlockNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadCard_. Passing a literal BlockNo relies on ref being omittable for
        /// COM calls, and any write-back then goes to a temporary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809432)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadCard2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte BlockNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo is by value here, so it is not written back. The optional trailing byte is named
        /// recallcounts rather than tryCount, but it has the same default of 5 and is likewise [In,
        /// Out].
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809433)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadID2002SE_([In()] short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte recallcounts);
        
        /// <summary>
        /// Same signature as ReadID2002SE_, including recallcounts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809434)]
        public virtual extern string ReadID2010znykt_([In()] short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte recallcounts);
        
        /// <summary>
        /// MachNo, BlockNo and DataStr are all [In, Out], followed by tryCount. It is the
        /// MachNo-taking counterpart of ZbWriteCard_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809435)]
        public virtual extern string WriteCard_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte BlockNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as WriteCard_.
        /// </summary>
        [DispId(1610809436)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string WriteCard2002_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte BlockNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as WriteCard_, under its own DispId.
        /// </summary>
        [DispId(1610809437)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string WriteCard2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte BlockNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as WriteCard_. DataStr may come back changed, so reuse it with care after
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809438)]
        public virtual extern string WriteCard2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte BlockNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount, returning a BSTR.
        /// </summary>
        [DispId(1610809439)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadParkRec_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadParkRec_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadParkRec2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadParkRec_. The name ends in znykto_, distinct from
        /// ReadParkRec2010znykt_ below, and each is bound to its own DispId.
        /// </summary>
        [DispId(1610809441)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadParkRec2010znykto_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadParkRec_.
        /// </summary>
        [DispId(1610809442)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadParkRec2002SE2_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadParkRec_, under its own DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809443)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadParkRec2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// iDelFlag is an optional ref short that defaults to 0, unlike the byte delFlag that
        /// defaults to 1 on ReadGateRec_. Naming tryCount lets it change while iDelFlag stays 0.
        /// </summary>
        [DispId(1610809444)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadParkRec2002Ticket_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((short)(0)))] ref short iDelFlag, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadParkRec_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809445)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadParkRec2002SE1_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount in the LoadTime_ shape.
        /// </summary>
        [DispId(1610809446)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string PreLoadCar_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as PreLoadCar_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809447)]
        public virtual extern string PreLoadCar2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as PreLoadCar_. The name ends in znykto_, like ReadParkRec2010znykto_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809448)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string PreLoadCar2010znykto_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as PreLoadCar_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809449)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string PreLoadCar2002SE2_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as PreLoadCar_, under its own DispId.
        /// </summary>
        [DispId(1610809450)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string PreLoadCar2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// DataStr goes across as a BSTR and may be written back, so the caller's string variable
        /// can end up holding different text after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809451)]
        public virtual extern string LoadPassword2002_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount, returning a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809452)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadParkNumber2002_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// The read side of LoadParkNumber2002_ by signature: no DataStr, so its data travels in
        /// the returned BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809453)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadParkNumber2002_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount, with DataStr [In, Out].
        /// </summary>
        [DispId(1610809454)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LedShow_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LedShow_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809455)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LedShow2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LedShow_, under its own DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809456)]
        public virtual extern string LedShow2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Cmd and CmdLen are required ref bytes. DataStr is optional here, unlike most members, so
        /// a call may give only MachNo, Cmd and CmdLen; CmdLen is sent separately from DataStr and
        /// nothing here ties them together.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809457)]
        public virtual extern string LedShowAll_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte Cmd, [In()] [Out()] ref byte CmdLen, [In()] [Out()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LedShowAll_, including the optional DataStr.
        /// </summary>
        [DispId(1610809458)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LedShowAll2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte Cmd, [In()] [Out()] ref byte CmdLen, [In()] [Out()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount, returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809459)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DispDateTime_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as DispDateTime_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809460)]
        public virtual extern string DispDateTime2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809461)]
        public virtual extern string LskIn_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LskIn_.
        /// </summary>
        [DispId(1610809462)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LskIn2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LskIn_. LskIn2010znyktNoRet_ below repeats it with a tryCount default
        /// of 1.
        /// </summary>
        [DispId(1610809463)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LskIn2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Adds DataStr, unlike LskIn_, so the In and Out members here have different parameter
        /// lists.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809464)]
        public virtual extern string LskOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LskOut_.
        /// </summary>
        [DispId(1610809465)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LskOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LskOut_. Its NoRet variant near the end differs only in the tryCount
        /// default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809466)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LskOut2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo and DataStr are both [In, Out] references here.
        /// </summary>
        [DispId(1610809467)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string YkIn_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Unlike YkIn_, MachNo and DataStr are by-value [In] arguments, so neither is written
        /// back. The extra short zhiling is also by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809468)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string YkIn2002SE_([In()] short MachNo, [In()] [MarshalAs(UnmanagedType.BStr)] string DataStr, [In()] short zhiling, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same by-value signature as YkIn2002SE_. YkIn2010znyktNoRet_ repeats it with tryCount
        /// defaulting to 1.
        /// </summary>
        [DispId(1610809469)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string YkIn2010znykt_([In()] short MachNo, [In()] [MarshalAs(UnmanagedType.BStr)] string DataStr, [In()] short zhiling, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo and DataStr by reference, matching YkIn_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809470)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string YkOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Mixed passing: MachNo and DataStr are ref, while zhiling is a by-value short, in
        /// contrast to YkIn2002SE_, where all three are by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809471)]
        public virtual extern string YkOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] short zhiling, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same mixed signature as YkOut2002SE_.
        /// </summary>
        [DispId(1610809472)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string YkOut2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] short zhiling, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo and DataStr by reference, with tryCount optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809473)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CzkIn_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo and DataStr are by value, and Myfistrd is a by-value byte limited to 0..255;
        /// nothing but tryCount can be written back.
        /// </summary>
        [DispId(1610809474)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string CzkIn2002SE_([In()] short MachNo, [In()] [MarshalAs(UnmanagedType.BStr)] string DataStr, [In()] byte Myfistrd, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same by-value signature as CzkIn2002SE_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809475)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string CzkIn2010znykt_([In()] short MachNo, [In()] [MarshalAs(UnmanagedType.BStr)] string DataStr, [In()] byte Myfistrd, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount, all [In, Out].
        /// </summary>
        [DispId(1610809476)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CzkInOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as CzkInOut_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809477)]
        public virtual extern string CzkInOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as CzkInOut_, under its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809478)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CzkInOut2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same shape as CzkInOut_; unlike CzkIn2002SE_, every argument here is by reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809479)]
        public virtual extern string CzkOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as CzkOut_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809480)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CzkOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as CzkOut_.
        /// </summary>
        [DispId(1610809481)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string CzkOut2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount, with no data argument, so the effect is chosen entirely
        /// by which member is called.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809482)]
        public virtual extern string NoMoneyIn_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoMoneyIn_, under its own DispId.
        /// </summary>
        [DispId(1610809483)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoMoneyInOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoMoneyIn_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809484)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoMoneyInOut2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoMoneyIn_.
        /// </summary>
        [DispId(1610809485)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string NoMoneyOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809486)]
        public virtual extern string NoDayCountIn_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoDayCountIn_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809487)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string NoDayCountInOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoDayCountIn_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809488)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoDayCountInOut2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoDayCountIn_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809489)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoDayCountOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount, returning a BSTR.
        /// </summary>
        [DispId(1610809490)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoIn_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoIn_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809491)]
        public virtual extern string NoIn2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoIn_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809492)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoIn2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoIn_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809493)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string NoOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoIn_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809494)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoIn_, under its own DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809495)]
        public virtual extern string NoOut2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [DispId(1610809496)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InvalidCardIn_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as InvalidCardIn_.
        /// </summary>
        [DispId(1610809497)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InvalidCardInOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as InvalidCardIn_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809498)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InvalidCardInOut2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as InvalidCardIn_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809499)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InvalidCardOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount, returning a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809500)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LskIllegalOut_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same MachNo and tryCount shape, with no data argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809501)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string NoDisp_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809502)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string PleaseReadManageCard_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as PleaseReadManageCard_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809503)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NotValidManageCard_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// The members from here to Fee2002SE_ share one signature, MachNo plus optional tryCount,
        /// and differ only by DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809504)]
        public virtual extern string HaveNoCard2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809505)]
        public virtual extern string ReadCardValid2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809506)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string HandInCard2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount. A 2010znykt variant with the same parameters follows.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809507)]
        public virtual extern string ForbidReadCard2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ForbidReadCard2002SE_.
        /// </summary>
        [DispId(1610809508)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ForbidReadCard2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809509)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoHandInFee2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount. It pairs by name with TimeOut2002SE_, which has the same
        /// signature.
        /// </summary>
        [DispId(1610809510)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string NoTimeOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as NoTimeOut2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809511)]
        public virtual extern string TimeOut2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809512)]
        public virtual extern string ReadCardPosInValid2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809513)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string CarPosFull2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809514)]
        public virtual extern string CardCarNoMatch2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [DispId(1610809515)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InBrakeBreak2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as InBrakeBreak2002SE_.
        /// </summary>
        [DispId(1610809516)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string OutBrakeBreak2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809517)]
        public virtual extern string CarNoPass2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [DispId(1610809518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string HaveNo2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// The last member of the group that takes only MachNo and tryCount.
        /// </summary>
        [DispId(1610809519)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Fee2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Takes DataStr even though the name starts with Read, so DataStr can carry data in either
        /// direction, alongside the returned BSTR.
        /// </summary>
        [DispId(1610809520)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadRecCount2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadRecCount2002SE_.
        /// </summary>
        [DispId(1610809521)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadRecCount2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Takes only the optional tryCount, like ReadCtrlNo_, so a bare ZbReadID_() call is valid
        /// and sends 5.
        /// </summary>
        [DispId(1610809522)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ZbReadID_([In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// SectNo takes MachNo's place as the leading ref short, so it too may be rewritten and is
        /// limited to the short range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809523)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ZbLoadPassword2002_([In()] [Out()] ref short SectNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount.
        /// </summary>
        [DispId(1610809524)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadDinnerTime_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerTime_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809525)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadDinnerTime2001_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Unlike ReadDinnerTime_ and ReadDinnerTime2001_, this variant takes a DataStr before
        /// tryCount, so the variants cannot be swapped without changing the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809526)]
        public virtual extern string ReadDinnerTime2002_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerTime2002_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809527)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadDinnerTime2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerTime2002_.
        /// </summary>
        [DispId(1610809528)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadDinnerTime2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount in the LoadTime_ shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809529)]
        public virtual extern string LoadDinnerTime_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerTime_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809530)]
        public virtual extern string LoadDinnerTime2001_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerTime_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809531)]
        public virtual extern string LoadDinnerTime2002_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerTime_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809532)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadDinnerTime2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerTime_, under its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809533)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadDinnerTime2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount, the same shape as the Load members.
        /// </summary>
        [DispId(1610809534)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DeleteDinnerTime2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as DeleteDinnerTime2002SE_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809535)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DeleteDinnerTime2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// ICType is a required ref byte after MachNo, so values above 255 cannot be sent and the
        /// caller's variable may be rewritten.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809536)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadDinnerPrice_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809537)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadDinnerPrice2001_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809538)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadDinnerPrice2002_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809539)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadDinnerPrice2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerPrice_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809540)]
        public virtual extern string ReadDinnerPrice2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerPrice_, under its own DispId.
        /// </summary>
        [DispId(1610809541)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadDinnerPrice2002SE42001_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as ReadDinnerPrice_. The name carries both 2001 and 2006 suffixes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809542)]
        public virtual extern string ReadDinnerPrice2001_2006_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Adds DataStr after ICType, matching ReadDinnerPrice_ plus the data string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809543)]
        public virtual extern string LoadDinnerPrice_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809544)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadDinnerPrice2001_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809545)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadDinnerPrice2002_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809546)]
        public virtual extern string LoadDinnerPrice2002SE_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerPrice_.
        /// </summary>
        [DispId(1610809547)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadDinnerPrice2010znykt_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerPrice_, paired by name with ReadDinnerPrice2002SE42001_.
        /// </summary>
        [DispId(1610809548)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadDinnerPrice2002SE42001_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature as LoadDinnerPrice_, paired by name with ReadDinnerPrice2001_2006_.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809549)]
        public virtual extern string LoadDinnerPrice2001_2006_([In()] [Out()] ref short MachNo, [In()] [Out()] ref byte ICType, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo plus optional tryCount; unlike ReadDinnerPrice_, there is no ICType.
        /// </summary>
        [DispId(1610809550)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadMenuPrice_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// MachNo, DataStr and tryCount, in the LoadTime_ shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809551)]
        public virtual extern string LoadMenuPrice_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Has the same two optional bytes as ReadGateRec_: delFlag defaults to 1 and tryCount to
        /// 5. Name tryCount to change it alone.
        /// </summary>
        [DispId(1610809552)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadTollRec_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte delFlag, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature and defaults as ReadTollRec_.
        /// </summary>
        [DispId(1610809553)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadTollRec2000_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte delFlag, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Same signature and defaults as ReadTollRec_.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809554)]
        public virtual extern string ReadTollRec2006_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte delFlag, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(5)))] ref byte tryCount);
        
        /// <summary>
        /// Returns a VARIANT unboxed to object, not a BSTR, so the caller must inspect the runtime
        /// type; ICNoICType is an [In, Out] BSTR.
        /// </summary>
        [DispId(1610809555)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Short2Long([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string ICNoICType);
        
        /// <summary>
        /// Same VARIANT-returning shape as Short2Long, with trueICNo as its [In, Out] string.
        /// </summary>
        [DispId(1610809556)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Long2Short([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string trueICNo);
        
        /// <summary>
        /// sBaudRate is marked Optional but, unlike the tryCount arguments, has no
        /// DefaultParameterValue. It returns nothing, so reading the setting back goes through
        /// GetBaudRate_.
        /// </summary>
        [DispId(1610809557)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBaudRate_([In()] [Out()] [Optional()] ref byte sBaudRate);
        
        /// <summary>
        /// Returns the setting as a BSTR, while SetBaudRate_ takes a byte, so the caller converts
        /// between the two forms.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809558)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetBaudRate_();
        
        /// <summary>
        /// Starts the NoRet group: parameters match LoadLed2010znykt_, but tryCount defaults to 1,
        /// so omitting it sends 1 instead of 5.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809564)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadLed2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters as General2010znykt_, with tryCount defaulting to 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809565)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string General2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters as LoadByte2010znykt_, with tryCount defaulting to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809571)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadByte2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters as LoadByteNoX2010znykt_, with tryCount defaulting to 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809572)]
        public virtual extern string LoadByteNoX2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters as LoadLs2010znykt_, including Cmd1, with tryCount defaulting to 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809573)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string LoadLs2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] [Out()] ref short Cmd1, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters as LoadLsNoX2010znykt_, with tryCount defaulting to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809574)]
        public virtual extern string LoadLsNoX2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] ref short Cmd, [In()] [Out()] ref short Cmd1, [In()] short iLen, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters as LskIn2010znykt_, with tryCount defaulting to 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809581)]
        public virtual extern string LskIn2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same parameters as LskOut2010znykt_, with tryCount defaulting to 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809582)]
        public virtual extern string LskOut2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same by-value MachNo, DataStr and zhiling as YkIn2010znykt_, with tryCount defaulting to
        /// 1; only tryCount can be written back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809583)]
        public virtual extern string YkIn2010znyktNoRet_([In()] short MachNo, [In()] [MarshalAs(UnmanagedType.BStr)] string DataStr, [In()] short zhiling, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
        
        /// <summary>
        /// Same mixed passing as YkOut2010znykt_, with MachNo and DataStr by reference and zhiling
        /// by value, but tryCount defaults to 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809584)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string YkOut2010znyktNoRet_([In()] [Out()] ref short MachNo, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In()] short zhiling, [In()] [Out()] [Optional()] [DefaultParameterValue(((byte)(1)))] ref byte tryCount);
    }
}
