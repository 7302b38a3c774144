/*
 * Shows live video from one camera inside panelVideo and lets the user drag the four corners of
 * its plate detection region, then save them back to the camera. The caller sets m_strIp and
 * m_nCamId before the form loads. Load adds the camera by IP, starts video and registers
 * FDrawFunCallBack, which draws the region with GDI handles made in Load. It also reads the stored
 * region, scaling it from 1920x1080 camera coordinates into panel coordinates. The mouse handlers
 * move the points in nPlatePoints, and the save button scales them back and writes them. The
 * points, scale rates, setup structure and callback are static, so every instance of this form
 * shares them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UI.CR;
using System.Runtime.InteropServices;

namespace UI.Video.ZNYKTY14
{
    public partial class LoopConfig : Form
    {
        #region 自定义函数
        /// <summary>
        /// Id returned by Net_AddCamera for the video session; -1 means no camera is open, so
        /// FormClosed has nothing to stop.
        /// </summary>
        private int nNewCamID = -1;

        public LoopConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置相机Id
        /// </summary>
        internal int m_nCamId
        {
            // Load reads the detection setup under this id and the save button writes it under
            // this id. It is separate from nNewCamID, which Load gets from Net_AddCamera.
            get { return nCamId; }
            set { nCamId = value; }
        }

        /// <summary>
        /// 设置ip
        /// </summary>
        internal string m_strIp
        {
            // Read only in Load, to add the camera for live video, so it must be set before the
            // form is shown.
            get { return strIp; }
            set { strIp = value; }
        }

        /// <summary>
        /// 画笔
        /// </summary>
        private static Pen pen = new Pen(Color.Red);


        #region 画图操作
        /// <summary>
        /// 鼠标左键是否按下
        /// </summary>
        private bool bLButtonDown = false;

        /// <summary>
        /// 选择的坐标
        /// </summary>
        private int nSelectIndex = -1;

        /// <summary>
        /// 点的大小
        /// </summary>
        private int nPtSize = 4;

        /// <summary>
        /// 视频框与相机里的坐标百分比
        /// </summary>
        private static double dRateWidth = 0.0;
        /// <summary>
        /// Only dRateWidth and dRateHeight (camera to panel) and the two R fields (panel to camera)
        /// are set, all in Load. Until then they stay 0.0 or keep the values left by an earlier
        /// instance, because they are static.
        /// </summary>
        private static double dRateHeight = 0.0;
        private static double dRateWidthR = 0.0;
        private static double dRateHeightR = 0.0;

        /// <summary>  
        /// 创建点  
        /// </summary>  
        private static System.Drawing.Point[] nPlatePoints = new System.Drawing.Point[4];

        #endregion

        #region  GDI32库
        /// <summary>  
        /// GDI32库创建画笔  
        /// </summary>  
        /// <param name="nPenStyle">画笔样式，如：实线，虚线</param>  
        /// <param name="nWidth">画笔宽度</param>  
        /// <param name="crColor">颜色</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreatePen(int nPenStyle, int nWidth, int crColor);

        /// <summary>  
        /// 创建画刷，并作为实体填充所有对象所占区域。  
        /// </summary>  
        /// <param name="nCrColor">颜色</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateSolidBrush(int nCrColor);

        /// <summary>  
        /// 选择指定的对象至指定的设备场境中  
        /// </summary>  
        /// <param name="hDC">设备场境。</param>  
        /// <param name="hObject">对象。</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        /// <summary>  
        /// 删除指定的对象  
        /// </summary>  
        /// <param name="hObject">对象。</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr DeleteObject(IntPtr hObject);

        /// <summary>  
        /// 设定文字的颜色。  
        /// </summary>  
        /// <param name="hdc">设备场境。</param>  
        /// <param name="crColor">颜色。</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SetTextColor(IntPtr hDC, int crColor);

        /// <summary>  
        /// 设定文字显示时的背景混合模式。  
        /// </summary>  
        /// <param name="hdc">设备场境。</param>  
        /// <param name="nMode">模式。</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SetBkMode(IntPtr hDC, int nMode);

        /// <summary>  
        /// 更新目前画图位置为指定的坐标。  
        /// </summary>  
        /// <param name="hdc">设备场境。</param>  
        /// <param name="x">坐标位置 X 轴的逻辑座标。</param>  
        /// <param name="y">坐标位置 Y轴的逻辑座标。</param>  
        /// <param name="Point">用来接收先前画图位置的坐标。</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr MoveToEx(IntPtr hDC, int x, int y, ref System.Drawing.Point Point);

        /// <summary>  
        /// 画直线。  
        /// </summary>  
        /// <param name="hdc">设备场境。</param>  
        /// <param name="x">终点座标位置 X 轴的逻辑座标。</param>  
        /// <param name="y">终点座标位置 Y轴的逻辑座标。</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr LineTo(IntPtr hDC, int x, int y);

        /// <summary>  
        /// 画椭圆。  
        /// </summary>  
        /// <param name="hDC">设备场境。</param>  
        /// <param name="left">指定椭圆边界方块左上角的 X 轴逻辑座标。</param>  
        /// <param name="top">指定椭圆边界方块左上角的 Y轴逻辑座标。</param>  
        /// <param name="right">指定椭圆边界方块右下角的 X轴逻辑座标。</param>  
        /// <param name="bottom">指定椭圆边界方块右下角的 Y轴逻辑座标。</param>  
        /// <returns>返回非零表示操作成功，返回零表示操作出错。</returns>  
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int Ellipse(IntPtr hDC, int left, int top, int right, int bottom);

        #endregion

        /// <summary>
        /// 画笔句柄
        /// </summary>
        private IntPtr hPen = IntPtr.Zero;

        /// <summary>
        /// 画刷句柄
        /// </summary>
        private IntPtr hBrush = IntPtr.Zero;

        /// <summary>
        /// Packs the three channels into a Win32 COLORREF, with red in the low byte and blue in
        /// bits 16 to 23.
        /// </summary>
        private int RGB(int r, int g, int b)
        {
            // Example: RGB(0x00, 0x00, 0xff) = 0xff << 16 = 0xFF0000, the value Load passes for
            // blue.
            return (r & 0xff) | ((g & 0xff) << 8) | ((b & 0xff) << 16);
        }

        /// <summary>
        /// 回调函数，在该函数中进行画图处理。  
        /// </summary>
        /// <param name="tHandle">tHandle 显示句柄。</param>  
        /// <param name="hdc">设备场境。</param>  
        /// <param name="width">图像显示部分在窗口内的宽度。</param>  
        /// <param name="height">图像显示部分在窗口内的高度。</param>  
        /// <param name="obj">用户指定数据指针。</param> 
        private int FDrawFunCallBack(int tHandle, IntPtr hdc, int width, int height, IntPtr obj)
        {
            // Runs whenever the camera library invokes it with the video window's device context.
            // nPlatePoints already holds panel coordinates, so it is drawn without scaling.
            if (nPlatePoints != null)
            {
                //设置画笔  
                if (hPen != IntPtr.Zero)
                {
                    // The pen stays selected in the DC for the lines below; if CreatePen failed,
                    // the DC's current pen is used.
                    SelectObject(hdc, hPen);
                }

                // pt only receives the previous drawing position, and that position is not used.
                MoveToEx(hdc, nPlatePoints[0].X, nPlatePoints[0].Y, ref pt);

                // Four segments 0→1→2→3→0 close the quadrilateral, so the array order is the
                // corner order around the region.
                LineTo(hdc, nPlatePoints[1].X, nPlatePoints[1].Y);
                LineTo(hdc, nPlatePoints[2].X, nPlatePoints[2].Y);
                LineTo(hdc, nPlatePoints[3].X, nPlatePoints[3].Y);
                LineTo(hdc, nPlatePoints[0].X, nPlatePoints[0].Y);

                //设置画刷句柄  
                if (hBrush != IntPtr.Zero)
                {
                    SelectObject(hdc, hBrush);
                }

                //画圆  
                for (int i = 0; i < nPlatePoints.Length; i++)
                {
                    // Each corner gets a filled circle of radius nPtSize (4), in an 8x8 box. For
                    // example, a point at (100,100) gives the box (96,96)-(104,104).
                    Ellipse(hdc, nPlatePoints[i].X - nPtSize, nPlatePoints[i].Y - nPtSize, nPlatePoints[i].X + nPtSize, nPlatePoints[i].Y + nPtSize);
                }
            }

            return 0;
        }
        #endregion

        #region 事件
        /// <summary>
        /// 打开视频
        /// </summary>
        private void LoopConfig_Load(object sender, EventArgs e)
        {
            //画笔和画刷均为蓝色  
            hPen = CreatePen(0, 1, RGB(0x00, 0x00, 0xff));
            // Both handles are released in FormClosed.
            hBrush = CreateSolidBrush(RGB(0x00, 0x00, 0xff));

            nNewCamID = MyClass.Net_AddCamera(strIp);
            // On failure no video or callback is set up, and nNewCamID stays -1.
            if (nNewCamID == -1)
            {
                MessageBox.Show("添加相机失败!", "提示");
            }
            else
            {
                int nRetCode = MyClass.Net_StartVideo(nNewCamID, 0, panelVideo.Handle);
                if (nRetCode != 0)
                {
                    MessageBox.Show("打开视频失败!", "提示");
                }
                else
                {
                    MyClass.Net_ShowPlateRegion(nNewCamID, 0);

                    // Scales against a fixed 1920x1080 camera frame. For the 755x483 panel,
                    // dRateWidth = 755/1920 ≈ 0.393 and dRateHeight = 483/1080 ≈ 0.447.
                    dRateWidth = (1.0 * panelVideo.Width) / (1.0 * 1920);
                    dRateHeight = (1.0 * panelVideo.Height) / (1.0 * 1080);
                    // These are the inverse ratios, used by the save button: 1920/755 ≈ 2.543 and
                    // 1080/483 ≈ 2.236.
                    dRateWidthR = (1.0 * 1920) / (1.0 * panelVideo.Width);
                    dRateHeightR = (1.0 * 1080) / (1.0 * panelVideo.Height);

                    // The static field keeps the delegate referenced, so the garbage collector
                    // does not collect it while native code still holds the callback.
                    fDrawFunCallBack = FDrawFunCallBack;
                    nRetCode = MyClass.Net_SetDrawFunCallBack(nNewCamID, fDrawFunCallBack, System.IntPtr.Zero);
                    if (nRetCode != 0)
                    {
                        MessageBox.Show("Net_SetDrawFunCallBack失败!", "提示");
                    }

                    nRetCode = MyClass.Net_QueryVideoDetectSetup(nCamId, ref tVideoDetectParamSetup);
                    if (nRetCode != 0)
                    {
                        MessageBox.Show("查询视频检测区域参数失败!", "提示");
                    }

                    // Each stored corner is scaled into panel coordinates and truncated. For
                    // example, sX = 960 gives (int)(960 × 755/1920) = (int)377.5 = 377.
                    for (int i = 0;i< nPlatePoints.Length;i++) {
                        nPlatePoints[i].X = (int) ( tVideoDetectParamSetup.atPlateRegion[i].sX *dRateWidth);
                        nPlatePoints[i].Y = (int)( tVideoDetectParamSetup.atPlateRegion[i].sY * dRateHeight);
                    }
                }
            }

        }

        /// <summary>
        /// 停止视频
        /// </summary>
        private void LoopConfig_FormClosed(object sender, FormClosedEventArgs e)
        {

            // Each handle is deleted only if it was created, then cleared so a second call does
            // nothing.
            if (hPen != IntPtr.Zero)
            {
                DeleteObject(hPen);
                hPen = IntPtr.Zero;
            }

            if (hBrush != IntPtr.Zero)
            {
                DeleteObject(hBrush);
                hBrush = IntPtr.Zero;
            }
            // Video is stopped before the camera is deleted. The id is reset so the camera is not
            // released twice.
            if (nNewCamID != -1)
            {
                MyClass.Net_StopVideo(nNewCamID);
                MyClass.Net_DelCamera(nNewCamID);
                nNewCamID = -1;
            }
        }


        /// <summary>
        /// 鼠标移动相应的操作
        /// </summary>
        private void panelVideo_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the selected corner to the cursor in panel coordinates, without clamping to
            // the panel. The new position appears the next time the callback draws.
            if (bLButtonDown)
            {
                if (nSelectIndex != -1)
                {
                    nPlatePoints[nSelectIndex].X = e.X;
                    nPlatePoints[nSelectIndex].Y = e.Y;
                }
            }
        }

        /// <summary>
        /// 鼠标左键按下，判断选择的定位点
        /// </summary>
        private void panelVideo_MouseDown(object sender, MouseEventArgs e)
        {
            // Set for any mouse button, not only the left one.
            bLButtonDown = true;

            // Builds a 9x9 hit box centred on the cursor (width 2×4+1). At cursor (100,100) it
            // covers x and y 96 to 104, so a corner at (104,97) is hit and one at (105,100) is
            // not.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(e.X - nPtSize, e.Y - nPtSize, 2 * nPtSize + 1, 2 * nPtSize + 1);
            // The first corner in index order inside the box is selected. If none is hit,
            // nSelectIndex stays -1, as MouseUp left it, and a drag moves nothing.
            for (int i = 0; i < nPlatePoints.Length; i++)
            {
                if (rect.Contains(nPlatePoints[i]))
                {
                    nSelectIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 鼠标左键抬起，设置坐标值
        /// </summary>
        private void panelVideo_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag; the corner keeps whatever position the last MouseMove gave it.
            bLButtonDown = false;
            nSelectIndex = -1;
        }

        /// <summary>
        /// 按钮保存识别区参数
        /// </summary>
        private void buttonSaveRegionConfig_Click(object sender, EventArgs e)
        {
            // Converts panel coordinates back to camera coordinates with the ratios from Load.
            for (int i = 0; i < nPlatePoints.Length; i++)
            {
                // The cast truncates, so a round trip can shift a corner. For example, 960 loads
                // as 377, and 377 × 1920/755 ≈ 958.7 saves as 958.
                tVideoDetectParamSetup.atPlateRegion[i].sX = (Int16) (nPlatePoints[i].X * dRateWidthR);
                tVideoDetectParamSetup.atPlateRegion[i].sY = (Int16)(nPlatePoints[i].Y * dRateHeightR);
            }

            // Writes the whole structure read in Load, with only the four corners changed, under
            // nCamId rather than nNewCamID.
            int nRetCode = MyClass.Net_VideoDetectSetup(nCamId, ref tVideoDetectParamSetup);
            if (nRetCode != 0)
            {
                MessageBox.Show("保存视频检测区域参数失败!", "提示");
            }
            else
            {
                MyClass.Net_ShowPlateRegion(nCamId, 1);
                MessageBox.Show("保存视频检测区域参数成功!", "提示");
            }
        }
        #endregion



        /// <summary>
        /// 回调函数初始化，不然会报错
        /// </summary>
        private static MyClass.FDrawFunCallBack fDrawFunCallBack;

        /// <summary>
        /// 视频检测配置信息
        /// </summary>
        private static MyClass.T_VideoDetectParamSetup tVideoDetectParamSetup;

        /// <summary>
        /// 画板控件的坐标
        /// </summary>
        private System.Drawing.Point pt;

        /// <summary>
        /// Set through m_nCamId; used for the query and the save of the detection setup.
        /// </summary>
        private int nCamId;

        /// <summary>
        /// Set through m_strIp; passed to Net_AddCamera in Load.
        /// </summary>
        private string strIp;
    }
}
