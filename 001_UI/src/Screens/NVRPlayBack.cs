using System;
using System.Windows.Forms;
using BLL;

namespace UI
{
    /// <summary>
    /// NVR回放：选视频设备与时间段，生成该设备的录像回放地址（RTSP）并交给系统的播放程序。
    /// </summary>
    public class NVRPlayBack : ScreenForm
    {
        public readonly DateTimePicker dtStart, dtEnd;
        public readonly TextBox txtUrl;

        public NVRPlayBack() : base("NVR回放")
        {
            dtStart = Date("从", DateTime.Now.AddHours(-1));
            dtEnd = Date("到", DateTime.Now);
            Btn("回放", Play);
            Btn("退出", Close);
            Br();
            txtUrl = Txt("回放地址", "", 520);
            txtUrl.ReadOnly = true;
            Reload = () => Bind(new ParkingSetBLL().SelectVideoAllIP());
        }

        public string Url()
        {
            var r = MustRow();
            // An empty port falls back to 554, the RTSP default.
            string port = r["VideoPort"].ToString() == "" ? "554" : r["VideoPort"].ToString();
            // The user and password are escaped, so ':' or '@' in them cannot break the address.
            // The times are sent in UTC: 08:00 local at UTC+8 becomes T000000Z.
            return "rtsp://" + Uri.EscapeDataString(r["VideoUserName"].ToString()) + ":" + Uri.EscapeDataString(r["VideoPassWord"].ToString()) + "@" + r["VideoIP"] + ":" + port
                + "/Streaming/tracks/101?starttime=" + dtStart.Value.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'") + "&endtime=" + dtEnd.Value.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'");
        }

        public void Play()
        {
            // An empty or reversed range is refused before any address is built.
            if (dtEnd.Value <= dtStart.Value) { Tip("结束时间须晚于开始时间！"); return; }
            txtUrl.Text = Url();
            // Opens the address with whatever program the system has for rtsp. A failure only
            // shows a tip.
            try { System.Diagnostics.Process.Start(txtUrl.Text); }
            catch (Exception ex) { Tip("没有可播放该地址的程序：" + ex.Message); }
        }
    }
}
