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

        /// <summary>通道表的下拉选择：出入口、协议；收费页的分昼夜表（行次固定，btnNext_Click 按行读：列 1 白天，列 2 夜间）。</summary>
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
            DataTable dtstr = new DataTable();
            dtstr.Columns.Add("说明"); dtstr.Columns.Add("DayLight"); dtstr.Columns.Add("DayNight");
            string jiao = Model.PubVal.iXsd == 1 ? "(角)" : "";
            foreach (string s in new[] { "开始小时(时)", "开始分钟(分)", "计时单位(小时)", "计时单位(分钟)", "每计时单位收费额" + jiao, "最高收费额" + jiao, "最低收费额" + jiao, "首计时单位收费额" + jiao, "首计时单位(小时)", "首计时单位(分钟)" })
                dtstr.Rows.Add(s, "0", "0");
            dgvDayNight.DataSource = dtstr;
        }

        /// <summary>收费标准的当前设置（免费分钟、最高收费）；收费页的按小时表（默认 1–24 小时收 1–24）和白夜周期计费表（iChargeType 3 时的 dgvBJSF）。</summary>
        private void GetData()
        {
            DataTable dt = Cbll.GetSFStant();
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("FreeMinute"))
            {
                txtFreeMin.Text = Convert.ToString(dt.Rows[0]["FreeMinute"]);
                txtMaxMoney.Text = Convert.ToString(dt.Rows[0]["TopSF"]);
            }
            tblStandard.Columns.Add("Hours"); tblStandard.Columns.Add("JE");
            for (int i = 1; i < 25; i++) tblStandard.Rows.Add(i.ToString(), i.ToString());
            dgvStandard.DataSource = tblStandard;
            tblBJSF.Columns.Add("SD"); tblBJSF.Columns.Add("SF");
            foreach (string s in new[] { "白天开始小时", "白天开始分钟", "晚间开始小时", "晚间开始分钟", "白天每计时单位收费额", "晚间每计时单位收费额", "晚间计时单位（分钟）", "白天计时单位（分钟）" })
                tblBJSF.Rows.Add(s, "");
            dgvBJSF.DataSource = tblBJSF;
        }

        /// <summary>
        /// 收费页：所选卡类已存的收费标准读回页面（同车道控制的收费页）。Hours 1–24 为按小时表，
        /// 31–122 为分昼夜表（十位减 3 为行，个位为列），61/71/121/101 也是按时收费的四项，
        /// 30 免费时间不收费，40/70/60 分昼夜/按时/按标准，80 追加收费；白夜周期计费（iChargeType 3）1–8 为 dgvBJSF 的行。
        /// </summary>
        private void cmdType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!bLoadOK) return;
                DataTable dt = pbll.GetSFStant(CR.CR.GetCardType(cmdType.Text, 0));
                if (dt.Rows.Count == 0) return;
                txtMaxMoney.Text = Convert.ToDecimal(dt.Rows[0]["TopSF"].ToString() == "" ? "0" : dt.Rows[0]["TopSF"].ToString()).ToString(Model.PubVal.iChargeType == 3 ? "0.00" : "0");
                txtFreeMin.Text = dt.Rows[0]["FreeMinute"].ToString();
                ckbDayNight.Checked = ckbTime.Checked = ckbOrder.Checked = chkFreeTimeNoFee.Checked = false;
                foreach (DataRow dw in dt.Rows)
                {
                    int h = Convert.ToInt32(dw["Hours"].ToString());
                    decimal je = Convert.ToDecimal(dw["JE"].ToString());
                    string v = Convert.ToInt32(je).ToString();
                    ComboBox cmb = h == 61 ? cmbDWMin : h == 71 ? cmbDWMoney : h == 121 ? cmbDWFirst : h == 101 ? cmbMoneyFirst : null;
                    if (h == 30) { if (je != 0) chkFreeTimeNoFee.Checked = true; }
                    else if (Model.PubVal.iChargeType == 3) { if (h < 9) dgvBJSF.Rows[h - 1].Cells[1].Value = je.ToString(h != 5 && h != 6 ? "0" : Model.PubVal.iXsdNum == 1 ? "0.0" : "0.00"); }
                    else if (h < 25) dgvStandard.Rows[h - 1].Cells[1].Value = v;
                    else if (h > 30 && h < 123 && (h % 10 == 1 || h % 10 == 2)) dgvDayNight.Rows[h / 10 - 3].Cells[h % 10].Value = v;
                    else if ((h == 40 || h == 70 || h == 60) && je != 0) (h == 40 ? ckbDayNight : h == 70 ? ckbTime : ckbOrder).Checked = true;
                    else if (h == 80) txtAddMoney.Text = v;
                    if (cmb != null && Model.PubVal.iChargeType != 3) cmb.Text = v;
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":cmdType_SelectedIndexChanged", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\ncmdType_SelectedIndexChanged", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>完成（收费页）、跳过（脱机页）：结束向导。</summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>分昼夜、按时、按标准三种收费方式互斥（同车道控制的收费页）：勾选一种，另两种取消并不可选，页面显示它的表。</summary>
        private void ckbMode_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox[] modes = { ckbDayNight, ckbTime, ckbOrder };
            bool on = ((CheckBox)sender).Checked;
            foreach (CheckBox c in modes) if (c != sender && on) c.Checked = false;
            foreach (CheckBox c in modes) if (c != sender) c.Enabled = !on;
            dgvDayNight.Visible = ckbDayNight.Checked;
            gbTime.Visible = ckbTime.Checked;
            dgvStandard.Visible = !ckbDayNight.Checked && !ckbTime.Checked;
            txtAddMoney.Enabled = !ckbDayNight.Checked && !ckbOrder.Checked;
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
