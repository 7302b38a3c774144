/*
 * Holds the shared state and default behaviour for a camera device with two video channels, where
 * index 0 is the left channel and index 1 is the right one. It stores the connection address, the
 * video type, each channel's barrier trigger mode with its IO parameters, and the soft-trigger
 * output flags. The connect, capture, status and time-sync methods are virtual and return false or
 * zero here, so derived classes supply the real device work. Barrier triggering goes from
 * TriggerBarrierSignal through SignOutput to the native dcon_out call. The display helpers take
 * JPEG bytes from any thread and marshal the drawing onto the target control's UI thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace NORDEVEL.Core.SdkDLL.SDK
{
    public class DeviceBase
    {
        /// <summary>
        /// Native digital-output call loaded from dconapi.dll with the Cdecl convention; SignOutput
        /// treats a return value of 0 as success and any other value as failure.
        /// </summary>
        [DllImport("dconapi.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static public int dcon_out(
          short wCom,
          short wModuleAddress,
          short wPortNo
        );

        // 左右两个视频播放句柄。
        private IntPtr videoHandle0;
        private IntPtr videoHandle1;

        // 软触发图片是否已经输出标识。
        private bool softTrigerResult_0;
        private bool softTrigerResult_1;


        // 在窗口上绘制视频图片委托定义。
        public delegate void DrawVideoJpegToWindow(
          System.Windows.Forms.Control control,
          System.Drawing.Bitmap bmp
        );

        // 结果委托定义，不带小图路径
        public delegate void ResultDelegate(
          string deviceAddress,
          uint videIndex,
          string platecolor,
          string plateNo,
          string fileName
        );

        // 结果委托定义，带小图路径
        public delegate void ResultDelegate2(
          string deviceAddress,
          uint videIndex,
          string platecolor,
          string plateNo,
          string fileName,
          string smallImagefileName
        );

        // 车辆识别结果回调消息
        public delegate void ResultInfoDelegate(HvResult carResult);

        // 输出视频图片委托定义。
        public delegate void ShowVideoDelegate(
          IntPtr windowHandle,
          byte[] imageData
        );

        // 输出视频图片委托定义。
        public delegate void ShowVideoDelegateEx(
          IntPtr hWnd,
          IntPtr showVideoObj,
          byte[] imageData,
          int imageLength
        );


        // 设备地址，用于连接设备。
        private string deviceAddress;

        // 视频类型。
        private EnumVideoType videoType = EnumVideoType.JPEG;

        // 道闸触发模式，左右两个通道。
        private EnumBarrierWay[] barrierWay = new EnumBarrierWay[2];

        // 道闸IO触发参数设置信息，左右两个通道。
        private IOParameter[] IoParameterInfo = new IOParameter[2];

        // 左通道视频显示句柄
        public IntPtr VideoHandle0
        {
            set { videoHandle0 = value; }
            get { return videoHandle0; }
        }

        // 右通道视频显示句柄。
        public IntPtr VideoHandle1
        {
            set { videoHandle1 = value; }
            get { return videoHandle1; }
        }

        public EnumVideoType VideoType
        {
            get { return videoType; }
            set { videoType = value; }
        }

        // 左通道软触发输出结果标识。
        public bool SoftTrigerResult_0
        {
            get { return softTrigerResult_0; }
            set { softTrigerResult_0 = value; }
        }

        // 右通道软触发输出结果标识。
        public bool SoftTrigerResult_1
        {
            get { return softTrigerResult_1; }
            set { softTrigerResult_1 = value; }
        }

        /// <summary>
        /// The "_1" properties read array slot 0 (left channel) and the "_2" properties read slot 1
        /// (right channel).
        /// </summary>
        public EnumBarrierWay BarrierWay_1
        {
            get { return barrierWay[0]; }
        }

        public EnumBarrierWay BarrierWay_2
        {
            get { return barrierWay[1]; }
        }

        public IOParameter IoParameter_1
        {
            get { return IoParameterInfo[0]; }
        }

        public IOParameter IoParameter_2
        {
            get { return IoParameterInfo[1]; }
        }


        // 获取视频类型，默认为 EnumVideoType.JPEG
        public EnumVideoType GetVideoType()
        {
            return videoType;
        }


        /// <summary>
        /// Sets both channels to DeviceCtrl with an empty IOParameter, so TriggerBarrierSignal
        /// returns false for either channel until SetOpenBarrierWay selects EnumBarrierWay.ICPDAS.
        /// </summary>
        public DeviceBase()
        {
            SoftTrigerResult_1 = false;
            SoftTrigerResult_0 = false;

            for (int i = 0; i < 2; i++)
            {
                barrierWay[i] = EnumBarrierWay.DeviceCtrl;
                barrierWay[i] = EnumBarrierWay.DeviceCtrl;
                IoParameterInfo[i] = new IOParameter();
            }
        }
        /// <summary>
        /// Only stores the address; the arrays keep their defaults, so both barrier modes hold the
        /// enum's zero value and IoParameter_1/IoParameter_2 return null until SetOpenBarrierWay
        /// fills them.
        /// </summary>
        public DeviceBase(string deviceAddress)
        {
            this.deviceAddress = deviceAddress;
            SoftTrigerResult_1 = false;
            SoftTrigerResult_0 = false;
        }


        //初始运行环境.
        public static bool InitRunEnv()
        {
            ShowVideoLib.InitShowVideoRunLib();
            return true;
        }

        //释放运行环境.
        public static bool ReleaseRunEnv()
        {
            return true;
        }

        //设置连接地址.
        public void SettingConectAddr(string deviceAddress)
        {
            this.deviceAddress = deviceAddress;
        }

        //设置连接地址.
        public void SettingDeviceAddr(string deviceAddress)
        {
            this.deviceAddress = deviceAddress;
        }

        //设置视频类型\请在连接设备之前设置.
        public bool SetVideoType(EnumVideoType videoType)
        {
            this.videoType = videoType;
            return true;
        }

        //设置触发抬杆模式\IOParameter请在ConnectDevice之前设置.
        public bool SetOpenBarrierWay(int videoIndex, EnumBarrierWay way, IOParameter parameter)
        {
            // Only indexes 0 and 1 are valid; for example, videoIndex 2 returns false and leaves
            // both channels unchanged. A null parameter is accepted, but TriggerBarrierSignal then
            // returns false for that channel.
            if (videoIndex < 0 || videoIndex >= 2)
                return false;

            barrierWay[videoIndex] = way;
            IoParameterInfo[videoIndex] = parameter;

            return true;
        }
        public string GetConnectAddr()
        {
            return deviceAddress;
        }

        //打开设备.
        public virtual bool ConnectDevice()
        {
            return false;
        }

        //关闭设备.
        public virtual bool CloseDevice()
        {
            return false;
        }

        //设置视频.
        public virtual bool SetDeviceShowVideo(bool bGet, int videoIndex)
        {
            return false;
        }

        /// <summary>
        /// Drives one output line of the IO module on the given COM port.
        /// </summary>
        public bool SignOutput(
  short wCom,         // COM端口号 (COM 1 ~ COM 255)
  short port          // 输出通道号 (第1路 ~ 第4路)
        )
        {
            // Ports outside 1..4 are rejected before any native call; for example, port 5 returns
            // false.
            if (port < 1 || port > 4)
            {
                return false;
            }
            // The module address is always passed as 1, so only the COM port and output line vary
            // between calls.
            if (dcon_out(wCom, 1, port) == 0)//永远触发模块号前端固定为1
            {
                return true;
            }
            return false;
        }

        //出发道闸信号.
        public virtual bool TriggerBarrierSignal(int videoIndex)
        {
            if (videoIndex == 0)
            {
                if (barrierWay[0] == EnumBarrierWay.ICPDAS)
                {
                    if (IoParameterInfo[0] != null)
                        return SignOutput(IoParameterInfo[0].ComID, IoParameterInfo[0].PortNo);
                    else
                        return false;
                }
            }
            else
            {
                if (barrierWay[1] == EnumBarrierWay.ICPDAS)
                {
                    if (barrierWay[1] == EnumBarrierWay.ICPDAS)
                    {
                        if (IoParameterInfo[1] != null)
                            return SignOutput(IoParameterInfo[1].ComID, IoParameterInfo[1].PortNo);
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            // Reached only when the left channel is in a mode other than EnumBarrierWay.ICPDAS.
            return false;
        }

        //抓图保存成文件.
        public virtual bool CaptureSaveImage(
          int videoIndex,
          string strFileName
        )
        {
            return false;
        }

        //强制输出结果.
        public virtual bool ForceDeviceOutputResult(int videoIndex)
        {
            return false;
        }

        //设备连接状态.
        public virtual bool GetConnectStatus()
        {
            return false;
        }

        //获取其它状态信息，视频光耦等.
        public virtual void GetOtherStatusInfo(ref int hardStatus, ref int photeStatus)
        {
            hardStatus = 0;
            photeStatus = 0;
        }

        //同步服务器时间到DSP.
        public virtual bool SyncDspTime()
        {
            return false;
        }

        //保存JPeg文件.
        public static bool JpegDataToFile(string fileName, byte[] pImage, int imageSize)
        {
            FileStream pFile = null;
            bool bResult = false;
            try
            {
                pFile = new System.IO.FileStream(fileName,
                                FileMode.Create, FileAccess.Write);
                if (pFile != null)
                {
                    pFile.Write(pImage, 0, imageSize);
                    pFile.Close();
                    pFile = null;
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (pFile != null)
                {
                    pFile.Close();
                }
            }
            return bResult;
        }

        //显示视频图片到winform.
        public void DrawingVideoJpegToWindow(System.Windows.Forms.Control control, System.Drawing.Bitmap bmp)
        {
            Graphics g = null;
            try
            {
                g = control.CreateGraphics();
                RectangleF rDestin = new RectangleF();
                rDestin.X = 0;
                rDestin.Y = 0;
                rDestin.Width = control.Width;
                rDestin.Height = control.Height;

                RectangleF rSrc = new RectangleF();
                rSrc.X = 0;
                rSrc.Y = 0;
                rSrc.Width = bmp.Width;
                rSrc.Height = bmp.Height;
                g.DrawImage(bmp, rDestin, rSrc, GraphicsUnit.Pixel);
                g.Dispose();
                g = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                    g = null;
                }
            }
        }

        //显示视频.
        public void DrawVideo(
          IntPtr windwoHandle,
          byte[] imageData
        )
        {
            Bitmap bmp = null;
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream(imageData);
                memoryStream.Position = 0;
                bmp = new Bitmap(memoryStream);
                // Control.FromHandle returns null for a handle that does not belong to a managed
                // control; the resulting exception is swallowed, and that frame is not drawn.
                Control control = Control.FromHandle(windwoHandle);
                control.Invoke(
                      new DrawVideoJpegToWindow(DrawingVideoJpegToWindow),
                      control,
                      bmp
                    );
            }
            catch (Exception ex)
            { }
            finally
            {
                if (bmp != null)
                    bmp.Dispose();
                if (memoryStream != null)
                    memoryStream.Close();
            }
        }

        //显示视频.
        public void ShowVideoToWindow(
          IntPtr hWnd,
          IntPtr showVideoObj,
          byte[] imageData,
          int imageLength
        )
        {
            // Passes a reference to the first byte so the native library reads the managed buffer
            // directly; an empty array throws here before the call is made.
            ShowVideoLib.ShowJpegToWindow(showVideoObj, ref imageData[0], imageLength, 0, 0);
        }

        //显示视频.
        public void ShowVideo(
          IntPtr hWnd,
          IntPtr showVideoObj,
          byte[] imageData,
          int imageLength
        )
        {
            // Calls Invoke only when the caller is not on the control's UI thread, and otherwise
            // draws directly. All exceptions, including a null control, are swallowed, so a failed
            // frame is simply skipped.
            try
            {
                Control control = Control.FromHandle(hWnd);
                if (control.InvokeRequired)
                {
                    control.Invoke(
                      new ShowVideoDelegateEx(ShowVideoToWindow),
                      hWnd,
                      showVideoObj,
                      imageData,
                      imageLength
                    );
                }
                else
                {
                    ShowVideoToWindow(hWnd, showVideoObj, imageData, imageLength);
                }

            }
            catch (Exception ex)
            { }
        }
    }
}
