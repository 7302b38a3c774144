/*
 * Sets up the fee grids and the clock tools of the ParKingControl form. GetData fills the option
 * tables and GetDgvBin builds the ten-row DayLight/DayNight grid. When a value cell of dgvDayNight
 * is entered, the one shared comboBox1 is placed over it, and its handlers write edits back to
 * that cell. btnLoad_Click sends the date and time from dtpDate/dtpTime to every ticked lane in
 * dgvOutName, and btnRead_Click reads each ticked lane's clock into dgvTimeShow. The bChangeIng
 * flag is shared by the cell-enter handler and comboBox1_TextChanged so that setting up the
 * overlay does not overwrite the cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SYBEVAN;
using BLL;
using UI.CR;

namespace UI.Parking
{
    public partial class ParKingControl : FormBase
    {

        /// <summary>
        /// Rebuilds dgvDayNight from scratch as ten rows, with a caption in 说明 and "0" in both the
        /// DayLight and DayNight columns. The row order is a contract: InitComboBoxValues keys on
        /// row index plus column index, and comboBox1_KeyUp range-checks rows 4 to 7, so inserting
        /// or moving a row shifts which option list and bounds each row gets.
        /// </summary>
        private void GetDgvBin()
        {
            // Each call makes a new table, so values already typed into the grid are dropped, not
            // merged.
            DataTable dtstr = new DataTable();
            dtstr.Columns.Add("说明", Type.GetType("System.String"));
            dtstr.Columns.Add("DayLight", Type.GetType("System.String"));
            dtstr.Columns.Add("DayNight", Type.GetType("System.String"));
            dtstr.Rows.Add("开始小时(时)", "0", "0");
            dtstr.Rows.Add("开始分钟(分)", "0", "0");
            dtstr.Rows.Add("计时单位(小时)", "0", "0");
            dtstr.Rows.Add("计时单位(分钟)", "0", "0");
            // When Model.PubVal.iXsd is 1, fees are shown in 角 (tenths of a yuan) and checkBox8 is
            // shown but disabled. Any other value uses 元 and hides checkBox8. In both branches
            // rows 4 to 7 are the four fee rows, so their indexes do not change.
            if (Model.PubVal.iXsd == 1)
            {
                label6.Text = "每计时单位收费额(角)";
                label8.Text = "首计时单位收费额(角)";
                checkBox8.Visible = true;
                checkBox8.Enabled = false;
                dtstr.Rows.Add("每计时单位收费额(角)", "0", "0");
                dtstr.Rows.Add("最高收费额(角)", "0", "0");
                dtstr.Rows.Add("最低收费额(角)", "0", "0");
                dtstr.Rows.Add("首计时单位收费额(角)", "0", "0");
            }
            else
            {
                label6.Text = "每计时单位收费额(元)";
                label8.Text = "首计时单位收费额(元)";
                checkBox8.Visible = false;
                dtstr.Rows.Add("每计时单位收费额", "0", "0");
                dtstr.Rows.Add("最高收费额", "0", "0");
                dtstr.Rows.Add("最低收费额", "0", "0");
                dtstr.Rows.Add("首计时单位收费额", "0", "0");
            }
            // Rows 8 and 9 (first unit, hours and minutes) come after the fee rows in both
            // branches.
            dtstr.Rows.Add("首计时单位(小时)", "0", "0");
            dtstr.Rows.Add("首计时单位(分钟)", "0", "0");
            dgvDayNight.DataSource = dtstr;
        }
        /// <summary>
        /// Fills the option tables that InitComboBoxValues binds to comboBox1, and binds
        /// dgvStandard and dgvBJSF. Each table gets its columns added here, so a second call would
        /// try to add a column named "Text" (and others) again, which DataTable rejects with an
        /// exception. It is meant to run once per form.
        /// </summary>
        private void GetData()
        {
            tblStartHour.Columns.Add("Text");
            // Start hours 0 to 23, one row each.
            for (int i = 0; i < 24; i++)
            {
                tblStartHour.Rows.Add(new string[] { i.ToString() });
            }
            tblStartMin.Columns.Add("Text");
            tblStartMin.Rows.Add(new string[] { "00" });
            tblStartMin.Rows.Add(new string[] { "30" });
            // The night start-minute list adds "59" to the day list's "00" and "30". Row 1 of
            // dgvDayNight uses tblStartMin in the DayLight column and this table in the DayNight
            // column.
            tblStartMinN.Columns.Add("Text");
            tblStartMinN.Rows.Add(new string[] { "00" });
            tblStartMinN.Rows.Add(new string[] { "30" });
            tblStartMinN.Rows.Add(new string[] { "59" });
            tblTimeHour.Columns.Add("Text");
            // Time-unit hours run from 0 to 20. Rows 2 and 8 of dgvDayNight both use this list.
            for (int i = 0; i < 21; i++)
            {
                tblTimeHour.Rows.Add(new string[] { i.ToString() });
            }
            tblTimeMin.Columns.Add("Text");
            tblTimeMin.Rows.Add(new string[] { "00" });
            tblTimeMin.Rows.Add(new string[] { "15" });
            tblTimeMin.Rows.Add(new string[] { "30" });
            // Per-unit fee choices for the day column (row 4, column 1). They go 0 to 15 in steps
            // of 1, then up to 50 in steps of 5. These combos use DropDown style, so other amounts
            // can still be typed.
            tblTimeSFE.Columns.Add("Text");
            tblTimeSFE.Rows.Add(new string[] { "0" });
            tblTimeSFE.Rows.Add(new string[] { "1" });
            tblTimeSFE.Rows.Add(new string[] { "2" });
            tblTimeSFE.Rows.Add(new string[] { "3" });
            tblTimeSFE.Rows.Add(new string[] { "4" });
            tblTimeSFE.Rows.Add(new string[] { "5" });
            tblTimeSFE.Rows.Add(new string[] { "6" });
            tblTimeSFE.Rows.Add(new string[] { "7" });
            tblTimeSFE.Rows.Add(new string[] { "8" });
            tblTimeSFE.Rows.Add(new string[] { "9" });
            tblTimeSFE.Rows.Add(new string[] { "10" });
            tblTimeSFE.Rows.Add(new string[] { "11" });
            tblTimeSFE.Rows.Add(new string[] { "12" });
            tblTimeSFE.Rows.Add(new string[] { "13" });
            tblTimeSFE.Rows.Add(new string[] { "14" });
            tblTimeSFE.Rows.Add(new string[] { "15" });
            tblTimeSFE.Rows.Add(new string[] { "20" });
            tblTimeSFE.Rows.Add(new string[] { "25" });
            tblTimeSFE.Rows.Add(new string[] { "30" });
            tblTimeSFE.Rows.Add(new string[] { "35" });
            tblTimeSFE.Rows.Add(new string[] { "40" });
            tblTimeSFE.Rows.Add(new string[] { "45" });
            tblTimeSFE.Rows.Add(new string[] { "50" });
            // Night per-unit fee choices (row 4, column 2). This list stops at 30, while the day
            // list goes to 50.
            tblTimeSFEN.Columns.Add("Text");
            tblTimeSFEN.Rows.Add(new string[] { "0" });
            tblTimeSFEN.Rows.Add(new string[] { "1" });
            tblTimeSFEN.Rows.Add(new string[] { "2" });
            tblTimeSFEN.Rows.Add(new string[] { "3" });
            tblTimeSFEN.Rows.Add(new string[] { "4" });
            tblTimeSFEN.Rows.Add(new string[] { "5" });
            tblTimeSFEN.Rows.Add(new string[] { "6" });
            tblTimeSFEN.Rows.Add(new string[] { "7" });
            tblTimeSFEN.Rows.Add(new string[] { "8" });
            tblTimeSFEN.Rows.Add(new string[] { "9" });
            tblTimeSFEN.Rows.Add(new string[] { "10" });
            tblTimeSFEN.Rows.Add(new string[] { "11" });
            tblTimeSFEN.Rows.Add(new string[] { "12" });
            tblTimeSFEN.Rows.Add(new string[] { "13" });
            tblTimeSFEN.Rows.Add(new string[] { "14" });
            tblTimeSFEN.Rows.Add(new string[] { "15" });
            tblTimeSFEN.Rows.Add(new string[] { "20" });
            tblTimeSFEN.Rows.Add(new string[] { "25" });
            tblTimeSFEN.Rows.Add(new string[] { "30" });
            // Shared by the maximum, minimum and first-unit fee rows (5, 6 and 7) in both columns.
            // It runs 0 to 15, then 20, 25, 30, then 40 to 100 in steps of 10.
            tblMaxSFE.Columns.Add("Text");
            tblMaxSFE.Rows.Add(new string[] { "0" });
            tblMaxSFE.Rows.Add(new string[] { "1" });
            tblMaxSFE.Rows.Add(new string[] { "2" });
            tblMaxSFE.Rows.Add(new string[] { "3" });
            tblMaxSFE.Rows.Add(new string[] { "4" });
            tblMaxSFE.Rows.Add(new string[] { "5" });
            tblMaxSFE.Rows.Add(new string[] { "6" });
            tblMaxSFE.Rows.Add(new string[] { "7" });
            tblMaxSFE.Rows.Add(new string[] { "8" });
            tblMaxSFE.Rows.Add(new string[] { "9" });
            tblMaxSFE.Rows.Add(new string[] { "10" });
            tblMaxSFE.Rows.Add(new string[] { "11" });
            tblMaxSFE.Rows.Add(new string[] { "12" });
            tblMaxSFE.Rows.Add(new string[] { "13" });
            tblMaxSFE.Rows.Add(new string[] { "14" });
            tblMaxSFE.Rows.Add(new string[] { "15" });
            tblMaxSFE.Rows.Add(new string[] { "20" });
            tblMaxSFE.Rows.Add(new string[] { "25" });
            tblMaxSFE.Rows.Add(new string[] { "30" });
            tblMaxSFE.Rows.Add(new string[] { "40" });
            tblMaxSFE.Rows.Add(new string[] { "50" });
            tblMaxSFE.Rows.Add(new string[] { "60" });
            tblMaxSFE.Rows.Add(new string[] { "70" });
            tblMaxSFE.Rows.Add(new string[] { "80" });
            tblMaxSFE.Rows.Add(new string[] { "90" });
            tblMaxSFE.Rows.Add(new string[] { "100" });
            // First-unit minute choices for row 9. tblSTimeN is filled below but is not one of the
            // tables InitComboBoxValues binds.
            tblSTime.Columns.Add("Text");
            tblSTime.Rows.Add(new string[] { "00" });
            tblSTime.Rows.Add(new string[] { "15" });
            tblSTime.Rows.Add(new string[] { "30" });
            tblSTime.Rows.Add(new string[] { "60" });
            tblSTime.Rows.Add(new string[] { "120" });
            tblSTimeN.Columns.Add("Text");
            tblSTimeN.Rows.Add(new string[] { "00" });
            tblSTimeN.Rows.Add(new string[] { "15" });
            tblSTimeN.Rows.Add(new string[] { "30" });
            tblStandard.Columns.Add("Hours");
            tblStandard.Columns.Add("JE");
            // 24 rows for hours 1 to 24. JE starts equal to the hour, for example hour 5 gets 5.
            for (int i = 1; i < 25; i++)
            {
                tblStandard.Rows.Add(new string[] { i.ToString(), i.ToString() });
            }
            dgvStandard.DataSource = tblStandard;
            // Eight rows for a per-segment setup, with day and night start times, day and night
            // per-unit fees and two unit lengths. Every SF value starts empty.
            tblBJSF.Columns.Add("SD");
            tblBJSF.Columns.Add("SF");
            tblBJSF.Rows.Add(new string[] { "白天开始小时", "" });
            tblBJSF.Rows.Add(new string[] { "白天开始分钟", "" });
            tblBJSF.Rows.Add(new string[] { "晚间开始小时", "" });
            tblBJSF.Rows.Add(new string[] { "晚间开始分钟", "" });
            tblBJSF.Rows.Add(new string[] { "白天每计时单位收费额", "" });
            tblBJSF.Rows.Add(new string[] { "晚间每计时单位收费额", "" });
            tblBJSF.Rows.Add(new string[] { "晚间计时单位（分钟）", "" });
            tblBJSF.Rows.Add(new string[] { "白天计时单位（分钟）", "" });
            dgvBJSF.DataSource = tblBJSF;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // DateTime.Now already has Local kind, so ToLocalTime returns the same value. While
            // timer1 runs, each tick moves dtpTime to the current clock, so btnLoad_Click sends
            // whatever time the picker shows at the moment of the click.
            dtpTime.Value = DateTime.Now.ToLocalTime();
        }

        /// <summary>
        /// Sends one date and time to the handheld unit (if checkBox2 is ticked) and to each ticked
        /// lane, choosing the call by the lane's XieYi value. Any exception, such as a non-numeric
        /// cmbHandJH1 or CtrlNumber or a date/time text that will not parse, goes to the catch,
        /// which logs the message and stack trace and shows an error.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // This first pass only checks that at least one lane's first cell reads "True".
                // With no lane ticked nothing is sent, not even to the handheld unit.
                bool IsSelect = false;

                //判断有没有选择车道
                for (int i = 0; i < dgvOutName.Rows.Count; i++)
                {
                    string str = dgvOutName.Rows[i].Cells[0].EditedFormattedValue.ToString();
                    if (str == "True")
                    {
                        IsSelect = true;
                    }
                }
                if (IsSelect == false)
                {
                    MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // ss keeps the result of the most recent LoadTime call made below, and only that
                // value decides the success or failure message. If no call runs, for example when
                // every ticked lane has a XieYi outside 0 to 3, ss stays "" and the failure
                // message is shown.
                string ss = "";

                //手持机加载时间
                if (checkBox2.Checked == true)
                {
                    // The handheld path uses an empty IP, passes protocol 2 and takes the
                    // controller number from cmbHandJH1.
                    SedBll bll = new SedBll("", 1007, 1005);
                    // The date and time texts are joined and parsed, so a picker format that
                    // Convert.ToDateTime cannot read throws here.
                    DateTime t = Convert.ToDateTime(dtpDate.Text + " " + dtpTime.Text);
                    ss = bll.LoadTime(Convert.ToInt32(cmbHandJH1.Text), t, 2);
                }
                if (dgvOutName.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvOutName.Rows.Count; i++)
                    {
                        // Ticked rows are found by the "Column1" cell's edited value, so a tick
                        // not yet committed still counts.
                        string str = dgvOutName.Rows[i].Cells["Column1"].EditedFormattedValue.ToString();
                        if (str == "True")
                        {
                            int ctrlNumber = Convert.ToInt32(dgvOutName.Rows[i].Cells["CtrlNumber"].Value.ToString());
                            string IP = dgvOutName.Rows[i].Cells["IP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvOutName.Rows[i].Cells["XieYi"].Value.ToString());
                            DateTime t = Convert.ToDateTime(dtpDate.Text + " " + dtpTime.Text);
                            SedBll bll = new SedBll(IP, 1007, 1005);
                            // Values 2 and 3 both call SetUsbType with usbHid before LoadTime.
                            // Value 1 calls LoadTime with no USB setup.
                            if (XieYi == 2)
                            {
                                bll.SetUsbType(ref usbHid, XieYi);
                                ss = bll.LoadTime(ctrlNumber, t, XieYi);

                            }
                            else if (XieYi == 3)
                            {
                                bll.SetUsbType(ref usbHid, XieYi);
                                ss = bll.LoadTime(ctrlNumber, t, XieYi);

                            }
                            else if (XieYi == 1)//视美泰协议
                            {
                                ss = bll.LoadTime(ctrlNumber, t, XieYi);

                            }
                            else if (XieYi == 0)//新知元协议
                            {
                                // This path goes through axznykt_1 and not SedBll. Convert.ToInt16
                                // throws for controller numbers outside the Int16 range, and
                                // AllCommand.strDates turns t into the parameter string passed by
                                // ref.
                                Int16 ctrlNumber16 = Convert.ToInt16(ctrlNumber);
                                string ssparms = AllCommand.strDates(t);
                                ss = axznykt_1.LoadTime2010znykt_(ref ctrlNumber16, ref ssparms);
                                
                            }
                        }
                    }
                }
                // A reply of "0" counts as success. Any other reply is logged and reported as a
                // communication failure.
                if (ss == "0")
                {
                    this.log.Add(this.Text, "成功加载时间" +  DateTime.Now.ToString());
                    MessageBox.Show("时间加载成功", "提示");
                }
                else
                {
                    this.log.Add(this.Text, "加载时间失败！与控制机通讯不通！");
                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (Exception ex)
            {
                this.log.Add(this.Text + ":加载时间", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n加载时间", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reads the clock of the handheld unit (when checkBox2 is ticked) and of each ticked lane,
        /// and shows one row per readable reply in dgvTimeShow with lane, time and weekday columns.
        /// A reply of "2" shows a communication error, and an all-zero reply means the clock was
        /// never set.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            try
            {
                bool IsSelect = false;
                //判断有没有选择车道
                for (int i = 0; i < dgvOutName.Rows.Count; i++)
                {
                    string str = dgvOutName.Rows[i].Cells[0].EditedFormattedValue.ToString();
                    if (str == "True")
                    {
                        IsSelect = true;
                    }
                }
                if (IsSelect == false)
                {
                    MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A new table is built each time, so dgvTimeShow only shows the result of this
                // read.
                DataTable table = new DataTable("cart");
                DataColumn column = new DataColumn("车道", Type.GetType("System.String"));
                DataColumn column2 = new DataColumn("时间", Type.GetType("System.String"));
                 DataColumn column3 = new DataColumn("星期", Type.GetType("System.String"));
                table.Columns.Add(column);
                table.Columns.Add(column2);
                 table.Columns.Add(column3);

                //手持机读取时间
                if (checkBox2.Checked == true)
                {
                    SedBll bll = new SedBll("", 1007, 1005);
                  string s= bll.ReadTime(Convert.ToInt32(cmbHandJH1.Text), 2);
                  // After the "2" warning the code carries on. A one-character reply skips the
                  // row-building step, so no row is added.
                  if (s == "2")
                  {
                      MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                  }
                  // An all-zero handheld reply ends the whole method here, so no lane is read and
                  // dgvTimeShow is left unchanged.
                  if (s == "00000000000000")
                  {
                      MessageBox.Show("时间格式错误！请先加载时间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                      return;
                  }
                  if (s.Length > 1)
                  {
                      // The reply starts with YYMMDD. The time is the six characters just before
                      // the last two, and the last two are the weekday. For example,
                      // "24031514302203" gives date "240315", time "143022" and weekday "03".
                      string strdate = s.Substring(0, 6);
                      string strtime = s.Substring(s.Length - 8, 6);
                      string ss1 = "20";
                      string ss2 = "";
                      for (int n = 0; n < strdate.Length / 2; n++)
                      {
                          ss1 = ss1 + strdate.Substring(n * 2, 2) + "-";
                      }
                      for (int n = 0; n < strtime.Length / 2; n++)
                      {
                          ss2 = ss2 + strtime.Substring(n * 2, 2) + ":";
                      }
                      // Continuing the example: ss1 becomes "2024-03-15-" and ss2 becomes
                      // "14:30:22:". Each loses its trailing separator, giving "2024-03-15
                      // 14:30:22". The year is always given the prefix "20".
                      string a = ss1.Substring(0, ss1.Length - 1) + " " + ss2.Substring(0, ss2.Length - 1);
                      string[] sweeks = new string[] {"星期一",  "星期二",  "星期三", "星期四", "星期五", "星期六", "星期日" };
                      DataRow row = table.NewRow();
                      row["车道"] = "手持机";
                      row["时间"] = a;
                      // Weekday 1 to 7 maps to Monday through Sunday, so "03" gives index 2, which
                      // is 星期三. A value of 0 or above 7 throws IndexOutOfRangeException, which the
                      // outer catch reports, and lanes after it are not read.
                      row["星期"] = sweeks[Convert.ToInt32(s.Substring(s.Length - 2, 2)) - 1];
                      table.Rows.Add(row);
                     
                  }
                }
                if (dgvOutName.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvOutName.Rows.Count; i++)
                    {
                        string str = dgvOutName.Rows[i].Cells["Column1"].EditedFormattedValue.ToString();
                        if (str == "True")
                        {
                            string inOut = dgvOutName.Rows[i].Cells["InOutName"].Value.ToString();
                            int ctrlNumber = Convert.ToInt32(dgvOutName.Rows[i].Cells["CtrlNumber"].Value.ToString());
                            string IP = dgvOutName.Rows[i].Cells["IP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvOutName.Rows[i].Cells["XieYi"].Value.ToString());
                            // t is computed for each lane but is not used by any read call.
                            DateTime t = Convert.ToDateTime(dtpDate.Text + " " + dtpTime.Text);
                            SedBll bll = new SedBll(IP, 1007, 1005);
                            // If XieYi is outside 0 to 3, sec stays "". That skips both warnings
                            // and the Length > 1 check, so the lane adds no row.
                            string sec = "";
                            if (XieYi == 2)
                            {
                                bll.SetUsbType(ref usbHid, XieYi);
                                sec = bll.ReadTime(ctrlNumber, XieYi);

                            }
                            else if (XieYi == 3)
                            {
                                bll.SetUsbType(ref usbHid, XieYi);
                                sec = bll.ReadTime(ctrlNumber, XieYi);

                            }
                            else if (XieYi == 1)//视美泰协议
                            {
                                sec = bll.ReadTime(ctrlNumber, XieYi);

                            }
                            else if (XieYi == 0)//新知元协议
                            {
                                Int16 ctrlNumber16 = Convert.ToInt16(ctrlNumber);
                               
                                sec = axznykt_1.ReadTime2010znykt_(ref ctrlNumber16);

                            }
                            // For lanes, a "2" reply does not return. The all-zero check below is
                            // an if/else, so reading goes on to the next lane.
                            if (sec == "2")
                            {
                                MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                            // Unlike the handheld path, an all-zero lane reply only shows this
                            // message and the loop moves on to the next lane.
                            if (sec == "00000000000000")
                            {
                                MessageBox.Show("请先加载系统时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                
                            }
                            else
                            {
                                // Same layout and slicing as the handheld reply. A reply of 2 to 7
                                // characters makes Substring(0, 6) or Length - 8 go out of range
                                // and throw.
                                if (sec.Length > 1)
                                {
                                    string strdate = sec.Substring(0, 6);
                                    string strtime = sec.Substring(sec.Length - 8, 6);
                                    string ss1 = "20";
                                    string ss2 = "";
                                    for (int n = 0; n < strdate.Length/2; n++)
                                    {
                                        ss1 = ss1 + strdate.Substring(n*2,2) + "-"; 
                                    }
                                    for (int n = 0; n < strtime.Length / 2; n++)
                                    {
                                        ss2 = ss2 + strtime.Substring(n * 2, 2) + ":";
                                    }
                                    string a = ss1.Substring(0, ss1.Length - 1) + " " + ss2.Substring(0, ss2.Length - 1);
                                    string[] sweeks = new string[] { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
                                    DataRow row = table.NewRow();
                                    row["车道"] = inOut;
                                    row["时间"] = a;
                                    row["星期"] = sweeks[Convert.ToInt32(sec.Substring(sec.Length - 2, 2))-1];
                                    table.Rows.Add(row);
                                }
                            }
                        }
                    }
                }
                // Binding happens only after every lane is read, so any exception in the loop
                // leaves the previous table on screen.
                this.dgvTimeShow.DataSource = table;
            }
            catch (Exception ex)
            {
                this.log.Add(this.Text + ":读取时间", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n读取时间", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 进入列表中的单元格是，加载此单元格可以填写的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvExplain_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // bChangeIng stays true while the overlay is rebound and repositioned, so
                // comboBox1_TextChanged does not write the combo's text into the cell while its
                // DataSource and Text change.
                bChangeIng = true;
                int irow = dgvDayNight.CurrentCell.RowIndex;
                int icol = dgvDayNight.CurrentCell.ColumnIndex;
                // Column 0 holds the captions and is not editable through the overlay, so entering
                // it only hides comboBox1.
                if (icol != 0)
                {
                    // The key is the row index followed by the column index. Row 4 in the DayLight
                    // column gives "41", which binds tblTimeSFE. With ten rows and value columns 1
                    // and 2, every key is two characters and unique.
                    this.InitComboBoxValues(irow.ToString() + icol.ToString());//获得列，并初始化
                    Rectangle rec = this.dgvDayNight.GetCellDisplayRectangle(icol, irow, true);
                    // The cell rectangle is relative to the grid, so the grid's Location is added.
                    // This lines up only when comboBox1 and dgvDayNight share the same parent
                    // container.
                    Point oLocation = new Point(rec.Location.X + this.dgvDayNight.Location.X, rec.Location.Y + this.dgvDayNight.Location.Y);
                    this.comboBox1.Location = oLocation;
                    this.comboBox1.Size = rec.Size;
                    this.comboBox1.Width -= 1;
                    // The value is read after rebinding, so the cell still holds its old content,
                    // which is copied into the combo. An empty cell shows "00".
                    string s = dgvDayNight.CurrentCell.EditedFormattedValue.ToString();
                    if (s != "")
                    {
                        comboBox1.Text = s;
                    }
                    else
                    {
                        comboBox1.Text = "00";
                    }
                    this.comboBox1.Visible = true;
                    this.comboBox1.Focus();
                }
                else
                {
                    this.comboBox1.Visible = false;
                }
                bChangeIng = false;
            }
            catch (Exception ex)
            {
                this.log.Add(this.Text + ":dgvExplain_CellEnter", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\ndgvExplain_CellEnter", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }
        /// <summary>
        /// Maps a row-plus-column key from the cell-enter handler to an option table and a
        /// drop-down style. DropDownList (choose from the list only) is used for times and units,
        /// and DropDown (free typing allowed) for the fee rows 4 to 7. A key with no case keeps the
        /// previous binding and style.
        /// </summary>
        private void InitComboBoxValues(string iIndex)
        {
            switch (iIndex)
            {
                // Row 0, start hour, uses the same 0 to 23 list in both columns.
                case "01":
                case "02":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox1.DataSource = this.tblStartHour;
                    break;
                case "11":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox1.DataSource = this.tblStartMin;
                    break;
                case "12":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox1.DataSource = this.tblStartMinN;
                    break;
                case "21":
                case "22":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox1.DataSource = this.tblTimeHour;
                    break;
                case "31":
                case "32":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox1.DataSource = this.tblTimeMin;
                    break;
                // Day and night per-unit fees use different lists: tblTimeSFE goes to 50 and
                // tblTimeSFEN to 30.
                case "41":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDown;
                    comboBox1.DataSource = this.tblTimeSFE;
                    break;
                case "42":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDown;
                    comboBox1.DataSource = this.tblTimeSFEN;
                    break;
                case "51":
                case "52":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDown;
                    comboBox1.DataSource = this.tblMaxSFE;
                    break;
                // Minimum fee (row 6) and first-unit fee (row 7) reuse the maximum-fee list in
                // both columns.
                case "61":
                case "62":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDown;
                    comboBox1.DataSource = this.tblMaxSFE;
                    break;
                case "71":
                case "72":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDown;
                    comboBox1.DataSource = this.tblMaxSFE;
                    break;
                // First-unit hours reuse the 0 to 20 time-unit hours list.
                case "81":
                case "82":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox1.DataSource = this.tblTimeHour;
                    break;
                // Row 9 in both columns binds tblSTime (0, 15, 30, 60, 120).
                case "91":
                case "92":
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox1.DataSource = this.tblSTime;
                    break;
            }
            // Each option table has one "Text" column, used for both display and SelectedValue.
            comboBox1.DisplayMember = "Text";
            comboBox1.ValueMember = "Text";
        }

        /// <summary>
        /// Backspace (char 8) is always let through. Any other key is swallowed once comboBox1.Text
        /// has 6 or more characters. The length tested is comboBox1's, whatever control sent the
        /// event.
        /// </summary>
        private void txtMobilePhone_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                if (comboBox1.Text.Length >= 6) e.Handled = true;
            }
        }

        /// <summary>
        /// Copies typed text straight into the current dgvDayNight cell. The bChangeIng guard keeps
        /// the cell-enter setup from triggering this copy.
        /// </summary>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            if (comboBox1.Visible == true && bChangeIng == false)
            {
                dgvDayNight.CurrentCell.Value = comboBox1.Text.ToString();
            }
        }

        /// <summary>
        /// With no item selected (SelectedIndex below 0) the cell is left as it is. Otherwise the
        /// chosen row's "Text" value is written into the current cell.
        /// </summary>
        private void comboBox1_DropDownClosed(object sender, EventArgs e)
        {
            int icol = dgvDayNight.CurrentCell.ColumnIndex;
            if (comboBox1.SelectedIndex < 0) return;
            dgvDayNight.CurrentCell.Value = comboBox1.SelectedValue.ToString();
        }

        /// <summary>
        /// Caps typed input at 6 characters, with backspace still allowed. Other keys are filtered
        /// by UI.CR.CR.ValidText against digits and ".".
        /// </summary>
        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (comboBox1.Text.Length >= 6 && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else if (!UI.CR.CR.ValidText(e.KeyChar, "0123456789.", false))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only the fee rows are range-checked. Rows 4 and 6 pass the bounds 0 to 255 to
        /// UI.CR.CR.InputCheck, and rows 5 and 7 pass 0 to 65535. Other rows are not checked here.
        /// </summary>
        private void comboBox1_KeyUp(object sender, KeyEventArgs e)
        {
            switch (dgvDayNight.CurrentCell.RowIndex)
            {
                case 4:
                    UI.CR.CR.InputCheck(comboBox1, "0", "255");
                    break;

                case 5:
                    UI.CR.CR.InputCheck(comboBox1, "0", "65535");
                    break;

                case 6:
                    UI.CR.CR.InputCheck(comboBox1, "0", "255");
                    break;
                case 7:
                    UI.CR.CR.InputCheck(comboBox1, "0", "65535");
                    break;
            }
        }

        /// <summary>
        /// Switches the editor between day/night mode and the standard table. Ticking ckbDayNight
        /// shows dgvDayNight and unticks and disables ckbTime and ckbOrder, so only one fee mode is
        /// active.
        /// </summary>
        private void ckbBN_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbDayNight.Checked)
            {
                this.dgvDayNight.Visible = true;
                this.dgvStandard.Visible = false;
                this.gbTime.Visible = false;
                this.ckbTime.Enabled = false;
                this.ckbTime.Checked = false;
                this.ckbOrder.Enabled = false;
                this.ckbOrder.Checked = false;
                this.txtAddMoney.Enabled = false;
                ckbDayNight.Enabled = true;
                chkStrictSegment.Visible = true;
                chkStrictSegment.Enabled = true;
                
            }
            else
            {
                // Leaving day/night mode also hides the overlay combo, so it cannot stay over a
                // hidden grid.
                this.comboBox1.Visible = false;
                this.dgvDayNight.Visible = false;
                this.dgvStandard.Visible = true;
                this.gbTime.Visible = false;
                this.ckbTime.Enabled = true;
                this.ckbTime.Checked = false;
                this.ckbOrder.Enabled = true;
                this.ckbOrder.Checked = false;
                this.txtAddMoney.Enabled = true;
                this.comboBox1.Visible = false;
                chkStrictSegment.Visible = false;
                chkStrictSegment.Enabled = false;
            }
        }

        /// <summary>
        /// Ticking ckbTime shows gbTime, hides both grids and unticks and disables the other two
        /// modes. Unticking it goes back to dgvStandard and enables them again.
        /// </summary>
        private void ckbTime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbTime.Checked)
            {
                this.dgvDayNight.Visible = false;
                this.dgvStandard.Visible = false;
                this.gbTime.Visible = true;
                this.ckbDayNight.Enabled = false;
                this.ckbDayNight.Checked = false;
                this.ckbOrder.Enabled = false;
                this.ckbOrder.Checked = false;
                this.ckbTime.Enabled = true;
            }
            else
            {
                this.dgvDayNight.Visible = false;
                this.dgvStandard.Visible = true;
                this.gbTime.Visible = false;
                this.ckbDayNight.Enabled = true;
                this.ckbDayNight.Checked = false;
                this.ckbOrder.Enabled = true;
                this.ckbOrder.Checked = false;
            }
        }

        /// <summary>
        /// Order mode keeps dgvStandard visible, unticks and disables the other two modes and
        /// disables txtAddMoney. Unticking it enables them again but leaves the visible panels
        /// unchanged.
        /// </summary>
        private void ckbOrder_CheckedChanged(object sender, EventArgs e)
        {
                if (this.ckbOrder.Checked)
                {
                    this.dgvDayNight.Visible = false;
                    this.dgvStandard.Visible = true;
                    this.gbTime.Visible = false;
                    this.ckbDayNight.Enabled = false;
                    this.ckbDayNight.Checked = false;
                    this.ckbTime.Enabled = false;
                    this.ckbTime.Checked = false;
                    this.txtAddMoney.Enabled = false;
                    this.ckbOrder.Enabled = true;
                }
                else
                {
                    this.ckbDayNight.Enabled = true;
                    this.ckbDayNight.Checked = false;
                    this.ckbTime.Enabled = true;
                    this.ckbTime.Checked = false;
                    this.txtAddMoney.Enabled = true;
                } 
        }
    }
}
