/*
 * Handles sound playback and captured vehicle images for the parking monitoring form. It builds
 * dated file paths for captured in/out pictures and stores them in shared static arrays indexed by
 * channel. It reads a card's entry picture from the database, then shows entry and exit pictures
 * in the form's picture boxes. The expected order is ImageSavePath filling
 * MycomeGopicture[modulus] and LoadComePicture filling Fimage before the parameterless
 * LoadImageGoCome. That method combines both and hands them to CR.WinFormAsync, which calls back
 * the three-argument overload. Exceptions are caught and logged, not rethrown.
 */
using Model;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using MediaLib;
using System.Net.Http;
using LitJson;
using UI.Properties;
using LY.Remote.Core;
using System.Text;
using Newtonsoft.Json;

namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        /// <summary>
        /// With isStart false the file path and sync flag are ignored, and a null sound with flag 0
        /// is passed to Wave.PlaySound.
        /// </summary>
        public static bool PlaySoundFile(string strSoundFile, bool isSynch, bool isStart = true)
        {
            if (isStart)
            {
                // A missing file returns false before Wave.PlaySound is reached, so no sound is
                // played.
                if (!System.IO.File.Exists(strSoundFile))
                    return false;
                int nFlag;
                // The synchronous and asynchronous cases differ only in the flag value passed to
                // Wave.PlaySound.
                if (isSynch)
                    nFlag = 131080;
                else
                    nFlag = 131081;

                return Wave.PlaySound(strSoundFile, IntPtr.Zero, nFlag);
            }
            else
            {
                return Wave.PlaySound(null, IntPtr.Zero, 0);
            }
        }
        // IP转为字符串
        public static string IPToStr(uint ip)
        {
            // GetBytes uses the machine's byte order, so on a little-endian machine the lowest
            // byte prints first: 0x0100A8C0 becomes bytes C0 A8 00 01 and the string 192.168.0.1.
            byte[] bytes = BitConverter.GetBytes(ip);
            return String.Format("{0}.{1}.{2}.{3}", bytes[0], bytes[1], bytes[2], bytes[3]);
        }
        #region 保存图片
        /// <summary>
        /// 保存图片
        /// </summary>
        private void ImageSavePath(int modulus, int MycheRen)
        {
            // Exceptions here, such as an empty sImageSavePath making Substring fail, are logged
            // and shown in LblDisplay. The array slot then keeps the empty string written below.
            try
            {
                string sPath = "";
                // The shared fields and the channel's slot are blanked first, so a failure further
                // down leaves an empty path rather than the previous capture's path.
                FilesJpg = "";
                Files = "";
                if (MycheRen == 0)
                {
                    ParkingMonitoring.MycomeGopicture[modulus] = FilesJpg;
                }
                else
                {
                    ParkingMonitoring.MycomeGopicturR[modulus] = FilesJpg;
                }
                //判断自动存储文件目录后面是否已经带有"\"，如果没有则加上
                if (PubVal.sImageSavePath.Substring(PubVal.sImageSavePath.Length - 1) != "\\")
                {
                    // This changes the shared PubVal.sImageSavePath itself, so later calls and
                    // other methods see the trailing backslash.
                    PubVal.sImageSavePath += "\\";
                }
                DateTime crrTime = DateTime.Now;
                // Images are grouped into one subfolder per day, named yyyyMMdd under the
                // configured root.
                sPath = PubVal.sImageSavePath + crrTime.ToString("yyyyMMdd");
                if (!Directory.Exists(sPath))//如果不存在则创建文件夹
                {
                    Directory.CreateDirectory(sPath);
                }
                // The GUID prefix keeps file names unique when several captures land in the same
                // second on the same channel.
                string tt = Guid.NewGuid().ToString();
                // The Flag field picks the suffix. 0 gives a name like
                // <root>\yyyyMMdd\<guid>yyyyMMddHHmmss + "cin.jpg" for MycheRen 0, or "rin.jpg"
                // otherwise. Any other value gives "cgo.jpg" or "rgo.jpg".
                if (Flag == 0)
                {
                    FilesJpg = sPath + "\\" + tt + crrTime.ToString("yyyyMMddHHmmss") + (MycheRen == 0 ? "c" : "r") + "in.jpg";
                    if (MycheRen == 0)
                    {
                        ParkingMonitoring.MycomeGopicture[modulus] = FilesJpg;
                    }
                    else
                    {
                        ParkingMonitoring.MycomeGopicturR[modulus] = FilesJpg;
                    }
                }
                else
                {
                    // Same path as the in branch except for the "go" suffix. MycheRen 0 stores
                    // into MycomeGopicture, any other value into MycomeGopicturR.
                    FilesJpg = sPath + "\\" + tt + crrTime.ToString("yyyyMMddHHmmss") + (MycheRen == 0 ? "c" : "r") + "go.jpg";
                    if (MycheRen == 0)
                    {
                        ParkingMonitoring.MycomeGopicture[modulus] = FilesJpg;
                    }
                    else
                    {
                        ParkingMonitoring.MycomeGopicturR[modulus] = FilesJpg;
                    }
                }
            }
            catch (Exception ex)
            {
                // Invoke runs the label update on the form's UI thread, so this handler works
                // whichever thread called the method.
                log.Add("在线监控:ImageSavePath", ex.Message + "\r\n" + ex.StackTrace);
                this.Invoke(new EventHandler(delegate
                {
                    LblDisplay.Text = ex.Message;
                }));
            }
        }
        /// <summary>
        /// 保存海声图片
        /// </summary>
        /// <param name="strCPH"></param>
        private void ImageSaveHSPath(int modulus, int MycheRen, string strCPH)
        {
            try
            {
                string sPath = "";
                // Only strHSPathStrJPG receives a path here. The name is the dated folder, a GUID,
                // a timestamp, c or r, then strCPH, so a plate string such as "A123" ends the name
                // as "cA123.jpg".
                strHSPathStrJPG = "";
                strHSPathStr = "";
                //判断自动存储文件目录后面是否已经带有"\"，如果没有则加上
                if (PubVal.sImageSavePath.Substring(PubVal.sImageSavePath.Length - 1) != "\\")
                {
                    PubVal.sImageSavePath += "\\";
                }
                DateTime crrTime = DateTime.Now;
                sPath = PubVal.sImageSavePath + crrTime.ToString("yyyyMMdd");
                if (!Directory.Exists(sPath))//如果不存在则创建文件夹
                {
                    Directory.CreateDirectory(sPath);
                }
                string tt = Guid.NewGuid().ToString();
                strHSPathStrJPG = sPath + "\\" + tt + crrTime.ToString("yyyyMMddHHmmss") + (MycheRen == 0 ? "c" : "r") + strCPH + ".jpg";
            }
            catch (Exception ex)
            {
                // On failure strHSPathStrJPG stays empty, because it was cleared at the start of
                // the try block.
                log.Add("在线监控:ImageSaveHSPath", ex.Message + "\r\n" + ex.StackTrace);
                this.Invoke(new EventHandler(delegate
                {
                    LblDisplay.Text = ex.Message;
                }));
            }
        }
        #endregion
        #region 加载进场出场图片
        /// <summary>
        /// 加载进场图片
        /// </summary>
        private void LoadImageGoCome(string strRst, string strInPic, string strOutPic)
        {
            try
            {
                // "Show" does not display pictures at all. It only passes strInPic to
                // ShowLoadAlert on the UI thread and returns.
                if(strRst == "Show")
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.ShowLoadAlert(strInPic,0,0);
                    }));
                    return;
                }
                // A one-character result controls only the entry picture. Only "0" displays
                // something, and any other single character returns without changing the display.
                if (strRst.Length == 1)//没有对比结果,只有图片
                {
                    if (strRst == "0")//没有对比结果
                    {
                        // With bVideo4 and more than two channels, the picture goes to the
                        // assisted-capture box. Otherwise it goes to NetWorkVideo2.
                        if (PubVal.bVideo4)
                        {
                            pic_AssistedCapture1.Invoke(new MethodInvoker(() =>
                            {
                                // FileToBitmap returning null falls back to the Car2 placeholder
                                // and clears LocalIamgeIn, so LocalIamgeIn only ever holds a path
                                // that loaded.
                                Bitmap bit =  CR.CR.FileToBitmap(strInPic);
                                if (bit != null)
                                {
                                    if (PubVal.iChannelCount > 2)
                                    {
                                        pic_AssistedCapture1.Image = bit;
                                    }
                                    else
                                    {
                                        NetWorkVideo2.Image = bit;
                                    }
                                    LocalIamgeIn = strInPic;
                                }
                                else
                                {
                                    if (PubVal.iChannelCount > 2)
                                    {
                                        pic_AssistedCapture1.Image = Resources.Car2;
                                    }
                                    else
                                    {
                                        NetWorkVideo2.Image = Resources.Car2;
                                    }
                                    LocalIamgeIn = "";
                                }
                            }));
                        }
                        else
                        {
                            NetWorkVideo2.Invoke(new MethodInvoker(() =>
                            {
                                // In one-in-one-out mode the channel-2 caption is relabelled to
                                // show that the video pane now holds the entry picture.
                                if (bOneInOneOut)
                                {
                                    Lbl_Channel2.Text = "入口图片显示";
                                }
                                Bitmap bit = CR.CR.FileToBitmap(strInPic);
                                if (bit != null)
                                {
                                    NetWorkVideo2.Image = bit;
                                    LocalIamgeIn = strInPic;
                                }
                                else
                                {
                                    NetWorkVideo2.Image = Resources.Car2;
                                    LocalIamgeIn = "";
                                }
                            }));
                        }
                    }
                    return;
                }
                // A two-character result carries one flag per side: the first character governs
                // the entry picture, the second the exit picture. For example "01" updates only
                // the entry side, and "00" updates both. Lengths other than 1 or 2 change nothing.
                if (strRst.Length == 2)
                {
                    if (strRst.Substring(0,1) == "0")//没有对比结果
                    {
                        if (PubVal.bVideo4)
                        {
                            pic_AssistedCapture1.Invoke(new MethodInvoker(() =>
                            {
                                Bitmap bit = CR.CR.FileToBitmap(strInPic);
                                if (bit != null)
                                {
                                    if (PubVal.iChannelCount > 2)
                                    {
                                        pic_AssistedCapture1.Image = bit;
                                    }
                                    else
                                    {
                                        NetWorkVideo2.Image = bit;
                                    }
                                    LocalIamgeIn = strInPic;
                                }
                                else
                                {
                                    if (PubVal.iChannelCount > 2)
                                    {
                                        pic_AssistedCapture1.Image = Resources.Car2;
                                    }
                                    else
                                    {
                                        NetWorkVideo2.Image = Resources.Car2;
                                    }
                                    LocalIamgeIn = "";
                                }
                            }));
                        }
                        else
                        {
                            if (bOneInOneOut)
                            {
                                Lbl_Channel2.Text = "入口对比图片";
                            }
                            NetWorkVideo2.Invoke(new MethodInvoker(() =>
                            {
                                Bitmap bit = CR.CR.FileToBitmap(strInPic);
                                if (bit != null)
                                {
                                    NetWorkVideo2.Image = bit;
                                    LocalIamgeIn = strInPic;
                                }
                                else
                                {
                                    NetWorkVideo2.Image = Resources.Car2;
                                    LocalIamgeIn = "";
                                }
                            }));
                        }
                    }
                    // The exit side mirrors the entry side but uses pic_AssistedCapture2 or
                    // NetWorkVideo3, and records the path in LocalIamgeOut.
                    if (strRst.Substring(1, 1) == "0")//没有对比结果
                    {
                        if (PubVal.bVideo4)
                        {
                            pic_AssistedCapture2.Invoke(new MethodInvoker(() =>
                            {
                                Bitmap bit = CR.CR.FileToBitmap(strOutPic);
                                if (bit != null)
                                {
                                    if (PubVal.iChannelCount > 2)
                                    {
                                        pic_AssistedCapture2.Image = bit;
                                    }
                                    else
                                    {
                                        NetWorkVideo3.Image = bit;
                                    }
                                    LocalIamgeOut = strOutPic;
                                }
                                else
                                {
                                    if (PubVal.iChannelCount > 2)
                                    {
                                        pic_AssistedCapture2.Image = Resources.Car2;
                                    }
                                    else
                                    {
                                        NetWorkVideo3.Image = Resources.Car2;
                                    }
                                    LocalIamgeOut = "";
                                }
                            }));
                        }
                        else
                        {
                            NetWorkVideo3.Invoke(new MethodInvoker(() =>
                            {
                                Bitmap bit = CR.CR.FileToBitmap(strOutPic);
                                if (bit != null)
                                {
                                    NetWorkVideo3.Image = bit;
                                    LocalIamgeOut = strOutPic;
                                }
                                else
                                {
                                    NetWorkVideo3.Image = Resources.Car2;
                                    LocalIamgeOut = "";
                                }
                            }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go to BLL.OptLogBLL.Instance rather than the form's log field used
                // elsewhere in this file.
                BLL.OptLogBLL.Instance.Add("在线监控:LoadImageGoCome", ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 加载进厂出厂图片信息
        /// </summary>
        private void LoadComePicture()
        {
            try
            {
                // The lookup runs only when image saving is on and either local or network video
                // is enabled. Otherwise Fimage keeps whatever values it already held.
                if (PubVal.iImageSave == 1 && (PubVal.iEnableVideo == 1 || PubVal.iEnableNetVideo == 1))
                {
                    // The query uses the card number shown in lblcard and the current channel's
                    // iBigSmall value. The code assumes the DataSet has at least one table.
                    DataSet ds = bll.GetOUTpic(lblcard.Text, PubVal.iParkingNo, PubVal.Channels[modulus].iBigSmall);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is read: Fimage[0] gets the entry picture path and
                        // Fimage[1] the entry operator.
                        ParkingMonitoring.Fimage[0] = ds.Tables[0].Rows[0]["InPic"].ToString();
                        ParkingMonitoring.Fimage[1] = ds.Tables[0].Rows[0]["InOperator"].ToString();
                    }
                    else
                    {
                        // With no matching row both entries are blanked, so a previous card's
                        // picture is not shown for this one.
                        ParkingMonitoring.Fimage[0] = "";
                        ParkingMonitoring.Fimage[1] = "";
                    }
                    ds.Dispose();
                }
            }
            catch (Exception ex)
            {
                log.Add("在线监控:LoadComePicture", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// 加载进入出去图片
        /// </summary>
        private void LoadImageGoCome()
        {
            try
            {
                // The entry picture comes from Fimage[0], filled by LoadComePicture. The exit
                // picture comes from this channel's MycomeGopicture slot, filled by ImageSavePath.
                // Both should be set before this call.
                CR.WinFormAsyncModel model = new CR.WinFormAsyncModel
                {
                    iFlag = 0,
                    strInPic = ParkingMonitoring.Fimage[0],
                    strOutPic = ParkingMonitoring.MycomeGopicture[modulus]
                };
                CR.WinFormAsync msg = new CR.WinFormAsync(model);
                // The three-argument overload is passed as the callback, and WinFormAsync decides
                // the strRst value it receives. That is why the overload marshals every control
                // update through Invoke.
                msg.OpenHeater(new Action<string, string, string>(LoadImageGoCome));
                model = null;
                msg = null;
            }
            catch (Exception ex)
            {
                log.Add("在线监控:LoadImageGoCome", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion
    }
}
