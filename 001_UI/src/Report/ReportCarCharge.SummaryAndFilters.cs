/*
 * Builds the pay-type summary for a vehicle charge report, drives the detail panel for the charge
 * record the user clicks, and toggles the search filter inputs. GetSumCarInfro runs a series of
 * DataTable.Select filters over the charge records to count vehicles by card type and total
 * amounts per payment channel, then binds label/value pairs to dgvPayTypeSum. dgvCar_MouseClick
 * copies the current row's picture paths, times and gate names into form fields. It fills listBox1
 * with Mtp-related history fetched through bll and loads the three picture boxes, falling back to
 * Resources.Car2. The checkbox handlers keep each filter input enabled only while its checkbox is
 * ticked.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Model;
using UI.CR;
using UI.Language;
using UI.Properties;

namespace UI.Report
{
    public partial class ReportCarCharge : FormBase
    {
        /// <summary>
        /// Computes every summary figure from dtData and binds it to dgvPayTypeSum as a side
        /// effect. The returned array is not a summary: it holds whatever rows the last Select in
        /// the method matched.
        /// </summary>
        private DataRow[] GetSumCarInfro(DataTable dtData)
        {
            var drs = dtData.Select();
            // Every row must hold a non-null SFJE and YSJE, because Field<decimal> throws on
            // DBNull. That is why the two optional cash columns below are filtered with IS NOT
            // NULL before they are summed.
            decimal sfje = drs.Sum(s => s.Field<decimal>("SFJE"));
            decimal ysje = drs.Sum(s => s.Field<decimal>("YSJE"));
            drs = dtData.Select("BanknotePaymentAmount IS NOT NULL");
            var cashSum = drs.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));
            drs = dtData.Select("RedEnvelopeChangeAmount IS NOT NULL");
            var redSum = drs.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));
            // The total charged is adjusted by self-service cash paid minus change returned. For
            // example, SFJE 100, banknotes 20 and change 5 give sfje = 115, and this adjusted
            // figure feeds both xxsje and jmsje.
            sfje = sfje + cashSum - redSum;
            // carNo becomes the "total vehicles" figure, the sum of the seven category counts
            // below. A row is counted twice only if it satisfies two of the filters.
            var carNo = 0;
            // The prefix categories Mth, Mtp, Str, Fre and Tfr count a row only when
            // OutOperatorCard is present and non-empty.
            drs = dtData.Select("CardType like 'Mth%' AND OutOperatorCard IS NOT NULL AND OutOperatorCard<>''");
            var mthNo = drs.Length;
            carNo += mthNo;
            drs = dtData.Select("CardType like 'Mtp%' AND OutOperatorCard IS NOT NULL AND OutOperatorCard<>''");
            var mtpNo = drs.Length;
            carNo += mtpNo;
            // Temporary vehicles use a different rule from the other prefixes. They ignore
            // OutOperatorCard and are excluded only when SFGate equals the one fixed gate name.
            drs = dtData.Select("CardType like 'Tmp%' and SFGate<>'中央收费处'");
            var tmpNo = drs.Length;
            carNo += tmpNo;
            drs = dtData.Select("CardType like 'Str%' AND OutOperatorCard IS NOT NULL AND OutOperatorCard<>''");
            var strNo = drs.Length;
            carNo += strNo;
            drs = dtData.Select("CardType like 'Fre%' AND OutOperatorCard IS NOT NULL AND OutOperatorCard<>''");
            var freNo = drs.Length;
            carNo += freNo;
            drs = dtData.Select("CardType like 'Tfr%' AND OutOperatorCard IS NOT NULL AND OutOperatorCard<>''");
            var tfrNo = drs.Length;
            carNo += tfrNo;
            // Person is an exact CardType match, not a prefix match, so only rows whose type is
            // exactly that string count.
            drs = dtData.Select("CardType='Person'");
            var personNo = drs.Length;
            carNo += personNo;
            // xxsje starts from the adjusted total and loses each channel's SFJE sum in turn,
            // leaving the amount not attributed to any listed channel. A row whose Temp5 matches
            // several patterns is subtracted once per match.
            var xxsje = sfje;
            // LIKE with % on both sides is a substring test, so Temp5 may hold other text around
            // the channel name.
            drs = dtData.Select("Temp5 like '%线下支付宝%'");
            var xxzfbSum = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= xxzfbSum;
            drs = dtData.Select("Temp5 like '%线下微信%'");
            var xxwxSum = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= xxwxSum;
            drs = dtData.Select("Temp5 like '%云平台微信支付%'");
            var ptwx = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= ptwx;
            drs = dtData.Select("Temp5 like '%云平台支付宝支付%'");
            var ptzfb = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= ptzfb;
            drs = dtData.Select("Temp5 like '%云平台现金支付%'");

            var xjSum = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= xjSum;
            drs = dtData.Select("Temp5 like '%建行无感支付%'");
            var jhwgSum = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= jhwgSum;

            // This channel is matched by exact equality on Temp5, unlike the substring patterns
            // around it.
            drs = dtData.Select("Temp5 = '钱包支付'");
            var cashSum1 = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= cashSum1;

            drs = dtData.Select("Temp5 like '%银联无感支付%'");
            var sumYlwg = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumYlwg;

            drs = dtData.Select("Temp5 like '%Android端支付%'");
            var sumAnd = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumAnd;

            drs = dtData.Select("Temp5 like '%终端设备支付宝%'");
            var sumZdZfb = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumZdZfb;

            drs = dtData.Select("Temp5 like '%终端设备微信%'");
            var sumZdWx = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumZdWx;

            drs = dtData.Select("Temp5 like '%招行一网通支付%'");
            var sumZhYwt = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumZhYwt;

            drs = dtData.Select("Temp5 like '%建行支付%'");
            var sumJh = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumJh;

            drs = dtData.Select("Temp5 like '%微信无感支付%'");
            var sumWgWx = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumWgWx;

            drs = dtData.Select("Temp5 like '%支付宝无感支付%'");
            var sumWgZfb = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumWgZfb;

            drs = dtData.Select("Temp5 like '%招行无感支付%'");
            var sumZhWg = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumZhWg;

            drs = dtData.Select("Temp5 like '%威富通支付%'");
            var sumWft = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumWft;

            drs = dtData.Select("Temp5 like '%第三方支付%'");
            var sumDsf = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumDsf;
            drs = dtData.Select("Temp5 like '%工行无感支付%'");
            var sumGhWg = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumGhWg;
            drs = dtData.Select("Temp5 like '%工行支付%'");
            var sumGh = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumGh;
            drs = dtData.Select("Temp5 like '%农行无感支付%'");
            var sumNhWg = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumNhWg;
            drs = dtData.Select("Temp5 like '%农行支付%'");
            var sumNh = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumNh;
            drs = dtData.Select("Temp5 like '%ETC支付%'");
            var sumETC = drs.Sum(s => s.Field<decimal>("SFJE"));
            xxsje -= sumETC;

            // The reduction amount is expected minus the adjusted charged amount. For example,
            // ysje 130 against sfje 115 gives jmsje = 15.
            var jmsje = ysje - sfje;

            // Each PayTypeSumData becomes one grid row showing two label/value pairs side by side.
            // Counts and money amounts share the same Sum1/Sum2 slots.
            var typeSunItem = new System.Collections.Generic.List<PayTypeSumData>();
            typeSunItem.Add(new PayTypeSumData{PayType1 = "月租车：",Sum1= mthNo,PayType2 = "月临车：",Sum2 = mtpNo});
            typeSunItem.Add(new PayTypeSumData { PayType1 = "临时车：", Sum1 = tmpNo, PayType2 = "临免车：", Sum2 = tfrNo });
            typeSunItem.Add(new PayTypeSumData { PayType1 = "免费车：", Sum1 = freNo, PayType2 = "人工开闸：", Sum2 = personNo});
            typeSunItem.Add(new PayTypeSumData { PayType1 = "储值车：", Sum1 = strNo, PayType2 = "总车数：", Sum2 = carNo });
            // decimal.Round with two places uses banker's rounding by default, so 2.345 becomes
            // 2.34 and 2.355 becomes 2.36. Only the displayed values are rounded, not the
            // intermediate sums.
            typeSunItem.Add(new PayTypeSumData { PayType1 = "总收费额：", Sum1 = decimal.Round(sfje,2), PayType2 = "总应收额：" ,Sum2 = decimal.Round(ysje,2)});
            typeSunItem.Add(new PayTypeSumData { PayType1 = "线下现金：", Sum1 = decimal.Round(xxsje,2), PayType2 = "减免金额：" ,Sum2 = decimal.Round(jmsje,2)});
            typeSunItem.Add(new PayTypeSumData { PayType1 = "平台微信：", Sum1 = decimal.Round(ptwx,2), PayType2 = "平台支付宝：" ,Sum2 = decimal.Round(ptzfb,2)});
            typeSunItem.Add(new PayTypeSumData { PayType1 = "线下微信：", Sum1 = decimal.Round(xxwxSum,2), PayType2 = "线下支付宝：",Sum2 = decimal.Round(xxzfbSum,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "微信无感：" ,Sum1 = decimal.Round(sumWgWx,2),PayType2 = "支付宝无感：" ,Sum2 = decimal.Round(sumWgZfb,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "建行支付：" ,Sum1 = decimal.Round(sumJh,2),PayType2 = "建行无感：" ,Sum2 = decimal.Round(jhwgSum,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "招行支付：" ,Sum1 = decimal.Round(sumZhYwt,2),PayType2 = "招行无感：" ,Sum2 = decimal.Round(sumZhWg,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "银联无感：" ,Sum1 = decimal.Round(sumYlwg,2),PayType2 = "威富通支付：" ,Sum2 = decimal.Round(sumWft,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "终端微信：" ,Sum1 = decimal.Round(sumZdWx,2),PayType2 = "终端支付宝：" ,Sum2 = decimal.Round(sumZdZfb,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "平台现金：" ,Sum1 = decimal.Round(xjSum,2),PayType2 = "Android端：" ,Sum2 = decimal.Round(sumAnd,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "第三方支付：" ,Sum1 = decimal.Round(sumDsf,2),PayType2 = "ETC支付：" ,Sum2 = decimal.Round(sumETC,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "自助现金支付：" ,Sum1 = decimal.Round(cashSum,2),PayType2 = "自助现金找零：",Sum2 = decimal.Round(redSum,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "工行支付：" ,Sum1 = decimal.Round(sumGh,2),PayType2 = "工行无感：" ,Sum2 = decimal.Round(sumGhWg,2)});
            typeSunItem.Add(new PayTypeSumData {PayType1 = "农行支付：" ,Sum1 = decimal.Round(sumNh,2),PayType2 = "农行无感：" ,Sum2 = decimal.Round(sumNhWg,2)});

            // Assigning a new list replaces the grid contents wholesale on each call.
            this.dgvPayTypeSum.DataSource = typeSunItem;

            return drs;
        }

        /// <summary>
        /// Any click on dgvCar refreshes the side panel from dgvCar.CurrentRow. Any failure, such
        /// as an empty InTime or OutTime that Convert.ToDateTime rejects, or a card type shorter
        /// than three characters, goes to the catch below.
        /// </summary>
        private void dgvCar_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // With no rows, CurrentRow would be null, so nothing is updated and the previous
                // pictures and list stay shown.
                if (dgvCar.Rows.Count > 0)
                {
                    // The picture paths, time window and gate names are stored in form fields as
                    // well as used locally, so they outlast this handler for the selected record.
                    var strImg1 = dgvCar.CurrentRow.Cells["InPic"].Value.ToString();
                    strInPic = strImg1;
                    var strImg2 = dgvCar.CurrentRow.Cells["OutPic"].Value.ToString();
                    strOutPic = strImg2;
                    var strImg3 = dgvCar.CurrentRow.Cells["ZJPic"].Value.ToString();
                    strZJPic = strImg3;
                    dtSartHF = Convert.ToDateTime(dgvCar.CurrentRow.Cells["InTime"].Value.ToString());
                    dtEndHF = Convert.ToDateTime(dgvCar.CurrentRow.Cells["OutTime"].Value.ToString());
                    strGateInName = dgvCar.CurrentRow.Cells["InGateName"].Value.ToString();
                    strGateOutName = dgvCar.CurrentRow.Cells["OutGateName"].Value.ToString();

                    // CR.CR.GetCardType converts the stored CardType before the three-character
                    // prefix test. Only the "Mtp" prefix shows listBox1; every other type hides
                    // it.
                    var cardType = CR.CR.GetCardType(dgvCar.CurrentRow.Cells["CardType"].Value.ToString(), 0);
                    var CardNO = dgvCar.CurrentRow.Cells["CardNO"].Value.ToString();
                    var userNO = dgvCar.CurrentRow.Cells["UserNO"].Value.ToString();
                    var consoleCardNo = dgvCar.CurrentRow.Cells["SFOperatorCard"].Value.ToString();
                    // The Mtp branch picks its lookup by the charge operator card value: one fixed
                    // card number, the fixed temporary marker, or anything else.
                    if (cardType.Substring(0, 3) == "Mtp")
                    {
                        listBox1.Items.Clear();
                        listBox1.Visible = true;
                        // For this operator card value, bll.GetMtpOut and bll.GetMtpIn fetch exit
                        // and entry records for the user from dtSartHF onward, plus the space
                        // count. If both tables are empty, listBox1 is left visible but empty.
                        if (consoleCardNo == "123456")
                        {
                            DataTable dtMpt = bll.GetMtpOut(userNO, dtSartHF);
                            var dtMptIn = bll.GetMtpIn(userNO, dtSartHF);
                            var personCount = bll.GetPersonCount(userNO);
                            if (dtMpt.Rows.Count > 0 || dtMptIn.Rows.Count > 0)
                            {
                                listBox1.Items.Add("车位个数:" + personCount);
                                listBox1.Items.Add("-------------------------");
                                foreach (DataRow dr in dtMpt.Rows)
                                {
                                    listBox1.Items.Add("出场记录:");
                                    listBox1.Items.Add("车牌号码：" + dr["CPH"]);
                                    listBox1.Items.Add("入场时间：" + dr["InTime"]);
                                    listBox1.Items.Add("出场时间：" + dr["OutTime"]);
                                    listBox1.Items.Add("-------------------------");
                                }
                                foreach (DataRow dr in dtMptIn.Rows)
                                {
                                    listBox1.Items.Add("入场记录:");
                                    listBox1.Items.Add("车牌号码：" + dr["CPH"]);
                                    listBox1.Items.Add("入场时间：" + dr["InTime"]);
                                    listBox1.Items.Add("-------------------------");
                                }
                                listBox1.BringToFront();
                            }
                        }
                        else if (consoleCardNo == "临时")
                        {
                            // The temporary-marker case runs the same lookup as above only when
                            // CR.PubVal.bFZDCW is false; otherwise the list is hidden.
                            if (!CR.PubVal.bFZDCW)
                            {
                                DataTable dtMpt = bll.GetMtpOut(userNO, dtSartHF);
                                var dtMptIn = bll.GetMtpIn(userNO, dtSartHF);
                                var personCount = bll.GetPersonCount(userNO);
                                if (dtMpt.Rows.Count > 0 || dtMptIn.Rows.Count > 0)
                                {
                                    listBox1.Items.Add("车位个数:" + personCount);
                                    listBox1.Items.Add("-------------------------");
                                    foreach (DataRow dr in dtMpt.Rows)
                                    {
                                        listBox1.Items.Add("出场记录:");
                                        listBox1.Items.Add("车牌号码：" + dr["CPH"]);
                                        listBox1.Items.Add("入场时间：" + dr["InTime"]);
                                        listBox1.Items.Add("出场时间：" + dr["OutTime"]);
                                        listBox1.Items.Add("-------------------------");
                                    }
                                    foreach (DataRow dr in dtMptIn.Rows)
                                    {
                                        listBox1.Items.Add("入场记录:");
                                        listBox1.Items.Add("车牌号码：" + dr["CPH"]);
                                        listBox1.Items.Add("入场时间：" + dr["InTime"]);
                                        listBox1.Items.Add("-------------------------");
                                    }
                                    listBox1.BringToFront();
                                }
                            }
                            else
                            {
                                this.listBox1.Visible = false;
                            }           
                        }
                        else
                        {
                            // For any other operator card value, bll.GetMthDay is checked against
                            // the exit time first. If it returns a row, the expiry date is shown
                            // and the extension lookup is skipped.
                            var dtMth = bll.GetMthDay(CardNO, dtEndHF);
                            if (dtMth.Rows.Count > 0)
                            {
                                listBox1.Items.Add("月卡已过期");
                                listBox1.Items.Add("-------------------------");
                                listBox1.Items.Add("过期时间:" + dtMth.Rows[0]["CarValidEndDate"]);
                                listBox1.Items.Add("-------------------------");
                                listBox1.BringToFront();
                            }
                            else
                            {
                               // When no expiry row is found, the first row of bll.GetMthPost is
                               // shown as the previous extension, with operation time and new
                               // start and end dates. The list is hidden if there is none.
                               var data = bll.GetMthPost(CardNO);
                                if(data.Rows.Count>0)
                                {
                                    listBox1.Items.Add("前一次延期时间");
                                    listBox1.Items.Add("-------------------------");
                                    listBox1.Items.Add("操作时间:" +data.Rows[0]["OptDate"]);
                                    listBox1.Items.Add("开始时间:" + data.Rows[0]["NewStartDate"]);
                                    listBox1.Items.Add("结束时间:" + data.Rows[0]["NewEndDate"]);
                                    listBox1.Items.Add("-------------------------");
                                    listBox1.BringToFront();
                                }
                                else
                                {
                                    listBox1.Visible = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        listBox1.Visible = false;
                    }

                    // Entry and exit pictures share the same fallbacks. An empty or missing path
                    // gets Car2 scaled to the box size, while an existing file that FileToBitmap
                    // cannot load gets Car2 at its own size.
                    if (strImg1 != "")
                    {
                        if (File.Exists(strImg1))
                        {
                            var bmp = CR.CR.FileToBitmap(strImg1);
                            if (bmp != null)
                            {
                                pictureBox1.Image = bmp;
                            }
                            else
                            {
                                pictureBox1.Image = Resources.Car2;
                            }
                        }
                        else
                        {
                            var image = new Bitmap(Resources.Car2, pictureBox1.Width, pictureBox1.Height);
                            pictureBox1.Image = image;
                        }
                    }
                    else
                    {
                        var image = new Bitmap(Resources.Car2, pictureBox1.Width, pictureBox1.Height);
                        pictureBox1.Image = image;
                    }

                    if (strImg2 != "")
                    {
                        if (File.Exists(strImg2))
                        {
                            var bmp = CR.CR.FileToBitmap(strImg2);
                            if (bmp != null)
                            {
                                pictureBox2.Image = bmp;
                            }
                            else
                            {
                                pictureBox2.Image = Resources.Car2;
                            }
                        }
                        else
                        {
                            var image = new Bitmap(Resources.Car2, pictureBox2.Width, pictureBox2.Height);
                            pictureBox2.Image = image;
                        }
                    }
                    else
                    {
                        var image = new Bitmap(Resources.Car2, pictureBox2.Width, pictureBox2.Height);
                        pictureBox2.Image = image;
                    }

                    // The third picture has no placeholder. The box is shown only when its file
                    // exists and is hidden for an empty or missing path.
                    if (strImg3 != "")
                    {
                        if (File.Exists(strImg3))
                        {
                            pictureBox3.Visible = true;
                            var bmp = CR.CR.FileToBitmap(strImg3);
                            if (bmp != null)
                            {
                                pictureBox3.Image = bmp;
                            }
                            else
                            {
                                pictureBox3.Image = Resources.Car2;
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
            catch (Exception exception)
            {
                // The error is logged under the form title plus the handler name, with stack
                // trace. It is then shown with a caption looked up through LanguageXML under
                // "CR/D6".
                log.Add(Text + ":dgvCar_MouseClick", exception.Message + "\r\n" + exception.StackTrace);
                MessageBox.Show(exception.Message + "\r\ndgvCar_MouseClick", LanguageXML.GetName("CR/D6"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region "代码"
        /// <summary>
        /// Ticking enables the user number box; unticking disables it and empties the text so no
        /// value stays in the box.
        /// </summary>
        private void ckbUserNO_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbUserNO.Checked)
                txtUserNO.Enabled = true;
            else
            {
                txtUserNO.Enabled = false;
                txtUserNO.Text = "";
            }
        }

        /// <summary>
        /// Same pattern for the card number box: disabled and emptied when unticked.
        /// </summary>
        private void ckbCardNO_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbCardNO.Checked)
                txtCardNO.Enabled = true;
            else
            {
                txtCardNO.Enabled = false;
                txtCardNO.Text = "";
            }
        }

        /// <summary>
        /// checkBox1 controls the user name box, which is disabled and emptied when unticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
                txtUserName.Enabled = true;
            else
            {
                txtUserName.Enabled = false;
                txtUserName.Text = "";
            }
        }

        /// <summary>
        /// Unticking disables the card type combo and sets its Text to empty.
        /// </summary>
        private void ckbCarCardType_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbCarCardType.Checked)
                cmbCarCardType.Enabled = true;
            else
            {
                cmbCarCardType.Enabled = false;
                cmbCarCardType.Text = "";
            }
        }

        /// <summary>
        /// Unticking disables the plate number box and empties it.
        /// </summary>
        private void ckbCPH_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbCPH.Checked)
                txtCPH.Enabled = true;
            else
            {
                txtCPH.Enabled = false;
                txtCPH.Text = "";
            }
        }

        /// <summary>
        /// Only the enabled state of both charge date pickers follows the checkbox. Their selected
        /// dates are kept when it is unticked, unlike the text filters above.
        /// </summary>
        private void ckbDatetime_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbDatetime.Checked)
            {
                dtpChargeStart.Enabled = true;
                dtpChargeEnd.Enabled = true;
            }
            else
            {
                dtpChargeStart.Enabled = false;
                dtpChargeEnd.Enabled = false;
            }
        }

        #endregion
    }
}
