/*
 * Prepares exit charging and records entries for the parking monitor's current channel, which is
 * selected by the modulus field. TempCarGo_AUTO and TempCarGo both run CphCompare to decide
 * whether the recognised plate must be confirmed, and may then update the stored record. Each then
 * packs card, time, plate, discount and order data into a TempModel and opens a ParkingChargeForm
 * with a list whose first item is that confirm flag. Both share static per-channel arrays such as
 * MyChepaiHao, CarNoNo, zhOrder and zhInTime with the rest of the class, and clear the order,
 * reserve and in-time slots once the form is shown. LoadCarGo and LoadCarGoOut reset and fill the
 * IRecord, sInGate and sInUser statics, and JjcgetWriteStore writes the entry record and its
 * follow-up notices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using BLL;
using SYBEVAN;
using Model;
using Newtonsoft.Json;
using UI.TCPInterface;

namespace UI.Parking
{
	public partial class ParkingMonitoring : FormBase
	{
		/// <summary>
		/// Opens the charge window for the automatic exit path. Unlike TempCarGo, it skips
		/// JJcUpdateStore while a plate confirmation is pending, stores the plate in
		/// strOutContinuityCPH, generates an order number when none is stored and passes
		/// bCkzNoMoney. Any exception is logged and its message shown in LblDisplay, and the steps
		/// after the failing one are skipped.
		/// </summary>
		private void TempCarGo_AUTO(int iIndex)
		{
			try
			{
				// TbBaoJia is set only when iSFLed is 1 and bDispLY is true.
				if (PubVal.iSFLed == 1)
				{
					if (PubVal.bDispLY)
					{
						PubVal.TbBaoJia = true;
					}
					switch (PubVal.iSFLed)
					{
					case 0:
						PubVal.TbBaoJia = true;
						break;
					case 1:
						break;
					}
				}
				string realInTime = "";
				// Under central charging with bOutSF, the OutTime column of the first GetMyRsX row
				// becomes the real in time. It is kept in zhInTime for this index and passed to
				// the form as inDateTimeReal, and it stays empty when no row is found.
				if (UI.CR.PubVal.bCentralCharge && UI.CR.PubVal.bOutSF)
				{
					DataSet outCardNo = this.bll.GetMyRsX(this.lblcard.Text, "", PubVal.iParkingNo, PubVal.Channels[modulus].iBigSmall, "");
					if (outCardNo.Tables[0].Rows.Count > 0)
					{
						realInTime = outCardNo.Tables[0].Rows[0]["OutTime"].ToString();
						ParkingMonitoring.zhInTime[iIndex] = realInTime;
					}
				}
				// CphCompare sets the shared bCphConfirm flag that the next steps read, so it has
				// to run first.
				this.CphCompare();
				// The stored record is updated unless bIdSfCancel is on with an eight-character
				// card number, or a plate confirmation is pending.
				if ((!PubVal.bIdSfCancel || this.lblcard.Text.Length != 8) && !ParkingMonitoring.bCphConfirm)
				{
					this.JJcUpdateStore();
				}
				// A null or empty recognised plate is replaced by a fixed value, so the form and
				// the order number always get a non-empty plate.
				if (ParkingMonitoring.MyChepaiHao[modulus] == null || ParkingMonitoring.MyChepaiHao[modulus] == "")
				{
					ParkingMonitoring.MyChepaiHao[modulus] = "88888888";
				}
				// The list passed to the form holds the confirm flag as "True" or "False", the
				// recognised plate and, in most cases, the plate on record.
				List<string> list = new List<string>
				{
					ParkingMonitoring.bCphConfirm.ToString(),
					ParkingMonitoring.MyChepaiHao[modulus]
				};
				// For a Tmp card, a third item is added only when confirmation is needed: the
				// record plate if it differs from the recognised one, otherwise an empty string.
				// Without confirmation the list has two items. Other card types always get a third
				// item. A card type shorter than three characters throws at Substring and ends in
				// the catch.
				if (UI.CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Tmp")
				{
					if (ParkingMonitoring.bCphConfirm)
					{
						if (ParkingMonitoring.MyChepaiHao[modulus] != ParkingMonitoring.CarNoNo[modulus])
						{
							list.Add(ParkingMonitoring.CarNoNo[modulus]);
						}
						else
						{
							list.Add("");
						}
					}
				}
				else if (ParkingMonitoring.CarNoNo[modulus] == "")
				{
					list.Add("");
				}
				else
				{
					list.Add(ParkingMonitoring.CarNoNo[modulus]);
				}
				UI.TempModel.TempModel tempModel = new UI.TempModel.TempModel
				{
					CardNo = this.lblcard.Text,
					CardType = this.lblcardModel.Text
				};
				DateTime result;
				// An unparsable in or out time label is replaced by the current time in the form's
				// model and logged; the label itself is left as it was.
				if (DateTime.TryParse(this.lblinDateTime.Text, out result))
				{
					tempModel.inDateTime = this.lblinDateTime.Text;
				}
				else
				{
					tempModel.inDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					this.log.Add("在线监控", "TempCarGo_AUTO弹出时入场时间格式不对");
				}
				DateTime result2;
				if (DateTime.TryParse(this.lbloutDateTime.Text, out result2))
				{
					tempModel.outDateTime = this.lbloutDateTime.Text;
				}
				else
				{
					tempModel.outDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					this.log.Add("在线监控", "TempCarGo_AUTO弹出时出场时间格式不对");
				}
				tempModel.modulus = modulus;
				tempModel.Money = this.lblbuckleMoney.Text;
				tempModel.CPH = ParkingMonitoring.MyChepaiHao[modulus];
				tempModel.OutPic = ParkingMonitoring.MycomeGopicture[modulus];
				tempModel.iYHID = this.iYHID;
				tempModel.iYHMode = this.iYHMode;
				tempModel.iYHJH = this.iYHJH;
				tempModel.sYHAdr = this.sYHAdr;
				tempModel.sYHType = this.sYHType;
				tempModel.sYHValue = this.sYHValue;
				tempModel.inDateTimeReal = realInTime;
				tempModel.iCPHColor = this.iAutoColor[modulus];
				// Keeps the exit plate per channel. With bCouldWxScan on, bIsShowScreen off and a
				// QR code present, the QR code is kept instead.
				this.strOutContinuityCPH[modulus] = tempModel.CPH;
				// With iNoOutSameCarNoInDiffStaion set to 1, the plate, gate name and local PC are
				// recorded through AddPreAppearanceInfo before the form opens.
				if (PubVal.iNoOutSameCarNoInDiffStaion == 1)
				{
					this.bll.AddPreAppearanceInfo(tempModel.CPH, PubVal.Channels[modulus].sInOutName, PubVal.sLocalPC);
				}
				if (PubVal.bCouldWxScan && !PubVal.bIsShowScreen && this.cQRCode != null && this.cQRCode.Length > 0)
				{
					this.strOutContinuityCPH[modulus] = this.cQRCode;
				}
				// A stored order number is reused; only an empty one is generated below.
				tempModel.orderNo = ParkingMonitoring.zhOrder[modulus];
				if (string.IsNullOrEmpty(ParkingMonitoring.zhOrder[modulus]))
				{
					// The order number is a millisecond timestamp, a dash and plate characters 2
					// to 7, e.g. "20240101120000123-A12345" from a plate of seven or more
					// characters; a shorter plate gives fewer characters.
					tempModel.orderNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + ((tempModel.CPH ?? string.Empty).Length > 1 ? tempModel.CPH.Substring(1, Math.Min(6, tempModel.CPH.Length - 1)) : tempModel.CPH);
				}
				tempModel.FlowNumber = this.FlowNumber[modulus];
				tempModel.Temp4 = this.cQRCode;
				tempModel.iRobotHandle = this.iRobotHandle[modulus];
				// A month-charge memo is wrapped in square brackets, so "abc" becomes "[abc]"; a
				// null or empty memo gives an empty string.
				tempModel.strMonthChargeMemo = (string.IsNullOrEmpty(this.sMonthChargeMemo) ? string.Empty : ("[" + this.sMonthChargeMemo + "]"));
				tempModel.bCkzNoMoney = this.bCzkNoMoney;
				tempModel.sUserNo = this.LblRsNo.Text.Trim();
				tempModel.strMaximumCharge = UI.CR.PubVal.GetStrMaximumCharge[modulus];
				// Show opens the form without waiting, so the clearing below runs at once. The
				// model's orderNo already holds the string, so clearing zhOrder does not change
				// what the form received.
				ParkingChargeForm parkingChargeForm = new ParkingChargeForm(tempModel, list, BinData, CaptureIDCardPhoto, DisplayInformation);
				parkingChargeForm.Show();
				this.LblDisplay.Text = "车牌号码：" + tempModel.CPH + " 弹出收费窗口";
				// Clears the reserve, order and in-time slots so the next car on this channel
				// starts without them.
				ParkingMonitoring.zhReserve[modulus] = "";
				ParkingMonitoring.zhOrder[modulus] = "";
				ParkingMonitoring.zhInTime[iIndex] = "";
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控", "TempCarGo_AUTO" + ex.Message + "\r\n" + ex.StackTrace);
				this.LblDisplay.Text = ex.Message;
			}
		}

		/// <summary>
		/// Decides whether the recognised plate (MyChepaiHao) must be confirmed against the plate
		/// on record (CarNoNo) and stores the answer in the shared static bCphConfirm. Card types
		/// other than Mth, Tmp and Mtp leave the flag as the previous call set it.
		/// </summary>
		private void CphCompare()
		{
			// For Mth cards, confirmation is asked only when the plates differ and the auto-open
			// model for the channel's direction is 1. That model is iInAutoOpenModel when iInOut
			// is 0 and iOutAutoOpenModel otherwise.
			if (UI.CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Mth")
			{
				if (PubVal.Channels[modulus].iInOut == 0)
				{
					if (ParkingMonitoring.MyChepaiHao[modulus] != ParkingMonitoring.CarNoNo[modulus] && UI.CR.PubVal.iInAutoOpenModel == 1)
					{
						ParkingMonitoring.bCphConfirm = true;
					}
					else
					{
						ParkingMonitoring.bCphConfirm = false;
					}
				}
				else if (ParkingMonitoring.MyChepaiHao[modulus] != ParkingMonitoring.CarNoNo[modulus] && UI.CR.PubVal.iOutAutoOpenModel == 1)
				{
					ParkingMonitoring.bCphConfirm = true;
				}
				else
				{
					ParkingMonitoring.bCphConfirm = false;
				}
			}
			else if (UI.CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Tmp" || UI.CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Mtp")
			{
				// Tmp and Mtp cards look up the entry record by card number, parking number and
				// BigSmall value.
				DataTable inRecords = this.bll.SelectCome(ParkingMonitoring.CardNoNo[modulus], PubVal.iParkingNo, PubVal.Channels[modulus].iBigSmall);
				if (inRecords.Rows.Count > 0)
				{
					// The entry plate replaces CarNoNo unless it is empty or one of the two fixed
					// values tested here.
					if (inRecords.Rows[0]["CPH"].ToString() != "66666666" && inRecords.Rows[0]["CPH"].ToString() != "00000000" && inRecords.Rows[0]["CPH"].ToString() != "")
					{
						ParkingMonitoring.CarNoNo[modulus] = inRecords.Rows[0]["CPH"].ToString();
					}
					// With iOutAutoOpenModel below 2, differing plates or an empty recognised
					// plate need confirmation. Otherwise the record plate is shown in the
					// channel's text box and label, and no confirmation is asked. For example,
					// recognised "A1" and record "A2" with model 1 confirm, while model 2 shows
					// "A2" without confirming.
					if ((ParkingMonitoring.MyChepaiHao[modulus] != ParkingMonitoring.CarNoNo[modulus] || ParkingMonitoring.MyChepaiHao[modulus] == "") && UI.CR.PubVal.iOutAutoOpenModel < 2)
					{
						ParkingMonitoring.bCphConfirm = true;
					}
					else
					{
						this.txtCPHList[modulus].Text = ParkingMonitoring.CarNoNo[modulus];
						this.lblCarNo.Text = ParkingMonitoring.CarNoNo[modulus];
						ParkingMonitoring.bCphConfirm = false;
					}
				}
				else if (PubVal.Channels[modulus].iOpenType == 8)
				{
					// Without an entry record, open type 8 asks for confirmation, an offline
					// channel does not, and any other channel does.
					ParkingMonitoring.bCphConfirm = true;
				}
				else if (this.bOffLine[modulus])
				{
					ParkingMonitoring.bCphConfirm = false;
				}
				else
				{
					ParkingMonitoring.bCphConfirm = true;
				}
			}
		}

		/// <summary>
		/// Opens the charge window for the manual exit path. Before that, a high fee under charge
		/// type 3 is recomputed and announced. After CphCompare and the store update, bCphConfirm
		/// is cleared when bReadAuto is off, except for non-Tmp cards on open type 8 channels.
		/// </summary>
		private void TempCarGo()
		{
			try
			{
				// With charge type 3, iXsdNum 2 and a stored fee above 655.0, the fee is replaced
				// by GetMONEYBEIJING for the card type and the two label times. The new fee is
				// written back to the label and Shoufeijiner, spoken by the channel controller and
				// saved with UpdateCORDMEMORY. A time label that does not convert throws into the
				// catch, so no form opens.
				if (PubVal.iChargeType == 3 && PubVal.iXsdNum == 2 && ParkingMonitoring.Shoufeijiner[modulus] > 655.0)
				{
					decimal monybeijing = this.bll.GetMONEYBEIJING(ParkingMonitoring.CardType[modulus], Convert.ToDateTime(this.lblinDateTime.Text), Convert.ToDateTime(this.lbloutDateTime.Text));
					this.lblbuckleMoney.Text = monybeijing.ToString("0.00");
					ParkingMonitoring.Shoufeijiner[modulus] = Convert.ToDouble(monybeijing);
					SedBll sedBll = new SedBll(PubVal.Channels[modulus].sIP, 1007, 1005);
					string hex = UI.CR.CR.MoneyToChinese(this.lblbuckleMoney.Text.ToString());
					// The voice frame is built as hex text: the money hex between two fixed bytes,
					// then a two-digit YHXY checksum, then a leading byte count taken before the
					// checksum was added. For example, 4 money characters give 8 hex characters
					// and a count of 4, so the frame reads "04", those 8 characters, then the
					// checksum.
					string voiceData = "73" + UI.CR.CR.GetChineseMoney(hex) + "74";
					int dataLength = voiceData.Length / 2;
					voiceData += UI.CR.CR.YHXY(voiceData).ToString("X2");
					voiceData = dataLength.ToString("X2") + voiceData;
					string reply;
					// Protocol 1 sends through SedBll. Other protocols go through axznykt_1, whose
					// length is the byte count of the full frame plus one.
					if (PubVal.Channels[modulus].iXieYi == 1)
					{
						reply = sedBll.LoadLsNoX2010znykt(Convert.ToByte(PubVal.Channels[modulus].iCtrlID), 61, 114, voiceData, PubVal.Channels[modulus].iXieYi, 0);
					}
					else
					{
						short iCtrlID = Convert.ToInt16(PubVal.Channels[modulus].iCtrlID);
						short sNMsgType = 114;
						short iCmdType = 61;
						short iLength = Convert.ToInt16(voiceData.Length / 2 + 1);
						reply = this.axznykt_1.LoadLsNoX2010znykt_(ref iCtrlID, ref iCmdType, ref sNMsgType, iLength, ref voiceData);
					}
					string rEMARK = "收费类型:" + PubVal.iChargeType + " 卡片类型:" + ParkingMonitoring.CardType[modulus] + " 入场时间:" + this.lblinDateTime.Text + " 出场时间：" + this.lbloutDateTime.Text;
					// An empty money label is saved as 0.
					this.bll.UpdateCORDMEMORY(Convert.ToDecimal((this.lblbuckleMoney.Text == "") ? "0" : this.lblbuckleMoney.Text), ParkingMonitoring.CardNoNo[modulus], PubVal.Channels[modulus].sInOutName, 0, rEMARK, this.lbloutDateTime.Text);
				}
				if (PubVal.iSFLed == 1)
				{
					if (PubVal.bDispLY)
					{
						PubVal.TbBaoJia = true;
					}
					switch (PubVal.iSFLed)
					{
					case 0:
						PubVal.TbBaoJia = true;
						break;
					case 1:
						break;
					}
				}
				string realInTime = "";
				if (UI.CR.PubVal.bCentralCharge && UI.CR.PubVal.bOutSF)
				{
					DataSet outCardNo = this.bll.GetMyRsX(this.lblcard.Text, "", PubVal.iParkingNo, PubVal.Channels[modulus].iBigSmall, "");
					if (outCardNo.Tables[0].Rows.Count > 0)
					{
						realInTime = outCardNo.Tables[0].Rows[0]["OutTime"].ToString();
						ParkingMonitoring.zhInTime[iIndex] = realInTime;
					}
				}
				this.CphCompare();
				// Unlike the automatic path, the store update here does not depend on bCphConfirm.
				if (!PubVal.bIdSfCancel || this.lblcard.Text.Length != 8)
				{
					this.JJcUpdateStore();
				}
				if (ParkingMonitoring.MyChepaiHao[modulus] == null || ParkingMonitoring.MyChepaiHao[modulus] == "")
				{
					ParkingMonitoring.MyChepaiHao[modulus] = "88888888";
				}
				UI.TempModel.TempModel tempModel = new UI.TempModel.TempModel
				{
					CardNo = this.lblcard.Text,
					CardType = this.lblcardModel.Text
				};
				DateTime result;
				if (DateTime.TryParse(this.lblinDateTime.Text, out result))
				{
					tempModel.inDateTime = this.lblinDateTime.Text;
				}
				else
				{
					tempModel.inDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					this.log.Add("在线监控", "TempCarGo_AUTO弹出时入场时间格式不对");
				}
				DateTime result2;
				if (DateTime.TryParse(this.lbloutDateTime.Text, out result2))
				{
					tempModel.outDateTime = this.lbloutDateTime.Text;
				}
				else
				{
					tempModel.outDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					this.log.Add("在线监控", "TempCarGo_AUTO弹出时出场时间格式不对");
				}
				tempModel.modulus = modulus;
				tempModel.Money = this.lblbuckleMoney.Text;
				tempModel.CPH = ParkingMonitoring.MyChepaiHao[modulus];
				tempModel.OutPic = ParkingMonitoring.MycomeGopicture[modulus];
				tempModel.iYHID = this.iYHID;
				tempModel.iYHMode = this.iYHMode;
				tempModel.iYHJH = this.iYHJH;
				tempModel.sYHAdr = this.sYHAdr;
				tempModel.sYHType = this.sYHType;
				tempModel.sYHValue = this.sYHValue;
				tempModel.inDateTimeReal = realInTime;
				tempModel.iCPHColor = this.iAutoColor[modulus];
				// The stored order number is passed as it is, even when empty; this path generates
				// none.
				tempModel.orderNo = ParkingMonitoring.zhOrder[modulus];
				tempModel.Temp4 = this.cQRCode;
				tempModel.FlowNumber = this.FlowNumber[modulus];
				tempModel.iRobotHandle = this.iRobotHandle[modulus];
				tempModel.strMonthChargeMemo = (string.IsNullOrEmpty(this.sMonthChargeMemo) ? string.Empty : ("[" + this.sMonthChargeMemo + "]"));
				tempModel.sUserNo = this.LblRsNo.Text.Trim();
				tempModel.strMaximumCharge = UI.CR.PubVal.GetStrMaximumCharge[modulus];
				// This runs after JJcUpdateStore, so the cleared flag reaches only the form's
				// list, not the store update decision.
				if (!ParkingMonitoring.bReadAuto && PubVal.Channels[modulus].iOpenType != 8)
				{
					ParkingMonitoring.bCphConfirm = false;
				}
				else if (!ParkingMonitoring.bReadAuto && PubVal.Channels[modulus].iOpenType == 8 && ParkingMonitoring.CardType[modulus].Substring(0, 3) == "Tmp")
				{
					ParkingMonitoring.bCphConfirm = false;
				}
				List<string> list = new List<string>
				{
					ParkingMonitoring.bCphConfirm.ToString()
				};
				if (ParkingMonitoring.MyChepaiHao[modulus] == "")
				{
					this.log.Add("出场弹出确认车牌", "出场弹出确认车牌.车牌号为空！");
				}
				// Tmp cards pass the record plate as it is, while other types get a fixed value in
				// place of an empty record plate, so the list always has three items here.
				if (UI.CR.CR.GetCardType(this.lblcardModel.Text, 0).Substring(0, 3) == "Tmp")
				{
					list.Add(ParkingMonitoring.MyChepaiHao[modulus]);
					list.Add(ParkingMonitoring.CarNoNo[modulus]);
				}
				else
				{
					list.Add(ParkingMonitoring.MyChepaiHao[modulus]);
					if (ParkingMonitoring.CarNoNo[modulus] == "")
					{
						list.Add("88888888");
					}
					else
					{
						list.Add(ParkingMonitoring.CarNoNo[modulus]);
					}
				}
				ParkingChargeForm parkingChargeForm = new ParkingChargeForm(tempModel, list, BinData, CaptureIDCardPhoto, DisplayInformation);
				parkingChargeForm.Show();
				this.LblDisplay.Text = "车牌号码：" + tempModel.CPH + " 开始弹出收费窗口";
				ParkingMonitoring.zhOrder[modulus] = "";
				ParkingMonitoring.zhInTime[iIndex] = "";
				ParkingMonitoring.zhReserve[modulus] = "";
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控:TempCarGo", ex.Message + "\r\n" + ex.StackTrace);
				// The message and stack trace are shown in the display label as well as logged.
				this.LblDisplay.Text = ex.Message + "\r\n" + ex.StackTrace;
			}
		}

		/// <summary>
		/// Resets IRecord, sInGate and sInUser. Every path leaves IRecord at 0 and both strings
		/// empty, whatever bYXCFJL or the card type label say.
		/// </summary>
		private void LoadCarGo()
		{
			try
			{
				ParkingMonitoring.IRecord = 0;
				ParkingMonitoring.sInGate = "";
				ParkingMonitoring.sInUser = "";
				if (PubVal.bYXCFJL)
				{
				}
				else if (this.lblcardModel.Text == "操作卡")
				{
					ParkingMonitoring.IRecord = 0;
				}
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控:LoadCarGo", ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Queries GetOutCardNo2 with the in and out times, card, parking number, BigSmall value
		/// and fee. When a row comes back, it sets IRecord to 1 with the gate and user from columns
		/// 1 and 2. IRecord stays 0 when bYXCFJL is on, no row is found, the label shows the
		/// operator card type, or a time label fails to convert and the catch logs it.
		/// </summary>
		private void LoadCarGoOut()
		{
			try
			{
				ParkingMonitoring.IRecord = 0;
				ParkingMonitoring.sInGate = "";
				ParkingMonitoring.sInUser = "";
				// An empty out time label is filled with the current time so the conversion below
				// has a value.
				if (this.lbloutDateTime.Text.Length == 0)
				{
					this.lbloutDateTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				}
				if (PubVal.bYXCFJL)
				{
				}
				else
				{
					DataSet outCardNo = this.bll.GetOutCardNo2(Convert.ToDateTime(this.lblinDateTime.Text), Convert.ToDateTime(this.lbloutDateTime.Text), this.lblcard.Text, PubVal.iParkingNo, PubVal.Channels[modulus].iBigSmall, ParkingMonitoring.Shoufeijiner[modulus].ToString());
					if (outCardNo.Tables[0].Rows.Count > 0)
					{
						ParkingMonitoring.IRecord = 1;
						ParkingMonitoring.sInGate = outCardNo.Tables[0].Rows[0][1].ToString();
						ParkingMonitoring.sInUser = outCardNo.Tables[0].Rows[0][2].ToString();
					}
					outCardNo.Dispose();
					if (this.lblcardModel.Text == "操作卡")
					{
						ParkingMonitoring.IRecord = 0;
					}
				}
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控:LoadCarGoOut", ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Writes the entry record for the current channel, then handles the kiosk reply, the cloud
		/// entry, the temp-car list and multi-space cars. Exceptions in these steps are caught
		/// and logged by the inner catch.
		/// </summary>
		private void JjcgetWriteStore()
		{
			// An exception while building the model is logged here; none of the entry steps run
			// and isAllowEntry is not cleared.
			try
			{
				// The in time is formatted and parsed back, which drops fractions of a second.
				AdmissionModel admissionModel = new AdmissionModel
				{
					CardNO = ParkingMonitoring.CardNoNo[modulus],
					CPH = ParkingMonitoring.CarNoNo[modulus],
					CardType = ParkingMonitoring.CardType[modulus],
					InTime = Convert.ToDateTime(ParkingMonitoring.CarComeDate[modulus].ToString("yyyy-MM-dd HH:mm:ss"))
				};
				// sTmp gets "inErr" on a date error for index 0. The grace-period marker set next
				// overrides it when both apply.
				if (ParkingMonitoring.bDateTimeErr[0])
				{
					ParkingMonitoring.sTmp = "inErr";
				}
				if (this.bMouthPastdueDays)
				{
					ParkingMonitoring.sTmp = "过期宽限";
				}
				admissionModel.OutTime = DateTime.Now;
				string unauthorizedCph;
				// When this channel appears in DicIsUnauthorizedChannels with the same plate as
				// this entry, the gate name gets the unauthorised-lane suffix.
				if (UI.CR.PubVal.DicIsUnauthorizedChannels.TryGetValue(modulus, out unauthorizedCph) && admissionModel.CPH == unauthorizedCph)
				{
					admissionModel.InGateName = ParkingMonitoring.MycomegoName[modulus] + "[月租车未授权车道通行]";
				}
				else
				{
					admissionModel.InGateName = ParkingMonitoring.MycomegoName[modulus];
				}
				admissionModel.InOperator = PubVal.sUserName;
				admissionModel.InOperatorCard = PubVal.sUserCard;
				admissionModel.OutOperatorCard = "";
				admissionModel.OutOperator = "";
				// An entry starts with a zero fee and with both charge times set to now.
				admissionModel.SFJE = new decimal?(0m);
				admissionModel.SFTime = new DateTime?(DateTime.Now);
				admissionModel.OvertimeSFTime = new DateTime?(DateTime.Now);
				admissionModel.InPic = ParkingMonitoring.MycomeGopicture[modulus];
				admissionModel.InOut = new int?(PubVal.Channels[modulus].iInOut);
				admissionModel.ZJPic = this.sInParkType;
				admissionModel.BigSmall = new int?(PubVal.Channels[modulus].iBigSmall);
				// InUser stores the colour name of the recognised plate colour, and ZJPic holds
				// the current entry type text.
				admissionModel.InUser = UI.CR.CR.GetChineseColor(this.iAutoColor[modulus]);
				admissionModel.bMorePaingCar = false;
				try
				{
					// For Mth cards with bMorePaingCar on, the multi-space flag is set when the
					// user number matches an issued-card row. Single quotes in the number are
					// doubled inside the LIKE pattern.
					if (UI.CR.PubVal.bMorePaingCar && admissionModel.CardType.Substring(0, 3) == "Mth")
					{
						BLL.IssueCardBLL issueCardBLL = new BLL.IssueCardBLL();
						string serchSQL = " and f.UserNO like '%" + this.LblRsNo.Text.Trim().Replace("'", "''") + "%'";
						if (issueCardBLL.GetCarChePIss(serchSQL).Rows.Count > 0)
						{
							admissionModel.bMorePaingCar = true;
						}
						// Without bFZDCW, an entry count for the user and plate above the user's
						// person count makes this entry temporary. SFOperatorCard is marked, the
						// plate and a fixed suffix are spoken, and a notice window opens unless
						// bAlreadyNotice is set. With bFZDCW on, SFOperatorCard is not set here.
						if (!UI.CR.PubVal.bFZDCW)
						{
							if (this.bll.GetComeCount(this.LblRsNo.Text.Trim(), ParkingMonitoring.CarNoNo[modulus], UI.CR.PubVal.bFZDCW, PubVal.Channels[modulus].iBigSmall).Rows.Count > this.bll.GetPersonCount(this.LblRsNo.Text.Trim()))
							{
								admissionModel.SFOperatorCard = "临时";
								string str = UI.CR.CR.GetChineseCPH(ParkingMonitoring.CarNoNo[modulus]) + "9EADAC";
								base.SendVioce(str, modulus);
								if (!this.bAlreadyNotice)
								{
									UI.CR.WinFormAsync winFormAsync = new UI.CR.WinFormAsync(new UI.CR.WinFormAsyncModel
									{
										iFlag = 1,
										strInPic = "车位占用，临时车，请通行",
										strOutPic = ""
									});
									winFormAsync.OpenHeater(new Action<string, string, string>(this.LoadImageGoCome));
								}
							}
							else
							{
								admissionModel.SFOperatorCard = "";
							}
						}
					}
					else
					{
						admissionModel.SFOperatorCard = "";
					}
					// Only Str cards carry a balance, read from lblMoney. A non-numeric label
					// throws into the inner catch before the record is written.
					if (admissionModel.CardType.Substring(0, 3) == "Str")
					{
						admissionModel.Balance = new decimal?(Convert.ToDecimal(this.lblMoney.Text));
					}
					else
					{
						admissionModel.Balance = new decimal?(0m);
					}
					admissionModel.Temp4 = this.cQRCode;
					// An entry with isAllowEntry set uses the QR code text after the last dash as
					// both card number and plate. For example, "abc-123" gives "123"; with no
					// dash, the whole code is used.
					if (this.isAllowEntry[modulus])
					{
						string ticketNo = this.cQRCode.Substring(this.cQRCode.LastIndexOf("-") + 1, this.cQRCode.Length - this.cQRCode.LastIndexOf("-") - 1);
						admissionModel.CardNO = ticketNo;
						admissionModel.CPH = ticketNo;
						admissionModel.SFOperatorCard = "无牌车";
					}
					// The record is written here; the steps after it only add replies and extra
					// records.
					this.bll.AddAdmission_New(admissionModel, 20);
					// The ticket reply goes out only when the client for the channel's AndroidIP
					// exists and is connected. The frame is UTF-8 JSON wrapped as a
					// GetParkingTicket response, and both the raw bytes and the fields are logged.
					if (this.isAllowEntry[modulus] && UI.CR.PubVal.ChannelMachineTcpServer != null)
					{
						if (UI.CR.PubVal.ChannelMachineClients != null && UI.CR.PubVal.ChannelMachineClients.Count > 0 && PubVal.Channels[modulus].AndroidIP.Length > 0 && UI.CR.PubVal.ChannelMachineClients.ContainsKey(PubVal.Channels[modulus].AndroidIP) && UI.CR.PubVal.ChannelMachineClients[PubVal.Channels[modulus].AndroidIP] != null && UI.CR.PubVal.ChannelMachineClients[PubVal.Channels[modulus].AndroidIP].TcpClient.Connected)
						{
							CarInModel carInModel = new CarInModel
							{
								FlowNumber = this.FlowNumber[modulus],
								Result = 1,
								QrCode = this.cQRCode
							};
							byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(carInModel));
							TCPPackage package = new TCPPackage(TCPCommandType.GetParkingTicket, DirectionType.Response, bytes);
							byte[] packageBytes = TCPPackage.GetBytes(package);
							UI.CR.PubVal.ChannelMachineTcpServer.Send(UI.CR.PubVal.ChannelMachineClients[PubVal.Channels[modulus].AndroidIP], packageBytes, null);
							string arg = UI.CR.CR.ByteArrayToString(packageBytes);
							UI.CR.CR.SendReviceLog("发送到【" + UI.CR.PubVal.ChannelMachineClients[PubVal.Channels[modulus].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString() + "】取票成功回复 Data:" + arg, "RawData_");
							UI.CR.CR.SendReviceLog(string.Concat("发送到【", UI.CR.PubVal.ChannelMachineClients[PubVal.Channels[modulus].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString(), "】取票成功回复：流水编号:", carInModel.FlowNumber, "\t入场二维码URL：", carInModel.QrCode, "\t状态：", carInModel.Result), "ChannelMachine_");
						}
					}
					// The zh entry is written only with bCloudPark on and BigSmall 0. Mth cards
					// under bMtpInConfirm skip it in two cases: bMorePaingCar with type 1 and more
					// entries than persons, or overtime charge 1 with bMouthPastdue set.
					if (PubVal.bCloudPark && (!(admissionModel.CardType.Substring(0, 3) == "Mth") || !UI.CR.PubVal.bMtpInConfirm || !UI.CR.PubVal.bMorePaingCar || UI.CR.PubVal.bMorePaingType != 1 || this.bll.GetComeCount(this.LblRsNo.Text.Trim(), ParkingMonitoring.CarNoNo[modulus], UI.CR.PubVal.bFZDCW, PubVal.Channels[modulus].iBigSmall).Rows.Count <= this.bll.GetPersonCount(this.LblRsNo.Text.Trim())) && (!(admissionModel.CardType.Substring(0, 3) == "Mth") || PubVal.iYKOverTimeCharge != 1 || !ParkingMonitoring.bMouthPastdue || !UI.CR.PubVal.bMtpInConfirm) && PubVal.Channels[modulus].iBigSmall == 0)
					{
						string zh_order = "";
						string zh_cph = "";
						if (!string.IsNullOrEmpty(admissionModel.CPH))
						{
							// Same order-number format as on exit: a millisecond timestamp, a
							// dash, then characters 2 to 7 of the plate. It needs a plate of at
							// least seven characters. Otherwise the inner catch logs the
							// exception and the cloud entry, the temp-car record and the
							// multi-space handling that follow are all skipped.
							zh_order = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + admissionModel.CPH.Substring(1, 6);
							zh_cph = admissionModel.CPH;
						}
						else
						{
							// With no plate, the card number supplies both the zh plate and the
							// order suffix, with the same seven-character need.
							zh_cph = admissionModel.CardNO;
							zh_order = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + admissionModel.CardNO.Substring(1, 6);
						}
						// For an isAllowEntry entry, the order number is the QR code text after
						// the last "pro=". For example, "x?pro=ABC" gives "ABC".
						if (this.isAllowEntry[modulus] && this.cQRCode.LastIndexOf("-") > -1)
						{
							zh_order = this.cQRCode.Substring(this.cQRCode.LastIndexOf("pro=") + "pro=".Length, this.cQRCode.Length - this.cQRCode.LastIndexOf("pro=") - "pro=".Length);
						}
						string cardType = UI.CR.CR.CardTypeConvert(admissionModel.CardType);
						this.bll.addzh_enter(zh_order, zh_cph, cardType, admissionModel.InTime.ToString("yyyy-MM-dd HH:mm:ss"), admissionModel.InGateName, admissionModel.InOperator, admissionModel.InPic, ParkingMonitoring.zhReserve[modulus], 0);
						// Clears the order, in-time and reserve slots after the zh entry.
						ParkingMonitoring.zhOrder[modulus] = "";
						ParkingMonitoring.zhInTime[iIndex] = "";
						ParkingMonitoring.zhReserve[modulus] = "";
					}
					// The flag is cleared here and in the inner catch, so it applies to one entry
					// only.
					this.isAllowEntry[modulus] = false;
					// Tmp entries with a real plate are added through AddTemp unless bTempDown is
					// set; empty plates and the three fixed values tested here are left out.
					if (!UI.CR.PubVal.bTempDown && admissionModel.CardType.Substring(0, 3) == "Tmp" && admissionModel.CPH != "" && admissionModel.CPH != "66666666" && admissionModel.CPH != "00000000" && admissionModel.CPH != "88888888")
					{
						this.Ibll.AddTemp(admissionModel.CPH, admissionModel.InTime);
					}
					// For Mth cards on BigSmall 0 with bMorePaingCar, type 1 and bFZDCW,
					// MultiCW_Handle runs unless bMtpInConfirm is on and the plate is in
					// Frmopen_breakkeyValuePairs. A positive result speaks the plate and opens the
					// same occupied-space notice.
					if ((!UI.CR.PubVal.bMtpInConfirm || (UI.CR.PubVal.bMtpInConfirm && !UI.CR.PubVal.Frmopen_breakkeyValuePairs.Contains(admissionModel.CPH))) && UI.CR.PubVal.bMorePaingCar && UI.CR.PubVal.bMorePaingType == 1 && UI.CR.PubVal.bFZDCW && admissionModel.CardType.Substring(0, 3) == "Mth" && PubVal.Channels[modulus].iBigSmall == 0 && this.bll.MultiCW_Handle(admissionModel.CardNO, admissionModel.CPH, admissionModel.InTime.ToString("yyyy-MM-dd HH:mm:ss"), admissionModel.OutTime.ToString("yyyy-MM-dd HH:mm:ss"), PubVal.Channels[modulus].iInOut) > 0)
					{
						string voiceData = UI.CR.CR.GetChineseCPH(ParkingMonitoring.CarNoNo[modulus]) + "9EADAC";
						base.SendVioce(voiceData, modulus);
						UI.CR.WinFormAsync winFormAsync2 = new UI.CR.WinFormAsync(new UI.CR.WinFormAsyncModel
						{
							iFlag = 1,
							strInPic = "车位占用，临时车，请通行",
							strOutPic = ""
						});
						winFormAsync2.OpenHeater(new Action<string, string, string>(this.LoadImageGoCome));
					}
				}
				catch (Exception ex2)
				{
					this.isAllowEntry[modulus] = false;
					this.log.Add("在线监控:JjcgetWriteStore", ex2.Message + "\r\n" + ex2.StackTrace);
				}
				// These resets run even when the inner steps failed, so the next entry starts with
				// no plate colour and the default entry type text.
				this.strCPHColor[modulus] = "";
				this.sInParkType = "车牌识别";
			}
			catch (Exception ex)
			{
				this.log.Add("在线监控:JjcgetWriteStore", ex.Message + "\r\n" + ex.StackTrace);
			}
		}
	}
}
