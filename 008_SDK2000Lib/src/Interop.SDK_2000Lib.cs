/*
 * Declares managed views of an ActiveX video capture control's dispatch interfaces so C# code can
 * drive it through late-bound IDispatch calls. _DSDK_2000 carries the commands: connecting and
 * disconnecting, choosing a camera on a given way, running, pausing and stopping, capturing to a
 * file, saving still images, picking a video compressor, adjusting picture settings and reading or
 * writing a user zone. _DSDK_2000Events is the outgoing interface on which the control reports
 * capture errors, and the delegate gives a managed handler of the same shape. Each member is bound
 * by its DispId rather than its name.
 */
namespace SDK_2000Lib
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    
    
    [ComImport()]
    [Guid("A554A530-4EF2-4165-9EE4-B0452016D698")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public partial interface _DSDK_2000
    {
        
        /// <summary>
        /// Every method here that returns bool is marshaled from a VARIANT_BOOL, so zero becomes
        /// false and any nonzero value becomes true; Disconnect follows that pattern.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool Disconnect();
        
        /// <summary>
        /// The file name crosses to the control as a BSTR exactly as given, with no path checks on
        /// the managed side.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool StartCapture([In(), MarshalAs(UnmanagedType.BStr)] string szFileName);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool StopCapture();

        /// <summary>
        /// The duration is in milliseconds in a 32-bit int, so the largest value that fits is
        /// int.MaxValue, about 24.8 days.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetCaptureTime([In()] int lTimeMS);

        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool EditCopy();

        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SaveImageToBmp([In(), MarshalAs(UnmanagedType.BStr)] string szFileName);

        /// <summary>
        /// iQuality is passed through unchanged, so any range check is left to the control.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SaveImageToJpg([In(), MarshalAs(UnmanagedType.BStr)] string szFileName, [In()] int iQuality);

        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetVideoCompressorNumber();

        /// <summary>
        /// The value passed as iEventID, like the one ChooseVideoCompressor takes, is sent
        /// unchanged; the name comes back as a BSTR converted to a managed string.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVideoCompressorName([In()] int iEventID);

        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ChooseVideoCompressor([In()] int iEventID);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCurrentVideoCompressor();

        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetLogoFile([In(), MarshalAs(UnmanagedType.BStr)] string szFileName);

        /// <summary>
        /// The Dlg methods return nothing, so the caller gets no sign of whether a dialog was shown
        /// or changed any setting.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DlgVideoProperty();

        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DlgVideoSource();

        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DlgPreviewFormat();

        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DlgCaptureFormat();

        /// <summary>
        /// Width, height and type travel as three separate ints; GetPreviewWidth, GetPreviewHeight
        /// and GetPreviewType are the matching getters, one value each.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetPreviewWHT([In()] int iWidth, [In()] int iHeight, [In()] int iType);

        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetCaptureWHT([In()] int iWidth, [In()] int iHeight, [In()] int iType);

        /// <summary>
        /// Run, Pause and Stop return void, so their effect can only be observed through later
        /// calls.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Run();

        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Pause();

        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Stop();

        /// <summary>
        /// Each picture setter takes the way index first and the value second; the matching getters
        /// take only the way and return the value as an int.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetBrightnessWhenFourWay([In()] int iWay, [In()] int iValue);

        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetContrastWhenFourWay([In()] int iWay, [In()] int iValue);

        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetHueWhenFourWay([In()] int iWay, [In()] int iValue);

        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetSaturationWhenFourWay([In()] int iWay, [In()] int iValue);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetBrightnessWhenFourWay([In()] int iWay);

        /// <summary>
        /// Although the name ends in WhenFour rather than WhenFourWay, the call is routed by DispId
        /// 44, so the name mismatch with the setter does not affect dispatch.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetContrastWhenFour([In()] int iWay);

        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetHueWhenFour([In()] int iWay);

        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetSaturationWhenFour([In()] int iWay);

        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetPreviewWidth();

        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetPreviewHeight();

        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetPreviewType();

        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCaptureWidth();

        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCaptureHeight();

        [DispId(52)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCaptureType();

        /// <summary>
        /// The argument is sent as a VARIANT_BOOL, but the result is a plain short rather than a
        /// marshaled bool, so callers receive the control's raw value and must interpret it
        /// themselves.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short Connect([In()] [MarshalAs(UnmanagedType.VariantBool)] bool bUseOverlay);

        /// <summary>
        /// Both the way and the camera index are sent as ints without any range check here.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ChooseCamera([In()] int iWay, [In()] int iCamera);

        [DispId(55)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsVideoSignalLocked();

        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetUserZoneNum();

        /// <summary>
        /// nsize is passed separately from pBuf, and nothing here ties it to the string's length.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int WriteUserZone([In(), MarshalAs(UnmanagedType.BStr)] string pBuf, [In()] int nsize);

        /// <summary>
        /// The control allocates the out string as a BSTR, which is converted to a managed string
        /// on return; the int result comes back alongside it.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetUserZone([Out(), MarshalAs(UnmanagedType.BStr)] out string pBuf, [In()] int nsize);

        /// <summary>
        /// DispId -552 is the standard DISPID_ABOUTBOX id that ActiveX controls use for their About
        /// dialog.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }
    
    /// <summary>
    /// Its single int parameter matches CaptureError, so a handler of this type can receive the
    /// error code; ComVisible(false) keeps the delegate out of COM type export.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSDK_2000Events_CaptureErrorEventHandler(int ErrorCode);
    
    /// <summary>
    /// This is an outgoing interface that the control calls into, so a sink implementing it
    /// receives CaptureError through DispId 1.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B9B79078-B818-4617-9C6A-B8DBEC63AA52")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DSDK_2000Events
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CaptureError([In()] int ErrorCode);
    }
}
