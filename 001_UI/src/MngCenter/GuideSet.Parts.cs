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
            // With no table the grid is unbound instead of throwing.
            dgvChannel.DataSource = dsChannel.Tables.Count > 0 ? dsChannel.Tables[0] : null;
        }

        /// <summary>通道表的下拉选择：出入口、协议；收费页的分昼夜表（行次固定，btnNext_Click 按行读：列 1 白天，列 2 夜间）。</summary>
        private void GetDgvBin()
        {
            // Built only on the first call; later calls reuse the same rows.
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
            // Ten rows, index 0 to 9. The Hours codes 31 to 122 in cmdType_SelectedIndexChanged
            // map onto these rows, so the order must not change.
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
            // The columns are added unconditionally, so this must run once per form; a second call
            // throws DuplicateNameException.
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
                // Ignored while the form is still loading.
                if (!bLoadOK) return;
                DataTable dt = pbll.GetSFStant(CR.CR.GetCardType(cmdType.Text, 0));
                // With no stored standard the page keeps what it showed.
                if (dt.Rows.Count == 0) return;
                // An empty TopSF counts as 0. Two decimals are shown only for iChargeType 3.
                txtMaxMoney.Text = Convert.ToDecimal(dt.Rows[0]["TopSF"].ToString() == "" ? "0" : dt.Rows[0]["TopSF"].ToString()).ToString(Model.PubVal.iChargeType == 3 ? "0.00" : "0");
                txtFreeMin.Text = dt.Rows[0]["FreeMinute"].ToString();
                // All flags are cleared first, so only flags stored as non-zero end up checked.
                ckbDayNight.Checked = ckbTime.Checked = ckbOrder.Checked = chkFreeTimeNoFee.Checked = false;
                foreach (DataRow dw in dt.Rows)
                {
                    int h = Convert.ToInt32(dw["Hours"].ToString());
                    decimal je = Convert.ToDecimal(dw["JE"].ToString());
                    // Convert.ToInt32 rounds half to even: 2.5 gives 2, 3.5 gives 4.
                    string v = Convert.ToInt32(je).ToString();
                    // Picked before the chain below because these codes also land in the day/night
                    // table: 61 is row 3 column 1, 71 row 4, 101 row 7, 121 row 9.
                    ComboBox cmb = h == 61 ? cmbDWMin : h == 71 ? cmbDWMoney : h == 121 ? cmbDWFirst : h == 101 ? cmbMoneyFirst : null;
                    // Example: h = 52 gives row 52 / 10 - 3 = 2, column 2 (night). For iChargeType
                    // 3, rows 5 and 6 are amounts shown with one or two decimals per iXsdNum; the
                    // other rows are whole numbers.
                    if (h == 30) { if (je != 0) chkFreeTimeNoFee.Checked = true; }
                    else if (Model.PubVal.iChargeType == 3) { if (h < 9) dgvBJSF.Rows[h - 1].Cells[1].Value = je.ToString(h != 5 && h != 6 ? "0" : Model.PubVal.iXsdNum == 1 ? "0.0" : "0.00"); }
                    else if (h < 25) dgvStandard.Rows[h - 1].Cells[1].Value = v;
                    else if (h > 30 && h < 123 && (h % 10 == 1 || h % 10 == 2)) dgvDayNight.Rows[h / 10 - 3].Cells[h % 10].Value = v;
                    else if ((h == 40 || h == 70 || h == 60) && je != 0) (h == 40 ? ckbDayNight : h == 70 ? ckbTime : ckbOrder).Checked = true;
                    else if (h == 80) txtAddMoney.Text = v;
                    // The four dropdowns are not filled for iChargeType 3.
                    if (cmb != null && Model.PubVal.iChargeType != 3) cmb.Text = v;
                }
            }
            catch (Exception ex)
            {
                // On error the page may be only partly filled.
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
            // Others are cleared only when checking. Unchecking just re-enables them, since their
            // own handlers run on each change.
            foreach (CheckBox c in modes) if (c != sender && on) c.Checked = false;
            foreach (CheckBox c in modes) if (c != sender) c.Enabled = !on;
            dgvDayNight.Visible = ckbDayNight.Checked;
            gbTime.Visible = ckbTime.Checked;
            // The standard table also shows when no mode is checked.
            dgvStandard.Visible = !ckbDayNight.Checked && !ckbTime.Checked;
            txtAddMoney.Enabled = !ckbDayNight.Checked && !ckbOrder.Checked;
        }

        /// <summary>视频页：可选的相机类型。</summary>
        private void BinVideoData()
        {
            cmbVideo.DataSource = tblVideoType;
            cmbVideo.DisplayMember = cmbVideo.ValueMember = "Value";
        }

        /// <summary>金额拆成低、高字节（同车道控制）：[2] 为原值，[0] 低字节，[1] 其余（如 300 -> 44、1）。</summary>
        private static long[] ToHiLow(long[] v)
        {
            // Integer division truncates, so -300 gives v[0] = -44 and v[1] = -1. The array needs
            // at least 3 elements and is changed in place.
            v[0] = v[2] - (v[2] / 256) * 256;
            v[1] = v[2] / 256;
            return v;
        }

        /// <summary>格的下拉表：视频页的相机类型；通道页的相机（tblVideo）、出入口、机号、开闸方式、大小车场、协议。</summary>
        private DataTable LookupOf(DataGridView dgv, int col)
        {
            string name = dgv.Columns[col].Name;
            // On the video grid only the VideoType column has a list.
            if (dgv == dgvVideo) return name == "VideoType" ? tblVideoType : null;
            return name == "CarChannel" ? tblVideo : name == "InOut" ? tblInOut : name == "CtrlNumber" ? tblCtrlID
                : name == "OpenType" ? tblOpenType : name == "BigSmall" ? tblBigSmall : name == "XieYi" ? tblXieYi : null;
        }

        /// <summary>进入有下拉表的格（用户在表格中时；换页绑定表格时不显示）：下拉框（视频页 cmbVideo，通道页 comboBox1）放到格上，选中格中的值。</summary>
        private void dgv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            ComboBox cmb = dgv == dgvVideo ? cmbVideo : comboBox1;
            // ContainsFocus is false while a page binds its grid, so the dropdown stays hidden
            // then.
            DataTable tbl = dgv.ContainsFocus ? LookupOf(dgv, e.ColumnIndex) : null;
            cmb.Visible = tbl != null;
            if (tbl == null) return;
            // bChangeIng stops cmbLookup_SelectedIndexChanged from writing into the cell while
            // DataSource and SelectedValue are being set.
            bChangeIng = true;
            cmb.DataSource = tbl;
            cmb.DisplayMember = "Value";
            // A table without a Keys column uses Value as both text and value.
            cmb.ValueMember = tbl.Columns.Contains("Keys") ? "Keys" : "Value";
            cmb.Bounds = dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // Convert.ToString turns null and DBNull into "", which selects no item.
            cmb.SelectedValue = Convert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
            bChangeIng = false;
            cmb.Focus();
        }

        /// <summary>显示在格上的下拉框选中的值写入当前格（下拉表重建时不写）。</summary>
        private void cmbLookup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            DataGridView dgv = cmb == cmbVideo ? dgvVideo : dgvChannel;
            if (cmb.Visible && !bChangeIng && cmb.SelectedValue != null && dgv.CurrentCell != null) dgv.CurrentCell.Value = cmb.SelectedValue;
        }

        /// <summary>通道表的代码列显示下拉表中的文字（相机显示 IP）。</summary>
        private void dgvChannel_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataTable tbl = LookupOf(dgvChannel, e.ColumnIndex);
            if (tbl == null || e.Value == null || e.Value is DBNull) return;
            DataRow[] r = tbl.Select("Keys='" + e.Value + "'");
            // With no match the raw code stays displayed.
            if (r.Length > 0) { e.Value = r[0]["Value"]; e.FormattingApplied = true; }
        }

        /// <summary>视频页 添加：新相机行，类型为列表的第一项。</summary>
        private void btnVideoADD_Click(object sender, EventArgs e)
        {
            DataRow dr = dtVideo.NewRow();
            // Requires tblVideoType to have at least one row.
            dr["VideoType"] = tblVideoType.Rows[0]["Value"];
            dtVideo.Rows.Add(dr);
        }

        /// <summary>视频页 删除：选中的相机移出表格，已保存的相机从 MYVideoSet 删除（按 IP，同摄像机添加）。</summary>
        private void btnVideoDelete_Click(object sender, EventArgs e)
        {
            if (dgvVideo.CurrentRow == null) return;
            DataRow dr = ((DataRowView)dgvVideo.CurrentRow.DataBoundItem).Row;
            // An empty ID marks a row not yet saved, so it is only removed from the grid.
            if (dr["ID"].ToString() != "") pbll.DeleteVideo(dr["VideoIP"].ToString());
            dtVideo.Rows.Remove(dr);
        }

        /// <summary>通道页 添加：新车道行，取页面的默认值：入口、下一个机号、读卡或识别开闸、大车场，协议按连接方式（KZJ：0 为 485，1 为 TCP）。</summary>
        private void btnAddChannel_Click(object sender, EventArgs e)
        {
            DataTable dt = dsChannel.Tables[0];
            // Max over the existing rows, so 1, 2, 5 gives 6; gaps are not reused. An empty table
            // gives DBNull, hence 1.
            object max = dt.Compute("max(CtrlNumber)", "");
            DataRow dr = dt.NewRow();
            dr["PCName"] = Model.PubVal.sLocalPC;
            dr["InOut"] = tblInOut.Rows[0]["Keys"];
            dr["CtrlNumber"] = max is DBNull ? 1 : Convert.ToInt32(max) + 1;
            dr["OpenID"] = 0;
            dr["OpenType"] = tblOpenType.Rows[0]["Keys"];
            dr["BigSmall"] = tblBigSmall.Rows[0]["Keys"];
            // Any strKZJ other than "0" gives 1.
            dr["XieYi"] = Model.PubVal.strKZJ == "0" ? 0 : 1;
            dt.Rows.Add(dr);
        }

        /// <summary>通道页 删除：选中的车道移出表格（下一步 SaveChannelSet 按表格替换本机车道）。</summary>
        private void btnDelChannel_Click(object sender, EventArgs e)
        {
            if (dgvChannel.CurrentRow == null) return;
            // Removing the row changes nothing in the database until the next step saves.
            dsChannel.Tables[0].Rows.Remove(((DataRowView)dgvChannel.CurrentRow.DataBoundItem).Row);
        }
    }
}

namespace UI
{
    /// <summary>控制器的脱机设置命令（读设置、写设置、脱机 IP）。</summary>
    internal static class SedBllGuide
    {
        /// <summary>
        /// The read carries no payload; the ip argument is not sent.
        /// </summary>
        public static string LoadOffLineSet(this SYBEVAN.SedBll sb, byte id, int xieYi, string ip) => sb.LoadReadByteNoX2010znykt_(id, 0x41, "", xieYi);
        /// <summary>
        /// set is sent as the payload of the command.
        /// </summary>
        public static string LoadDinnerPriceSet(this SYBEVAN.SedBll sb, byte id, string set, int xieYi, string ip) => sb.LoadReadByteNoX2010znykt_(id, 0x42, set, xieYi);
        /// <summary>脱机 IP：set 为命令、槽号、IP 与填充（十六进制），按写命令发送："0" 成功，"2" 控制机不应答。</summary>
        public static string SetOffLineIP(this SYBEVAN.SedBll sb, int id, string set, int xieYi) => sb.LoadLsNoX2010znykt((byte)id, Convert.ToByte(set.Substring(0, 2), 16), Convert.ToByte(set.Substring(2, 2), 16), set.Substring(4), xieYi);
    }
}
