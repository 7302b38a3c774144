/*
 * Exposes a COM control class to managed code: the attributes bind the class to a COM class id,
 * mark it as creatable and as a control, and name one event interface through a null-separated
 * list ended by a double null. Every member is an extern declaration with no managed body, and the
 * runtime forwards each call to the underlying COM object. Any state these calls depend on lives
 * inside that COM object, not in this class. Events reach managed handlers through the separate
 * event interface, not through these methods.
 */
#pragma warning disable 1591

namespace SDK_2000Lib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///CoClass SDK_2000Lib.SDK_2000   
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SDK_2000Lib._DSDK_2000Events\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("F4C784EF-DE00-4722-A953-8E252D83E5BA")]
    [ComImport()]
    public partial class SDK_2000Class : _DSDK_2000, SDK_2000, _DSDK_2000Events_Event {
        
        /// <summary>
        /// Each member pairs a dispatch id, which late-bound callers use to find it through
        /// IDispatch, with an extern declaration marked InternalCall and Runtime so the runtime
        /// supplies the call into the COM object. PreserveSig keeps the signature exactly as
        /// declared. Disconnect reports its outcome only through the returned bool, so callers must
        /// check it.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Disconnect();
        
        /// <summary>
        /// The file name crosses as a BSTR: the marshaler makes a COM string copy for the duration
        /// of the call and frees it afterwards, and a null string reaches the COM side as a null
        /// BSTR.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StartCapture([MarshalAs(UnmanagedType.BStr)] string szFileName);
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StopCapture();
        
        /// <summary>
        /// Returns nothing, so no success value reaches the caller. The argument is a 32-bit signed
        /// int, so nothing above 2147483647 can be expressed.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCaptureTime(int lTimeMS);
        
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EditCopy();
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SaveImageToBmp([MarshalAs(UnmanagedType.BStr)] string szFileName);
        
        /// <summary>
        /// iQuality is passed unchanged as an int, and no range check happens on the managed side.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SaveImageToJpg([MarshalAs(UnmanagedType.BStr)] string szFileName, int iQuality);
        
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetVideoCompressorNumber();
        
        /// <summary>
        /// The result arrives as a BSTR that the marshaler converts to a managed string and then
        /// frees, so the caller holds only the managed copy.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVideoCompressorName(int iEventID);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ChooseVideoCompressor(int iEventID);
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCurrentVideoCompressor();
        
        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetLogoFile([MarshalAs(UnmanagedType.BStr)] string szFileName);
        
        /// <summary>
        /// The Dlg members take no arguments and return nothing, so whatever the COM object shows
        /// or changes is not reported back through the call.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DlgVideoProperty();
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DlgVideoSource();
        
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DlgPreviewFormat();
        
        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DlgCaptureFormat();
        
        /// <summary>
        /// The three ints go across unchanged. The bool result is the only sign of whether the COM
        /// object accepted the combination.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetPreviewWHT(int iWidth, int iHeight, int iType);
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCaptureWHT(int iWidth, int iHeight, int iType);
        
        /// <summary>
        /// Run, Pause and Stop return nothing, so their effect can only be seen through other calls
        /// or events.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Run();
        
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Pause();
        
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        
        /// <summary>
        /// The Set members of this group take iWay and then iValue, both plain ints, and the
        /// matching Get members take iWay alone. The bool or int result comes straight from the COM
        /// object.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetBrightnessWhenFourWay(int iWay, int iValue);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetContrastWhenFourWay(int iWay, int iValue);
        
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetHueWhenFourWay(int iWay, int iValue);
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetSaturationWhenFourWay(int iWay, int iValue);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetBrightnessWhenFourWay(int iWay);
        
        /// <summary>
        /// Named GetContrastWhenFour, without the Way suffix used by the setters, so late-bound
        /// callers must use this exact name or dispatch id 44.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetContrastWhenFour(int iWay);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetHueWhenFour(int iWay);
        
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetSaturationWhenFour(int iWay);
        
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetPreviewWidth();
        
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetPreviewHeight();
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetPreviewType();
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCaptureWidth();
        
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCaptureHeight();
        
        [DispId(52)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCaptureType();
        
        /// <summary>
        /// Returns a 16-bit short, unlike the bool results of the other connect-style calls, so
        /// callers receive the COM object's numeric code and must interpret it themselves.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short Connect(bool bUseOverlay);
        
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ChooseCamera(int iWay, int iCamera);
        
        [DispId(55)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsVideoSignalLocked();
        
        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetUserZoneNum();
        
        /// <summary>
        /// nsize is passed separately from the string and is not checked against the string's
        /// length here. The int result comes back as is.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int WriteUserZone([MarshalAs(UnmanagedType.BStr)] string pBuf, int nsize);
        
        /// <summary>
        /// pBuf is an out BSTR: the COM object allocates it, and the marshaler copies it into a
        /// managed string and frees the BSTR. A null BSTR from the COM side yields null.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetUserZone([MarshalAs(UnmanagedType.BStr)] out string pBuf, int nsize);
        
        /// <summary>
        /// Dispatch id -552 is the standard OLE id for a control's AboutBox method, so containers
        /// that look the member up by that id reach this one.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
    }
}
