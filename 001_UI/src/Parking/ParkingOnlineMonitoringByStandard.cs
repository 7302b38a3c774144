/*
 * Builds the standard-layout monitoring view. The constructor wires shared mouse and visibility
 * handlers onto the video boxes, buttons and panels. It then picks images and colours by
 * PubVal.iSkin, using a file under PubVal.sAppPath when it exists and an embedded resource
 * otherwise, and puts the chosen base image into every video box. Later, hover handlers swap
 * button images per skin, and camera boxes grow on hover, shrink on leave and go full size on
 * double-click. GetIsDeputyCameraMax and GetOldVideoPointByLocation carry the maximised state and
 * the saved position between those handlers.
 */
using BLL;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using UI.CR;

namespace UI.Parking
{
    public partial class ParkingOnlineMonitoringByStandard : OnlineMonitoring.IViewControls
    {
        /// <summary>
        /// Container for designer components; nothing in this file assigns it, so it stays null
        /// unless set elsewhere in the partial class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Returns GetBaseImage as it is when read, so callers see the skin-specific picture the
        /// constructor chose, or Car2 when no skin file was found.
        /// </summary>
        public override Bitmap BasePictrue => GetBaseImage;
        /// <summary>
        /// These overrides map the base-class slots onto the designer fields, so a setter replaces
        /// which control the field refers to, not the image shown.
        /// </summary>
        public override PictureBox PicNetWorkVideo0 { get => PicNetWorkVideo_0; set => PicNetWorkVideo_0 = value; }
        public override PictureBox PicNetWorkVideo1 { get => PicNetWorkVideo_1; set => PicNetWorkVideo_1 = value; }
        public override PictureBox PicNetWorkVideo2 { get => PicNetWorkVideo_2; set => PicNetWorkVideo_2 = value; }
        public override PictureBox PicNetWorkVideo3 { get => PicNetWorkVideo_3; set => PicNetWorkVideo_3 = value; }
        /// <summary>
        /// Only license-plate boxes 0 and 1 are exposed here, although the constructor colours all
        /// four.
        /// </summary>
        public override PictureBox PicLicensePlate0 { get => PicLicensePlate_0; set => PicLicensePlate_0 = value; }
        public override PictureBox PicLicensePlate1 { get => PicLicensePlate_1; set => PicLicensePlate_1 = value; }

        /// <summary>
        /// A single flag for all boxes: while one box is maximised by double-click, the hover and
        /// leave handlers do nothing, so moving the mouse cannot shrink the full-size view.
        /// </summary>
        bool GetIsDeputyCameraMax = false;//副相机是否全屏

        // Hover images read from file in skin 0, loaded once and reused.
        private Image imgSmallMove = null;
        /// <summary>
        /// Each field stays null until the first hover that finds its file; after that the disk is
        /// not checked again, so a later change to the file has no effect on the hover image.
        /// </summary>
        private Image imgShiftMove = null;
        private Image imgCloseMove = null;

