/*
 * Switches the parking charge form into its "no entry record" view and sends the fixed no-record
 * fee to whatever payment devices the lane has. It first fills the plate, the entry-record search
 * grid and the gate list. It then resizes the window and brings the no-record panel to the front.
 * With cloud parking, QR payment and a fee above zero, it backfills a cloud entry record on a
 * background thread and writes an estimated exit row. A second stage either sends payment QR codes
 * to a robot or channel machine off the UI thread, or encodes the fee for the lane controller's
 * LED, voice and screen. Most paths end in NoInRecordQRPollingResult, and Opacity is restored
 * whatever happens.
 */
using DevComponents.DotNetBar;
using IrisSkin4;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NORDEVEL.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UI.CR;
using UI.Properties;
using UI.TCPInterface;

namespace UI.Parking
{
	public partial class ParkingChargeForm : Form
	{
		private void LoadNoInParkRecord()
		{
			try
			{
				// The search range covers the whole current day, from 00:00:00 to 23:59:59.
				dtpStart.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
				dtpEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
				// The receivable and the paid amount both start at the configured no-record fee,
				// so every later "fee above zero" test depends on that setting.
				GetControlDetails.DecimalYSJE = UI.CR.PubVal.NoRecordSF;
				GetControlDetails.DecimalSFJE = UI.CR.PubVal.NoRecordSF;
				if (UI.CR.PubVal.NoRecordSF > 0m)
				{
					lblBarTip.Text = $"无入场记录应收:{UI.CR.PubVal.NoRecordSF}元";
				}
				txtCPH0.Text = tempList[1];
				string provinceChars = "京津冀晋蒙辽吉黑沪苏浙皖闽赣鲁豫鄂湘粤桂琼渝川贵云藏陕甘青宁新港澳台警使武领学";
				// Drops one trailing character when it is in this set; for example "AB123京"
				// becomes "AB123". An empty plate makes Substring throw, and the outer catch then
				// skips the rest of the setup.
				if (provinceChars.Contains(txtCPH0.Text.Substring(txtCPH0.Text.Length - 1, 1)))
				{
					txtCPH0.Text = txtCPH0.Text.Substring(0, txtCPH0.Text.Length - 1);
				}
				lblOutCPH.Text = txtCPH0.Text;
				// Fills the entry grid with records whose plate matches the trimmed text, so the
				// operator can pick a likely entry by hand.
				DataTable inRecords = bll.SelectComeCPHLike(txtCPH0.Text.Trim(), 4, "Tmp", "Mth", 0).Tables[0];
				dgvCarIn.DataSource = inRecords;
				// The exit picture and the offline gate list load only while isNoInRecordOK is
				// false. Clearing Text leaves no gate preselected.
				if (!isNoInRecordOK)
				{
					if (File.Exists(Tmodel.OutPic))
					{
						Bitmap bitmap = CR.CR.FileToBitmap(Tmodel.OutPic);
						picOutGate.Image = bitmap ?? Resources.Car2;
					}
					cmbInGateName.DataSource = bll.GetChannelOffLineSet(CR.CR.GetComputerName(), 0).Tables[0];
					cmbInGateName.DisplayMember = "InOutName";
					cmbInGateName.ValueMember = "CtrlNumber";
					cmbInGateName.Text = "";
				}
				pnlButtons.Visible = false;
				pnlButtons.Enabled = false;
				// Form and layout panel are both set to 777x715 before centering, because the
				// centering math reads base.Width and base.Height.
				base.Size = new Size(777, 715);
				tlpnlMain.Size = new Size(777, 715);
				Rectangle workingArea = SystemInformation.WorkingArea;
				// Centers on the working area with integer division; on a 1920x1040 area, x = 960
				// - 388 = 572 and y = 520 - 357 = 163.
				base.Location = new Point(workingArea.Width / 2 - base.Width / 2, workingArea.Height / 2 - base.Height / 2);
				pnlNoInParkRecord.Dock = DockStyle.Fill;
				pnlNoInParkRecord.Visible = true;
				pnlNoInParkRecord.Enabled = true;
				pnlNoInParkRecordContent.Enabled = true;
				// Calls the text-changed handler directly, because assigning Text earlier ran it
				// before the panel was shown and sized.
				TxtCPH0_TextChanged(txtCPH0, EventArgs.Empty);
				pnlNoInParkRecord.BringToFront();
				SendVioce("D3", Tmodel.modulus);
				if (Model.PubVal.bCloudPark && Model.PubVal.bCouldWxScan && GetControlDetails.DecimalSFJE > 0m)
				{
					string strCardTypeNum = CR.CR.CardTypeConvert(CR.CR.GetCardType(Tmodel.CardType, 0));
					// isNoInParkMakeUp becomes true only at the end of the thread below, which
					// keeps a later call from uploading the same backfill again.
					if (!isNoInParkMakeUp)
					{
						new Thread((ThreadStart)delegate
						{
							// JJcUpdateStore runs first on the worker thread, before the cloud
							// entry record is built.
							JJcUpdateStore(Tmodel.modulus, "", "无入场记录", 0m, isAddTemporaryCarOutRecord: true);
							// The reported entry time is five minutes before the form's entry
							// time; 10:30:00 becomes 10:25:00.
							DateTime dateTime = Convert.ToDateTime(Tmodel.inDateTime);
							dateTime = dateTime.AddMinutes(-5.0);
							string enterTime = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
							dynamic val = new ExpandoObject();
							val.version = Model.PubVal.CouldParkVersion;
							val.key = Model.PubVal.ParkKey;
							val.carNo = Tmodel.CPH;
							val.orderNo = Tmodel.orderNo;
							val.enterTime = enterTime;
							val.carType = strCardTypeNum;
							val.gateName = "无入场记录最低收费预交补单";
							val.operatorName = Model.PubVal.sUserName;
							val.reserveOrderNo = "";
							val.imgUrl = "";
							// synFlag ends as 1 only on a result code of 1. It is stored with the
							// local entry row, and the log message below explains that a 0 means
							// the middleware uploads the row later.
							int synFlag = 0;
							int retry = 3;
							// This makes at most four posts, the first try plus three retries. It
							// retries only when the reply has the expected fields but a failing
							// result code. A reply without "resultcode" and "msg" breaks out at
							// once with synFlag left at 0.
							while (true)
							{
								string responseText = CR.CR.HttpPost("EnterCar", JsonConvert.SerializeObject(val));
								// Reset on each pass, so a retry that fails again does not keep an
								// earlier value.
								synFlag = 0;
								if (responseText.Contains("resultcode") && responseText.Contains("msg"))
								{
									JObject jObject = JObject.Parse(responseText);
									if (jObject != null && jObject.HasValues && int.TryParse(Convert.ToString(jObject["resultcode"]), out int result) && result == 1)
									{
										isNoInParkUploadRecords = true;
										synFlag = 1;
									}
									else if (retry-- > 0)
									{
										continue;
									}
								}
								break;
							}
							// The local entry row is written whether or not the cloud post
							// succeeded; synFlag records which case applied.
							bll.addzh_enter(Tmodel.orderNo, Tmodel.CPH, strCardTypeNum, enterTime, "无入场记录最低收费预交补单", Model.PubVal.sUserName, Tmodel.OutPic, "", synFlag);
							NoInRecordQRPollingResult();
							LogManagement.WriteToFile(string.Format("{0}无入场记录最低收费预交补单记录点-{1}-[1表示直接上传成功，0表示直接上传不成功数据放在中间件上传]", Tmodel.CPH, synFlag), LogLevel.Info, null);
							isNoInParkMakeUp = true;
						})
						{
							IsBackground = true,
							Priority = ThreadPriority.Highest
						}.Start();
					}
					// The do-while makes at most six addzh_Estout calls, one first try plus five
					// retries, and stops at the first non-negative id. Starting from -1 keeps an
					// id from an earlier vehicle from ending the loop.
					int retries = 5;
					iEstoutId = -1;
					do
					{
						iEstoutId = bll.addzh_Estout(Tmodel.orderNo, lblOutCPH.Text, strCardTypeNum, Tmodel.outDateTime, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sInOutName, Tmodel.OutPic, 0, GetControlDetails.DecimalSFJE.ToString("0.00"), "", (GetControlDetails.DecimalYSJE - GetControlDetails.DecimalSFJE).ToString("0.00"), "", Tmodel.strMonthChargeMemo);
					}
					while (iEstoutId < 0 && retries-- > 0);
				}
				// This stage needs QR payment plus either a robot with an IP or a paper-payment
				// channel machine with an Android IP while bIsShowScreen is off.
				if (Model.PubVal.bCouldWxScan && ((Model.PubVal.IsEnableRobot && !string.IsNullOrEmpty(Model.PubVal.Channels[Tmodel.modulus].RobotIP)) || (Model.PubVal.bIsEnablePaper && !string.IsNullOrEmpty(Model.PubVal.Channels[Tmodel.modulus].AndroidIP) && !Model.PubVal.bIsShowScreen)))
				{
					if (GetControlDetails.DecimalSFJE > 0m)
					{
						// The QR fetch and the sends run through BeginInvoke, away from the UI
						// thread. The completion callback hides pnlLoading through Context.Send,
						// so the panel change goes through the stored synchronization context.
						Action action = delegate
						{
							try
							{
								// The QR list is read by index: 0 and 1 feed the Alipay and WeChat
								// fields, 2 the Cmb field, and 3 decides whether a pay order is
								// written.
								List<string> payQRs = GetListPostPayQR(-1);
								// A pay order row is stored only when the fourth QR entry is
								// non-empty and cloud parking is on.
								if (!string.IsNullOrEmpty(payQRs[3]) && Model.PubVal.bCloudPark)
								{
									DateTime now = DateTime.Now;
									string payChannel = dicQRcode["CCBPay"].Key;
									string payCarNo = (!string.IsNullOrEmpty(Tmodel.CPH)) ? Tmodel.CPH : Tmodel.CardNo;
									string payCardType = CR.CR.CardTypeConvert(CR.CR.GetCardType(GetControlDetails.StrCardType, 0));
									string discountType = "79014";
									bll.addzh_PayOrder(payChannel, Tmodel.orderNo, payCarNo, payCardType, now.ToString("yyyy-MM-dd HH:mm:ss"), GetControlDetails.DecimalSFJE.ToString("0.00"), Convert.ToDateTime(Tmodel.inDateTime).ToString("yyyy-MM-dd HH:mm:ss"), discountType, "", "", 2, GetControlDetails.DecimalYSJE);
								}
								if (Model.PubVal.IsEnableRobot && Tmodel.iRobotHandle > 0)
								{
									SendRobotData robotData = new SendRobotData
									{
										resultCode = 2,
										voiceType = 1,
										type = RobotType.DataReceived.ToString(),
										msg = "未查询到入场记录，将按最低收费标准缴费后出场",
										data = new
										{
											WchatQRCode = payQRs[1],
											AlipayQRCode = payQRs[0],
											CmbQRCode = payQRs[2],
											CmbQRCode_Show = payQRs[3],
											IsNeedCharge = true,
											CPH = Tmodel.CPH,
											StayTime = "0天0小时0分",
											ChargeMoney = GetControlDetails.DecimalYSJE,
											InRecordTime = Tmodel.inDateTime,
											OutRecordTime = Tmodel.outDateTime,
											isEnableCloud = true,
											isEnableRedEnvelopeChange = Model.PubVal.IsRedEnvelopeChange,
											cardType = Tmodel.CardType
										}
									};
									CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, robotData);
									NoInRecordQRPollingResult();
								}
								// Sends only when the Android IP has a registered client whose
								// TcpClient is still connected; otherwise only the robot path, if
								// any, has run.
								if (UI.CR.PubVal.ChannelMachineTcpServer != null && UI.CR.PubVal.ChannelMachineClients != null && UI.CR.PubVal.ChannelMachineClients.ContainsKey(Model.PubVal.Channels[Tmodel.modulus].AndroidIP) && UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[Tmodel.modulus].AndroidIP].TcpClient.Connected)
								{
									S_C_CarOutModel s_C_CarOutModel = new S_C_CarOutModel
									{
										StayTime = "0天0小时0分",
										ChargeAlipayQrCode = payQRs[1],
										ChargeWeChatQrCode = payQRs[0],
										FlowNumber = Tmodel.FlowNumber,
										IsExistInRecord = false,
										IsNeedCharge = true,
										ChargeMoney = GetControlDetails.DecimalSFJE,
										ReceivableMoney = GetControlDetails.DecimalYSJE,
										DiscountMoney = GetControlDetails.DecimalYSJE - GetControlDetails.DecimalSFJE,
										IsEnableCloud = Model.PubVal.bCloudPark,
										IsInternetConnect = isQRInternetConn,
										PayType = (UI.CR.PubVal.bSMPaymentOrderFlag + 1),
										bOverCharge = false,
										ChargeInfo = "无入场记录按设置的最低标准收费！",
										CmbQrCode = payQRs[2],
										IsExistCloudInRecord = false,
										IsHaveCenterCharge = false
									};
									// PayType starts as the flag plus one, and this switch
									// overrides it: 0 to 2 give 3, 3 gives 7, and 4 gives 5 and
									// puts the fourth QR in the WeChat field. Any other flag keeps
									// flag plus one.
									switch (UI.CR.PubVal.bSMPaymentOrderFlag)
									{
									case 0:
									case 1:
									case 2:
										s_C_CarOutModel.PayType = 3;
										break;
									case 3:
										s_C_CarOutModel.PayType = 7;
										break;
									case 4:
										s_C_CarOutModel.PayType = 5;
										s_C_CarOutModel.ChargeWeChatQrCode = payQRs[3];
										break;
									}
									string json = JsonConvert.SerializeObject(s_C_CarOutModel);
									byte[] bytes = Encoding.UTF8.GetBytes(json);
									TCPPackage packageModel = new TCPPackage(TCPCommandType.CarOutResponseVoice, DirectionType.DataReturn, bytes);
									byte[] packageBytes = TCPPackage.GetBytes(packageModel);
									// The completion callback ends the async write on the client
									// stream and only then starts result polling.
									UI.CR.PubVal.ChannelMachineTcpServer.Send(UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[Tmodel.modulus].AndroidIP], packageBytes, delegate(IAsyncResult ar)
									{
										((TcpClient)ar.AsyncState).GetStream().EndWrite(ar);
										NoInRecordQRPollingResult();
									});
									LogManagement.WriteToFile(LoggerEnum.ChannelMachineLog, "向通道机发送无入场记录出场收费数据：" + json, LogLevel.Info, null);
								}
							}
							catch (Exception ex5)
							{
								LogManagement.WriteToFile("无入场记录按最低收费标准支付获取支付二维码发送到通道机或机器人过程异常", LogLevel.Error, ex5);
							}
						};
						action.BeginInvoke(delegate(IAsyncResult ar)
						{
							action.EndInvoke(ar);
							Context.Send(delegate
							{
								pnlLoading.Visible = false;
							}, null);
						}, null);
					}
					else if (Model.PubVal.IsEnableRobot && Tmodel.iRobotHandle > 0 && UI.CR.PubVal.NoRecordSF <= 0m)
					{
						CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, new SendRobotData
						{
							data = new object(),
							type = Convert.ToString(RobotType.CommitData),
							msg = "无入场记录收费0元-模糊对比框",
							resultCode = 1
						});
					}
				}
				else if (UI.CR.PubVal.bSMPayment && UI.CR.PubVal.bSMPaymentOrder && GetControlDetails.DecimalSFJE > 0m)
				{
					string SendSFPlateNo = Tmodel.CPH;
					string sendSFStr = "";
					// The fee is sent as four hex digits, scaled by the decimal settings.
					// Convert.ToInt32 rounds to nearest even first, so a fee of 12.5 becomes 12
					// and then "0078" on the times-ten path. Other cases: "04E2" for times one
					// hundred, "000C" for whole units, and "007D" when iXsd is not 0.
					if (Model.PubVal.iXsd == 0)
					{
						if (Model.PubVal.iChargeType == 3)
						{
							if (Model.PubVal.iXsdNum == 1)
							{
								sendSFStr = (Convert.ToInt32(GetControlDetails.DecimalSFJE) * 10).ToString("X4");
							}
							else
							{
								// At times one hundred, four hex digits hold at most 65535, so
								// fees over 655 are spoken instead (656 would give 65600). That
								// early return skips the rest of the method, but the finally block
								// still runs.
								if (GetControlDetails.DecimalSFJE > 655m)
								{
									string moneyText = CR.CR.MoneyToChinese(GetControlDetails.DecimalSFJE.ToString());
									string voiceData = "73" + CR.CR.GetChineseMoney(moneyText) + "74";
									// The length byte counts hex pairs of the body before the
									// check byte from CR.YHXY is added, and is then put at the
									// front.
									int dataLength = voiceData.Length / 2;
									voiceData += CR.CR.YHXY(voiceData).ToString("X2");
									voiceData = dataLength.ToString("X2") + voiceData;
									SendVoice.LoadLsNoX2010znykt(null, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sIP, 61, 114, voiceData, m_nSerialHandle, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
									SurplusCPH();
									return;
								}
								sendSFStr = Convert.ToInt32(GetControlDetails.DecimalSFJE * 100m).ToString("X4");
							}
						}
						else
						{
							sendSFStr = Convert.ToInt32(GetControlDetails.DecimalSFJE).ToString("X4");
						}
					}
					else
					{
						sendSFStr = Convert.ToInt32(GetControlDetails.DecimalSFJE * 10m).ToString("X4");
					}
					string outTime = Convert.ToDateTime(Tmodel.outDateTime).ToString("yyyy-MM-dd HH:mm:00");
					string inTime = Convert.ToDateTime(Tmodel.inDateTime).ToString("yyyy-MM-dd HH:mm:00");
					// Both times are cut to whole minutes before subtracting. A stay of 1 day, 10
					// hours and 25 minutes encodes as "0001" + "0A" + "25", because minutes use
					// decimal digits.
					TimeSpan timeSpan = Convert.ToDateTime(outTime).Subtract(Convert.ToDateTime(inTime));
					string sendSFTime = timeSpan.Days.ToString("X4") + timeSpan.Hours.ToString("X2") + timeSpan.Minutes.ToString("00");
					// "FFFF" replaces the stay time or the plate when the controller is set not to
					// show that field.
					if (!Model.PubVal.bCtrlShowStayTime)
					{
						sendSFTime = "FFFF";
					}
					if (!Model.PubVal.bCtrlShowPlate)
					{
						SendSFPlateNo = "FFFF";
					}
					string ledSound = CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1], sendSFStr, "FFFF", sendSFTime, SendSFPlateNo);
					SendVoice.LoadLsNoX2010znykt(null, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sIP, 61, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1], ledSound, m_nSerialHandle, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
					List<string> payQRs = GetListPostPayQR(-1);
					if (!string.IsNullOrEmpty(payQRs[3]) && Model.PubVal.bCloudPark)
					{
						DateTime now2 = DateTime.Now;
						string payChannel2 = dicQRcode["CCBPay"].Key;
						string payCarNo2 = (!string.IsNullOrEmpty(Tmodel.CPH)) ? Tmodel.CPH : Tmodel.CardNo;
						string payCardType2 = CR.CR.CardTypeConvert(CR.CR.GetCardType(GetControlDetails.StrCardType, 0));
						string discountType2 = "79014";
						string discountId = UseDiscountInfo?.DiscountID ?? "";
						// A discount id of "-1" is stored as an empty string.
						discountId = ((!(discountId == "-1")) ? discountId : "");
						bll.addzh_PayOrder(payChannel2, Tmodel.orderNo, payCarNo2, payCardType2, now2.ToString("yyyy-MM-dd HH:mm:ss"), GetControlDetails.DecimalSFJE.ToString("0.00"), Convert.ToDateTime(GetControlDetails.LblInTime.Text).ToString("yyyy-MM-dd HH:mm:ss"), discountType2, discountId, Convert.ToString(UseDiscountInfo?.DiscountValue), 2, GetControlDetails.DecimalYSJE);
					}
					string qrCode = string.Empty;
					// The payment type picked in the combo box wins; with no selection, the
					// configured order flag chooses the QR.
					int payIndex = GetControlDetails.ComboxPaymentTypes.SelectedIndex;
					if (payIndex == -1)
					{
						payIndex = UI.CR.PubVal.bSMPaymentOrderFlag;
					}
					int qrCodeType = 0;
					switch (payIndex)
					{
					case 0:
					case 1:
						qrCodeType = payIndex;
						qrCode = payQRs[payIndex];
						break;
					// Index 2 takes the first non-empty QR in the order 0, then 1. If both are
					// empty, the ad-playback branch below runs.
					case 2:
						if (!string.IsNullOrEmpty(payQRs[0]))
						{
							qrCodeType = 0;
							qrCode = payQRs[0];
						}
						else if (!string.IsNullOrEmpty(payQRs[1]))
						{
							qrCodeType = 1;
							qrCode = payQRs[1];
						}
						else
						{
							qrCode = "";
						}
						break;
					case 4:
						qrCode = payQRs[3];
						qrCodeType = 3;
						break;
					case 3:
						qrCode = payQRs[2];
						qrCodeType = 7;
						break;
					}
					// Type 7 codes cannot be shown, so a warning stays up for two seconds.
					// Thread.Sleep blocks the calling thread during that time, and no QR is sent.
					if (qrCodeType == 7)
					{
						LoadingAnimation("显示屏暂不支持招行二维码的显示...", isWarning: true);
						Thread.Sleep(2000);
					}
					if (qrCode != "" && qrCodeType != 7)
					{
						if (!Model.PubVal.bIsShowScreen && !Model.PubVal.bIsLCD)
						{
							// The request key is an MD5 from HttpHelper.md5_Encode of the code
							// plus a fixed suffix. The code's & and ? are escaped so it survives
							// as one query parameter.
							string key = HttpHelper.md5_Encode(qrCode + "znykt");
							string escapedQrCode = qrCode.Replace("&", "%26").Replace("?", "%3F");
							string voice = Tmodel.CPH + "请扫描二维码出场";
							if (Model.PubVal.Channels[Tmodel.modulus].AndroidIP != "")
							{
								string reply = HttpHelper.HttpGet("LicensedCarOut?UrlStr=" + escapedQrCode + "&VoiceStr=" + voice + "&Key=" + key + "&QrCodeType=" + qrCodeType, Model.PubVal.Channels[Tmodel.modulus].AndroidIP);
								Response response = JsonConvert.DeserializeObject<Response>(reply);
							}
						}
						else if (Model.PubVal.bIsLCD)
						{
							string lCDPath = string.Empty;
							// A configured LCD address takes priority over the QR text as the URL
							// source. The order flag, as two hex digits, is passed with it.
							lCDPath = ((!string.IsNullOrEmpty(Model.PubVal.Channels[Tmodel.modulus].LcdAddress)) ? CR.CR.SMUrl_New(Model.PubVal.Channels[Tmodel.modulus].LcdAddress, UI.CR.PubVal.bSMPaymentOrderFlag.ToString("X2")) : CR.CR.SMUrl_New(qrCode, UI.CR.PubVal.bSMPaymentOrderFlag.ToString("X2")));
							SendVoice.LoadLsNoX2010znyktSM(null, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sIP, 61, 36, ledSound, lCDPath, m_nSerialHandle, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
							LogManagement.WriteToFile("发送智道二维码:" + Model.PubVal.Channels[Tmodel.modulus].LcdAddress, LogLevel.Info, null);
						}
						else
						{
							string smUrl = CR.CR.SMUrlConvertX2(qrCode, payIndex.ToString("X2"));
							SendVoice.LoadLsNoX2010znyktSM(null, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sIP, 61, 33, ledSound, smUrl, m_nSerialHandle, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
						}
						NoInRecordQRPollingResult();
					}
					else
					{
						// Without a usable QR, the channel machine is told to go back to ad
						// playback.
						string key2 = HttpHelper.md5_Encode("znykt");
						HttpHelper.HttpGet("AdPlayback?Key=" + key2, Model.PubVal.Channels[Tmodel.modulus].AndroidIP);
					}
				}
				else
				{
					// This branch also runs when scan payment is set up but no fee is due.
					if (UI.CR.PubVal.bSMPayment && UI.CR.PubVal.bSMPaymentOrder && !Model.PubVal.bIsShowScreen)
					{
						string key3 = HttpHelper.md5_Encode("znykt");
						HttpHelper.HttpGet("AdPlayback?Key=" + key3, Model.PubVal.Channels[Tmodel.modulus].AndroidIP);
					}
				}
				if (Model.PubVal.bIsDianZiJiaoFei || Model.PubVal.bIsEnablePaper || Model.PubVal.IsEnableRobot)
				{
					// Stores this form's window handle for the lane, so the electronic payment,
					// paper or robot handlers can find the open charge window.
					UI.CR.PubVal.GetCacheChargeHandle[Tmodel.modulus] = Handle;
				}
				// Either auto-close setting starts the timer that closes the form.
				if (UI.CR.PubVal.bAutoMinutes || Model.PubVal.bAutoCloseChargeFormTime)
				{
					timerAutoClsoeWindows.Enabled = true;
				}
				if (Model.PubVal.IsMonitoringCenterEnable)
				{
					// The monitoring center logs the pop-up of the fuzzy comparison box with the
					// lane id, lane name and plate.
					EventRecordModel eventRecord = new EventRecordModel
					{
						eventContent = string.Format("{0}弹出模糊对比框", txtCPH0.Text),
						eventLaneNo = Model.PubVal.Channels[Tmodel.modulus].iCtrlID,
						eventLaneName = Model.PubVal.Channels[Tmodel.modulus].sInOutName,
						eventSource = Model.PubVal.sLocalPC,
						eventType = Convert.ToString(EventType.FuzzyComparisonBox),
						carNo = txtCPH0.Text
					};
					eventBLL.AddEventRecord(eventRecord);
				}
			}
			catch (Exception ex)
			{
				LogManagement.WriteToFile("加载无入场记录界面过程异常", LogLevel.Error, ex);
			}
			finally
			{
				// Opacity goes back to 1.0 on success, on an exception, and after the early return
				// on the spoken-fee path.
				base.Opacity = 1.0;
			}
		}
	}
}
