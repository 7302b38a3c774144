/*
 * Shows the charge dialog for one vehicle leaving, filled from the TempModel passed to the
 * constructor, and lets the operator charge normally, release the car free, capture an ID, give up
 * opening the gate, apply a discount, change the card type or print a receipt. Load copies the
 * model into the labels, applies the switches in Model.PubVal, and then either sends the amount to
 * the channel's controller through Baojia or only refreshes the extra displays through SurplusCPH.
 * lblSFJE holds the base fee and txtMoney the amount actually charged; every discount or card-type
 * change recomputes txtMoney from lblSFJE and calls Baojia again. The charge, free, ID-capture and
 * give-up buttons write a record through the ParkingSetBLL instance and then close the form, and
 * FormClosing releases the USB device.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UI.TempModel;
using System.IO;
using UI.Personnel;
using Model;
using BLL;
using SYBEVAN;
using UI.CR;

namespace UI.Parking
{
	/// <summary>
	/// mUnload_Flag:卸载对话框标志;
	/// OpenKH:开闸控制卡号;
	/// bLoad:窗体是否加载;
	/// </summary>
	public partial class ParkingFixChange : System.Windows.Forms.Form
	{
		/// <summary>
		/// Passed by ref to SetUsbType before each SedBll send in Baojia; FormClosing closes it and
		/// sets it to null.
		/// </summary>
		private SYBEVAN.Hid usbHid = new SYBEVAN.Hid();
		private static int mUnload_Flag;
		BLL.ParkingSetBLL bll = new BLL.ParkingSetBLL();
		BLL.CardTypeSetBLL Cbll = new BLL.CardTypeSetBLL();
		BLL.OptLogBLL log = new BLL.OptLogBLL();
		private bool bSaveRecord;	//保存记录
		private int iCount = 0; //用于控制声光信息
		/// <summary>
		/// Only the branch of Baojia for controller IDs up to 127 writes this field through
		/// this.strRst; the other branches declare a local of the same name that hides it.
		/// </summary>
		private string strRst = "";

		/// <summary>
		/// Static, so the value set in btnGiveUp_Click is shared by every instance of this form.
		/// </summary>
		private static string OpenKH;
		///@bLoad false在未加载完时不进入车类装载事件
		private static bool bLoad = false;
		/// <summary>
		/// The vehicle being charged: source of card number, type, times, fee, plate and the
		/// channel index modulus that selects the Model.PubVal.Channels entry used for every
		/// controller call.
		/// </summary>
		private UI.TempModel.TempModel Tmodel;
		private static int iOpenCount = 0;
		private static int i2in1Tmp = 0;
		private static string FilesJpg = "";
		private static string Files = "";
		// 声明发布的事件  
		private ParkingMonitoring.ParkingMonitoringHandler BinDataHandler;//绑定要显示的信息  
		private ParkingMonitoringSmall.ParkingMonitoringHandler BinDataHandlerSmall;//绑定要显示的信息  
		private ParkingMonitoring.ParkingMonitoringPhotoHandler PhotoDataHandler;
		private ParkingMonitoringSmall.ParkingMonitoringPhotoHandler PhotoDataHandlerSmall;
		private ParkingMonitoring.SFDataHandler SFDataHandler;  //收费
		private ParkingMonitoringSmall.SFDataHandler SFDataHandlerSmall;  //收费
		/// <summary>
		/// Stores the large-window delegates; the handlers call these only when CR.PubVal reports a
		/// screen of at least 1440 by 900, and the Small fields stay null with this constructor.
		/// </summary>
		public ParkingFixChange(TempModel.TempModel model, ParkingMonitoring.ParkingMonitoringHandler _BinDataHandler, ParkingMonitoring.ParkingMonitoringPhotoHandler _PhotoDataHandler, ParkingMonitoring.SFDataHandler _SFDataHandler)
		{
			this.BinDataHandler = _BinDataHandler;
			this.PhotoDataHandler = _PhotoDataHandler;
			this.SFDataHandler = _SFDataHandler;
			Tmodel = model;
			InitializeComponent();
		}
		/// <summary>
		/// Stores the Small delegates, which the handlers call when the screen is smaller than 1440
		/// by 900; the large-window fields stay null with this constructor.
		/// </summary>
		public ParkingFixChange(TempModel.TempModel model, ParkingMonitoringSmall.ParkingMonitoringHandler _BinDataHandler, ParkingMonitoringSmall.ParkingMonitoringPhotoHandler _PhotoDataHandler, ParkingMonitoringSmall.SFDataHandler _SFDataHandler)
		{
			this.BinDataHandlerSmall = _BinDataHandler;
			this.PhotoDataHandlerSmall = _PhotoDataHandler;
			this.SFDataHandlerSmall = _SFDataHandler;
			Tmodel = model;
			InitializeComponent();
		}

		private void ParkingTempGob_big_Load(object sender, EventArgs e)
		{
			try
			{
				// bLoad stays false until the end of Load, so SelectedIndexChanged raised while
				// cmbCardType is bound and filled does not recompute the fee or call Baojia.
				bLoad = false;
				bSaveRecord = false;
				//绑定车类型(出 );
				CR.CR.BinDic(Cbll.GetCardType().Tables[0]);
				// Assigning DataSource can raise cmbCardType_SelectedIndexChanged; the bLoad flag
				// above keeps that call from doing anything.
				cmbCardType.DataSource = Cbll.GetTypeTo(CR.CR.GetCardType(Tmodel.CardType, 0));
				cmbCardType.DisplayMember = "CardType";
				cmbCardType.ValueMember = "Identifying";
				cmbFree.DataSource = bll.GetFreeReasonDefine();
				cmbFree.DisplayMember = "ItemDetail";
				cmbFree.ValueMember = "ItemID";
				//车辆图片
				BinContro();
				// The charged amount can be typed only when Model.PubVal.bSetTempMoney is true.
				txtMoney.ReadOnly = !Model.PubVal.bSetTempMoney;

				Rectangle rect = Screen.PrimaryScreen.Bounds;
				// Places the form at the bottom right of the primary working area; with a 1920 by
				// 1040 working area the form goes to (1517, 756).
				Point pos = new Point(Screen.PrimaryScreen.WorkingArea.Width - 403, Screen.PrimaryScreen.WorkingArea.Height - 284);
				this.Location = pos;
				// The ActiveX control is configured here with PropertyY 3; SurplusCPH switches it
				// to 40701 for one send and then restores these same three settings.
				axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
				axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
				axznykt_1.PropertyY = 3;
				// The discount feature is used only when iDiscount is 1; the checkbox state and
				// percentage are restored from the app config keys "zk" and "zkl".
				if (Model.PubVal.iDiscount == 1)
				{
					checkBox1.Enabled = true;
					checkBox1.Checked = Convert.ToBoolean(CR.CR.GetAppConfig("zk"));
					txtDiscount.Text = CR.CR.GetAppConfig("zkl");
					txtDiscount.Enabled = true;
					if (checkBox1.Checked == true)
					{
						if (Model.PubVal.iXsd == 0)
						{
							// Whole-currency mode: with a fee of 15 and discount 85 the product is
							// 12.75, and Convert.ToInt32 rounds it to 13; the else branch keeps
							// 12.75.
							txtMoney.Text = Convert.ToInt32(Convert.ToDecimal(lblSFJE.Text) * Convert.ToInt32(txtDiscount.Text) / 100).ToString();
						}
						else
						{
							txtMoney.Text = (Convert.ToDecimal(lblSFJE.Text) * Convert.ToInt32(txtDiscount.Text) / 100).ToString();
						}
					}
					else
					{
						// With the discount off only the percent sign is hidden here; the discount
						// box itself stays visible until checkBox1_Click runs.
						label11.Visible = false;
					}
				}
				if (Model.PubVal.iBillPrint == 1)
					this.btnPrint.Visible = true;
				if (Model.PubVal.bMonthCardCharge)
					this.btnFavorable.Visible = true;

				if (Model.PubVal.iTempFree == 1)  //是否启用免费
				{
					btnFree.Enabled = true;
					cmbFree.Enabled = true;
				}
				if (!Model.PubVal.bSetTempCardType.Equals(true))
				{
					cmbCardType.Enabled = false;
				}
				if (Model.PubVal.iIDCapture == 0)
				{
					btnPapers.Enabled = false;
				}
				// Baojia ends by calling SurplusCPH itself, so the extra displays are refreshed
				// exactly once on either branch.
				if (Model.PubVal.TbBaoJia == true)
				{
					Baojia();
				}

				else
				{
					SurplusCPH();
				}

				// From here on a card-type change in cmbCardType recomputes the fee.
				bLoad = true;

				// Focus on the normal-charge button lets Enter trigger the normal charge.
				btnCutOff.Focus();
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":ParkingTempGob_big_Load", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nParkingTempGob_big_Load", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnVoice_Click(object sender, EventArgs e)
		{
			Baojia();
		}

		/// <summary>
		/// 绑定
		/// </summary>
		private void BinContro()
		{
			lblCardNO.Text = Tmodel.CardNo;
			lblCardType.Text = Tmodel.CardType;
			cmbCardType.Text = Tmodel.CardType;
			lblInDateTime.Text = Tmodel.inDateTime;
			lblOutDateTime.Text = Tmodel.outDateTime;
			// An empty fee is shown as "0" so the later Convert.ToDecimal calls on lblSFJE and
			// txtMoney receive a number.
			lblSFJE.Text = Tmodel.Money == "" ? "0" : Tmodel.Money;
			txtMoney.Text = Tmodel.Money == "" ? "0" : Tmodel.Money;
			// Tmodel.modulus must be a valid index into Model.PubVal.Channels, as every controller
			// call in this form also relies on.
			cmbOUTName.Text = Model.PubVal.Channels[Tmodel.modulus].sInOutName;
			DateTime Out = Convert.ToDateTime(Tmodel.outDateTime);
			DateTime Intime = Convert.ToDateTime(Tmodel.inDateTime);
			TimeSpan vTime = Out - Intime;

			// Drops the last two characters and appends "00", zeroing the seconds before
			// subtracting; in at 10:05:59 and out at 11:06:01 give 1 hour 1 minute instead of 1
			// hour 0 minutes.
			string out1 = Tmodel.outDateTime.Substring(0, Tmodel.outDateTime.Length - 2) + "00";
			string in1 = Tmodel.inDateTime.Substring(0, Tmodel.inDateTime.Length - 2) + "00";
			vTime = Convert.ToDateTime(out1) - Convert.ToDateTime(in1);//这个TimeSpan是时间差 
			// Shows whole days, hours and minutes of the difference computed from the zeroed
			// times.
			lblTime.Text = vTime.Days + "天" + vTime.Hours + "小时" + vTime.Minutes + "分";
		}

		private void btnCutOff_Click(object sender, EventArgs e)
		{
			try
			{
				// ComeFree catches and shows its own exceptions, so the form closes here even when
				// writing the record failed.
				ComeFree(2);
				this.Close();
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":btnCutOff_Click", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nbtnCutOff_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		///放弃开闸
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGiveUp_Click(object sender, EventArgs e)
		{
			try
			{
				// The confirmation appears only when Model.PubVal.bIdSfCancel is false; otherwise
				// giving up proceeds at once.
				if (Model.PubVal.bIdSfCancel == false)
				{
					if (MessageBox.Show("请确认是否放弃开闸？\t\r若点击【是】，道闸将不会打开，但收费记录仍将保存，放弃开闸不能作为未收费的依据！！", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
					{
						return;
					}
				}
				OpenKH = "100";
				// The reason is recorded against the card type currently shown in cmbCardType,
				// which may differ from Tmodel.CardType if the operator changed it, together with
				// the picture in ParkingMonitoring.File.
				bll.UpdateFreeReason(CR.CR.GetCardType(cmbCardType.Text, 0), "放弃开闸", lblCardNO.Text, Model.PubVal.iParkingNo, Convert.ToDateTime(lblInDateTime.Text), ParkingMonitoring.File, Convert.ToDateTime(lblOutDateTime.Text));

				// Closes the ActiveX port before the form closes.
				axznykt_1.CloseCom_();
				this.Close();
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":btnGiveUp_Click", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nbtnGiveUp_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// 保存询价区中的信息
		/// </summary>
		private void Baojia()
		{
			// Money is the amount as an uppercase hex string of at least four digits: 12 becomes
			// "000C", 12.5 scaled by 10 becomes "007D", and scaled by 100 becomes "04E2"; 65536 or
			// more gives five digits.
			string Money;
			string strRst;
			try
			{
				#region "金额处理"
				if (Model.PubVal.iXsd == 0)
				{
					if (Model.PubVal.iChargeType == 3)
					{
						if (Model.PubVal.iXsdNum == 1)
						{
							Money = Convert.ToInt32(Convert.ToDecimal(txtMoney.Text.ToString()) * 10).ToString("X4");
						}
						else
						{
							Money = Convert.ToInt32(Convert.ToDecimal(txtMoney.Text.ToString()) * 100).ToString("X4");
						}
					}
					else
					{
						Money = Convert.ToInt32(Convert.ToDecimal(txtMoney.Text.ToString())).ToString("X4");
					}
				}
				else
				{
					Money = Convert.ToInt32(Convert.ToDecimal(txtMoney.Text.ToString()) * 10).ToString("X4");
				}
				#endregion
				#region "显示报价"
				// Amount-only path: protocol 1 goes through SedBll.ShowLed, any other protocol
				// through the ActiveX LedShow2010znykt_; a result other than "0" shows the
				// communication message.
				if (Model.PubVal.bSfDec)
				{



					strRst = "";
					// SedBll is built for the channel IP and the two fixed numbers used by every
					// send in this form.
					SYBEVAN.SedBll sendll = new SYBEVAN.SedBll(Model.PubVal.Channels[Tmodel.modulus].sIP, 1007, 1005);

					if (Model.PubVal.Channels[Tmodel.modulus].iXieYi == 1)
					{
						strRst = sendll.ShowLed(Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Money, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
					}
					else
					{
						short iCom = Convert.ToInt16(Model.PubVal.Channels[Tmodel.modulus].iCtrlID);

						strRst = axznykt_1.LedShow2010znykt_(ref iCom, ref Money);
					}

					if (strRst != "0")
					{
						MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					// Plate and stay-time path, taken when either flag is set; the part whose flag
					// is off is sent as "FFFF".
					if (Model.PubVal.bCtrlShowPlate || Model.PubVal.bCtrlShowStayTime)
					{
						//车牌号
						string Cph;
						Cph = Tmodel.CPH;
						// The plate is blanked unless it has exactly seven characters and is none
						// of the listed placeholder values.
						if (Cph.Length != 7 || Cph == "0000000" || Cph == "6666666" || Cph == "8888888" || Cph == "京000000")
						{
							Cph = "";
						}
						//停车时间
						string Outtime1 = Tmodel.outDateTime.Substring(0, Tmodel.outDateTime.Length - 2) + "00";
						string Intime1 = Tmodel.inDateTime.Substring(0, Tmodel.inDateTime.Length - 2) + "00";
						TimeSpan vTime = Convert.ToDateTime(Outtime1) - Convert.ToDateTime(Intime1);//这个TimeSpan是时间差 
						// Days as four hex digits, hours as two hex digits and minutes as two
						// decimal digits: 1 day 10 hours 5 minutes gives "00010A05".
						String strTime = (vTime.Days).ToString("X4") + (vTime.Hours).ToString("X2") + (vTime.Minutes).ToString("00");

						if (!Model.PubVal.bCtrlShowStayTime) strTime = "FFFF";
						if (!Model.PubVal.bCtrlShowPlate) Cph = "FFFF";
						strRst = "";
						SYBEVAN.SedBll bll = new SYBEVAN.SedBll(Model.PubVal.Channels[Tmodel.modulus].sIP, 1007, 1005);
						// The text sent below is built by CR.CR.LedSound_New from the selected
						// byteLSXY entry, the hex amount, a fixed "FFFF", the time text and the
						// plate text.
						string sLedVoice = CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1], Money, "FFFF", strTime, Cph);
						// Controller IDs above 127 are sent as the ID minus 127 with address 69;
						// lower IDs keep their ID and use address 61.
						if (Model.PubVal.Channels[Tmodel.modulus].iCtrlID > 127)
						{
							strRst = "";
							// Protocols 1 and 3 go through SedBll after SetUsbType, protocol 0
							// through the ActiveX control with length 21; for any other protocol
							// strRst stays "" and the communication message is shown.
							if ((Model.PubVal.Channels[Tmodel.modulus].iXieYi == 1) || (Model.PubVal.Channels[Tmodel.modulus].iXieYi == 3))
							{
								bll.SetUsbType(ref usbHid, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
								strRst = bll.LoadLsNoX2010znykt(Convert.ToByte(Model.PubVal.Channels[Tmodel.modulus].iCtrlID - 127), 69, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1], sLedVoice, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
							}
							else if (Model.PubVal.Channels[Tmodel.modulus].iXieYi == 0)
							{
								short iCom = Convert.ToInt16(Model.PubVal.Channels[Tmodel.modulus].iCtrlID);
								short iAddr = 69;
								short bMode = Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1];
								short iLen = 21;
								String sData = sLedVoice;
								strRst = axznykt_1.LoadLsNoX2010znykt_(ref iCom, ref iAddr, ref bMode, iLen, ref sData);

							}
							if (strRst != "0")
							{
								MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}

						}
						else
						{
							if ((Model.PubVal.Channels[Tmodel.modulus].iXieYi == 1) || (Model.PubVal.Channels[Tmodel.modulus].iXieYi == 3))
							{
								bll.SetUsbType(ref usbHid, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
								this.strRst = bll.LoadLsNoX2010znykt(Convert.ToByte(Model.PubVal.Channels[Tmodel.modulus].iCtrlID), 61, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1], sLedVoice, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
							}
							else if (Model.PubVal.Channels[Tmodel.modulus].iXieYi == 0)
							{
								short iCom = Convert.ToInt16(Model.PubVal.Channels[Tmodel.modulus].iCtrlID);
								short iAddr = 61;
								short bMode = Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1];
								short iLen = 21;
								String sData = sLedVoice;
								this.strRst = axznykt_1.LoadLsNoX2010znykt_(ref iCom, ref iAddr, ref bMode, iLen, ref sData);

							}
							if (this.strRst != "0")
							{
								MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}
					else
					{
						// Neither display flag is set, so only the amount is sent, the same way as
						// the bSfDec path.
						strRst = "";
						SYBEVAN.SedBll sendll = new SYBEVAN.SedBll(Model.PubVal.Channels[Tmodel.modulus].sIP, 1007, 1005);
						if (Model.PubVal.Channels[Tmodel.modulus].iXieYi == 1)
						{
							strRst = sendll.ShowLed(Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Money, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
						}
						else
						{
							short iCom = Convert.ToInt16(Model.PubVal.Channels[Tmodel.modulus].iCtrlID);
							strRst = axznykt_1.LedShow2010znykt_(ref iCom, ref Money);
						}
					}

				}
				// Runs after every display path so the extra displays match the new amount.
				SurplusCPH();

				#endregion
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":Baojia", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nBaojia", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// 正常收费
		/// </summary>
		private void ComeFree(int Iint)
		{
			try
			{
				// Mode 2 records a normal charge with txtMoney as paid and lblSFJE as due; mode 1
				// records a free release with 0 paid, the ID picture and the free reason; any
				// other value writes nothing. Exceptions are shown here and not rethrown.
				if (Iint == 2)
				{
					bll.UpdateOverGateIN(lblCardNO.Text, Convert.ToDateTime(lblInDateTime.Text), Convert.ToDecimal(txtMoney.Text == "" ? "0" : txtMoney.Text), Convert.ToDecimal(lblSFJE.Text == "" ? "0" : lblSFJE.Text), Convert.ToDecimal("0"), Model.PubVal.sUserName);
				}
				else if (Iint == 1)
				{
					bll.UpdateOverGateZJ(lblCardNO.Text, Convert.ToDateTime(lblInDateTime.Text), Convert.ToDecimal("0"), Convert.ToDecimal(lblSFJE.Text == "" ? "0" : lblSFJE.Text), Model.PubVal.sUserName, ParkingMonitoring.File, cmbFree.Text);
				}
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":ComeFree", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nComeFree", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 控制机多余车牌显示
		/// </summary>
		private void SurplusCPH()
		{
			try
			{
				// Clears ParkingMonitoring.LostFlag on every call, before any display is sent.
				ParkingMonitoring.LostFlag = 0;
				SYBEVAN.SedBll sendll = new SYBEVAN.SedBll(Model.PubVal.Channels[Tmodel.modulus].sIP, 1007, 1005);
				// Each row returned for this computer and controller ID describes one extra
				// display to update.
				DataTable dt = bll.GetSurplusCar(CR.CR.GetComputerName(), Model.PubVal.Channels[Tmodel.modulus].iCtrlID);
				foreach (DataRow dr in dt.Rows)
				{
					string sShowWay = dr["ShowWay"].ToString();
					String sLeft = "";
					String sContent = "";
					// Takes the first three characters of the code CR.CR.GetCardType returns; a
					// code shorter than three characters throws and is caught below.
					string CardType = CR.CR.GetCardType(lblCardType.Text, 0).Substring(0, 3);
					// Way "6" shows the charged amount only for "Tmp" or "Str" cards on a channel
					// whose iInOut is 1; a charge of 12.5 gives "此次收费12.5元".
					if (sShowWay.Contains("6"))
					{
						if ((CardType.Equals("Tmp") || CardType.Equals("Str")) && (Model.PubVal.Channels[Tmodel.modulus].iInOut == 1))
						{
							String TmpMoney = "此次收费" + Convert.ToDecimal(txtMoney.Text).ToString() + "元";
							sContent += ((sContent == "") ? "" : " ") + TmpMoney;
						}
					}
					// Way "5" appends CPHEndStr unless way "6" is also set for a "Tmp" or "Str"
					// card; that test does not look at iInOut, so such a row can end up with no
					// text and be skipped.
					if (sShowWay.Contains("5"))
					{
						if (!(sShowWay.Contains("6") && (CardType.Equals("Tmp") || CardType.Equals("Str"))))
							sContent += ((sContent == "") ? "" : " ") + dr["CPHEndStr"].ToString();
					}
					if (sContent != "")
					{
						string sText = dr["Move"].ToString() + dr["Speed"].ToString() + dr["StopTime"].ToString() + dr["Color"].ToString() +
						               dr["SumTime"].ToString() + CR.CR.GetStrTo16(sContent);
						// The check value is the byte sum modulo 256; bytes summing to 300 give
						// 44, written as "2C".
						int iCheck = 0;

						byte[] Bytes = CR.CR.GetByteArray(sText);
						foreach (byte b in Bytes)
						{
							iCheck = iCheck + b;
						}
						iCheck = iCheck % 256;
						// Frame for protocol 1: fixed prefix, SurplusID as two hex digits, fixed
						// text, check value, sText and a fixed trailer.
						string lcString = "CC" + Convert.ToInt32(dr["SurplusID"].ToString()).ToString("X2") + "BB5154" + iCheck.ToString("X2") + sText + "FF";
						string strRst = "";

						if (Model.PubVal.Channels[Tmodel.modulus].iXieYi == 1)
						{
							strRst = sendll.SurplusCtrlLedShow(Convert.ToByte(Model.PubVal.Channels[Tmodel.modulus].iCtrlID), lcString, Model.PubVal.Channels[Tmodel.modulus].iXieYi);

							if (strRst != "0")
							{
								MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						else if (Model.PubVal.Channels[Tmodel.modulus].iXieYi == 0)
						{
							// Protocol 0 closes the port, switches PropertyY to 40701 for this one
							// send, then closes again and restores the Load settings so later
							// sends in Baojia see PropertyY 3.
							axznykt_1.CloseCom_();

							axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
							axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
							axznykt_1.PropertyY = 40701;

							short iCom = Convert.ToInt16(dr["SurplusID"].ToString());
							short iAddr = 204;
							string sData = "BB5154" + iCheck.ToString("X2") + sText;
							// Length is half the hex string, that is its byte count; an sText of
							// 20 characters gives 28 characters and a length of 14.
							short iLen = Convert.ToInt16((sData.Length / 2));
							byte bMode = 1;
							string strSedSJ = axznykt_1.LoadLed2010znykt_(ref iCom, ref iAddr, iLen, ref sData, ref bMode);
							axznykt_1.CloseCom_();

							axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
							axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
							axznykt_1.PropertyY = 3;

						}
					}
				}
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":SurplusCPH", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nSurplusCPH", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 基础表库存更新
		/// </summary>
		/// <param name="modulus">通道号</param>
		private void JJcUpdateStore(int modulus)
		{
			OutNameModel oModel = new OutNameModel();
			oModel.CardNO = Tmodel.CardNo; //IC 卡片号
			oModel.CPH = Tmodel.CPH;       //入库车牌
			oModel.CardType = CR.CR.GetCardType(Tmodel.CardType, 0);    //卡类型
			oModel.InTime = Convert.ToDateTime(lblInDateTime.Text);     //入库时间
			oModel.OutTime = Convert.ToDateTime(lblOutDateTime.Text);    //出库时间
			oModel.OutGateName = Model.PubVal.Channels[modulus].sInOutName; //出口名
			oModel.OutOperator = Model.PubVal.sUserName;  //操作员
			oModel.OutOperatorCard = Model.PubVal.sUserCard; //操作员卡号
			oModel.SFJE = Convert.ToDecimal(txtMoney.Text);     //收费金额
			oModel.Balance = 0;    //余额
			oModel.SFTime = Convert.ToDateTime(DateTime.Now);    //收费时间
			oModel.OvertimeSFTime = DateTime.Now;   //超时解析收费时间
			oModel.OutPic = Tmodel.OutPic;          //出口车辆图像
			oModel.ZJPic = ParkingMonitoring.File;           //有效证件图像
			oModel.InOut = Model.PubVal.Channels[modulus].iInOut;
			oModel.BigSmall = Model.PubVal.Channels[modulus].iBigSmall;
			bll.AddOutName(oModel, 20);
		}

		private void btnFree_Click(object sender, EventArgs e)
		{
			try
			{
				// The free button is enabled only when Model.PubVal.iTempFree is 1; confirming
				// records a free release through ComeFree(1).
				if (MessageBox.Show("请确认是否免费放行？\t\r若点击【是】，该车辆将被免费放行！", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return;
				}
				ComeFree(1);
				this.Close();
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":btnFree_Click", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nbtnFree_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}


		}

		private void cmbCardType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				string Money = "";
				string Type = CR.CR.GetCardType(cmbCardType.Text, 0);
				// Recomputes only after Load has finished and when the type code is not "无效卡";
				// with Model.PubVal.bTemp8 off the change affects nothing.
				if (Type != "无效卡" && bLoad == true)
				{
					if (!Model.PubVal.bTemp8)
					{
						return;
					}
					
					if (bLoad == true)
					{
						
						// Charge type 3 prices by time period through GetMONEYBEIJING; other types
						// use GetMONE with the charge type.
						if (Model.PubVal.iChargeType == 3) //按时间段计费
						{
							//如果是月卡，计费时间从月卡有效期开始
							if (Type.Substring(0,3) =="Mtp")
							{
								// For "Mtp" cards pricing starts at 00:00 on the day after the
								// month card's end date, read from the first cell of the first
								// row; an empty result throws and is caught below.
								DateTime endmonth = Convert.ToDateTime(bll.Get_MonthCardEndDate(lblCardNO.Text).Tables[0].Rows[0][0]);
								endmonth=endmonth.AddDays(1);
								var b=Convert.ToDateTime(endmonth.ToShortDateString() + " 00:00:00");
								Money = bll.GetMONEYBEIJING(Type,Convert.ToDateTime(endmonth.ToShortDateString() + " 00:00:00"), Convert.ToDateTime(lblOutDateTime.Text)).ToString();
							}
							else
							{
							 Money = bll.GetMONEYBEIJING(Type, Convert.ToDateTime(lblInDateTime.Text), Convert.ToDateTime(lblOutDateTime.Text)).ToString();
							}
						}
						else //参考停车时间来算
						{
							Money = bll.GetMONE(Model.PubVal.iChargeType, Type, Convert.ToDateTime(lblInDateTime.Text), Convert.ToDateTime(lblOutDateTime.Text), 0).ToString();
						}
						// Both fields get the new fee, so any earlier discount or typed amount is
						// replaced before Baojia sends it.
						txtMoney.Text = Money;
						lblSFJE.Text = Money;
						Baojia();         //金额更改重新报价
						// The same screen-size test as the constructors decides which delegate set
						// is called; the other set is null.
						if (CR.PubVal.iScreenWidth >= 1440 && CR.PubVal.iScreenHeight >= 900)
						{
							//调用委托绑定要显示的信息 
							this.BinDataHandler(Type, Money);
						}
						else
						{
							this.BinDataHandlerSmall(Type, Money);
						}
					}
				}
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":cmbCardType_SelectedIndexChanged", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\ncmbCardType_SelectedIndexChanged", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void checkBox1_Click(object sender, EventArgs e)
		{
			try
			{
				// The checkbox state is saved first, so the next dialog opens in the same state.
				CR.CR.UpdateAppConfig("zk", checkBox1.Checked.ToString());
				if (checkBox1.Checked == true)
				{
					txtDiscount.Text = CR.CR.GetAppConfig("zkl");
					if (Model.PubVal.iXsd == 0)
					{
						// Here the percentage is converted with Convert.ToDecimal, unlike Load and
						// KeyUp which use Convert.ToInt32.
						txtMoney.Text = Convert.ToInt32(Convert.ToDecimal(lblSFJE.Text) * Convert.ToDecimal(txtDiscount.Text) / 100).ToString();
					}
					else
					{
						txtMoney.Text = (Convert.ToDecimal(lblSFJE.Text) * Convert.ToDecimal(txtDiscount.Text) / 100).ToString();
					}
					Baojia();
					label8.Visible = true;
					label11.Visible = true;
					txtDiscount.Visible = true;
					txtMoney.Enabled = true;
					// The print and discount-offer buttons sit at the same spot as the discount
					// box, so they are hidden while the discount is shown.
					this.btnPrint.Visible = false;
					this.btnFavorable.Visible = false;
				}
				else
				{
					// Turning the discount off resets the charge to the full fee.
					txtMoney.Text = lblSFJE.Text;
					label8.Visible = true;
					label11.Visible = false;
					txtDiscount.Visible = false;
					txtMoney.Enabled = true;
					if (Model.PubVal.iBillPrint == 1)
						this.btnPrint.Visible = true;
					if (Model.PubVal.bMonthCardCharge)
						this.btnFavorable.Visible = true;
					Baojia();
				}
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":checkBox1_Click", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\ncheckBox1_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Accepts only the digits 0 to 9 (codes 48 to 57) and backspace (code 8).
			if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
			{
				e.Handled = true;
			}
		}

		private void textBox1_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Values above 100 are clamped to 100; an empty box makes Convert.ToInt32 throw,
				// which is caught and shown below.
				if (Convert.ToInt32(txtDiscount.Text) > 100)
				{
					txtDiscount.Text = "100";
				}
				CR.CR.UpdateAppConfig("zkl", txtDiscount.Text);
				if (Model.PubVal.iXsd == 0)
				{
					txtMoney.Text = Convert.ToInt32(Convert.ToDecimal(lblSFJE.Text) * Convert.ToInt32(txtDiscount.Text) / 100).ToString();
				}
				else
				{
					txtMoney.Text = (Convert.ToDecimal(lblSFJE.Text) * Convert.ToInt32(txtDiscount.Text) / 100).ToString();
				}
				// Runs on every key release, so each keystroke recomputes the charge and resends
				// it to the controller.
				Baojia();
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":textBox1_KeyUp", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\ntextBox1_KeyUp", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			try
			{
				// The receipt is assembled in the hidden rich text box, whose lines
				// printDocument1_PrintPage then draws.
				this.richTextBox1.Clear();
				BLL.CardTypeSetBLL cardBll = new CardTypeSetBLL();
				DataTable dt = cardBll.GetPrint();
				this.richTextBox1.AppendText("         临时车收费票据\n");
				// Title, subtitle and footer come from the first row of GetPrint when it has one,
				// and are skipped when empty.
				if (dt.Rows.Count > 0)
				{
					if (dt.Rows[0]["Title"].ToString() != "")
					{
						this.richTextBox1.AppendText(dt.Rows[0]["Title"].ToString() + "\n");
					}
					if (dt.Rows[0]["FTitle"].ToString() != "")
					{
						this.richTextBox1.AppendText(dt.Rows[0]["FTitle"].ToString() + "\n");
					}
				}
				this.richTextBox1.AppendText("-----------------------------------\n");
				this.richTextBox1.AppendText("  车牌号码：" + Tmodel.CPH + "\n");
				this.richTextBox1.AppendText("  \n");
				this.richTextBox1.AppendText("  卡片号码：" + lblCardNO.Text + "\n");
				this.richTextBox1.AppendText("  \n");
				this.richTextBox1.AppendText("  卡片种类：" + lblCardType.Text + "\n");
				this.richTextBox1.AppendText("  \n");
				this.richTextBox1.AppendText("  入场时间：" + lblInDateTime.Text + "\n");
				this.richTextBox1.AppendText("  \n");
				this.richTextBox1.AppendText("  出场时间：" + lblOutDateTime.Text + "\n");
				this.richTextBox1.AppendText("  \n");
				this.richTextBox1.AppendText("  收费金额：" + txtMoney.Text + "\n");
				this.richTextBox1.AppendText("  \n");
				this.richTextBox1.AppendText("  操作员名：" + Model.PubVal.sUserName + "\n");
				this.richTextBox1.AppendText("  \n");
				this.richTextBox1.AppendText("-----------------------------------\n");
				if (dt.Rows.Count > 0)
				{
					if (dt.Rows[0]["Footer"].ToString() != "")
					{
						this.richTextBox1.AppendText(dt.Rows[0]["Footer"].ToString());
					}
				}
				this.printDocument1.Print();

			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":btnPrint_Click", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nbtnPrint_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// ct starts at 0 on every PrintPage call and HasMorePages is never set true, so only
			// one page is printed, starting at the first line.
			int ct = 0;
			Graphics g = e.Graphics;
			float linesPerPage = 0;
			float yPos = 0;

			int count = 0;
			float leftMargin = e.MarginBounds.Left;
			float topMargin = e.MarginBounds.Top;
			string line = null;
			// Lines that fit are the margin height divided by the height of the form's font.
			linesPerPage = e.MarginBounds.Height / Font.GetHeight(g);
			// With one line or none, nothing is drawn.
			if (ct >= richTextBox1.Lines.Length - 1)
			{
				e.HasMorePages = false;
			}
			else
			{
				while (count < linesPerPage && ((line = richTextBox1.Lines[ct++]) != null))
				{
					yPos = topMargin + (count * Font.GetHeight(g));
					g.DrawString(line, Font, Brushes.Black, leftMargin, yPos, new StringFormat());
					count++;

					// Stops after the last line index instead of reading past the array.
					if (ct > richTextBox1.Lines.Length - 1) break;
				}
			}
		}

		private void btnPapers_Click(object sender, EventArgs e)
		{
			try
			{
				//证件照预览窗体
				cmbFree.Text = "";
				// Shows the ID capture for Model.PubVal.sIDCaptureCard through whichever delegate
				// set matches the screen size.
				if (CR.PubVal.iScreenWidth >= 1440 && CR.PubVal.iScreenHeight >= 900)
				{
					this.PhotoDataHandler(Model.PubVal.sIDCaptureCard);
				}
				else
				{
					this.PhotoDataHandlerSmall(Model.PubVal.sIDCaptureCard);
				}
				if (MessageBox.Show("请确认是否免费放行？\t\r若点击【是】，该车辆将被免费放行！", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return;
				}
				// The camera dialog is modal, so the free release below is recorded only after it
				// closes; cmbFree was cleared above, so the reason text recorded is whatever
				// cmbFree holds at that point.
				UI.Personnel.PersCam pc = new PersCam();
				pc.ShowDialog();
				ComeFree(1);

				this.Close();
			}
			catch (Exception ex)
			{
				log.Add(this.Text + ":btnPapers_Click", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nbtnPapers_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmbOUTName_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Blocks all typing; the exit name is set only by BinContro.
			e.Handled = true;
		}

		private void txtMoney_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A key is rejected when CR.CR.ValidText returns false for the set of digits and dot.
			if (!CR.CR.ValidText(e.KeyChar, "0123456789.", false))
			{
				e.Handled = true;
			}
		}

		private void cmbFree_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!CR.CR.ValidText(e.KeyChar, "'", true))
			{
				e.Handled = true;
			}
		}

		private void txtMoney_MouseLeave(object sender, EventArgs e)
		{

		}

		private void txtMoney_TextChanged(object sender, EventArgs e)
		{
			string a = "";
			// An empty box or a lone dot is shown as "0", so the comparison below always has a number.
			if (txtMoney.Text == "" || txtMoney.Text == ".")
			{
				txtMoney.Text = "0";
			}
			// Caps the charge at the base fee: with a fee of 10, typing 15 becomes 10. Setting
			// Text raises this handler again until the text stops changing.
			if (Convert.ToDecimal (txtMoney.Text) > Convert.ToDecimal(lblSFJE.Text))
			{
				txtMoney.Text = lblSFJE.Text;
			}
			else if (!txtMoney.Text.EndsWith("."))
			{
				txtMoney.Text = Convert.ToDecimal(txtMoney.Text).ToString();
			}
		}



		private void ParkingFixChange_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every Close in the handlers above; clearing the field prevents a second
			// CloseDevice call.
			if (usbHid != null)
			{
				usbHid.CloseDevice();
				usbHid = null;
			}
		}
	}
}
