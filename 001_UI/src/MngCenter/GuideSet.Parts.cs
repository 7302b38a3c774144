using System;
using System.Data;
using System.Windows.Forms;

namespace UI.MngCenter
{
    /// <summary>设置向导：通道表和视频页的数据绑定。</summary>
    public partial class GuideSet
    {
        /// <summary>本机通道（GetChannelSet）显示在通道表中。</summary>
        private void FillChannelGrid()
        {
            dgvChannel.DataSource = dsChannel.Tables.Count > 0 ? dsChannel.Tables[0] : null;
        }

        /// <summary>通道表的下拉选择：出入口、协议。</summary>
        private void GetDgvBin()
        {
            if (tblInOut.Columns.Count == 0)
            {
                tblInOut.Columns.Add("Keys"); tblInOut.Columns.Add("Value");
                tblInOut.Rows.Add("0", "入口"); tblInOut.Rows.Add("1", "出口");
            }
            comboBox1.DataSource = tblXieYi;
            comboBox1.DisplayMember = "Value";
            comboBox1.ValueMember = "Keys";
        }

        /// <summary>收费标准的当前设置（免费分钟、最高收费）。</summary>
        private void GetData()
        {
            DataTable dt = Cbll.GetSFStant();
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("FreeMinute"))
            {
                txtFreeMin.Text = Convert.ToString(dt.Rows[0]["FreeMinute"]);
                txtMaxMoney.Text = Convert.ToString(dt.Rows[0]["TopSF"]);
            }
        }

        /// <summary>视频页：可选的相机类型。</summary>
        private void BinVideoData()
        {
            if (tblVideoType.Columns.Count == 0) tblVideoType.Columns.Add("VideoType");
            cmbVideo.DataSource = tblVideoType;
            cmbVideo.DisplayMember = cmbVideo.ValueMember = "VideoType";
        }

        /// <summary>金额拆成高、低字节：[2] 为原值，[0] 高字节，[1] 低字节。</summary>
        private static long[] ToHiLow(long[] v)
        {
            v[0] = (v[2] >> 8) & 0xFF;
            v[1] = v[2] & 0xFF;
            return v;
        }
    }
}

namespace UI
{
    /// <summary>控制器的脱机设置命令（读设置、写设置、脱机 IP）。</summary>
    internal static class SedBllGuide
    {
        public static string LoadOffLineSet(this SYBEVAN.SedBll sb, byte id, int xieYi, string ip) => sb.LoadReadByteNoX2010znykt_(id, 0x41, "", xieYi);
        public static string LoadDinnerPriceSet(this SYBEVAN.SedBll sb, byte id, string set, int xieYi, string ip) => sb.LoadReadByteNoX2010znykt_(id, 0x42, set, xieYi);
        /// <summary>脱机 IP：set 为命令、槽号、IP 与填充（十六进制），按写命令发送："0" 成功，"2" 控制机不应答。</summary>
        public static string SetOffLineIP(this SYBEVAN.SedBll sb, int id, string set, int xieYi) => sb.LoadLsNoX2010znykt((byte)id, Convert.ToByte(set.Substring(0, 2), 16), Convert.ToByte(set.Substring(2, 2), 16), set.Substring(4), xieYi);
    }
}
