/*
 * Handles the monitoring form's record writing, barrier and display commands, and toolbar buttons.
 * Raw card frame strings are parsed by the string overload of WriteTemp into a RecordMemoryModel
 * and stored through bll.AddRecordMemory. The typed overload stores values a caller already has.
 * Flag3hereopen and SurplusCPH talk to the channel selected by the shared static index modulus,
 * using the SedBll network path when the channel's iXieYi is 1 and the axznykt_1 control
 * otherwise. ComeGoFlagSumCar fills the static FlagOne and FlagTwo flags that the preset and
 * no-card-exit buttons check, so it has to run before those handlers are used.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using UI.CR;
namespace UI.Parking
{
	public partial class ParkingMonitoring : FormBase
	{
		/// <summary>
		/// Parses a raw card frame into a RecordMemoryModel of card type REC and stores it. Fields
		/// are read at fixed character offsets, so a frame shorter than an offset used, or non-hex
		/// text where hex is read, throws; the exception is logged and no record is written. The
		/// channel fields come from the static index modulus, which must already point at the
		/// frame's channel.
		/// </summary>
		private void WriteTemp(string strTmp)
		{
			try
			{
				string freeReason = "";
				string outGateName = "";
				string[] times = new string[4];
				string inTimeText = "";
				string outTimeText = "";
				string fee;
				string cardNo = "";
				// A frame starting with "C" carries the card number as four hex characters at
				// offset 12, converted to a five-digit decimal string (e.g. "00FF" becomes
				// "00255"). Any other frame uses the eight characters at offset 8 unchanged.
				if (strTmp.Substring(0, 1) == "C")
				{
					cardNo = ClassCardsOn(strTmp.Substring(12, 4));
				}
				else
				{
					cardNo = strTmp.Substring(8, 8);
				}
				// When characters 16-17 are "DD", the frame is rebuilt from its first 47
				// characters, a fixed seven-character block and its last 12 characters. Every
				// offset read below lies inside the first 47 characters, so those reads are
				// unaffected.
				if (strTmp.Substring(16, 2) == "DD")
				{
					strTmp = strTmp.Substring(0, 47) + "8888838" + strTmp.Substring(strTmp.Length - 12, 12);
				}
				// Both times start at a fixed timestamp literal and are replaced below only when a
				// parsed time passes CR.IsTime. times[2] is the current time as text, parsed back
				// later with Convert.ToDateTime, so both directions use the current culture.
				times[0] = "2011-11-30 22:00:00";
				times[1] = "2011-11-30 22:00:00";
				times[2] = DateTime.Now.ToString();
				times[3] = "REC";
				fee = "0";
				// Fee and times are read from the frame only when bDetailLog is set; otherwise the
				// fee stays 0 and both times become now.
				if (Model.PubVal.bDetailLog)
				{
					// The fee is four hex characters at offset 42, e.g. "01F4" gives 500.
					fee = Convert.ToInt32(strTmp.Substring(42, 4), 16).ToString();
					if (strTmp.Substring(0, 1) == "C")
					{
						// The frame holds only the last digit of the year, so the first three
						// digits of the current year are prefixed. If that year lies in the future
						// it moves back a decade: digit 9 when the current year ends in 3 gives
						// the year ending in 9 of the previous decade.
						string inYear = DateTime.Now.Year.ToString().Substring(0, 3) + strTmp.Substring(18, 1);
						if (Convert.ToInt32(inYear) > DateTime.Now.Year)
						{
							inYear = (Convert.ToInt32(inYear) - 10).ToString();
						}
						// The month is one hex character, so "A" to "C" give 10 to 12. Day, hour,
						// minute and second follow as two-character pairs.
						string inMonth = Convert.ToInt32(strTmp.Substring(19, 1), 16).ToString();
						inTimeText = string.Concat(new string[]
						{
							inYear,
							"-",
							inMonth,
							"-",
							strTmp.Substring(20, 2),
							" ",
							strTmp.Substring(22, 2),
							":",
							strTmp.Substring(24, 2),
							":",
							strTmp.Substring(26, 2)
						});
						// A composed time that fails CR.IsTime (e.g. month 0 or day 32) is dropped
						// and the default timestamp stays.
						if (CR.CR.IsTime(inTimeText))
						{
							times[0] = inTimeText;
						}

						// The out time uses the same layout ten characters later, at offsets 28 to
						// 37, with the same decade rule.
						string outYear = DateTime.Now.Year.ToString().Substring(0, 3) + strTmp.Substring(28, 1);
						if (Convert.ToInt32(outYear) > DateTime.Now.Year)
						{
							outYear = (Convert.ToInt32(outYear) - 10).ToString();
						}
						string outMonth = Convert.ToInt32(strTmp.Substring(29, 1), 16).ToString();
						outTimeText = string.Concat(new string[]
						{
							outYear,
							"-",
							outMonth,
							"-",
							strTmp.Substring(30, 2),
							" ",
							strTmp.Substring(32, 2),
							":",
							strTmp.Substring(34, 2),
							":",
							strTmp.Substring(36, 2)
						});
						if (CR.CR.IsTime(outTimeText))
						{
							times[1] = outTimeText;
						}
					}
					else
					{
						times[0] = DateTime.Now.ToString();
						times[1] = DateTime.Now.ToString();
					}
				}
				else
				{
					times[0] = DateTime.Now.ToString();
					times[1] = DateTime.Now.ToString();
				}
				// FreeReason keeps the whole frame plus strRevision from index 13 onward. A
				// strRevision shorter than 13 characters throws here, and the record is not
				// written.
				freeReason = strTmp + " " + Model.PubVal.strRevision.Substring(13);
				// bOutTalkTemp selects a fixed out-gate label; otherwise the out gate stays empty.
				if (ParkingMonitoring.bOutTalkTemp)
				{
					outGateName = "计费器";
				}
				else
				{
					outGateName = "";
				}
				// The in-operator fields come from the logged-in user in PubVal; the out-operator
				// and picture fields are blanked.
				Model.RecordMemoryModel recordMemoryModel = new Model.RecordMemoryModel();
				recordMemoryModel.InOperatorCard = Model.PubVal.sUserCard;
				recordMemoryModel.InOperator = Model.PubVal.sUserName;
				recordMemoryModel.OutOperator = "";
				recordMemoryModel.OutOperatorCard = "";
				recordMemoryModel.InPic = "";
				recordMemoryModel.InUser = "";
				recordMemoryModel.OutPic = "";
				recordMemoryModel.OutUser = "";
				recordMemoryModel.ZJPic = "";
				recordMemoryModel.SFTime = DateTime.Now;
				recordMemoryModel.CardType = "REC";
				recordMemoryModel.CardNO = cardNo;
				recordMemoryModel.InTime = Convert.ToDateTime(times[0]);
				recordMemoryModel.OutTime = Convert.ToDateTime(times[1]);
				recordMemoryModel.OvertimeSFTime = Convert.ToDateTime(times[2]);
				recordMemoryModel.SFJE = Convert.ToInt32(fee);
				recordMemoryModel.InGateName = Model.PubVal.Channels[ParkingMonitoring.modulus].sInOutName;
				recordMemoryModel.OutGateName = outGateName;
				recordMemoryModel.FreeReason = freeReason;
				// The plate comes from MyChepaiHao for the current channel; a null entry is stored
				// as an empty string.
				recordMemoryModel.CPH = ((ParkingMonitoring.MyChepaiHao[ParkingMonitoring.modulus] == null) ? "" : ParkingMonitoring.MyChepaiHao[ParkingMonitoring.modulus]);
				recordMemoryModel.Temp4 = cQRCode;
				this.bll.AddRecordMemory(recordMemoryModel);
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控:WriteTemp", ex.Message + ex.StackTrace);
			}
		}
		/// <summary>
		/// Stores a record from values the caller already has, without parsing a frame. Unlike the
		/// string overload, it also sets YSJE, BigSmall from the channel and CarparkNO. It leaves
		/// OutGateName empty and stamps OvertimeSFTime with now; strTmp only feeds FreeReason.
		/// Errors, including a short strRevision, are logged and the record is dropped.
		/// </summary>
		private void WriteTemp(string strCardNO, string strCardType, DateTime dtInTime, DateTime dtOutTime, decimal dSFJE, decimal dYSJE, string strTmp)
		{
			try
			{
				string freeReason = "";
				freeReason = strTmp + " " + Model.PubVal.strRevision.Substring(13);
				Model.RecordMemoryModel recordMemoryModel = new Model.RecordMemoryModel();
				recordMemoryModel.InOperatorCard = Model.PubVal.sUserCard;
				recordMemoryModel.InOperator = Model.PubVal.sUserName;
				recordMemoryModel.OutOperator = "";
				recordMemoryModel.OutOperatorCard = "";
				recordMemoryModel.InPic = "";
				recordMemoryModel.InUser = "";
				recordMemoryModel.OutPic = "";
				recordMemoryModel.OutUser = "";
				recordMemoryModel.ZJPic = "";
				recordMemoryModel.SFTime = DateTime.Now;
				recordMemoryModel.CardType = strCardType;
				recordMemoryModel.CardNO = strCardNO;
				recordMemoryModel.InTime = dtInTime;
				recordMemoryModel.OutTime = dtOutTime;
				recordMemoryModel.OvertimeSFTime = DateTime.Now;
				recordMemoryModel.SFJE = dSFJE;
				recordMemoryModel.YSJE = dYSJE;
				recordMemoryModel.InGateName = Model.PubVal.Channels[ParkingMonitoring.modulus].sInOutName;
				recordMemoryModel.OutGateName = "";
				recordMemoryModel.FreeReason = freeReason;
				recordMemoryModel.BigSmall = Model.PubVal.Channels[ParkingMonitoring.modulus].iBigSmall;
				recordMemoryModel.CarparkNO = Model.PubVal.iParkingNo;
				recordMemoryModel.CPH = ((ParkingMonitoring.MyChepaiHao[ParkingMonitoring.modulus] == null) ? "" : ParkingMonitoring.MyChepaiHao[ParkingMonitoring.modulus]);
				recordMemoryModel.Temp4 = this.cQRCode;
				this.bll.AddRecordMemory(recordMemoryModel);
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控:WriteTemp", ex.Message + ex.StackTrace);
			}
		}
		/// <summary>
		/// Returns true when the first row of the relevant record set is no more than
		/// iInOutLimitSeconds old and that limit is above 4. A limit of 4 or less always gives
		/// false. MyComeGo 0 checks only the out record; any other value checks the in record first
		/// and can fall back to the out record. Database errors are not caught here and reach the
		/// caller.
		/// </summary>
		private bool ComeGoLimit(int MyComeGo, string MyCardNO)
		{
			// Both record sets are fetched before branching, even on paths that read only one of
			// them.
			DataSet carcomerecord = this.bll.GetCarcomerecord(MyCardNO);
			DataSet cargooutrecord = this.bll.GetCargooutrecord(MyCardNO);
			bool result;
			if (MyComeGo == 0)
			{
				if (cargooutrecord.Tables[0].Rows.Count > 0)
				{
					TimeSpan timeSpan = DateTime.Now - Convert.ToDateTime(cargooutrecord.Tables[0].Rows[0]["OutTime"].ToString());
					// Whole seconds are built from the span's components, dropping milliseconds: 1
					// day 0:02:05 gives 86400 + 125 = 86525. A record time later than now gives a
					// negative value, which counts as within the limit.
					int seconds = timeSpan.Seconds + timeSpan.Minutes * 60 + timeSpan.Hours * 60 * 60 + timeSpan.Days * 60 * 60 * 24;
					if (seconds <= Model.PubVal.iInOutLimitSeconds && Model.PubVal.iInOutLimitSeconds > 4)
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
			}
			else if (carcomerecord.Tables[0].Rows.Count > 0)
			{
				TimeSpan timeSpan2 = DateTime.Now - Convert.ToDateTime(carcomerecord.Tables[0].Rows[0]["InTime"].ToString());
				int seconds = timeSpan2.Seconds + timeSpan2.Minutes * 60 + timeSpan2.Hours * 60 * 60 + timeSpan2.Days * 60 * 60 * 24;
				if (seconds <= Model.PubVal.iInOutLimitSeconds && Model.PubVal.iInOutLimitSeconds > 4)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else if (Model.PubVal.bIdReReadHandle && Convert.ToBoolean(Model.PubVal.iIDOneInOneOut))
			{
				result = false;
			}
			else if (cargooutrecord.Tables[0].Rows.Count > 0)
			{
				TimeSpan timeSpan3 = DateTime.Now - Convert.ToDateTime(cargooutrecord.Tables[0].Rows[0]["OutTime"].ToString());
				int seconds = timeSpan3.Seconds + timeSpan3.Minutes * 60 + timeSpan3.Hours * 60 * 60 + timeSpan3.Days * 60 * 60 * 24;
				if (seconds <= Model.PubVal.iInOutLimitSeconds && Model.PubVal.iInOutLimitSeconds > 4)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Opens the barrier and drives the display for the channel at modulus; exceptions are
		/// logged. In the "3F" card model it sends an optional soft open plus a display message
		/// chosen by card type. Otherwise iOpenType 4 only shows the ParkingOpen dialog, 5 sends a
		/// command sequence without a dialog, and any other value sends commands and then shows the
		/// dialog.
		/// </summary>
		private void Flag3hereopen()
		{
			try
			{
				if (ParkingMonitoring.cCardModel == "3F")
				{
					// The (12, 5) command is sent only when bIDSoftOpen is set; the display
					// branches below run either way.
					if (Model.PubVal.bIDSoftOpen)
					{
						SYBEVAN.SedBll sedBll = new SYBEVAN.SedBll(Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, 1007, 1005);
						if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
						{
							sedBll.SendCommand(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, 12, 5, Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
						}
						else
						{
							this.axznykt_1.OpenEtc2010znykt_(Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID), 12, 5);
						}
					}
					// The card type is the first three characters of CR.GetCardType's result. A
					// shorter result throws and is logged, leaving the display unchanged. Each
					// comparison calls GetCardType again.
					if (CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Tmp")
					{
						// LskMoney gets the fee as a zero-padded four-digit decimal string. With
						// iXsd 1, or iXsd 0 and iChargeType 3, the fee is divided first: by 100
						// when iChargeType is 3 and iXsdNum is not 1, otherwise by 10. Fee 123.5
						// becomes 12.35, rounds to 12, pads to "000012" and is cut to "0012". A
						// value above 9999 keeps only its last four digits.
						if (Model.PubVal.iXsd == 1 || (Model.PubVal.iXsd == 0 && Model.PubVal.iChargeType == 3))
						{
							if (Model.PubVal.iChargeType == 3)
							{
								if (Model.PubVal.iXsdNum == 1)
								{
									// Convert.ToInt32 on a decimal rounds to the nearest integer
									// with ties to even, so 2.5 becomes 2 and 3.5 becomes 4.
									string text = "0000" + Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text) / 10m).ToString();
									ParkingMonitoring.LskMoney = text.Substring(text.Length - 4, 4);
								}
								else
								{
									string text2 = "0000" + Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text) / 100m).ToString();
									ParkingMonitoring.LskMoney = text2.Substring(text2.Length - 4, 4);
								}
							}
							else
							{
								string text3 = "0000" + Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text) / 10m).ToString();
								ParkingMonitoring.LskMoney = text3.Substring(text3.Length - 4, 4);
							}
						}
						else
						{
							string text4 = "0000" + Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text)).ToString();
							ParkingMonitoring.LskMoney = text4.Substring(text4.Length - 4, 4);
						}
						SYBEVAN.SedBll sedBll2 = new SYBEVAN.SedBll(Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, 1007, 1005);
						if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
						{
							// The display receives the unscaled fee, rounded to an integer, as
							// four hex digits (25 gives "0019"). This is independent of the
							// LskMoney scaling above.
							sedBll2.ShowLed(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text)).ToString("X4"), Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
						}
						else
						{
							short iCommand = Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID);
							string text5 = Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text)).ToString("X4");
							this.axznykt_1.LskOut2010znykt_(ref iCommand, ref text5);
						}
					}
					else if (CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Fre")
					{
						SYBEVAN.SedBll sedBll3 = new SYBEVAN.SedBll(Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, 1007, 1005);
						if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
						{
							// "Fre" and "Mth" cards send CYkDay to the display and differ only in
							// the code passed with it, 83 or 75.
							sedBll3.ShowLed(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, ParkingMonitoring.CYkDay, 83, Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
						}
						else
						{
							short iCommand2 = Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID);
							// CYkDay is passed by ref, so the control call can overwrite the
							// shared static field.
							this.axznykt_1.YkOut2010znykt_(ref iCommand2, ref ParkingMonitoring.CYkDay, 83);
						}
					}
					else if (CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Mth")
					{
						SYBEVAN.SedBll sedBll4 = new SYBEVAN.SedBll(Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, 1007, 1005);
						if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
						{
							sedBll4.ShowLed(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, ParkingMonitoring.CYkDay, 75, Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
						}
						else
						{
							short iCommand3 = Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID);
							byte b = 75;
							this.axznykt_1.YkOut2010znykt_(ref iCommand3, ref ParkingMonitoring.CYkDay, (short)b);
						}
					}
					else if (CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Mtp" && (Model.PubVal.iXsd == 1 || (Model.PubVal.iXsd == 0 && Model.PubVal.iChargeType == 3)))
					{
						if (Model.PubVal.iXsd == 1 || (Model.PubVal.iXsd == 0 && Model.PubVal.iChargeType == 3))
						{
							if (Model.PubVal.iChargeType == 3)
							{
								if (Model.PubVal.iXsdNum == 1)
								{
									string text6 = "0000" + Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text) / 10m).ToString();
									ParkingMonitoring.LskMoney = text6.Substring(text6.Length - 4, 4);
								}
								else
								{
									string text7 = "0000" + Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text) / 100m).ToString();
									ParkingMonitoring.LskMoney = text7.Substring(text7.Length - 4, 4);
								}
							}
							else
							{
								string text8 = "0000" + Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text) / 10m).ToString();
								ParkingMonitoring.LskMoney = text8.Substring(text8.Length - 4, 4);
							}
						}
						else
						{
							string text9 = "0000" + Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text)).ToString();
							ParkingMonitoring.LskMoney = text9.Substring(text9.Length - 4, 4);
						}
						SYBEVAN.SedBll sedBll5 = new SYBEVAN.SedBll(Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, 1007, 1005);
						if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
						{
							sedBll5.ShowLed(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text)).ToString("X4"), Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
						}
						else
						{
							short iCommand4 = Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID);
							string text10 = Convert.ToInt32(Convert.ToDecimal(this.lblbuckleMoney.Text)).ToString("X4");
							this.axznykt_1.LskOut2010znykt_(ref iCommand4, ref text10);
						}
					}
				}
				else if (Model.PubVal.Channels[ParkingMonitoring.modulus].iOpenType == 4)
				{
					// The dialog is modal, so this handler blocks until it closes. It receives
					// EnterPat_Photo as a callback, plus the channel index and that channel's
					// robot handle.
					ParkingOpen parkingOpen = new ParkingOpen(new ParkingMonitoring.ParkingMonitoringWHandler(this.EnterPat_Photo), ParkingMonitoring.modulus, this.iRobotHandle[ParkingMonitoring.modulus]);
					parkingOpen.ShowDialog();
					parkingOpen.Dispose();
				}
				else if (Model.PubVal.Channels[ParkingMonitoring.modulus].iOpenType == 5)
				{
					// Sends (4, 3) twice, then (12, 5), pausing 50 ms between sends only when
					// bSleep is set. The same SedBll instance serves all three network sends.
					SYBEVAN.SedBll sedBll6 = new SYBEVAN.SedBll(Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, 1007, 1005);
					if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
					{
						sedBll6.SendCommand(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, 4, 3, Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
					}
					else
					{
						this.axznykt_1.OpenEtc2010znykt_(Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID), 4, 3);
					}
					if (Model.PubVal.bSleep)
					{
						Thread.Sleep(50);
					}
					if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
					{
						sedBll6.SendCommand(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, 4, 3, Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
					}
					else
					{
						this.axznykt_1.OpenEtc2010znykt_(Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID), 4, 3);
					}
					if (Model.PubVal.bSleep)
					{
						Thread.Sleep(50);
					}
					if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
					{
						sedBll6.SendCommand(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, 12, 5, Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
					}
					else
					{
						this.axznykt_1.OpenEtc2010znykt_(Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID), 12, 5);
					}
				}
				else
				{
					// Sends (4, 1) twice with the optional 50 ms pause, then shows the ParkingOpen
					// dialog as for iOpenType 4.
					SYBEVAN.SedBll sedBll7 = new SYBEVAN.SedBll(Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, 1007, 1005);
					if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
					{
						sedBll7.SendCommand(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, 4, 1, Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
					}
					else
					{
						this.axznykt_1.OpenEtc2010znykt_(Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID), 4, 1);
					}
					if (Model.PubVal.bSleep)
					{
						Thread.Sleep(50);
					}
					if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
					{
						sedBll7.SendCommand(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, 4, 1, Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
					}
					else
					{
						this.axznykt_1.OpenEtc2010znykt_(Convert.ToInt16(Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID), 4, 1);
					}
					ParkingOpen parkingOpen2 = new ParkingOpen(new ParkingMonitoring.ParkingMonitoringWHandler(this.EnterPat_Photo), ParkingMonitoring.modulus, this.iRobotHandle[ParkingMonitoring.modulus]);
					parkingOpen2.ShowDialog();
					parkingOpen2.Dispose();
				}
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控:Flag3hereopen", ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		/// <summary>
		/// Sends a text message to each surplus display configured for this computer name and the
		/// current channel's controller. Each row's ShowWay digits pick the content: '4' the plate,
		/// '6' the fee, '5' the row's CPHEndStr. Rows whose text ends up empty are skipped. Any
		/// exception, such as a non-numeric balance label, is logged and stops the remaining rows.
		/// </summary>
		private void SurplusCPH()
		{
			try
			{
				SYBEVAN.SedBll sedBll = new SYBEVAN.SedBll(Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, 1007, 1005);
				DataTable surplusCar = this.bll.GetSurplusCar(CR.CR.GetComputerName(), Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID);
				string cph = this.lblCarNo.Text;
				string cardType = CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3);
				int sentCount = 0;
				foreach (DataRow dataRow in surplusCar.Rows)
				{
					string showWay = dataRow["ShowWay"].ToString();
					string text4 = "";
					string showText = "";
					bool flag = false;
					// The plate is shown only when it is exactly seven characters and not one of
					// the listed excluded values.
					if (showWay.Contains("4") && cph.Length == 7 && cph != "0000000" && cph != "6666666" && ParkingMonitoring.strPlateTalk != "京000000" && cph != "8888888" && cph != "")
					{
						showText = cph;
					}
					// Fee text applies to "Tmp" and "Str" cards on a channel whose iInOut is 1,
					// and "Str" also gets the balance. An empty fee label counts as 0. Parts are
					// joined with single spaces, e.g. the plate, a space, then the fee text.
					if (showWay.Contains("6") && (cardType == "Tmp" || cardType == "Str") && Model.PubVal.Channels[ParkingMonitoring.modulus].iInOut == 1)
					{
						string feeText = "此次收费" + Convert.ToDecimal((this.lblbuckleMoney.Text == "") ? "0" : this.lblbuckleMoney.Text).ToString() + "元";
						showText += ((showText != "") ? (" " + feeText) : feeText);
						if (cardType == "Str")
						{
							showText = showText + " 余额" + Convert.ToDecimal(this.lblMoney.Text).ToString() + "元";
						}
					}
					// CPHEndStr is appended unless ShowWay and the card type make the fee
					// eligible. This holds even when the fee was not shown because the channel's
					// iInOut is not 1.
					if (showWay.Contains("5") && (!showWay.Contains("6") || (cardType != "Tmp" && cardType != "Str")))
					{
						showText += ((showText != "") ? (" " + dataRow["CPHEndStr"].ToString()) : dataRow["CPHEndStr"].ToString());
					}
					if (showText != "")
					{
						string frame;
						if (flag)
						{
							frame = string.Concat(new string[]
							{
								"01",
								dataRow["Speed"].ToString(),
								"00",
								dataRow["Color"].ToString(),
								dataRow["SumTime"].ToString(),
								CR.CR.GetStrTo16(showText)
							});
						}
						else
						{
							// The frame is the row's Move, Speed, StopTime, Color and SumTime
							// columns as stored, followed by the text converted by CR.GetStrTo16.
							frame = string.Concat(new string[]
							{
								dataRow["Move"].ToString(),
								dataRow["Speed"].ToString(),
								dataRow["StopTime"].ToString(),
								dataRow["Color"].ToString(),
								dataRow["SumTime"].ToString(),
								CR.CR.GetStrTo16(showText)
							});
						}
						// The checksum is the sum of the frame's bytes from CR.GetByteArray modulo
						// 256, written as two hex digits; bytes summing to 0x1A3 give "A3".
						int checkSum = 0;
						byte[] byteArray = CR.CR.GetByteArray(frame);
						byte[] array = byteArray;
						for (int i = 0; i < array.Length; i++)
						{
							byte b = array[i];
							checkSum += b;
						}
						checkSum %= 256;
						// Packet layout: "CC", SurplusID as two hex digits (10 gives "0A"), the
						// fixed "BB5154", the checksum, the frame and a closing "FF". A SurplusID
						// above 255 yields more than two digits.
						string strCtrlAndCom = "CC" + Convert.ToInt32(dataRow["SurplusID"].ToString()).ToString("X2") + "BB5154" + checkSum.ToString("X2") + frame + "FF";
						// iXieYi 1 sends directly, and iXieYi 0 reconfigures the axznykt_1 port
						// around the send. Any other value sends nothing.
						if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 1)
						{
							SendVoice.SurplusCtrlLedShow(this.axznykt_1, Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, Convert.ToInt16(dataRow["SurplusID"].ToString()), Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, strCtrlAndCom, checkSum, frame, ParkingMonitoring.m_nSerialHandle[ParkingMonitoring.modulus], Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
						}
						else if (Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi == 0)
						{
							// The control is closed and reset with PropertyY 40701 for the display
							// send. Afterwards it is closed again and left with PropertyY 3 after
							// each row.
							this.axznykt_1.CloseCom_();
							this.axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
							this.axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
							this.axznykt_1.PropertyY = 40701;
							sentCount++;
							// On a channel with iInOut 0, the first send waits 250 ms and later
							// ones 50 ms; other channels always wait 50 ms. sentCount counts only
							// sends on this path.
							if (Model.PubVal.Channels[ParkingMonitoring.modulus].iInOut == 0)
							{
								if (sentCount == 1)
								{
									Thread.Sleep(250);
								}
								else
								{
									Thread.Sleep(50);
								}
							}
							else
							{
								Thread.Sleep(50);
							}
							SendVoice.SurplusCtrlLedShow(this.axznykt_1, Model.PubVal.Channels[ParkingMonitoring.modulus].iCtrlID, Convert.ToInt16(dataRow["SurplusID"].ToString()), Model.PubVal.Channels[ParkingMonitoring.modulus].sIP, strCtrlAndCom, checkSum, frame, ParkingMonitoring.m_nSerialHandle[ParkingMonitoring.modulus], Model.PubVal.Channels[ParkingMonitoring.modulus].iXieYi);
							this.axznykt_1.CloseCom_();
							this.axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
							this.axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
							this.axznykt_1.PropertyY = 3;
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控:SurplusCPH", ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		/// <summary>
		/// Converts a hex string to decimal, zero-padded to at least five digits: "FFFF" gives
		/// "65535" and "1A" gives "00026". Non-hex input throws FormatException.
		/// </summary>
		public string ClassCardsOn(string mStr)
		{
			return Convert.ToInt32(mStr, 16).ToString("00000");
		}
		/// <summary>
		/// Empties the card detail labels; label11 is reset to its fixed caption text rather than
		/// emptied.
		/// </summary>
		private void ClearAll()
		{
			this.lblcard.Text = "";
			this.lblcardModel.Text = "";
			this.lblinDateTime.Text = "";
			this.lbloutDateTime.Text = "";
			this.lblMoney.Text = "";
			this.label11.Text = "剩余金额：       ";
			this.lblbuckleMoney.Text = "";
			this.lblCarNo.Text = "";
			this.LblRsNo.Text = "";
			this.LblRsName.Text = "";
			this.lblDeptName.Text = "";
		}
		private void btnExit_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		private void OnFrameChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// The button caption selects the mode. With the vehicle-entry caption, it lists every
		/// channel with iInOut 0. More than one shows cmbCarIn for a choice, exactly one calls
		/// DZNOShiBie with that channel's index, and none does nothing. Otherwise it opens
		/// ParkingWriteTempCar, which needs bSetTempCardPlate and FlagOne.
		/// </summary>
		private void btnPreCPH_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.btnPreCPH.Text == "车辆入场")
				{
					this.cmbCarIn.Items.Clear();
					this.cmbCarIn.Text = "";
					int nOpenID = 0;
					int num = 0;
					for (int i = 0; i < Model.PubVal.iChannelCount; i++)
					{
						if (Model.PubVal.Channels[i].iInOut == 0)
						{
							num++;
							nOpenID = i;
							this.cmbCarIn.Items.Add(Model.PubVal.Channels[i].sInOutName);
						}
					}
					if (num > 1)
					{
						this.cmbCarIn.Visible = true;
					}
					else if (num == 1)
					{
						this.DZNOShiBie(nOpenID);
					}
				}
				else if (Model.PubVal.bSetTempCardPlate)
				{
					if (ParkingMonitoring.FlagOne)
					{
						ParkingMonitoring.CarSetup = 1;
						ParkingWriteTempCar parkingWriteTempCar = new ParkingWriteTempCar();
						parkingWriteTempCar.ShowDialog();
						parkingWriteTempCar.Dispose();
					}
					else
					{
						this.LblDisplay.Text = "只有入口可预置临时车牌/卡类！";
					}
				}
				else
				{
					this.LblDisplay.Text = "没有权限预制临时卡车牌";
				}
			}
			catch (Exception ex)
			{
				this.LblDisplay.Text = ex.Message + "(" + this.btnPreCPH.Text + ")";
				this.log.Add("在线监控:btnPreCPH_Click", ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		/// <summary>
		/// Derives the static role flags from the channel list: iInOut 0 sets FlagOne, 1 or 3 sets
		/// FlagTwo (3 also sets MyShoukaji to 1), and 4 sets both; other values are ignored. It
		/// only ever sets flags to true, so earlier true values persist. It must run after
		/// PubVal.Channels is loaded.
		/// </summary>
		private void ComeGoFlagSumCar()
		{
			for (int i = 0; i < Model.PubVal.iChannelCount; i++)
			{
				if (Model.PubVal.Channels[i].iInOut == 0)
				{
					ParkingMonitoring.FlagOne = true;
				}
				else if (Model.PubVal.Channels[i].iInOut == 1 || Model.PubVal.Channels[i].iInOut == 3)
				{
					ParkingMonitoring.FlagTwo = true;
					if (Model.PubVal.Channels[i].iInOut == 3)
					{
						ParkingMonitoring.MyShoukaji = 1;
					}
				}
				else if (Model.PubVal.Channels[i].iInOut == 4)
				{
					ParkingMonitoring.FlagOne = true;
					ParkingMonitoring.FlagTwo = true;
				}
			}
		}
		/// <summary>
		/// With the vehicle-exit caption, it lists channels with iInOut 1 whose iCtrlID equals
		/// iOpenID and selects one as btnPreCPH_Click does. Otherwise it cancels presets on every
		/// channel with iInOut 0 by sending a fixed card-type string.
		/// </summary>
		private void btnUnPreCPH_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.btnUnPreCPH.Text == "车辆出场")
				{
					this.cmbCarOut.Items.Clear();
					this.cmbCarOut.Text = "";
					int nOpenID = 0;
					int num = 0;
					for (int i = 0; i < Model.PubVal.iChannelCount; i++)
					{
						if (Model.PubVal.Channels[i].iInOut == 1 && Model.PubVal.Channels[i].iCtrlID == Model.PubVal.Channels[i].iOpenID)
						{
							num++;
							nOpenID = i;
							this.cmbCarOut.Items.Add(Model.PubVal.Channels[i].sInOutName);
						}
					}
					if (num > 1)
					{
						this.cmbCarOut.Visible = true;
					}
					else if (num == 1)
					{
						this.DZNOShiBie(nOpenID);
					}
				}
				else
				{
					for (int j = 0; j < Model.PubVal.iChannelCount; j++)
					{
						if (Model.PubVal.Channels[j].iInOut == 0)
						{
							SYBEVAN.SedBll sedBll = new SYBEVAN.SedBll(Model.PubVal.Channels[j].sIP, 1007, 1005);
							string text = "";
							if (Model.PubVal.Channels[j].iXieYi == 1)
							{
								text = sedBll.PrecutcardType(Model.PubVal.Channels[j].iCtrlID, "0038383838383838", Model.PubVal.Channels[j].iXieYi);
							}
							else
							{
								short iCommand = Convert.ToInt16(Model.PubVal.Channels[j].iCtrlID);
								string cardType = "0088888888";
								text = this.axznykt_1.PreLoadCar2010znykt_(ref iCommand, ref cardType);
							}
							// The success message appears if any channel returns "0"; other
							// results leave LblDisplay as it was, so a later failing channel does
							// not clear it.
							if (text == "0")
							{
								this.LblDisplay.Text = "取消预制成功！";
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.LblDisplay.Text = ex.Message + "(" + this.btnUnPreCPH.Text + ")";
				this.log.Add("在线监控:btnUnPreCPH_Click", ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		private void btnInFree_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens the AddBlacklist dialog modally, then returns focus to label1.
				AddBlacklist addBlacklist = new AddBlacklist();
				addBlacklist.ShowDialog();
				addBlacklist.Dispose();
				this.label1.Focus();
			}
			catch (Exception ex)
			{
				this.LblDisplay.Text = ex.Message + "(" + this.btnInFree.Text + ")";
				this.log.Add("在线监控:btnInFree_Click", ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		private void btnOutFree_Click(object sender, EventArgs e)
		{
			try
			{
				// The caption is compared exactly, including its internal spaces, and doubles as
				// the state: Getline(true) switches the mode on and Getline(false) switches it
				// off.
				if (this.btnOutFree.Text == "调    试")
				{
					this.Getline(true);
					this.btnOutFree.Text = "取消调试";
				}
				else
				{
					this.Getline(false);
					this.btnOutFree.Text = "调    试";
				}
			}
			catch (Exception ex)
			{
				this.LblDisplay.Text = ex.Message + "(" + this.btnOutFree.Text + ")";
				this.log.Add("在线监控:btnOutFree_Click", ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		private void btnNoCardOut_Click(object sender, EventArgs e)
		{
			try
			{
				// Opening ParkingComeDate needs both bExceptionHandle and FlagTwo, which
				// ComeGoFlagSumCar sets when any channel has iInOut 1, 3 or 4.
				if (Model.PubVal.bExceptionHandle)
				{
					if (ParkingMonitoring.FlagTwo)
					{
						ParkingComeDate parkingComeDate = new ParkingComeDate(new ParkingMonitoring.ParkingMonitoringWHandler(this.EnterPat_Photo));
						parkingComeDate.ShowDialog();
						parkingComeDate.Dispose();
					}
					else
					{
						this.LblDisplay.Text = "出口限制！";
					}
				}
				else
				{
					this.LblDisplay.Text = "没有权限！";
				}
			}
			catch (Exception ex)
			{
				this.LblDisplay.Text = ex.Message + "(" + this.btnNoCardOut.Text + ")";
				this.log.Add("在线监控:btnNoCardOut_Click", ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		private void btnICCheck_Click(object sender, EventArgs e)
		{
			// Unlike the report buttons, this handler has no try/catch and does not return focus
			// to label1.
			UI.Card.ICCheck iCCheck = new UI.Card.ICCheck();
			iCCheck.ShowDialog();
			iCCheck.Dispose();
		}
		private void btnCarCharge_Click(object sender, EventArgs e)
		{
			// The report dialogs are modal; each is disposed after closing, and focus returns to
			// label1.
			UI.Report.ReportCarCharge reportCarCharge = new UI.Report.ReportCarCharge();
			reportCarCharge.ShowDialog();
			reportCarCharge.Dispose();
			this.label1.Focus();
		}
		private void btnMonthTime_Click(object sender, EventArgs e)
		{
			UI.Report.ReportDeadline reportDeadline = new UI.Report.ReportDeadline();
			reportDeadline.ShowDialog();
			reportDeadline.Dispose();
			this.label1.Focus();
		}
		private void btnInPark_Click(object sender, EventArgs e)
		{
			UI.Report.ReportInPark reportInPark = new UI.Report.ReportInPark();
			reportInPark.ShowDialog();
			reportInPark.Dispose();
			this.label1.Focus();
		}
	}
}
