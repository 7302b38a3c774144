/*
 * Declares a dual COM interface that is imported by its GUID, not implemented in managed code, so
 * that the program can call a native component through it. Each member pairs a method with a
 * dispatch ID and states how its arguments are marshaled. Strings cross as BSTRs and VARIANT
 * results come back as object. Most arguments are In and Out by reference, so the component can
 * overwrite the caller's variables. Device-facing members mostly take a machine number first, then
 * command-specific values and often a DataStr, and last an optional retry count. That count
 * defaults to 5, or to 1 in the NoRet group. Calls go through the vtable, so member order must
 * match the component's slot order; DispIds serve IDispatch callers.
 */
namespace znykt
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1C28137F-6D0C-464B-B45D-1593DB98B2F2"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public partial interface _znykt_
    {
        /// <summary>
        /// None of these members uses PreserveSig. A failing HRESULT from the component is
        /// therefore raised by the runtime as a COMException and never arrives as a return value,
        /// so every call here can throw. MSec is an In and Out int passed by reference. The caller
        /// must pass an int variable, not a literal, and should expect that the component may have
        /// written a different value into it by the time the call returns.
        /// </summary>
        [DispId(0x60030003)]
        void Delay([In, Out] ref int MSec);
        /// <summary>
        /// Has the same signature and marshaling as Delay, so swapping the two names still
        /// compiles. Only the member name and its slot decide which routine of the component runs.
        /// </summary>
        [DispId(0x60030004)]
        void MinDelay([In, Out] ref int MSec);
        /// <summary>
        /// The argument crosses as an IDispatch pointer. Because it is In and Out, the caller's
        /// variable may hold a different object after the call. The result is marshaled as a
        /// VARIANT and surfaces as a plain object, so callers must test its runtime type before
        /// casting; nothing in this declaration fixes which type it is.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x60030005)]
        object GetPath([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object oObject);
        /// <summary>
        /// Both the argument and the result are BSTRs. Through the ref parameter the component can
        /// place a new string in the caller's variable. A null string is passed as a null BSTR
        /// rather than as an empty one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030006)]
        string GetsRevision([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strXT);
        /// <summary>
        /// The input goes as a BSTR and the result comes back as a double, so whole numbers survive
        /// exactly only up to 2^53. For example, a result of 9007199254740993 cannot be held and
        /// reads back as 9007199254740992.
        /// </summary>
        [DispId(0x60030007)]
        double Bin2Dec([In, Out, MarshalAs(UnmanagedType.BStr)] ref string InputData);
        /// <summary>
        /// Takes its number as a double by reference and returns a BSTR. A caller holding an int
        /// must copy it into a double variable first, because a ref argument has to match the
        /// declared type exactly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030008)]
        string Dec2Bin([In, Out] ref double InputData);
        /// <summary>
        /// String in and string out. The In and Out ref lets the component rewrite the caller's
        /// input string as well as returning a separate result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030009)]
        string Bin2Hex([In, Out, MarshalAs(UnmanagedType.BStr)] ref string InputData);
        /// <summary>
        /// Here DispId comes before the return attribute, while neighbouring members list them the
        /// other way round. Attribute order in C# carries no meaning, so both layouts produce the
        /// same metadata and marshaling.
        /// </summary>
        [DispId(0x6003000a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Hex2Bin([In, Out, MarshalAs(UnmanagedType.BStr)] ref string InputData);
        /// <summary>
        /// Returns a double. Compare HexToDec, which takes the same kind of input but returns a
        /// BSTR, so the two are not interchangeable at the call site.
        /// </summary>
        [DispId(0x6003000b)]
        double Hex2Dec([In, Out, MarshalAs(UnmanagedType.BStr)] ref string InputData);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003000c)]
        string Dec2Hex([In, Out] ref double InputData);
        /// <summary>
        /// The result is a BSTR rather than a number. Callers that need arithmetic must parse it,
        /// unlike with Hex2Dec.
        /// </summary>
        [DispId(0x6003000d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HexToDec([In, Out, MarshalAs(UnmanagedType.BStr)] ref string hexStr);
        /// <summary>
        /// The input is a byte, so only 0 to 255 can be passed. In C# an unchecked cast of an int
        /// variable holding 300 yields 44 (300 minus 256), and that truncated value is what the
        /// component receives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003000e)]
        string DecToHex([In, Out] ref byte decStr);
        /// <summary>
        /// Takes no arguments and returns a BSTR. As with every member here, a failing HRESULT
        /// becomes an exception rather than an empty result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030010)]
        string GetDefaultPrinter();
        /// <summary>
        /// DeviceName is passed by reference, so the caller needs a string variable, and the
        /// component may change its contents.
        /// </summary>
        [DispId(0x60030011)]
        void SetDefaultPrinter([In, Out, MarshalAs(UnmanagedType.BStr)] ref string DeviceName);
        /// <summary>
        /// Unusually, both arguments are In only and passed by value. Literals are accepted, and
        /// nothing the component does reaches the caller's variables. iCmd is a 16-bit short, so
        /// command values above 32767 must be narrowed by the caller before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030016)]
        string ReadStr2010znyk([In] short iCmd, [In, MarshalAs(UnmanagedType.BStr)] string Str);
        /// <summary>
        /// Has no parameters and no return value, so the only feedback from the component is
        /// success or a COMException.
        /// </summary>
        [DispId(0x60030017)]
        void ZbSpeak_();
        [DispId(0x60030018)]
        void ZbSleep_();
        /// <summary>
        /// Like the other members whose names begin with Zb, this takes no machine number. This one
        /// has no parameters at all and hands its result back only as the returned BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030019)]
        string ZbSearch_();
        /// <summary>
        /// C# lets a call on a COM import leave out both the ref keyword and optional arguments. If
        /// tryCount is omitted, the compiler passes a hidden temporary set to 5. For example,
        /// ZbReadCard_(ref block) sends block and 5, and any value the component writes back into
        /// the temporary is dropped.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003001a)]
        string ZbReadCard_([In, Out] ref byte BlockNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has exactly the same signature as ZbReadCard_, so the compiler cannot catch a mix-up
        /// between the two. The slot each name occupies decides which routine runs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003001b)]
        string ZbReadCard2002_([In, Out] ref byte BlockNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Arguments are positional in the order BlockNo, DataStr, tryCount. DataStr is In and Out,
        /// so a caller that reuses the string after the call may find that the component has
        /// replaced it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003001c)]
        string ZbWriteCard_([In, Out] ref byte BlockNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo is a 16-bit short passed by reference, so the caller needs a short variable. Copy
        /// an int into a short first, because a ref argument has to match the declared type
        /// exactly, and expect that the component may write a new value back into it.
        /// </summary>
        [DispId(0x6003001d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTime_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The only parameter is optional, so this can be called with no arguments at all, in which
        /// case the retry count sent is 5.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003001e)]
        string ReadCtrlNo_([In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Shares ReadTime_'s signature, so the choice between the ReadTime variants is made by
        /// name alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003001f)]
        string ReadTime2002_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030020)]
        string ReadTime2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// ltmp1 and ltmp2 are by-value ints between MachNo and tryCount. Because they sit before
        /// the optional retry count, every call must supply them positionally, or tryCount must be
        /// given by name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030021)]
        string ReadTime2010znyktB_([In, Out] ref short MachNo, [In] int ltmp1, [In] int ltmp2, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030022)]
        string ReadTime2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Cmd is passed by reference and may be rewritten, while iLen is by value and cannot be.
        /// Both are shorts, so passing them in the wrong order still compiles.
        /// </summary>
        [DispId(0x60030023)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadByte2010znykt_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Nothing in this declaration ties iLen to DataStr.Length; each value is sent as given. A
        /// caller that changes one must change the other itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030024)]
        string LoadByte2010znykt_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has the same parameter list as LoadByte2010znykt_, so picking the wrong one of the pair
        /// compiles without complaint.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030025)]
        string LoadByteNoX2010znykt_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Cmd and Cmd1 are both ref shorts placed before iLen. Transposing them is not caught by
        /// the compiler, and the component may write back into either one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030026)]
        string LoadLs2010znykt_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In, Out] ref short Cmd1, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030027)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLsNoX2010znykt_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In, Out] ref short Cmd1, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Follows the LoadByte2010znykt_ parameter layout. The NoRet form further down has the
        /// same layout but a retry default of 1 instead of 5.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030028)]
        string LoadLed2010znykt_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes two by-value lengths, iLen then iLenR, both shorts, so swapping them compiles
        /// silently. Only Cmd, MachNo, DataStr and tryCount carry values back to the caller.
        /// </summary>
        [DispId(0x60030029)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadReadByteNoX2010znykt_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In] short iLenR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has the same layout as the Load members above: machine, command, length, data, then an
        /// optional retry count of 5.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003002a)]
        string General2010znykt_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Belongs to a large group shaped as machine number, DataStr and retry count. Both DataStr
        /// and MachNo are In and Out, so neither can be a literal, and either may change during the
        /// call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003002b)]
        string LoadTime_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003002c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadCtrlNo_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003002d)]
        string LoadOpenTime_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Uses the same three-argument shape as LoadTime_. The retry count can be left out, in
        /// which case 5 is sent.
        /// </summary>
        [DispId(0x6003002f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadPrinterInfo2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030030)]
        string LoadTime2002_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030031)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030032)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadTime2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The bool result uses the default COM marshaling for Boolean, which is VARIANT_BOOL.
        /// Bauds is an int passed by reference, so the rate that was requested can differ from the
        /// value found in the variable afterwards.
        /// </summary>
        [DispId(0x60030033)]
        bool OpenCom_([In, Out] ref int Bauds);
        /// <summary>
        /// Reports its outcome as a bool, and a failing HRESULT is thrown as an exception instead.
        /// Callers therefore have two failure paths to handle: a false result and a COMException.
        /// </summary>
        [DispId(0x60030034)]
        bool CloseCom_();
        /// <summary>
        /// MachNo comes first and the optional retry count last. The 2002SE and 2010znykt variants
        /// that follow have the identical signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030035)]
        string InitControl_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030036)]
        string InitControl2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030037)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InitControl2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030038)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030039)]
        string ReadLostICNo512_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003003a)]
        string ReadLostICNo2000_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Adds a ref short Group between MachNo and tryCount. Because Group is not optional, it
        /// must always be supplied.
        /// </summary>
        [DispId(0x6003003b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo2001_([In, Out] ref short MachNo, [In, Out] ref short Group, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003003c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadLostICNo2004_([In, Out] ref short MachNo, [In, Out] ref short Group, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// SeqNo is a ref short that the component may rewrite. A caller looping over sequence
        /// numbers should therefore reset it on every pass rather than trust that it still holds
        /// the last value set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003003d)]
        string ReadOptInfo2004_([In, Out] ref short MachNo, [In, Out] ref short SeqNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has the same machine, data and retry shape as the other Load members. DataStr is passed
        /// In and Out.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003003e)]
        string LoadLostICNo_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003003f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo512_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Returns a byte rather than a BSTR, so its result cannot be handled the way the
        /// string-returning members are. iSpeed is a ref short.
        /// </summary>
        [DispId(0x60030040)]
        byte LoadBaudSpeed_([In, Out] ref short MachNo, [In, Out] ref short iSpeed, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030041)]
        byte LoadBaudSpeed2002SE_([In, Out] ref short MachNo, [In, Out] ref short iSpeed, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Shares LoadBaudSpeed2002SE_'s signature and byte result, with iTime in place of iSpeed,
        /// so the two are easy to swap by mistake.
        /// </summary>
        [DispId(0x60030042)]
        byte LoadTimeOut2002SE_([In, Out] ref short MachNo, [In, Out] ref short iTime, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// cFlag is a required ref byte placed between DataStr and the optional tryCount, so it
        /// must be passed on every call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030043)]
        string LoadLostICNoSingle_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out] ref byte cFlag, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030044)]
        string LoadLostICNo2000_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Group comes before DataStr here, the same order that LoadLostICNo2004_ uses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030045)]
        string LoadLostICNo2001_([In, Out] ref short MachNo, [In, Out] ref short Group, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030046)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLostICNo2004_([In, Out] ref short MachNo, [In, Out] ref short Group, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030047)]
        string LoadOptInfo2004_([In, Out] ref short MachNo, [In, Out] ref short SeqNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Flag is a ref byte, and no default is given for it, so only the trailing retry count can
        /// be omitted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030048)]
        string OpenEtc_([In, Out] ref short MachNo, [In, Out] ref byte Flag, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo, Para1 and Para2 are by value, so literals work and no changes come back. Only
        /// tryCount is still In and Out by reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030049)]
        string OpenEtc2002SE_([In] short MachNo, [In] byte Para1, [In] byte Para2, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Like OpenEtc2002SE_, but with the by-value ints ltmp1 and ltmp2 added before the retry
        /// count, matching the B form of ReadTime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003004a)]
        string OpenEtc2010znyktB_([In] short MachNo, [In] byte Para1, [In] byte Para2, [In] int ltmp1, [In] int ltmp2, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003004b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenEtc2010znykt_([In] short MachNo, [In] byte Para1, [In] byte Para2, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Both trailing parameters are optional: delFlag defaults to 1 and tryCount to 5. To
        /// change only the retry count, name it. For example, ReadGateRec_(ref m, tryCount: t)
        /// still sends delFlag as 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003004c)]
        string ReadGateRec_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte delFlag, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes only the machine number, with no retry count and no defaults, so every call must
        /// pass a short variable.
        /// </summary>
        [DispId(0x6003004d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DelRecord_([In, Out] ref short MachNo);
        [DispId(0x6003004e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DelRecordTicket_([In, Out] ref short MachNo);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003004f)]
        string DelRecord2006_([In, Out] ref short MachNo);
        /// <summary>
        /// Mode is a required ref byte, and this group has no retry parameter at all.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030050)]
        string SelectMode_([In, Out] ref short MachNo, [In, Out] ref byte Mode);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030051)]
        string SelectMode2002SE_([In, Out] ref short MachNo, [In, Out] ref byte Mode);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030052)]
        string SelectMode2010znykt_([In, Out] ref short MachNo, [In, Out] ref byte Mode);
        /// <summary>
        /// Reads with the machine and retry shape; its Load counterpart on the next declaration
        /// adds DataStr.
        /// </summary>
        [DispId(0x60030053)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollStd_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030054)]
        string LoadTollStd_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// BlockNo is a ref byte, so blocks are limited to 0 to 255 and the component may rewrite
        /// the caller's block variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030055)]
        string ReadCard_([In, Out] ref short MachNo, [In, Out] ref byte BlockNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030056)]
        string ReadCard2002_([In, Out] ref short MachNo, [In, Out] ref byte BlockNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030057)]
        string ReadCard2002SE_([In, Out] ref short MachNo, [In, Out] ref byte BlockNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030058)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadCard2010znykt_([In, Out] ref short MachNo, [In, Out] ref byte BlockNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo is by value here, and the retry parameter is named recallcounts rather than
        /// tryCount, though it also defaults to 5. Named-argument calls must use that name.
        /// </summary>
        [DispId(0x60030059)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadID2002SE_([In] short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte recallcounts);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003005a)]
        string ReadID2010znykt_([In] short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte recallcounts);
        /// <summary>
        /// Arguments follow the order MachNo, BlockNo, DataStr, then an optional retry count. The
        /// three versioned WriteCard members below share this exact layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003005b)]
        string WriteCard_([In, Out] ref short MachNo, [In, Out] ref byte BlockNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003005c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteCard2002_([In, Out] ref short MachNo, [In, Out] ref byte BlockNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003005d)]
        string WriteCard2002SE_([In, Out] ref short MachNo, [In, Out] ref byte BlockNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003005e)]
        string WriteCard2010znykt_([In, Out] ref short MachNo, [In, Out] ref byte BlockNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has the common machine and retry shape. The versioned ReadParkRec variants below differ
        /// only in name, except for the Ticket form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003005f)]
        string ReadParkRec_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030060)]
        string ReadParkRec2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030061)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2010znykto_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030062)]
        string ReadParkRec2002SE2_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030063)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The deletion flag here is a short named iDelFlag with a default of 0. By contrast,
        /// delFlag in ReadGateRec_ and ReadTollRec_ is a byte that defaults to 1.
        /// </summary>
        [DispId(0x60030064)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002Ticket_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((short)0)] ref short iDelFlag, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030065)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadParkRec2002SE1_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Uses the machine, DataStr and retry shape, and its four versioned variants share the
        /// same signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030066)]
        string PreLoadCar_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030067)]
        string PreLoadCar2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030068)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2010znykto_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030069)]
        string PreLoadCar2002SE2_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003006a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PreLoadCar2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003006b)]
        string LoadPassword2002_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003006c)]
        string LoadParkNumber2002_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has no DataStr, so its result arrives only as the returned BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003006d)]
        string ReadParkNumber2002_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// DataStr is In and Out by reference, so the displayed text is passed as a variable that
        /// the component may overwrite.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003006e)]
        string LedShow_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003006f)]
        string LedShow2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030070)]
        string LedShow2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// DataStr is optional here too, so a call may stop after CmdLen; DataStr then gets its
        /// declared default and tryCount gets 5. The order of attributes inside the brackets does
        /// not affect marshaling.
        /// </summary>
        [DispId(0x60030071)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LedShowAll_([In, Out] ref short MachNo, [In, Out] ref byte Cmd, [In, Out] ref byte CmdLen, [Optional, DefaultParameterValue(""), In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030072)]
        string LedShowAll2002SE_([In, Out] ref short MachNo, [In, Out] ref byte Cmd, [In, Out] ref byte CmdLen, [Optional, DefaultParameterValue(""), In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Shares the machine, DataStr and retry layout with its 2002SE variant.
        /// </summary>
        [DispId(0x60030073)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DispDateTime_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030074)]
        string DispDateTime2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Takes only the machine and the retry count; the Out counterparts further down add
        /// DataStr.
        /// </summary>
        [DispId(0x60030075)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskIn_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030076)]
        string LskIn2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030077)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskIn2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030078)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030079)]
        string LskOut2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003007a)]
        string LskOut2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Here MachNo and DataStr are In and Out by reference. The 2002SE and 2010znykt forms pass
        /// them by value and add a short zhiling, so the variants are not drop-in replacements for
        /// one another.
        /// </summary>
        [DispId(0x6003007b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkIn_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Everything except tryCount is by value, so string literals are accepted and the caller's
        /// data is never changed.
        /// </summary>
        [DispId(0x6003007c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkIn2002SE_([In] short MachNo, [In, MarshalAs(UnmanagedType.BStr)] string DataStr, [In] short zhiling, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003007d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkIn2010znykt_([In] short MachNo, [In, MarshalAs(UnmanagedType.BStr)] string DataStr, [In] short zhiling, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003007e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// A mixed layout: MachNo and DataStr are by reference, while zhiling is a by-value short.
        /// Only the first two can change in the caller.
        /// </summary>
        [DispId(0x6003007f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In] short zhiling, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030080)]
        string YkOut2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In] short zhiling, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030081)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkIn_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// MachNo and DataStr are by value, plus a by-value byte Myfistrd. Unlike CzkIn_, this form
        /// leaves the caller's string untouched.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030082)]
        string CzkIn2002SE_([In] short MachNo, [In, MarshalAs(UnmanagedType.BStr)] string DataStr, [In] byte Myfistrd, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030083)]
        string CzkIn2010znykt_([In] short MachNo, [In, MarshalAs(UnmanagedType.BStr)] string DataStr, [In] byte Myfistrd, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Shares CzkIn_'s by-reference layout. The versioned forms that follow keep it as well.
        /// </summary>
        [DispId(0x60030084)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030085)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030086)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkInOut2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030087)]
        string CzkOut_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030088)]
        string CzkOut2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030089)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CzkOut2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Many of the members from here down share this exact machine-and-retry signature. Calling
        /// the wrong one compiles, so the name alone selects the component routine.
        /// </summary>
        [DispId(0x6003008a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyIn_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003008b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyInOut2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003008c)]
        string NoMoneyInOut2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003008d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoMoneyOut_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003008e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoDayCountIn_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003008f)]
        string NoDayCountInOut2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030090)]
        string NoDayCountInOut2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030091)]
        string NoDayCountOut_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030092)]
        string NoIn_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030093)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoIn2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030094)]
        string NoIn2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030095)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoOut_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x60030096)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoOut2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030097)]
        string NoOut2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030098)]
        string InvalidCardIn_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030099)]
        string InvalidCardInOut2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003009a)]
        string InvalidCardInOut2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x6003009b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InvalidCardOut_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has the same two-parameter shape as the members around it.
        /// </summary>
        [DispId(0x6003009c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskIllegalOut_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003009d)]
        string NoDisp_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003009e)]
        string PleaseReadManageCard_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003009f)]
        string NotValidManageCard_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Starts a run of 2002SE members with identical signatures that differ only in name and
        /// slot.
        /// </summary>
        [DispId(0x600300a0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HaveNoCard2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300a1)]
        string ReadCardValid2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300a2)]
        string HandInCard2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300a3)]
        string ForbidReadCard2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300a4)]
        string ForbidReadCard2010znykt_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300a5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoHandInFee2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300a6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NoTimeOut2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300a7)]
        string TimeOut2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300a8)]
        string ReadCardPosInValid2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300a9)]
        string CarPosFull2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300aa)]
        string CardCarNoMatch2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300ab)]
        string InBrakeBreak2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300ac)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OutBrakeBreak2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300ad)]
        string CarNoPass2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300ae)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HaveNo2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300af)]
        string Fee2002SE_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Even though this reads, it takes DataStr In and Out by reference, so the caller must
        /// supply a string variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300b0)]
        string ReadRecCount2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300b1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadRecCount2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has no machine number, and its only parameter is the optional retry count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300b2)]
        string ZbReadID_([In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The first parameter is SectNo, not MachNo, although it has the same short type and ref
        /// passing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300b3)]
        string ZbLoadPassword2002_([In, Out] ref short SectNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// This and the 2001 form take no DataStr, while the 2002 and later ReadDinnerTime forms
        /// require one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300b4)]
        string ReadDinnerTime_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300b5)]
        string ReadDinnerTime2001_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300b6)]
        string ReadDinnerTime2002_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300b7)]
        string ReadDinnerTime2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300b8)]
        string ReadDinnerTime2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300b9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300ba)]
        string LoadDinnerTime2001_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300bb)]
        string LoadDinnerTime2002_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300bc)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300bd)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerTime2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Has the same machine, DataStr and retry layout as the Load forms above it.
        /// </summary>
        [DispId(0x600300be)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteDinnerTime2002SE_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300bf)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteDinnerTime2010znykt_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// ICType is a required ref byte placed before the retry count; the component may rewrite
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300c0)]
        string ReadDinnerPrice_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300c1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2001_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300c2)]
        string ReadDinnerPrice2002_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300c3)]
        string ReadDinnerPrice2002SE_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300c4)]
        string ReadDinnerPrice2010znykt_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// The names with 2002SE42001 and 2001_2006 are used as they stand. Their signatures match
        /// the rest of the ReadDinnerPrice group.
        /// </summary>
        [DispId(0x600300c5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDinnerPrice2002SE42001_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300c6)]
        string ReadDinnerPrice2001_2006_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// ICType comes before DataStr, and both are In and Out, so neither can be passed as a
        /// literal.
        /// </summary>
        [DispId(0x600300c7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300c8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2001_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300c9)]
        string LoadDinnerPrice2002_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300ca)]
        string LoadDinnerPrice2002SE_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300cb)]
        string LoadDinnerPrice2010znykt_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300cc)]
        string LoadDinnerPrice2002SE42001_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300cd)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadDinnerPrice2001_2006_([In, Out] ref short MachNo, [In, Out] ref byte ICType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Reads with the machine and retry shape; LoadMenuPrice_ adds DataStr.
        /// </summary>
        [DispId(0x600300ce)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadMenuPrice_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300cf)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadMenuPrice_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// delFlag defaults to 1 and tryCount to 5, the same defaults as ReadGateRec_.
        /// </summary>
        [DispId(0x600300d0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollRec_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte delFlag, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [DispId(0x600300d1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadTollRec2000_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte delFlag, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300d2)]
        string ReadTollRec2006_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte delFlag, [In, Out, Optional, DefaultParameterValue((byte)5)] ref byte tryCount);
        /// <summary>
        /// Returns a VARIANT as object, so the caller must check its type before use. The input
        /// string is In and Out and may be rewritten.
        /// </summary>
        [DispId(0x600300d3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Short2Long([In, Out, MarshalAs(UnmanagedType.BStr)] ref string ICNoICType);
        /// <summary>
        /// Like Short2Long, it returns an untyped object and takes a ref BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x600300d4)]
        object Long2Short([In, Out, MarshalAs(UnmanagedType.BStr)] ref string trueICNo);
        /// <summary>
        /// sBaudRate is marked Optional but has no DefaultParameterValue. An omitted argument
        /// therefore becomes the byte default, 0, supplied by the C# compiler, not 5.
        /// </summary>
        [DispId(0x600300d5)]
        void SetBaudRate_([In, Out, Optional] ref byte sBaudRate);
        /// <summary>
        /// Returns a BSTR, while SetBaudRate_ takes a byte, so a value read here must be converted
        /// before it can be set again.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300d6)]
        string GetBaudRate_();
        /// <summary>
        /// Matches LoadLed2010znykt_ except that an omitted tryCount becomes 1 instead of 5, and
        /// the same holds for every NoRet member below.
        /// </summary>
        [DispId(0x600300dc)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadLed2010znyktNoRet_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        [DispId(0x600300dd)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string General2010znyktNoRet_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        [DispId(0x600300e3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByte2010znyktNoRet_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        [DispId(0x600300e4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadByteNoX2010znyktNoRet_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// Same layout as LoadLs2010znykt_ (Cmd and Cmd1 by reference, iLen by value), but the
        /// retry count defaults to 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300e5)]
        string LoadLs2010znyktNoRet_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In, Out] ref short Cmd1, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300e6)]
        string LoadLsNoX2010znyktNoRet_([In, Out] ref short MachNo, [In, Out] ref short Cmd, [In, Out] ref short Cmd1, [In] short iLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x600300ed)]
        string LskIn2010znyktNoRet_([In, Out] ref short MachNo, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        [DispId(0x600300ee)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LskOut2010znyktNoRet_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// MachNo, DataStr and zhiling are by value, as in YkIn2010znykt_, so only the retry count,
        /// which defaults to 1, is passed by reference.
        /// </summary>
        [DispId(0x600300ef)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkIn2010znyktNoRet_([In] short MachNo, [In, MarshalAs(UnmanagedType.BStr)] string DataStr, [In] short zhiling, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
        /// <summary>
        /// MachNo and DataStr are by reference and zhiling is by value, mirroring YkOut2010znykt_,
        /// with a retry default of 1.
        /// </summary>
        [DispId(0x600300f0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string YkOut2010znyktNoRet_([In, Out] ref short MachNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DataStr, [In] short zhiling, [In, Out, Optional, DefaultParameterValue((byte)1)] ref byte tryCount);
    }
}
