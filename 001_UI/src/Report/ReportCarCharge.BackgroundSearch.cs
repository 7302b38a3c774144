/*
 * Runs the car charge report's query on backgroundWorker1 and handles the form's picture and grid
 * events. DoWork calls RunDataSearch through a delegate and polls for cancellation while it runs;
 * RunDataSearch stores its result in ReportDs; RunWorkerCompleted then binds the first table to
 * dgvCar, fills chart1 with one total per car class and sets bSearch. The flag bSearch gates
 * dgvCar_SelectionChanged and tabControl1_Selecting, so row pictures and tab changes react only
 * after a search has finished. The picture fields strInPic and strOutPic are filled from the
 * selected row, and each picture box's double-click handler reloads them after toggling between a
 * thumbnail and an enlarged layout.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AppLibrary;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using UI.CR;
using System.Drawing.Printing;
using GetCCBPOS;
using UI.Language;

using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Threading;

namespace UI.Report
{
    public partial class ReportCarCharge : FormBase
    {
        /// <summary>
        /// Sends playback control code 7 to the session held in hPlayback1; the return value is
        /// checked, but both outcomes simply end the handler.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            IntPtr lpOutBuffer;
            // A new IntPtr is IntPtr.Zero, and that one zero pointer is passed as the in buffer,
            // out buffer and out length pointer, with an input length of 0.
            lpOutBuffer = new IntPtr();
            if (CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback1, 7, lpOutBuffer, 0, lpOutBuffer, lpOutBuffer) == false)
            {
                return;
            }
        }

        /// <summary>
        /// Toggles pictureBox1 between a 333x262 thumbnail at (3,23) and a 1088x661 view at (0,0),
        /// then reloads strInPic so the image fits the new size. The box counts as a thumbnail only
        /// when its width is exactly 333; any other width is treated as enlarged and shrinks it
        /// back.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            if (pictureBox1.Width == 333)
            {
                // The size is set before the image is reloaded so the fallback bitmap below is
                // built at the new dimensions; for example, enlarging gives new Bitmap(Car2, 1088,
                // 661).
                pictureBox1.Size = new System.Drawing.Size(1088, 661);
                // BringToFront keeps the enlarged box above the grid and the other picture boxes
                // it now covers.
                pictureBox1.BringToFront();

                System.Drawing.Point p = new System.Drawing.Point();
                p.X = 0;
                p.Y = 0;
                pictureBox1.Location = p;

                //显示入场图像
                if (strInPic != "")
                {
                    if (File.Exists(strInPic))
                    {
                        System.Drawing.Bitmap bit = CR.CR.FileToBitmap(strInPic);
                        // A null bitmap puts the Car2 resource in at its own size, while a missing
                        // file (else branch) puts in a copy scaled to the box.
                        if (bit != null)
                        {
                            pictureBox1.Image = bit;
                        }
                        else
                        {
                            pictureBox1.Image = global::UI.Properties.Resources.Car2;
                        }
                    }
                    else
                    {
                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox1.Width, pictureBox1.Height);
                        pictureBox1.Image = img;
                    }
                }
            }
            else
            {
                // Returning to the thumbnail restores the layout values that the Width == 333 test
                // relies on on the next double-click.
                pictureBox1.Width = 333;
                pictureBox1.Height = 262;

                System.Drawing.Point p = new System.Drawing.Point();
                p.X = 3;
                p.Y = 23;
                pictureBox1.Location = p;

                //显示入场图像
                if (strInPic != "")
                {
                    if (File.Exists(strInPic))
                    {
                        System.Drawing.Bitmap bit = CR.CR.FileToBitmap(strInPic);
                        if (bit != null)
                        {
                            pictureBox1.Image = bit;
                        }
                        else
                        {
                            pictureBox1.Image = global::UI.Properties.Resources.Car2;
                        }
                    }
                    else
                    {
                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox1.Width, pictureBox1.Height);
                        pictureBox1.Image = img;
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle as pictureBox1, but for strOutPic, with the thumbnail placed at (751,23);
        /// the check on width 333 decides the direction in the same way.
        /// </summary>
        private void pictureBox2_DoubleClick(object sender, EventArgs e)
        {
            if (pictureBox2.Width == 333)
            {
                pictureBox2.Size = new System.Drawing.Size(1088, 661);
                pictureBox2.BringToFront();

                System.Drawing.Point p = new System.Drawing.Point();
                p.X = 0;
                p.Y = 0;
                pictureBox2.Location = p;

                //显示出场图像
                if (strOutPic != "")
                {
                    // A file path that no longer exists shows Car2 scaled to the box's current
                    // size rather than leaving the old picture.
                    if (File.Exists(strOutPic))
                    {
                        System.Drawing.Bitmap bit = CR.CR.FileToBitmap(strOutPic);
                        if (bit != null)
                        {
                            pictureBox2.Image = bit;
                        }
                        else
                        {
                            pictureBox2.Image = global::UI.Properties.Resources.Car2;
                        }
                    }
                    else
                    {
                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox2.Width, pictureBox2.Height);
                        pictureBox2.Image = img;
                    }
                }
            }
            else
            {
                pictureBox2.Width = 333;
                pictureBox2.Height = 262;

                System.Drawing.Point p = new System.Drawing.Point();
                p.X = 751;
                p.Y = 23;
                pictureBox2.Location = p;

                //显示出场图像
                if (strOutPic != "")
                {
                    if (File.Exists(strOutPic))
                    {
                        System.Drawing.Bitmap bit = CR.CR.FileToBitmap(strOutPic);
                        if (bit != null)
                        {
                            pictureBox2.Image = bit;
                        }
                        else
                        {
                            pictureBox2.Image = global::UI.Properties.Resources.Car2;
                        }
                    }
                    else
                    {
                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox2.Width, pictureBox2.Height);
                        pictureBox2.Image = img;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the in, out and ZJPic pictures for the current grid row. The guard on bSearch
        /// keeps this from running before a search has finished; binding dgvCar in
        /// RunWorkerCompleted can raise this event, and it only loads pictures if bSearch is
        /// already true.
        /// </summary>
        private void dgvCar_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (bSearch && dgvCar.Rows.Count > 0 && dgvCar.CurrentRow != null)
                {
                    //入场图像
                    string PicStr = dgvCar.CurrentRow.Cells["InPic"].Value.ToString();
                    // strInPic and strOutPic are kept so the double-click handlers can reload the
                    // same files at a new size.
                    strInPic = PicStr;
                    //出场图像
                    string PicStr2 = dgvCar.CurrentRow.Cells["OutPic"].Value.ToString();
                    strOutPic = PicStr2;
                    //图片1
                    string PicStr3 = dgvCar.CurrentRow.Cells["ZJPic"].Value.ToString();

                    // The in and out times and gate names are copied into form fields. A value
                    // that Convert.ToDateTime cannot parse throws here, after strInPic and
                    // strOutPic are already updated but before any picture changes.
                    dtSartHF = Convert.ToDateTime(dgvCar.CurrentRow.Cells["InTime"].Value.ToString());
                    dtEndHF = Convert.ToDateTime(dgvCar.CurrentRow.Cells["OutTime"].Value.ToString());
                    strGateInName = dgvCar.CurrentRow.Cells["InGateName"].Value.ToString();
                    strGateOutName = dgvCar.CurrentRow.Cells["OutGateName"].Value.ToString();
                    //显示入场图像
                    if (PicStr != "")
                    {
                        if (File.Exists(PicStr))
                        {
                            System.Drawing.Bitmap bit = CR.CR.FileToBitmap(PicStr);
                            if (bit != null)
                            {
                                pictureBox1.Image = bit;
                            }
                            else
                            {
                                pictureBox1.Image = global::UI.Properties.Resources.Car2;
                            }
                        }
                        else
                        {
                            System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox1.Width, pictureBox1.Height);
                            pictureBox1.Image = img;
                        }
                    }
                    else
                    {
                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox1.Width, pictureBox1.Height);
                        pictureBox1.Image = img;
                    }
                    //显示出场图像
                    if (PicStr2 != "")
                    {
                        if (File.Exists(PicStr2))
                        {
                            System.Drawing.Bitmap bit = CR.CR.FileToBitmap(PicStr2);
                            if (bit != null)
                            {
                                pictureBox2.Image = bit;
                            }
                            else
                            {
                                pictureBox2.Image = global::UI.Properties.Resources.Car2;
                            }
                        }
                        else
                        {
                            System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox2.Width, pictureBox2.Height);
                            pictureBox2.Image = img;
                        }
                    }
                    else
                    {
                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox2.Width, pictureBox2.Height);
                        pictureBox2.Image = img;
                    }
                    //显示图片1
                    if (PicStr3 != "")
                    {
                        // pictureBox3 is handled differently: it is shown only when ZJPic names an
                        // existing file and hidden otherwise, instead of falling back to Car2.
                        if (File.Exists(PicStr3))
                        {
                            pictureBox3.Visible = true;
                            System.Drawing.Bitmap bit = CR.CR.FileToBitmap(PicStr3);
                            if (bit != null)
                            {
                                pictureBox3.Image = bit;
                            }
                            else
                            {
                                pictureBox3.Image = global::UI.Properties.Resources.Car2;
                            }
                        }
                        else
                        {
                            pictureBox3.Visible = false;
                        }
                    }
                    else
                    {
                        pictureBox3.Visible = false;
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown with the tag text dgvCar_MouseClick, so search the
                // log for that name when tracing failures from this handler.
                log.Add(this.Text + ":dgvCar_MouseClick", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\ndgvCar_MouseClick", LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Hides listBox1 when it is double-clicked; nothing else about the list changes.
        /// </summary>
        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            listBox1.Visible = false;
        }

        /// <summary>
        /// Toggles pictureBox3 between a 179x172 thumbnail at (345,23) and a 987x688 view at (0,0),
        /// reloading strZJPic. As with the other boxes, only a width of exactly 179 counts as the
        /// thumbnail state.
        /// </summary>
        private void pictureBox3_DoubleClick(object sender, EventArgs e)
        {
            if (pictureBox3.Width == 179)
            {
                pictureBox3.Width = 987;
                pictureBox3.Height = 688;
                pictureBox3.BringToFront();

                System.Drawing.Point p = new System.Drawing.Point();
                p.X = 0;
                p.Y = 0;
                pictureBox3.Location = p;

                //显示图片1
                if (strZJPic != "")
                {
                    if (File.Exists(strZJPic))
                    {
                        System.Drawing.Bitmap bit = CR.CR.FileToBitmap(strZJPic);
                        if (bit != null)
                        {
                            pictureBox3.Image = bit;
                        }
                        else
                        {
                            pictureBox3.Image = global::UI.Properties.Resources.Car2;
                        }
                    }
                    else
                    {
                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox3.Width, pictureBox3.Height);
                        pictureBox3.Image = img;
                    }
                }
            }
            else
            {
                pictureBox3.Width = 179;
                pictureBox3.Height = 172;

                System.Drawing.Point p = new System.Drawing.Point();
                p.X = 345;
                p.Y = 23;
                pictureBox3.Location = p;

                //显示图片1
                if (strZJPic != "")
                {
                    if (File.Exists(strZJPic))
                    {
                        System.Drawing.Bitmap bit = CR.CR.FileToBitmap(strZJPic);
                        if (bit != null)
                        {
                            pictureBox3.Image = bit;
                        }
                        else
                        {
                            pictureBox3.Image = global::UI.Properties.Resources.Car2;
                        }
                    }
                    else
                    {
                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(global::UI.Properties.Resources.Car2, pictureBox3.Width, pictureBox3.Height);
                        pictureBox3.Image = img;
                    }
                }
            }
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which the polling loop in DoWork checks;
        /// closing is not held back until the worker stops.
        /// </summary>
        private void ReportCarCharge_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }
        }

        /// <summary>
        /// Turns the BigSmall cell value into a display label. Only a value equal to the boxed int
        /// 1 gives the first label, so DBNull, other numbers and 1 stored as another numeric type
        /// such as long or byte all show the second label.
        /// </summary>
        private void dgvCar_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvCar.Columns[e.ColumnIndex].Name == "BigSmall")
            {
                // A null value is left as is, so the cell shows nothing instead of a label.
                if (e.Value == null)
                {
                    return;//如果值为空，不处理
                }
                e.Value = e.Value.Equals(1) ? "小车场" : "大车场";
            }
        }

        private void ReportCarCharge_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Each image is detached before its picture box is disposed, and the grid is unbound
            // before dgvCar is disposed; then ReportDs is cleared and disposed, and a collection
            // is forced.
            pictureBox1.Image = null;
            pictureBox1.Dispose();
            pictureBox2.Image = null;
            pictureBox2.Dispose();
            pictureBox3.Image = null;
            pictureBox3.Dispose();
            dgvCar.DataSource = null;
            dgvCar.Dispose();
            ReportDs.Clear();
            ReportDs.Dispose();
            GC.Collect();
        }

        #region Thread

        /// <summary>
        /// Matches RunDataSearch's signature so DoWork can run it with BeginInvoke and poll the
        /// returned IAsyncResult.
        /// </summary>
        public delegate void Delegate_RunDataSearch(string sql, DateTime dt);
        /// <summary>
        /// 数据查询
        /// </summary>
        void RunDataSearch(string sql, DateTime dt)
        {
            // Runs off the UI thread and only assigns ReportDs; RunWorkerCompleted reads ReportDs
            // once the worker has finished.
            ReportDs = bll.GetWhereCarCharge(sql, dt);
        }

        /// <summary>
        /// 显示加载动画
        /// </summary>
        /// <param name="bShow">是否显示</param>
        void ShowLoading(bool bShow)
        {
            if (bShow)
            {
                // The Loading resource is assigned again on each show before the box is made
                // visible.
                picLoading.Image = global::UI.Properties.Resources.Loading;
                picLoading.Visible = true;
            }
            else
            {
                picLoading.Visible = false;
            }
        }
        /// <summary>
        /// 数据查询线程
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                Delegate_RunDataSearch rs = new Delegate_RunDataSearch(RunDataSearch);
                // dtpStart.Text is read through Invoke because DoWork runs on the worker thread;
                // the returned text is trimmed and converted here, so a date that cannot be parsed
                // throws into the catch below before any query starts.
                IAsyncResult result = rs.BeginInvoke(strWhere, Convert.ToDateTime(((string)dtpStart.Invoke(new Func<string>(() => dtpStart.Text))).Trim()), null, null);
                //Busy waiting until database transaction is done or the thread has been canceled
                //在数据库事件完成或线程取消之前检查cancel请求并阻塞线程
                while (result.IsCompleted == false)
                {
                    // On cancellation the method returns without EndInvoke, so RunDataSearch may
                    // still be running and write ReportDs later; e.Cancel makes RunWorkerCompleted
                    // skip the grid and chart.
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // EndInvoke rethrows any exception raised inside RunDataSearch, so query failures
                // reach the catch below.
                rs.EndInvoke(result);
            }
            catch (Exception ex)
            {
                // This catch runs on the worker thread, so it sets Cursor and shows a dialog
                // owned by the form through Invoke on the UI thread; setting e.Cancel makes
                // RunWorkerCompleted return early, so the grid and chart keep their previous data.
                this.Invoke(new Action(() =>
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(this, ex.Message + "\r\nbackgroundWorker1_DoWork", LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                e.Cancel = true;
                // this.Invoke waits for the UI delegate to finish, so this log entry is written
                // only after the user closes the error dialog.
                log.Add(this.Text + ":backgroundWorker1_DoWork", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// 进行度报表UI修改
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }
        /// <summary>
        /// 查询操作线程完成处理
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The return inside try still runs the finally block, so a cancelled run also
                // restores the cursor, hides the loading picture and re-enables btnSearch.
                if (e.Cancelled == true)
                {
                    return;
                }
                if (e.Error != null)
                {
                    this.Cursor = Cursors.Default;
                    log.Add(this.Text + ":backgroundWorker1_RunWorkerCompleted", e.Error.ToString());
                    MessageBox.Show(this, "查询出现错误!", "提示");
                    return;
                }
                // With no tables the grid and chart keep the data from the previous search.
                if (ReportDs.Tables.Count == 0)//如果什么也没返回则退出
                {
                    return;
                }
                // sqlStr records the condition behind the data now shown, while strWhere may
                // change before the next search.
                sqlStr = strWhere;
                DataTable dtTemp = ReportDs.Tables[0];
                // Binding the first table replaces the grid rows.
                dgvCar.DataSource = dtTemp;
                DataRow[] dtRow = GetSumCarInfro(dtTemp);

                //Title
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].IsValueShownAsLabel = true;
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.Clear();
                //A类车统计
                dtRow = dtTemp.Select("CardType='TmpA' or CardType='StrA' or CardType='MtpA'");
                var sumInList = dtRow.Sum(s => s.Field<decimal>("SFJE"));
                // The banknote sum uses only rows with a non-null BanknotePaymentAmount, and the
                // red envelope sum then uses only rows where both amounts are non-null. Example:
                // rows with SFJE 10 and 20, banknote 5 and null, red envelope 2 and 1 give 30 + (5
                // - 2) = 33, shown as 33.0.
                dtRow = dtRow.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                var sumBankNotePay = dtRow.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                var sumRecash = dtRow.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
                // A class with no rows sums to 0 and still adds a 0.0 point, so all eight classes
                // always appear on the X axis in order A to H.
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("A类车", (sumInList + (sumBankNotePay - sumRecash)).ToString("0.0"));
                //B类车统计
                dtRow = dtTemp.Select("CardType='TmpB' or CardType='StrB' or CardType='MtpB'");
                // Classes B to H repeat the class A steps with their own letter suffix, reusing
                // dtRow and the three sums, each of which is assigned again before use.
                sumInList = dtRow.Sum(s => s.Field<decimal>("SFJE"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                sumBankNotePay = dtRow.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                sumRecash = dtRow.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("B类车", (sumInList + (sumBankNotePay - sumRecash)).ToString("0.0"));
                //C类车统计
                dtRow = dtTemp.Select("CardType='TmpC' or CardType='StrC' or CardType='MtpC'");
                sumInList = dtRow.Sum(s => s.Field<decimal>("SFJE"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                sumBankNotePay = dtRow.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                sumRecash = dtRow.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("C类车", (sumInList + (sumBankNotePay - sumRecash)).ToString("0.0"));
                //D类车统计
                dtRow = dtTemp.Select("CardType='TmpD' or CardType='StrD' or CardType='MtpD'");
                sumInList = dtRow.Sum(s => s.Field<decimal>("SFJE"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                sumBankNotePay = dtRow.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                sumRecash = dtRow.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("D类车", (sumInList + (sumBankNotePay - sumRecash)).ToString("0.0"));
                //E类车统计
                dtRow = dtTemp.Select("CardType='TmpE' or CardType='StrE' or CardType='MtpE'");
                sumInList = dtRow.Sum(s => s.Field<decimal>("SFJE"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                sumBankNotePay = dtRow.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                sumRecash = dtRow.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("E类车", (sumInList + (sumBankNotePay - sumRecash)).ToString("0.0"));
                //F类车统计
                dtRow = dtTemp.Select("CardType='TmpF' or CardType='StrF' or CardType='MtpF'");
                sumInList = dtRow.Sum(s => s.Field<decimal>("SFJE"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                sumBankNotePay = dtRow.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                sumRecash = dtRow.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("F类车", (sumInList + (sumBankNotePay - sumRecash)).ToString("0.0"));
                //G类车统计
                dtRow = dtTemp.Select("CardType='TmpG' or CardType='StrG' or CardType='MtpG'");
                sumInList = dtRow.Sum(s => s.Field<decimal>("SFJE"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                sumBankNotePay = dtRow.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                sumRecash = dtRow.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("G类车", (sumInList + (sumBankNotePay - sumRecash)).ToString("0.0"));
                //H类车统计
                dtRow = dtTemp.Select("CardType='TmpH' or CardType='StrH' or CardType='MtpH'");
                sumInList = dtRow.Sum(s => s.Field<decimal>("SFJE"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                sumBankNotePay = dtRow.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
                dtRow = dtRow.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                sumRecash = dtRow.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
                chart1.Series[LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("H类车", (sumInList + (sumBankNotePay - sumRecash)).ToString("0.0"));

                //title
                chart1.ChartAreas[0].AxisX.Title = "车类（临时车,储值车,月临车）";
                // Only the Y axis title is localized; the X axis title and the class labels are
                // fixed strings.
                chart1.ChartAreas[0].AxisY.Title = LanguageXML.GetName("DoorReportSet/str189");

                // bSearch is set before SelectedIndex changes because tabControl1_Selecting
                // cancels any tab change while bSearch is false; in the other order this switch to
                // the second tab would be blocked on the first search.
                bSearch = true;
                this.tabControl1.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                // The cursor reset here is repeated in finally, which runs after the error dialog
                // closes.
                this.Cursor = Cursors.Default;
                log.Add(this.Text + ":backgroundWorker1_RunWorkerCompleted", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(this, ex.Message + "\r\nbackgroundWorker1_RunWorkerCompleted", LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // finally sets bSearch to true on every outcome, including cancel and error, so
                // row selection and tab changes stay enabled after any completed run.
                bSearch = true;
                ShowLoading(false);
                btnSearch.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the user on the current tab until a search has completed once, so the result tab
        /// is not opened while bSearch is false.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (bSearch == false)
            {
                e.Cancel = true;
            }
        }

        #endregion
        
    }
}