        /// <summary>
        /// ParkingOnlineMonitoringByStandard 的构造函数。
        /// </summary>
        public ParkingOnlineMonitoringByStandard()
        {
            // Must run first: every handler wired and every property set below refers to controls
            // it creates.
            InitializeComponent();
            GetLayoutType = OnlineMonitoring.LayoutType.Standard;

            //设置双击事件
            PicNetWorkVideo_0.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);
            // All four main video boxes share one double-click handler, which finds the box
            // through sender; they get no hover handlers, so they change size only by
            // double-click.
            PicNetWorkVideo_1.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);
            PicNetWorkVideo_2.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);
            PicNetWorkVideo_3.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);

            // Deputy camera boxes get all three handlers: hover enlarges, leave shrinks back to a
            // thumbnail, and double-click toggles full size.
            PicDeputyCamera_0.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);
            PicDeputyCamera_1.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);
            PicDeputyCamera_2.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);
            PicDeputyCamera_3.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);

            //设置MouseMOve事件
            PicDeputyCamera_0.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicTransformSizeVideo_MouseMove);
            PicDeputyCamera_1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicTransformSizeVideo_MouseMove);
            PicDeputyCamera_2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicTransformSizeVideo_MouseMove);
            PicDeputyCamera_3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicTransformSizeVideo_MouseMove);

            //设置MouseLeave事件
            PicDeputyCamera_0.MouseLeave += new System.EventHandler(this.PicTransformSizeVideo_MouseLeave);
            PicDeputyCamera_1.MouseLeave += new System.EventHandler(this.PicTransformSizeVideo_MouseLeave);
            PicDeputyCamera_2.MouseLeave += new System.EventHandler(this.PicTransformSizeVideo_MouseLeave);
            PicDeputyCamera_3.MouseLeave += new System.EventHandler(this.PicTransformSizeVideo_MouseLeave);

            // The two assisted-capture boxes use the same hover handlers, which place a box by its
            // numeric Tag; a number outside 0 to 3 still changes the size but leaves the location
            // as it is.
            PicAssistedCapture_0.MouseLeave += new System.EventHandler(this.PicTransformSizeVideo_MouseLeave);
            PicAssistedCapture_1.MouseLeave += new System.EventHandler(this.PicTransformSizeVideo_MouseLeave);

            PicAssistedCapture_0.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicTransformSizeVideo_MouseMove);
            PicAssistedCapture_1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicTransformSizeVideo_MouseMove);
            //布控球双击事件
            PicAssistedCapture_0.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);
            PicAssistedCapture_1.DoubleClick += new System.EventHandler(this.PicTransformSizeVideo_DoubleClick);

            // PicClose_p_MouseMove declares an EventArgs parameter, yet it fits a
            // MouseEventHandler because delegate parameters accept a less specific type.
            PicClose_p.MouseMove += new MouseEventHandler(PicClose_p_MouseMove);
            PicClose_p.MouseLeave += new EventHandler(PicClose_p_MouseLeave);

            PicShiftRegistration_p.MouseMove += new MouseEventHandler(PicShiftRegistration_p_MouseMove);
            PicShiftRegistration_p.MouseLeave += new EventHandler(PicShiftRegistration_p_MouseLeave);

            picSmall.MouseMove += new MouseEventHandler(PicSmall_MouseMove);
            picSmall.MouseLeave += new EventHandler(PicSmall_MouseLeave);
            picSmall.MouseClick += new MouseEventHandler(PicSmall_MouseClick);

            // These VisibleChanged handlers reposition or resize panels each time their visibility
            // changes, so designer positions are overridden at runtime.
            grpZBCarPlaceNum.VisibleChanged += new EventHandler(grpZBCarPlaceNum_VisibleChanged);
            grpTalkNO1.VisibleChanged += new EventHandler(grpTalkNO1_VisibleChanged);
            pnlTalkNO2.VisibleChanged += new EventHandler(pnlTalkNO2_VisibleChanged);
            //预约车辆大小标准化
            grpReservationCar.VisibleChanged += new EventHandler(grpReservationCar_VisibleChanged);

            // The relogin close button gets only hover and leave handlers here; its click handling
            // is not wired in this constructor.
            PicReLoginClose_p.MouseLeave += new EventHandler(PicReLoginClose_p_MouseLeave);
            PicReLoginClose_p.MouseMove += new MouseEventHandler(PicReLoginClose_p_MouseMove);

            //皮肤
            GetBaseImage = global::UI.Properties.Resources.Car2;//视频默认图片
            // Skins 0, 1 and 2 each read from their own image folder; any other value falls to
            // default and keeps the designer images together with the Car2 base image set just
            // above.
            switch (PubVal.iSkin)
            {
                case 0:
                    PicLicensePlate_0.BackColor = Color.FromArgb(234, 241, 249);
                    PicLicensePlate_1.BackColor = Color.FromArgb(234, 241, 249);
                    PicLicensePlate_2.BackColor = Color.FromArgb(234, 241, 249);
                    PicLicensePlate_3.BackColor = Color.FromArgb(234, 241, 249);

                    // Image.FromFile keeps the file open for as long as the image lives, so a skin
                    // file loaded here cannot be replaced on disk while the view shows it.
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\OnlineTwo.jpg"))
                    {
                        this.BackgroundImage = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\OnlineTwo.jpg");
                    }
                    else
                    {
                        this.BackgroundImage = global::UI.Properties.Resources.OnlineTwo;
                    }
                    //登陆错后重新登陆背景兼公告背景色
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\ReLogin.jpg"))
                    {
                        // Skin 0 has no fallback for this and the button images below; when a file
                        // is missing, the image set in the designer stays.
                        this.PnlReLogin_p.BackgroundImage = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\ReLogin.jpg");
                    }
                    //主界面关闭按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\Close_up.jpg"))
                    {
                        this.PicClose_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\Close_up.jpg");
                    }
                    //主界面换班按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\ReLogin_up.jpg"))
                    {
                        this.PicShiftRegistration_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\ReLogin_up.jpg");
                    }
                    //换班界面关闭按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\SmallClose_up.jpg"))
                    {
                        this.PicReLoginClose_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\SmallClose_up.jpg");
                    }
                    //主界面最小化按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\Minimize_up.jpg"))
                    {
                        this.picSmall.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\\\Minimize_up.jpg");
                    }
                    //白车底图
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\Video.jpg"))
                    {
                        GetBaseImage = (Bitmap)Bitmap.FromFile(PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                    }
                    else
                    {
                        GetBaseImage = global::UI.Properties.Resources.Car2;
                    }
                    break;
                case 1:
                    //字体颜色
                    Lbl_Channel0.ForeColor = Color.White;
                    Lbl_Channel1.ForeColor = Color.White;
                    Lbl_Channel2.ForeColor = Color.White;
                    Lbl_Channel3.ForeColor = Color.White;

                    ChkOverhaul0.ForeColor = Color.White;
                    ChkOverhaul1.ForeColor = Color.White;
                    ChkOverhaul2.ForeColor = Color.White;
                    ChkOverhaul3.ForeColor = Color.White;

                    //图片底色
                    PicLicensePlate_0.BackColor = Color.FromArgb(24, 94, 134);
                    PicLicensePlate_1.BackColor = Color.FromArgb(24, 94, 134);
                    PicLicensePlate_2.BackColor = Color.FromArgb(24, 94, 134);
                    PicLicensePlate_3.BackColor = Color.FromArgb(24, 94, 134);

                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\OnlineTwo.jpg"))
                    {
                        this.BackgroundImage = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\OnlineTwo.jpg");
                    }
                    else
                    {
                        this.BackgroundImage = global::UI.Properties.Resources.OnlineTwoBlackDeepBlue;
                    }
                    //登陆错后重新登陆背景兼公告背景色
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\ReLogin.jpg"))
                    {
                        this.PnlReLogin_p.BackgroundImage = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\ReLogin.jpg");
                    }
                    else
                    {
                        this.PnlReLogin_p.BackgroundImage = global::UI.Properties.Resources.换班登录DeepBlue;
                    }
                    //主界面关闭按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Close_up.jpg"))
                    {
                        this.PicClose_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Close_up.jpg");
                    }
                    else
                    {
                        this.PicClose_p.Image = global::UI.Properties.Resources.关闭upDeepBlue;
                    }
                    //主界面换班按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\ReLogin_up.jpg"))
                    {
                        this.PicShiftRegistration_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\ReLogin_up.jpg");
                    }
                    else
                    {
                        this.PicShiftRegistration_p.Image = global::UI.Properties.Resources.换班upDeepBlue;
                    }
                    //换班界面关闭按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\SmallClose_up.jpg"))
                    {
                        this.PicReLoginClose_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\SmallClose_up.jpg");
                    }
                    else
                    {
                        this.PicReLoginClose_p.Image = global::UI.Properties.Resources.换班对话框_03_03DeepBlue;
                    }
                    //主界面最小化按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Minimize_up.jpg"))
                    {
                        this.picSmall.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\\\Minimize_up.jpg");
                    }
                    else
                    {
                        this.picSmall.Image = global::UI.Properties.Resources.Small深蓝up;
                    }
                    //公告背景色
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\NoticeBar.jpg"))
                    {
                        // The notice bar gets a background only when this file exists; there is no
                        // resource fallback.
                        this.elementHost1.BackgroundImage = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\NoticeBar.jpg");
                    }
                    //深蓝车底图
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg"))
                    {
                        // Car2 is the fallback for skins 0 and 1; only skin 2 has its own
                        // resource.
                        GetBaseImage = (Bitmap)Bitmap.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                    }
                    else
                    {
                        GetBaseImage = global::UI.Properties.Resources.Car2;
                    }
                    // Only skins 1 and 2 replace the lamp images; skin 0 keeps those from the
                    // designer.
                    picLampOpen0.Image = global::UI.Properties.Resources.LampBrightLan;
                    picLampOpen1.Image = global::UI.Properties.Resources.LampBrightLan;
                    picLampOpen2.Image = global::UI.Properties.Resources.LampBrightLan;
                    picLampOpen3.Image = global::UI.Properties.Resources.LampBrightLan;

                    picLampClose0.Image = global::UI.Properties.Resources.LampDestroyLan;
                    picLampClose1.Image = global::UI.Properties.Resources.LampDestroyLan;
                    picLampClose2.Image = global::UI.Properties.Resources.LampDestroyLan;
                    picLampClose3.Image = global::UI.Properties.Resources.LampDestroyLan;
                    break;
                case 2:
                    //设置按钮颜色
                    SetButtonColor(this.Controls);
                    //字体颜色
                    Lbl_Channel0.ForeColor = Color.White;
                    Lbl_Channel1.ForeColor = Color.White;
                    Lbl_Channel2.ForeColor = Color.White;
                    Lbl_Channel3.ForeColor = Color.White;

                    ChkOverhaul0.ForeColor = Color.White;
                    ChkOverhaul1.ForeColor = Color.White;
                    ChkOverhaul2.ForeColor = Color.White;
                    ChkOverhaul3.ForeColor = Color.White;

                    //图片底色
                    PicLicensePlate_0.BackColor = Color.FromArgb(71, 74, 79);
                    PicLicensePlate_1.BackColor = Color.FromArgb(71, 74, 79);
                    PicLicensePlate_2.BackColor = Color.FromArgb(71, 74, 79);
                    PicLicensePlate_3.BackColor = Color.FromArgb(71, 74, 79);

                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\OnlineTwo.jpg"))
                    {
                        this.BackgroundImage = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\OnlineTwo.jpg");
                    }
                    else
                    {
                        this.BackgroundImage = global::UI.Properties.Resources.OnlineTwoBlack;
                    }
                    //登陆错后重新登陆背景兼公告背景色
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\ReLogin.jpg"))
                    {
                        this.PnlReLogin_p.BackgroundImage = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\ReLogin.jpg");
                    }
                    else
                    {
                        this.PnlReLogin_p.BackgroundImage = global::UI.Properties.Resources.换班登录black;
                    }
                    //主界面关闭按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Close_up.jpg"))
                    {
                        this.PicClose_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Close_up.jpg");
                    }
                    else
                    {
                        this.PicClose_p.Image = global::UI.Properties.Resources.关闭upBlack;
                    }
                    //主界面换班按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\ReLogin_up.jpg"))
                    {
                        this.PicShiftRegistration_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\ReLogin_up.jpg");
                    }
                    else
                    {
                        this.PicShiftRegistration_p.Image = global::UI.Properties.Resources.换班upBlack;
                    }
                    //换班界面关闭按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\SmallClose_up.jpg"))
                    {
                        this.PicReLoginClose_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\SmallClose_up.jpg");
                    }
                    else
                    {
                        this.PicReLoginClose_p.Image = global::UI.Properties.Resources.换班对话框_03_03black;
                    }
                    //主界面最小化按钮
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Minimize_up.jpg"))
                    {
                        this.picSmall.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\\\Minimize_up.jpg");
                    }
                    else
                    {
                        this.picSmall.Image = global::UI.Properties.Resources.Small黑up;
                    }
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg"))
                    {
                        GetBaseImage = (Bitmap)Bitmap.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                    }
                    else
                    {
                        GetBaseImage = global::UI.Properties.Resources.黑色car;
                    }
                    //公告背景色
                    if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\NoticeBar.jpg"))
                    {
                        this.elementHost1.BackgroundImage = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\NoticeBar.jpg");
                        // Both the file check above and an exact match on Model.PubVal.sKHName are
                        // needed before the notice host moves to Left 448 with Width 794;
                        // otherwise its designer bounds stay.
                        if (Model.PubVal.sKHName == "PRIRIRO")
                        {
                            this.elementHost1.Left = 448;
                            this.elementHost1.Width = 794;
                        }
                    }
                    picLampOpen0.Image = global::UI.Properties.Resources.LampBrightHei;
                    picLampOpen1.Image = global::UI.Properties.Resources.LampBrightHei;
                    picLampOpen2.Image = global::UI.Properties.Resources.LampBrightHei;
                    picLampOpen3.Image = global::UI.Properties.Resources.LampBrightHei;

                    picLampClose0.Image = global::UI.Properties.Resources.LampDestroyHei;
                    picLampClose1.Image = global::UI.Properties.Resources.LampDestroyHei;
                    picLampClose2.Image = global::UI.Properties.Resources.LampDestroyHei;
                    picLampClose3.Image = global::UI.Properties.Resources.LampDestroyHei;
                    break;
                // Leaves everything the designer set, including colours and button images.
                default:
                    break;
            }
            // Must follow the switch so the skin's base image is used; the same Bitmap instance is
            // shared by all ten boxes.
            PicDeputyCamera_0.Image = GetBaseImage;
            PicDeputyCamera_1.Image = GetBaseImage;
            PicDeputyCamera_2.Image = GetBaseImage;
            PicDeputyCamera_3.Image = GetBaseImage;

            PicNetWorkVideo_0.Image = GetBaseImage;
            PicNetWorkVideo_1.Image = GetBaseImage;
            PicNetWorkVideo_2.Image = GetBaseImage;
            PicNetWorkVideo_3.Image = GetBaseImage;

            PicAssistedCapture_0.Image = GetBaseImage;
            PicAssistedCapture_1.Image = GetBaseImage;

            // The message panel gets a fixed size and place and starts hidden, whatever the
            // designer set.
            pnlMessage.Size = new Size(454, 212);
            pnlMessage.Location = new Point(843, 98);
            pnlMessage.Visible = false;
        }

        //重新登陆关闭按钮经过效果
        private void PicReLoginClose_p_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover image is the same resource for every skin.
            this.PicReLoginClose_p.Image = global::UI.Properties.Resources.move1;
        }
        //重新登陆关闭按钮离开效果
        private void PicReLoginClose_p_MouseLeave(object sender, EventArgs e)
        {
            // Skin 0 reads the file from disk again on every leave, unlike the cached hover
            // images. Skin 2 uses its black resource, and skin 1 or any other value gets the deep
            // blue one, with no check for skin files.
            if (PubVal.iSkin == 0)
            {
                if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\SmallClose_up.jpg"))
                {
                    this.PicReLoginClose_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\SmallClose_up.jpg");
                }
                else
                {
                    this.PicReLoginClose_p.Image = global::UI.Properties.Resources.up;
                }
            }
            else if (PubVal.iSkin == 2)
            {
                this.PicReLoginClose_p.Image = global::UI.Properties.Resources.换班对话框_03_03black;
            }
            else
            {
                this.PicReLoginClose_p.Image = global::UI.Properties.Resources.换班对话框_03_03DeepBlue;
            }
        }

        //缩小按钮点击事件
        private void PicSmall_MouseClick(object sender, MouseEventArgs e)
        {
            // Minimises on a single click of any mouse button, since MouseClick fires for each of
            // them.
            WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        //缩小按钮MouseLeave事件
        private void PicSmall_MouseLeave(object sender, EventArgs e)
        {
            // Restores the idle image per skin; only skin 0 looks for a file, and it re-reads that
            // file on each leave.
            if (PubVal.iSkin == 0)
            {
                if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\Minimize_up.jpg"))
                {
                    this.picSmall.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\Minimize_up.jpg");
                }
                else
                {
                    this.picSmall.Image = global::UI.Properties.Resources.Smallup1;
                }
            }
            else if (PubVal.iSkin == 2)
            {
                this.picSmall.Image = global::UI.Properties.Resources.Small黑up;
            }
            else
            {
                this.picSmall.Image = global::UI.Properties.Resources.Small深蓝up;
            }
        }

        //缩小按钮MouseOver事件
        private void PicSmall_MouseMove(object sender, MouseEventArgs e)
        {
            if (PubVal.iSkin == 0)
            {
                // Once the cache is set, the null test short-circuits the File.Exists call.
                // Example: on the first hover with the file present, it is loaded and cached, and
                // later hovers never touch the disk. If the file is absent, every hover checks the
                // disk again and uses the resource.
                if (imgSmallMove != null || System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\Minimize_move.jpg"))
                {
                    if (imgSmallMove == null)
                    {
                        imgSmallMove = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\Minimize_move.jpg");
                    }
                    this.picSmall.Image = imgSmallMove;
                }
                else
                {
                    this.picSmall.Image = global::UI.Properties.Resources.Smalldown1;
                }
            }
            else if (PubVal.iSkin == 2)
            {
                this.picSmall.Image = global::UI.Properties.Resources.Small黑down;
            }
            else
            {
                this.picSmall.Image = global::UI.Properties.Resources.Small深蓝down;
            }
        }

        //换班按钮MouseLeave事件
        private void PicShiftRegistration_p_MouseLeave(object sender, EventArgs e)
        {
            // Same per-skin restore as the other buttons; skin 0 falls back to the 换班down resource
            // when its file is missing.
            if (PubVal.iSkin == 0)
            {
                if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\ReLogin_up.jpg"))
                {
                    this.PicShiftRegistration_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\ReLogin_up.jpg");
                }
                else
                {
                    this.PicShiftRegistration_p.Image = global::UI.Properties.Resources.换班down;
                }
            }
            else if (PubVal.iSkin == 2)
            {
                this.PicShiftRegistration_p.Image = global::UI.Properties.Resources.换班upBlack;
            }
            else
            {
                this.PicShiftRegistration_p.Image = global::UI.Properties.Resources.换班upDeepBlue;
            }
        }
        //换班按钮MouseOver事件
        private void PicShiftRegistration_p_MouseMove(object sender, MouseEventArgs e)
        {
            if (PubVal.iSkin == 0)
            {
                // Same caching as the minimise button, using imgShiftMove and the ReLogin_move
                // file.
                if (imgShiftMove != null || System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\ReLogin_move.jpg"))
                {
                    if (imgShiftMove == null)
                    {
                        imgShiftMove = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\ReLogin_move.jpg");
                    }
                    this.PicShiftRegistration_p.Image = imgShiftMove;
                }
                else
                {
                    this.PicShiftRegistration_p.Image = global::UI.Properties.Resources.换班move;
                }
            }
            else if (PubVal.iSkin == 2)
            {
                this.PicShiftRegistration_p.Image = global::UI.Properties.Resources.换班moveBlack;
            }
            else
            {
                this.PicShiftRegistration_p.Image = global::UI.Properties.Resources.换班moveDeepBlue;
            }
        }

        //退出按钮MouseLeave事件
        private void PicClose_p_MouseLeave(object sender, EventArgs e)
        {
            // Skin 0 re-reads Close_up.jpg on every leave; without that file it shows 关闭down1.
            if (PubVal.iSkin == 0)
            {
                if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\Close_up.jpg"))
                {
                    PicClose_p.Image = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\Close_up.jpg");
                }
                else
                {
                    PicClose_p.Image = global::UI.Properties.Resources.关闭down1;
                }
            }
            else if (PubVal.iSkin == 2)
            {
                PicClose_p.Image = global::UI.Properties.Resources.关闭upBlack;
            }
            else
            {
                PicClose_p.Image = global::UI.Properties.Resources.关闭upDeepBlue;
            }
        }
        //退出按钮MouseOver事件
        void PicClose_p_MouseMove(object sender, EventArgs e)
        {
            if (PubVal.iSkin == 0)
            {
                // Same caching as the other hover handlers, using imgCloseMove and the Close_move
                // file.
                if (imgCloseMove != null || System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\Close_move.jpg"))
                {
                    if (imgCloseMove == null)
                    {
                        imgCloseMove = System.Drawing.Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\Close_move.jpg");
                    }
                    PicClose_p.Image = imgCloseMove;
                }
                else
                {
                    PicClose_p.Image = global::UI.Properties.Resources.关闭move1;
                }
            }
            else if (PubVal.iSkin == 2)
            {
                PicClose_p.Image = global::UI.Properties.Resources.关闭moveBlack;
            }
            else
            {
                PicClose_p.Image = global::UI.Properties.Resources.关闭moveDeepBlue;
            }
        }

        //副相机鼠标滑过方法
        private void PicTransformSizeVideo_MouseMove(object sender, EventArgs e)
        {
            // Does nothing while a box is maximised, so passing over it cannot move the full-size
            // view.
            if (!GetIsDeputyCameraMax)
            {
                PictureBox p = sender as PictureBox;
                int iTag;
                // The Tag picks one of four screen quadrants. A non-numeric Tag skips both the
                // move and the resize.
                if (int.TryParse(p.Tag.ToString(), out iTag))
                {
                    switch (iTag)
                    {
                        case 0:
                            // Columns start at x 10 and 427 and rows at y 104 and 493, so 0 and 1
                            // form the top row and 2 and 3 the bottom.
                            p.Location = new Point(10, 104);
                            break;
                        case 1:
                            p.Location = new Point(427, 104);
                            break;
                        case 2:
                            p.Location = new Point(10, 493);
                            break;
                        case 3:
                            p.Location = new Point(427, 493);
                            break;
                    }

                    // 408×306 is the size that double-click treats as not maximised (width at most
                    // 408) and restores to. BringToFront keeps the enlarged box above the main
                    // video it covers.
                    p.Size = new Size(408, 306);
                    p.BringToFront();
                }
            }
        }
        //副相机鼠标离开方法
        private void PicTransformSizeVideo_MouseLeave(object sender, EventArgs e)
        {
            // Skipped while a box is maximised, so leaving the full-size view does not shrink it.
            if (!GetIsDeputyCameraMax)
            {
                PictureBox p = sender as PictureBox;
                // The box is hidden while it is resized and moved and shown again at the end, even
                // when the Tag is not numeric.
                p.Visible = false;

                int iTag;
                if (int.TryParse(p.Tag.ToString(), out iTag))
                {
                    // Each thumbnail sits one pixel inside the bottom-right corner of its enlarged
                    // area. Example for Tag 0: 10 + 408 = 418 and 336 + 81 = 417; 104 + 306 = 410
                    // and 348 + 61 = 409. Tag 3 works the same way: 427 + 408 = 835 against 834,
                    // and 493 + 306 = 799 against 798.
                    p.Size = new Size(81, 61);

                    switch (iTag)
                    {
                        case 0:
                            p.Location = new Point(336, 348);
                            break;
                        case 1:
                            p.Location = new Point(753, 348);
                            break;
                        case 2:
                            p.Location = new Point(336, 737);
                            break;
                        case 3:
                            p.Location = new Point(753, 737);
                            break;
                    }
                }

                p.Visible = true;
            }
        }

        //副相机双击方法
        private void PicTransformSizeVideo_DoubleClick(object sender, EventArgs e)
        {
            // Toggles on width alone: 81 and 408 both count as normal and 1442 as maximised.
            // Example: a hovered box at (427,104) goes to 1442×902 at (0,0), its point is saved,
            // and the flag is set. The next double-click returns it to 408×306 at (427,104) and
            // clears the flag, so the following leave shrinks it again.
            PictureBox p = sender as PictureBox;
            p.Visible = false;
            if (p.Width <= 408)
            {
                p.Width = 1442;
                p.Height = 902;
                GetIsDeputyCameraMax = true;
                p.BringToFront();
                // GetOldVideoPointByLocation holds one point only, so it must be saved before the
                // location changes to (0,0) below.
                GetOldVideoPointByLocation = p.Location;
                p.Location = new Point(0, 0);
            }
            else
            {
                p.Width = 408;
                p.Height = 306;
                GetIsDeputyCameraMax = false;
                p.Location = GetOldVideoPointByLocation;

                // Only main video boxes are sent behind other controls on restore. Deputy and
                // assisted boxes stay in front where hover or maximise put them.
                if (p.Name.Contains("PicNetWorkVideo"))
                {
                    p.SendToBack();
                }
            }
            p.Visible = true;
        }

        //留言面板标准化
        void grpTalkNO1_VisibleChanged(object sender, EventArgs e)
        {
            // Only reacts when the group becomes visible; hiding it leaves size and place
            // unchanged. When shown, it covers TabControlStatusInformation_p at a fixed 449×329.
            GroupBox gbx = sender as GroupBox;
            if (gbx != null)
            {
                if (gbx.Visible)
                {
                    grpTalkNO1.Location = TabControlStatusInformation_p.Location;
                    grpTalkNO1.Size = new Size(449, 329);
                    grpTalkNO1.BringToFront();
                }
            }
        }

        /// <summary>
        /// When shown, the group is placed over gRemainingParkingSpace, and the text box is filled
        /// from Model.PubVal.iZBParkingSpace through Convert.ToInt32, which would round a
        /// fractional value to the nearest whole number, ties to even.
        /// </summary>
        void grpZBCarPlaceNum_VisibleChanged(object sender, EventArgs e)
        {
            GroupBox gbx = sender as GroupBox;
            if (gbx != null)
            {
                if (gbx.Visible)
                {
                    grpZBCarPlaceNum.Location = gRemainingParkingSpace.Location;
                    txtZengBuCarPalceNum.Text = Convert.ToInt32(Model.PubVal.iZBParkingSpace).ToString();
                    grpZBCarPlaceNum.BringToFront();
                }
            }
        }

        /// <summary>
        /// Unlike the other VisibleChanged handlers, this one also acts on hiding. When shown, the
        /// remaining-space group and its label copy the reservation group's size and the
        /// reservation label's font and position. When hidden, they return to fixed values:
        /// 188×100, 36 point bold 宋体, at (33,24).
        /// </summary>
        void grpReservationCar_VisibleChanged(object sender, EventArgs e)
        {
            GroupBox gbx = sender as GroupBox;
            if (gbx != null && gbx.Visible == true)
            {
                gRemainingParkingSpace.Size = grpReservationCar.Size;
                lblRemainCar.Font = lblReservationCar.Font;
                lblRemainCar.Location = new Point(lblReservationCar.Location.X, lblReservationCar.Location.Y);
            }
            else
            {
                gRemainingParkingSpace.Size = new Size(188, 100);
                // A new Font object is created each time the group is hidden; the font it replaces
                // is not disposed here.
                lblRemainCar.Font = new Font("宋体", 36, FontStyle.Bold);
                lblRemainCar.Location = new Point(33, 24);
            }
        }

        //留言面板标准化
        void pnlTalkNO2_VisibleChanged(object sender, EventArgs e)
        {
            // Same as grpTalkNO1 but for a Panel: when shown, it is placed over
            // TabControlStatusInformation_p at 449×329 and brought to the front. A sender that is
            // not a Panel is ignored.
            Panel pnl = sender as Panel;
            if (pnl != null)
            {
                if (pnl.Visible)
                {
                    pnlTalkNO2.Location = TabControlStatusInformation_p.Location;
                    pnlTalkNO2.Size = new Size(449, 329);
                    pnlTalkNO2.BringToFront();
                }
            }
        }
    }
}
