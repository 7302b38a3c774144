/*
 * Wraps a COM control, created from the class ID passed to the base AxHost constructor, as a
 * Windows Forms control. Each public property and method checks that the COM interface pointer is
 * attached, then forwards the call to it unchanged and returns its result as is. The control's
 * CaptureError callback enters through a sink object, which is attached to the control's
 * connection point, and is raised as a .NET event on the wrapper. AxHost drives the setup:
 * AttachInterfaces fills the interface pointer, CreateSink connects the sink, and DetachSink
 * disconnects it.
 */
namespace AxSDK_2000Lib
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  [System.Windows.Forms.AxHost.ClsidAttribute("{f4c784ef-de00-4722-a953-8e252d83e5ba}")][DefaultEventAttribute("CaptureError")][DesignTimeVisible(true)]
  public partial class AxSDK_2000 : System.Windows.Forms.AxHost
  {
    #region 构造函数
    /// <summary>
    /// Interface pointer to the live COM control. Only AttachInterfaces assigns it. It stays null
    /// until then, or if the cast there fails, and every property and method throws
    /// InvalidActiveXStateException while it is null.
    /// </summary>
    private SDK_2000Lib._DSDK_2000 ocx = null;

    /// <summary>
    /// Sink object handed to the connection point in CreateSink. It holds a back-reference to this
    /// wrapper so that COM callbacks can reach RaiseOnCaptureError.
    /// </summary>
    private AxSDK_2000EventMulticaster eventMulticaster = null;

    /// <summary>
    /// Handle for the sink connection returned by ConnectionPointCookie. It remains null if
    /// CreateSink fails, and DetachSink uses it to break the connection.
    /// </summary>
    private AxHost.ConnectionPointCookie cookie;


    /// <summary>
    /// 构造函数
    /// </summary>
    public AxSDK_2000()
      : base("f4c784ef-de00-4722-a953-8e252d83e5ba")
    {
      // The base call passes the same class ID as the ClsidAttribute, which is what AxHost uses to
      // create the COM object. This line registers AboutBox as the designer's about-box handler.
      // That handler throws if it is invoked before the interface pointer is attached.
      SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
    }
    #endregion

    #region 属性
    /// <summary>
    /// 表示所爱面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(1)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool CaptureAudio
    {
      // Every property follows the same pattern. The getter first checks the interface pointer
      // and, if it is missing, throws with the member name and PropertyGet so the caller can tell
      // which access failed. Otherwise it returns the COM value directly. The Hidden serialization
      // setting keeps the designer from writing these values into generated code, where they would
      // be read or set before the control exists.
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("CaptureAudio", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.CaptureAudio;
      }
      // The setter uses PropertySet as the invoke kind in its exception. The value goes to the
      // control without any validation here.
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("CaptureAudio", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.CaptureAudio = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(2)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual double FrameRate
    {
      // FrameRate is a double and passes through without rounding or range checks. Any limit on
      // accepted rates is enforced by the COM control, not by this wrapper.
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("FrameRate", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.FrameRate;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("FrameRate", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.FrameRate = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(3)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShowLogo
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("ShowLogo", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.ShowLogo;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("ShowLogo", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.ShowLogo = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(4)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int xLogo
    {
      // The x and y properties for the logo, date and time are separate ints. Setting one of them
      // does not touch the other, so a caller that moves an item sets both.
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("xLogo", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.xLogo;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("xLogo", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.xLogo = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(5)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int yLogo
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("yLogo", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.yLogo;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("yLogo", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.yLogo = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(6)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShowDate
    {
      // The ShowDate flag and its xDate and yDate coordinates are independent properties. Changing
      // the flag does not reset the stored position.
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("ShowDate", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.ShowDate;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("ShowDate", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.ShowDate = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(7)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int xDate
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("xDate", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.xDate;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("xDate", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.xDate = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(8)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int yDate
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("yDate", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.yDate;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("yDate", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.yDate = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(9)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShowTime
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("ShowTime", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.ShowTime;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("ShowTime", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.ShowTime = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(10)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int xTime
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("xTime", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.xTime;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("xTime", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.xTime = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(11)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int yTime
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("yTime", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.yTime;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("yTime", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.yTime = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(12)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int VideoStandard
    {
      // VideoStandard is exposed as a raw int. No mapping to named values happens in this wrapper.
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("VideoStandard", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.VideoStandard;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("VideoStandard", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.VideoStandard = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(13)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int Brightness
    {
      // Brightness, Contrast, Hue and Saturation are each forwarded as plain ints with no
      // clamping. Out-of-range values reach the control unchanged.
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("Brightness", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.Brightness;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("Brightness", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.Brightness = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(14)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int Contrast
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("Contrast", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.Contrast;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("Contrast", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.Contrast = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(15)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int Hue
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("Hue", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.Hue;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("Hue", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.Hue = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(16)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int VideoSource
    {
      // VideoSource is a raw int that is forwarded unchanged. This wrapper does no lookup or
      // validation of which source a number selects.
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("VideoSource", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.VideoSource;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("VideoSource", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.VideoSource = value;
      }
    }

    /// <summary>
    /// 表示所想面对的 ActiveX 控件的属性
    /// </summary>
    [DispId(17)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int Saturation
    {
      get
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("Saturation", AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return this.ocx.Saturation;
      }
      set
      {
        if ((this.ocx == null))
        {
          throw new AxHost.InvalidActiveXStateException("Saturation", AxHost.ActiveXInvokeKind.PropertySet);
        }
        this.ocx.Saturation = value;
      }
    }
    #endregion

    #region 事件
    /// <summary>
    /// 将 CaptureError 连接到要引发的事件
    /// </summary>
    public event _DSDK_2000Events_CaptureErrorEventHandler CaptureError;
    #endregion


    #region 方法
    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool Disconnect()
    {
      // Every method uses the same guard with MethodInvoke as the invoke kind. No method catches
      // exceptions from the COM call, so those propagate to the caller.
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("Disconnect", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // A false result from the control is returned as is. Failure here is reported through the
      // return value, not through an exception.
      bool _ret_val = this.ocx.Disconnect();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool StartCapture(string szFileName)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("StartCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // The file name reaches the control as given. This wrapper does not check it for null,
      // emptiness or existence.
      bool _ret_val = this.ocx.StartCapture(szFileName);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool StopCapture()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("StopCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      bool _ret_val = this.ocx.StopCapture();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void SetCaptureTime(int lTimeMS)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SetCaptureTime", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // SetCaptureTime returns nothing, so the caller receives no success indication from this
      // wrapper.
      this.ocx.SetCaptureTime(lTimeMS);
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool EditCopy()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("EditCopy", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      bool _ret_val = this.ocx.EditCopy();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SaveImageToBmp(string szFileName)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SaveImageToBmp", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // The BMP and JPG save methods forward the file name unchanged. The caller learns the
      // outcome only from the returned bool.
      bool _ret_val = this.ocx.SaveImageToBmp(szFileName);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SaveImageToJpg(string szFileName, int iQuality)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SaveImageToJpg", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // iQuality is passed as is, with no range check in this wrapper.
      bool _ret_val = this.ocx.SaveImageToJpg(szFileName, iQuality);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetVideoCompressorNumber()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetVideoCompressorNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // The returned int is passed through without interpretation.
      int _ret_val = this.ocx.GetVideoCompressorNumber();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual string GetVideoCompressorName(int iEventID)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetVideoCompressorName", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // iEventID is forwarded without a bounds check against the value from
      // GetVideoCompressorNumber. An index outside the control's range is handled only by the
      // control.
      string _ret_val = this.ocx.GetVideoCompressorName(iEventID);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool ChooseVideoCompressor(int iEventID)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("ChooseVideoCompressor", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // ChooseVideoCompressor takes the same kind of index as GetVideoCompressorName. It reports
      // success only through the returned bool.
      bool _ret_val = this.ocx.ChooseVideoCompressor(iEventID);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetCurrentVideoCompressor()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetCurrentVideoCompressor", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // GetCurrentVideoCompressor returns the control's value unchanged. Comparing it with the
      // index passed to ChooseVideoCompressor is left to the caller.
      int _ret_val = this.ocx.GetCurrentVideoCompressor();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SetLogoFile(string szFileName)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SetLogoFile", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // As with the image savers, the path is forwarded unchanged and only the bool reports the
      // result.
      bool _ret_val = this.ocx.SetLogoFile(szFileName);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void DlgVideoProperty()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("DlgVideoProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // The four Dlg methods return nothing. Any choice the user makes becomes visible only
      // through the getters that read the control's state afterward.
      this.ocx.DlgVideoProperty();
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void DlgVideoSource()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("DlgVideoSource", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      this.ocx.DlgVideoSource();
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void DlgPreviewFormat()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("DlgPreviewFormat", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      this.ocx.DlgPreviewFormat();
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void DlgCaptureFormat()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("DlgCaptureFormat", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      this.ocx.DlgCaptureFormat();
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SetPreviewWHT(int iWidth, int iHeight, int iType)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SetPreviewWHT", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // Width, height and type go to the control together in one call. GetPreviewWidth,
      // GetPreviewHeight and GetPreviewType read back what the control actually holds, which may
      // differ from the requested values.
      bool _ret_val = this.ocx.SetPreviewWHT(iWidth, iHeight, iType);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SetCaptureWHT(int iWidth, int iHeight, int iType)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SetCaptureWHT", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // The capture size and type are separate from the preview settings. GetCaptureWidth,
      // GetCaptureHeight and GetCaptureType read them back.
      bool _ret_val = this.ocx.SetCaptureWHT(iWidth, iHeight, iType);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void Run()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("Run", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // Run, Pause and Stop are void calls. This wrapper keeps no state about which one was called
      // last.
      this.ocx.Run();
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void Pause()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("Pause", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      this.ocx.Pause();
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void Stop()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("Stop", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      this.ocx.Stop();
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SetBrightnessWhenFourWay(int iWay, int iValue)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SetBrightnessWhenFourWay", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // The four Set…WhenFourWay methods pass iWay and iValue straight through. Neither argument
      // is range-checked here.
      bool _ret_val = this.ocx.SetBrightnessWhenFourWay(iWay, iValue);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SetContrastWhenFourWay(int iWay, int iValue)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SetContrastWhenFourWay", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      bool _ret_val = this.ocx.SetContrastWhenFourWay(iWay, iValue);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SetHueWhenFourWay(int iWay, int iValue)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SetHueWhenFourWay", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      bool _ret_val = this.ocx.SetHueWhenFourWay(iWay, iValue);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool SetSaturationWhenFourWay(int iWay, int iValue)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("SetSaturationWhenFourWay", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      bool _ret_val = this.ocx.SetSaturationWhenFourWay(iWay, iValue);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetBrightnessWhenFourWay(int iWay)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetBrightnessWhenFourWay", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // The matching getters are named inconsistently, for example GetContrastWhenFour instead of
      // GetContrastWhenFourWay. Callers must use the names as they stand.
      int _ret_val = this.ocx.GetBrightnessWhenFourWay(iWay);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetContrastWhenFour(int iWay)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetContrastWhenFour", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      int _ret_val = this.ocx.GetContrastWhenFour(iWay);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetHueWhenFour(int iWay)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetHueWhenFour", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      int _ret_val = this.ocx.GetHueWhenFour(iWay);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetSaturationWhenFour(int iWay)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetSaturationWhenFour", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      int _ret_val = this.ocx.GetSaturationWhenFour(iWay);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetPreviewWidth()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetPreviewWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // GetPreviewWidth, GetPreviewHeight and GetPreviewType are plain reads, with no caching in
      // this wrapper.
      int _ret_val = this.ocx.GetPreviewWidth();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetPreviewHeight()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetPreviewHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      int _ret_val = this.ocx.GetPreviewHeight();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetPreviewType()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetPreviewType", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      int _ret_val = this.ocx.GetPreviewType();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetCaptureWidth()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetCaptureWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // GetCaptureWidth, GetCaptureHeight and GetCaptureType mirror the preview getters for the
      // capture settings.
      int _ret_val = this.ocx.GetCaptureWidth();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetCaptureHeight()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetCaptureHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      int _ret_val = this.ocx.GetCaptureHeight();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetCaptureType()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetCaptureType", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      int _ret_val = this.ocx.GetCaptureType();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual short Connect(bool bUseOverlay)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("Connect", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // Unlike the other operations, Connect returns a short, not a bool. The value passes through
      // without interpretation. bUseOverlay is forwarded unchanged.
      short _ret_val = this.ocx.Connect(bUseOverlay);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool ChooseCamera(int iWay, int iCamera)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("ChooseCamera", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // ChooseCamera forwards iWay and iCamera unchanged. Only the bool reports the outcome.
      bool _ret_val = this.ocx.ChooseCamera(iWay, iCamera);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual bool IsVideoSignalLocked()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("IsVideoSignalLocked", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // IsVideoSignalLocked reads the control's current state on each call, with no caching here.
      bool _ret_val = this.ocx.IsVideoSignalLocked();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetUserZoneNum()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetUserZoneNum", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // GetUserZoneNum returns the control's number unchanged.
      int _ret_val = this.ocx.GetUserZoneNum();
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int WriteUserZone(string pBuf, int nsize)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("WriteUserZone", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // nsize is sent separately from pBuf. This wrapper does not check that nsize matches the
      // string's length.
      int _ret_val = this.ocx.WriteUserZone(pBuf, nsize);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual int GetUserZone(out string pBuf, int nsize)
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("GetUserZone", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // pBuf is filled by the COM call through interop marshaling. If the guard throws, no value
      // is assigned, which C# allows because the method exits through an exception.
      int _ret_val = this.ocx.GetUserZone(out pBuf, nsize);
      return _ret_val;
    }

    /// <summary>
    /// 表示调用 ActiveX 控件上的方法
    /// </summary>
    public virtual void AboutBox()
    {
      if ((this.ocx == null))
      {
        throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      // Besides direct calls, AboutBox also runs through the delegate registered in the
      // constructor. It therefore throws in the same way when the control is not attached.
      this.ocx.AboutBox();
    }
    #endregion

    #region 连接事件
    /// <summary>
    /// 连接
    /// </summary>
    protected override void  CreateSink()
    {
      // AxHost calls this to hook up events. It relies on AttachInterfaces having already set the
      // interface pointer. If connecting fails, the empty catch absorbs the error, cookie stays
      // null, and CaptureError is never raised.
      try
      {
        // The sink is created before the cookie because the connection point needs an object that
        // implements the event interface.
        this.eventMulticaster = new AxSDK_2000EventMulticaster(this);
        // The interface type identifies which connection point on the control receives the sink.
        // This three-argument constructor throws on failure rather than returning an unconnected
        // cookie.
        cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SDK_2000Lib._DSDK_2000Events));
      }
      catch
      {
      }
    }

    /// <summary>
    /// 断开事件
    /// </summary>
    protected override void  DetachSink()
    {
      // AxHost calls this when tearing down events. If CreateSink failed and cookie is null, the
      // resulting exception is absorbed here.
      try
      {
        cookie.Disconnect();
      }
      catch
      {
      }
    }

    /// <summary>
    /// 关联接口
    /// </summary>
    protected override void  AttachInterfaces()
    {
      // AxHost calls this once the COM object exists. If the object does not implement the
      // expected interface, the cast throws, the catch absorbs it, and every member then throws
      // InvalidActiveXStateException.
      try
      {
        this.ocx = ((SDK_2000Lib._DSDK_2000)(GetOcx()));
      }
      catch
      {
      }
    }
    #endregion

    #region 事件
    /// <summary>
    /// 提升事件
    /// </summary>
    internal void RaiseOnCaptureError(object sender, _DSDK_2000Events_CaptureErrorEvent e)
    {
      // When no handler is subscribed, the error code is dropped without any other notice.
      if ((this.CaptureError != null))
      {
        // The sender is whatever the sink passes, which is this wrapper and not the raw COM
        // object.
        this.CaptureError(sender, e);
      }
    }
    #endregion
  }

  /// <summary>
  /// 从 _DSDK_2000Events 接口导出的调度事件
  /// </summary>
  public class _DSDK_2000Events_CaptureErrorEvent
  {
    /// <summary>
    /// 源接口的参数
    /// </summary>
    public int errorCode;

    /// <summary>
    /// 构造函数
    /// </summary>
    public _DSDK_2000Events_CaptureErrorEvent(System.Int32 errorCode)
    {
      // The COM error code is stored unchanged in a public field. No translation to a message or
      // exception happens here.
      this.errorCode = errorCode;
    }
  }

  #region 委托来处理事件

  /// <summary>
  /// 表示将处理 CaptureError 事件的方法
  /// </summary>
  public delegate void _DSDK_2000Events_CaptureErrorEventHandler(object sender, AxSDK_2000Lib._DSDK_2000Events_CaptureErrorEvent e);
  #endregion
  #region 事件多播程序
  /// <summary>
  /// 此类使得每一个事件连接点可以拥有多个事件接收器
  /// </summary>
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  public class AxSDK_2000EventMulticaster : SDK_2000Lib._DSDK_2000Events
  {

    /// <summary>
    /// 父对象
    /// </summary>
    private AxSDK_2000 parent;

    /// <summary>
    /// 构造函数
    /// </summary>
    public AxSDK_2000EventMulticaster(AxSDK_2000 parent)
    {
      // The parent reference lets COM callbacks raise the .NET event on the wrapper that created
      // this sink.
      this.parent = parent;
    }

    #region _DSDK_2000Events成员处理

    /// <summary>
    /// 处理CaptureError 事件
    /// </summary>
    public virtual void CaptureError(System.Int32 errorCode)
    {
      // The COM callback's int argument is packed into an event-args object. It is the only data
      // carried to .NET handlers.
      _DSDK_2000Events_CaptureErrorEvent e = new _DSDK_2000Events_CaptureErrorEvent(
        errorCode);
      // The parent is passed as sender, so handlers see the wrapper control. Any exception thrown
      // by a handler propagates back into the COM callback.
      parent.RaiseOnCaptureError(parent, e);
    }

    #endregion
  }
  #endregion
}
