using System.Drawing;
using System.Windows.Forms;
using MaterialSkin.Controls;

namespace UI.Parking.OnlineMonitoring
{
    /// <summary>
    /// 在线监控的布局窗体：各布局（标准、T16D、Min）把自己的视频、车牌、开闸、交班等控件交给监控窗口使用。
    /// </summary>
    public class IViewControls : Form
    {
        /// <summary>
        /// Only a subclass can set this. It holds the enum's zero value until a layout assigns it.
        /// </summary>
        public LayoutType GetLayoutType { get; protected set; }
        /// <summary>
        /// The base returns null here and every control property starts null, so callers must check
        /// for null when a layout does not override a member.
        /// </summary>
        public virtual Bitmap BasePictrue => null;
        public virtual PictureBox PicNetWorkVideo0 { get; set; }
        public virtual PictureBox PicNetWorkVideo1 { get; set; }
        public virtual PictureBox PicNetWorkVideo2 { get; set; }
        public virtual PictureBox PicNetWorkVideo3 { get; set; }
        public virtual PictureBox PicLicensePlate0 { get; set; }
        public virtual PictureBox PicLicensePlate1 { get; set; }
        public virtual PictureBox PicLicensePlate2 { get; set; }
        public virtual PictureBox PicLicensePlate3 { get; set; }
        public virtual PictureBox PicDeputyCamera0 { get; set; }
        public virtual PictureBox PicDeputyCamera1 { get; set; }
        public virtual PictureBox PicDeputyCamera2 { get; set; }
        public virtual PictureBox PicDeputyCamera3 { get; set; }
        /// <summary>
        /// Assisted capture has only suffixes 0 and 1, unlike the 0-3 sets of video, plate, deputy
        /// camera and open-gate controls.
        /// </summary>
        public virtual PictureBox PicAssistedCapture0 { get; set; }
        public virtual PictureBox PicAssistedCapture1 { get; set; }
        public virtual PictureBox PicShiftRegistration { get; set; }
        public virtual PictureBox PicClose { get; set; }
        public virtual PictureBox PicReLoginClose { get; set; }
        public virtual Panel PnlReLogin { get; set; }
        public virtual ComboBox ComboReLoginUserName { get; set; }
        public virtual TextBox TextReLoginPassWord { get; set; }
        public virtual Label LblUserNum { get; set; }
        public virtual ButtonEx BtnOkReLogin { get; set; }
        public virtual ButtonEx BtnCancelReLogin { get; set; }
        public virtual ButtonEx BtnPrintReLoginReport { get; set; }
        public virtual ButtonEx BtnOpenGate0 { get; set; }
        public virtual ButtonEx BtnOpenGate1 { get; set; }
        public virtual ButtonEx BtnOpenGate2 { get; set; }
        public virtual ButtonEx BtnOpenGate3 { get; set; }
    }
}
