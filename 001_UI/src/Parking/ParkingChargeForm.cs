/*
 * A window that settles the charge for one vehicle record passed in as Tmodel. The constructor
 * stores the monitoring handlers, stamps a flow number and clones Tmodel into OriginalTmodel. It
 * also picks the recognition-client and serial handles for the current screen size. InitLoading
 * branches on the flag in tempList[0]. With the flag set, it either opens the gate at once or
 * shows a panel where the operator finds and confirms the matching entry record. Without it, the
 * plate-recognition discount and the newest coupon reduce Tmodel.Money to the amount passed to
 * LoadDetails, and nonzero amounts may start AutomaticDeduction on a background thread. Closing is
 * cancelled until isManualClose is set, and waits for a running deduction before closing again
 * through the captured SynchronizationContext.
 */
using BLL;
using log4net;
using Model;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UI.CR;
using UI.Properties;
using UI.TempModel;
using PubVal = UI.CR.PubVal;

namespace UI.Parking
{
	public partial class ParkingChargeForm : Form
	{
		/// <summary>
		/// Holds the amounts shown on the form: DecimalYSJE is set from Tmodel.Money and
		/// DecimalSFJE from the amount due. It also holds the default card type recorded in the
		/// constructor.
		/// </summary>
		private ControlDetails GetControlDetails = new ControlDetails();

		/// <summary>
		/// Pointer offset inside lblTitle at mouse-down, used by LblTitle_MouseMove to drag the
		/// form.
		/// </summary>
		private Point mPoint;

		private BLL.CardTypeSetBLL Cbll = new BLL.CardTypeSetBLL();

		private BLL.ParkingSetBLL bll = new BLL.ParkingSetBLL();

		/// <summary>
		/// Copied in the constructor from the monitoring screen's handle array at index
		/// Tmodel.modulus.
		/// </summary>
		private int m_hLPRClient;

		private int m_nSerialHandle;

		private TableLayoutPanel pnlDetails;

		/// <summary>
		/// Parsed from tempList[0] in InitLoading; a value that fails to parse leaves it false and
		/// takes the normal charging path. FormClosing also reads it to choose which plate goes to
		/// DeletePreAppearanceInfo.
		/// </summary>
		private bool isNoInRecord;

		/// <summary>
		/// Set while TxtCPH0_TextChanged queries, so a nested TextChanged raised during that work
		/// skips its own query.
		/// </summary>
		private bool isQuerying;

		private Dictionary<string, KeyValuePair<string, string>> dicQRcode = new Dictionary<string, KeyValuePair<string, string>>();

		private ConcurrentBag<OrderCollectionInformation> OrderCollections = new ConcurrentBag<OrderCollectionInformation>();

		private bool isQRInternetConn = true;

		private string strPaymentOrder = string.Empty;

		private EnumPayType GetPayType = EnumPayType.OfflineCash;

		private bool isCloseForm;

		private ParkingMonitoringBinDataHandler BinDataHandler;

		private ParkingMonitoringPhotoDataHandler PhotoDataHandler;

		private ParkingMonitoringDisplayInformationHandler DisplayInformation;

		private List<string> tempList;

		/// <summary>
		/// Working copy that this form changes: plate, card number, card type and orderNo are
		/// overwritten during manual matching.
		/// </summary>
		private UI.TempModel.TempModel Tmodel;

		/// <summary>
		/// Clone taken in the constructor after FlowNumber is filled, so both copies share it.
		/// FormClosing uses its orderNo and OutPic for the no-in-park upload.
		/// </summary>
		private UI.TempModel.TempModel OriginalTmodel;

		private bool isNoInRecordQRPollingResult;

		private Thread ThreadNoInRecordPollingResult;

		private bool isNoInRecordOK;

		private Thread ThreadPaymentPollingResult;

		private Thread ThreadNoFeeling;

		private bool isThreadPaymentPollingResultRunning;

		private List<DiscountInfo> DiscountInfoList = new List<DiscountInfo>();

		private DiscountInfo UseDiscountInfo;

		private NDiscountInfo UseNDiscountInfo;

		/// <summary>
		/// When true at closing, the close is postponed while a background waiter polls this flag.
		/// </summary>
		private bool isAutomaticDeductionRunning;

		private int iWithholdType = -1;

		private SynchronizationContext Context;

		private object objPassProcessingLock = new object();

		private object objPaymentPollingResultLock = new object();

		private object objInspectionFeeLock = new object();

		private DateTime MonthMultiCWSFTime;

		private frmDCW_ChargeInfo frmDCWinfo;

		private bool isMonthOverTime;

		private bool isMonthMultiCW;

		private bool isMonthOutChargeType;

		private bool isMonthRetentionTemp;

		private bool isOverTimeSF;

		private string strCacheSFJE;

		private string strCacheCardType;

		private string strCacheDiscountInfoId;

		private bool isLoadCardType;

		private bool isWriteBack;

		private bool IsUnauthorizedChannelByCar;

		/// <summary>
		/// Stays -1 unless set elsewhere; FormClosing passes it to UpdateEstCarOut.
		/// </summary>
		private int iEstoutId = -1;

		private bool isPaySuccessful;

		private string strOldCardTypeId = string.Empty;

		private bool isLoadDetails;

		private DateTime dateTimeStartShow = DateTime.Now;

		private bool isTimerAutoClsoeWindows;

		private int mPostionX;

		private RichTextBox richBoxSmallTicketPrintContent = new RichTextBox();

		private bool isAuthorizationCodePayment;

		private int iUploadPayRecord;

		/// <summary>
		/// Default matches skin 0. The constructor reassigns it per PubVal.iSkin, and it colours
		/// the title, the bar and the painted border.
		/// </summary>
		private Color SetColor = Color.FromArgb(68, 143, 227);

		/// <summary>
		/// InitLoading sorts this by id, descending, and tries only the first coupon against the
		/// category-1 discounts.
		/// </summary>
		private List<Model.PubVal.Coupon> StCoupon = new List<Model.PubVal.Coupon>();

		private bool isNoInParkMakeUp;

		private bool isNoInParkUploadRecords;

		/// <summary>
		/// While false, FormClosing cancels every close and hands it to PassProcessing(11, ...).
		/// </summary>
		private bool isManualClose;


		private TableLayoutPanel tlpnlMain;

		private Label lblTitle;

		private Panel pnlContent;

		private Button btnCancelCharge;

		private Button btnFree;

		private Button btnPapers;

		private Button btnCutOff;

		private Button btnVoice;

		private Button btnDiscoverSF;

		private Button btnPrint;

		private Button btnBack;

		private Button btnDCWquery;

		private Panel pnlButtons;

		private Panel pnlNoInParkRecord;

		private Label lblInTime;

		private Label lblInComparePhotosTitle;

		private Label lblOutComparePhotosTitle;

		private PictureBox picOutGate;

		private PictureBox picInGate;

		internal Panel pnlNoInParkRecordContent;

		private Button btnMore;

		private GroupBox grpFindCPHWhere;

		private Button btnSelect;

		private Label lblNoInTimeTitle;

		private DateTimePicker dtpStart;

		private Label lblTo1Title;

		private DateTimePicker dtpEnd;

		private ComboBox cmbInGateName;

		private Label lblInNameTitle;

		private Label lblOutCPH;

		private Label lblNoInTip;

		private DataGridView dgvCarIn;

		private DataGridView dgvFX;

		private Button btnNoRecordOpen;

		private Button btnNoInParkRecordOK;

		private Label lblNotice;

		private TextBox txtCPH0;

		private Label lblFindCPHTitle;

		private DataGridViewTextBoxColumn CPH;

		private DataGridViewTextBoxColumn InPic;

		private DataGridViewTextBoxColumn InTime;

		private ConcurrentDictionary<string, decimal> DicRobotCashPaymentCacheMoney = new ConcurrentDictionary<string, decimal>();

		private List<decimal> listSFJERecords = new List<decimal>();

		private bool isCacheMoneyVisable;

		private System.Windows.Forms.Timer timerAutoClsoeWindows;

		private Panel pnlLoading;

		private Label lblLoadingTip;

		private PictureBox picLoading;

		private bool isUploadRedPacketNo;

		private bool isRedPacketSuccess;

		private bool isCancelSuccess;

		private int InspectionFeeErrorMaxCount = 5;

		private Panel pnlBar;

		private Label lblBarTip;

		private System.Windows.Forms.Timer timerBar;

		private BLL.EventRecordBLL eventBLL = new BLL.EventRecordBLL();

		private int iInspectionFeeCount;

		private DateTime InspectionFeeTime = DateTime.Now;

		private PrintDocument printDocument;

		private DataGridViewTextBoxColumn FxCPH;

		private DataGridViewTextBoxColumn CarValidMachine;

		/// <summary>
		/// Tmodel and tempList must be stored here before InitLoading runs, because that method
		/// reads both.
		/// </summary>
		public ParkingChargeForm(UI.TempModel.TempModel _Model, List<string> _tempList, ParkingMonitoringBinDataHandler _BinDataHandler, ParkingMonitoringPhotoDataHandler _PhotoDataHandler, ParkingMonitoringDisplayInformationHandler _DisplayInformation)
		{
			// Creates the controls first; lines below set colours on lblTitle, pnlBar and
			// lblBarTip.
			InitializeComponent();
			BinDataHandler = _BinDataHandler;
			PhotoDataHandler = _PhotoDataHandler;
			DisplayInformation = _DisplayInformation;
			tempList = _tempList;
			Tmodel = _Model;
			// Keeps an existing FlowNumber; otherwise it concatenates, with no separators, the
			// millisecond timestamp, a 32-hex-digit GUID, the parking number and the workstation
			// number. For example, parking 3 and workstation 12 end the value with "312".
			Tmodel.FlowNumber = (string.IsNullOrEmpty(Tmodel.FlowNumber) ? (DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N") + $"{Model.PubVal.iParkingNo}" + $"{Model.PubVal.iWorkstationNo}") : Tmodel.FlowNumber);
			OriginalTmodel = UI.CR.CR.Clone(Tmodel);
			// Screens of at least 1440x900 take handles from ParkingMonitoring, smaller ones from
			// ParkingMonitoringSmall; both arrays are indexed by Tmodel.modulus.
			if (PubVal.iScreenWidth >= 1440 && PubVal.iScreenHeight >= 900)
			{
				m_hLPRClient = ParkingMonitoring.m_hLPRClient[Tmodel.modulus];
				m_nSerialHandle = ParkingMonitoring.m_nSerialHandle[Tmodel.modulus];
			}
			else
			{
				m_hLPRClient = ParkingMonitoringSmall.m_hLPRClient[Tmodel.modulus];
				m_nSerialHandle = ParkingMonitoringSmall.m_nSerialHandle[Tmodel.modulus];
			}
			// Captured on the constructing thread after InitializeComponent, so the closing waiter
			// can call Close back on this thread through Send.
			Context = SynchronizationContext.Current;
			// An iSkin value other than 0, 1 or 2 keeps the field's default colour.
			switch (PubVal.iSkin)
			{
			case 0:
				SetColor = Color.FromArgb(68, 143, 227);
				break;
			case 1:
				SetColor = Color.FromArgb(25, 94, 135);
				break;
			case 2:
				SetColor = Color.FromArgb(71, 74, 79);
				break;
			}
			lblTitle.BackColor = SetColor;
			pnlBar.BackColor = SetColor;
			lblBarTip.BackColor = SetColor;
			// Records the incoming card type before manual matching can replace Tmodel.CardType.
			GetControlDetails.strDefaultCard = Tmodel.CardType;
		}

		/// <summary>
		/// Decides the opening state of the form: the no-entry-record flow, an immediate
		/// zero-amount pass, or a shown charge with optional automatic deduction.
		/// </summary>
		private void InitLoading()
		{
			if (bool.TryParse(tempList[0], out isNoInRecord) && isNoInRecord)
			{
				// Up to six characters after the first are taken, so a shorter plate gives fewer
				// characters. For example, a 7-character plate P1234567 gives
				// "N20240101120000123-123456".
				Tmodel.orderNo = "N" + DateTime.Now.ToString("yyyyMMddHHmmssfff-") + ((Tmodel.CPH ?? string.Empty).Length > 1 ? Tmodel.CPH.Substring(1, Math.Min(6, Tmodel.CPH.Length - 1)) : Tmodel.CPH);
				OriginalTmodel.orderNo = Tmodel.orderNo;
				// The gate opens straight away only when auto-open is configured and the no-record
				// fee is exactly zero; otherwise the search panel is loaded.
				if (PubVal.bNoRecordAutoOpenGate && PubVal.NoRecordSF == 0m)
				{
					lblOutCPH.Text = Tmodel.CPH;
					NoInRecordOpenBrake(true, true);
				}
				else
				{
					LoadNoInParkRecord();
				}
			}
			else
			{
				// A non-null recognition discount with deciMoney at or below zero means nothing is
				// due, so coupons are not looked at.
				UseNDiscountInfo = LicensePlateRecognitionDiscount();
				if (UseNDiscountInfo != null && UseNDiscountInfo.deciMoney <= 0m)
				{
					GetControlDetails.DecimalYSJE = Convert.ToDecimal(Tmodel.Money);
					GetControlDetails.DecimalSFJE = 0m;
					if (PubVal.iAutoKZ)
					{
						// The first argument, 1 here and 2 at the coupon path, tells
						// PassProcessing which zero-amount path called it.
						PassProcessing(1, true, true, 0m);
					}
					else
					{
						LoadDetails(GetControlDetails.DecimalSFJE);
					}
				}
				else
				{
					LoadDiscountInfo();
					// The starting amount is the recognition discount's deciMoney when there is
					// one, else Tmodel.Money.
					decimal chargeMoney = ((UseNDiscountInfo != null) ? UseNDiscountInfo.deciMoney : Convert.ToDecimal(Tmodel.Money));
					if (StCoupon.Count > 0)
					{
						// After this sort StCoupon[0] is the coupon with the highest id. If no
						// category-1 discount has its couponId, chargeMoney stays unchanged.
						StCoupon = StCoupon.OrderByDescending((Model.PubVal.Coupon m) => m.id).ToList();
						UseDiscountInfo = DiscountInfoList.FirstOrDefault((DiscountInfo m) => m.Category == 1 && m.DiscountID == StCoupon[0].couponId);
						if (UseDiscountInfo != null)
						{
							chargeMoney = GetDiscountMoney(UseDiscountInfo, UseNDiscountInfo);
						}
					}
					if (chargeMoney == 0m)
					{
						GetControlDetails.DecimalYSJE = Convert.ToDecimal(Tmodel.Money);
						GetControlDetails.DecimalSFJE = 0m;
						if (PubVal.iAutoKZ)
						{
							PassProcessing(2, true, true, 0m);
						}
						else
						{
							LoadDetails(GetControlDetails.DecimalSFJE);
						}
					}
					else
					{
						// In pay-test mode any nonzero amount becomes 0.01, while DecimalYSJE
						// still shows Tmodel.Money. For example, Money 15 with a discount to 5
						// gives SFJE 0.01.
						if (PubVal.bPayTest)
						{
							chargeMoney = 0.01m;
						}
						GetControlDetails.DecimalYSJE = Convert.ToDecimal(Tmodel.Money);
						GetControlDetails.DecimalSFJE = chargeMoney;
						LoadDetails(chargeMoney);
						// Automatic deduction starts if any one of these seven payment switches is
						// on.
						if (Model.PubVal.IsEnableAlipayWithhold || Model.PubVal.IsEnableWeChatWithhold || Model.PubVal.IsEnableCCBNoSensePayment || Model.PubVal.IsEnableNoSenseOfUnionPay || Model.PubVal.IsEnableCMBNoSensePayment || PubVal.ICBCPayNoPwd == "1" || Model.PubVal.IsEnableABCNoSensePayment)
						{
							lblBarTip.Text = "正在执行无感支付中，请稍候...";
							// The content panel stays disabled so the operator cannot act while
							// the deduction thread runs.
							pnlContent.Enabled = false;
							ThreadNoFeeling = new Thread(new ParameterizedThreadStart(AutomaticDeduction))
							{
								IsBackground = true,
								Name = "无感支付",
								Priority = ThreadPriority.Highest
							};
							// The thread parameter is an object[2] of callback then amount, and
							// AutomaticDeduction must unpack it in that order; the callback passed
							// here is null.
							CallBackAutomaticDeductionExecutionCompleted callBack = null;
							ThreadNoFeeling.Start(new object[2]
							{
								callBack,
								chargeMoney
							});
						}
					}
				}
			}
		}

		/// <summary>
		/// Marks Alt+F4 as handled so that key combination is not passed on.
		/// </summary>
		private void ParkingChargeForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Draws the one-pixel frame in SetColor just inside the form's width and height.
		/// </summary>
		private void TlpnlMain_Paint(object sender, PaintEventArgs e)
		{
			Rectangle rectangle = new Rectangle(0, 0, Width - 1, Height - 1);
			e.Graphics.DrawRectangle(new Pen(SetColor), rectangle);
		}

		private void LblTitle_MouseDown(object sender, MouseEventArgs e)
		{
			mPoint = new Point(e.X, e.Y);
		}

		/// <summary>
		/// Moves the form by the pointer's distance from mPoint; the label moves with the form, so
		/// the grab point stays under the cursor. For example, pressing at (10,5) and moving to
		/// (15,5) moves the form 5 pixels right.
		/// </summary>
		private void LblTitle_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Location = new Point(Location.X + e.X - mPoint.X, Location.Y + e.Y - mPoint.Y);
			}
		}

		private void BtnMore_Click(object sender, EventArgs e)
		{
			grpFindCPHWhere.Visible = !grpFindCPHWhere.Visible;
		}

		/// <summary>
		/// Blocks straight and curly single and double quotes from being typed into the plate box.
		/// </summary>
		private void TxtCPH0_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\'' || e.KeyChar == '"' || e.KeyChar == '‘' || e.KeyChar == '’' || e.KeyChar == '“' || e.KeyChar == '”')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Each edit runs a lookup chain. It tries the fuzzy in-park query first, then
		/// SelectComeCPHLike with 4, "Tmp", "Mth", 0, and last the issued-card query. Whichever
		/// result is found is shown in its grid. OK stays disabled until a row is clicked.
		/// </summary>
		private void TxtCPH0_TextChanged(object sender, EventArgs e)
		{
			try
			{
				btnNoInParkRecordOK.Enabled = false;
				if (!isQuerying)
				{
					isQuerying = true;
					picInGate.Image = Resources.Car2;
					DataTable inRecords = bll.SelectComeCPH_Like(txtCPH0.Text.Trim());
					if (inRecords.Rows.Count <= 0)
					{
						inRecords = bll.SelectComeCPHLike(txtCPH0.Text.Trim(), 4, "Tmp", "Mth", 0).Tables[0];
					}
					if (inRecords != null && inRecords.Rows.Count > 0)
					{
						dgvFX.Visible = false;
						dgvCarIn.Visible = true;
						dgvCarIn.DataSource = inRecords;
					}
					else
					{
						((DataTable)dgvCarIn.DataSource)?.Rows.Clear();
						// The issued-card grid is moved onto the in-park grid's location so only
						// one grid shows in that spot.
						DataTable issuedCards = bll.SelectFxCPH_Like(txtCPH0.Text.Trim());
						if (issuedCards.Rows.Count > 0)
						{
							dgvFX.Location = dgvCarIn.Location;
							dgvCarIn.Visible = false;
							dgvFX.Visible = true;
							dgvFX.DataSource = issuedCards;
						}
						else
						{
							((DataTable)dgvFX.DataSource)?.Clear();
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManagement.WriteToFile("无入场记录模糊匹配条件查询执行错误", LogLevel.Error, ex);
			}
			finally
			{
				// Reset even after an error so the next edit queries again.
				isQuerying = false;
			}
		}

		/// <summary>
		/// Setting txtCPH0.Text below raises TextChanged at once, which disables OK and queries
		/// again. That is why OK is enabled only at the end of this handler.
		/// </summary>
		private void DgvCarIn_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (dgvCarIn.Rows.Count > 0)
				{
					txtCPH0.Text = dgvCarIn.CurrentRow.Cells["CPH"].Value.ToString();
					string inPicPath = dgvCarIn.CurrentRow.Cells["InPic"].Value.ToString();
					lblInTime.Visible = true;
					lblInTime.Text = "入场时间：" + dgvCarIn.CurrentRow.Cells["InTime"].Value.ToString();
					// The picture falls back in order: the InPic file, then the skin's Video.jpg,
					// then a resource image scaled to the box.
					if (File.Exists(inPicPath))
					{
						Bitmap inPicture = UI.CR.CR.FileToBitmap(inPicPath);
						// A null bitmap from FileToBitmap falls back to Car2.
						picInGate.Image = inPicture ?? Resources.Car2;
					}
					else if (PubVal.iSkin == 0)
					{
						if (File.Exists(PubVal.sAppPath + "\\UIcar\\images\\Video.jpg"))
						{
							picInGate.Image = Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
						}
						else
						{
							Bitmap defaultPicture = new Bitmap(Resources.Car2, picInGate.Width, picInGate.Height);
							picInGate.Image = defaultPicture;
						}
					}
					else if (PubVal.iSkin == 2)
					{
						if (File.Exists(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg"))
						{
							picInGate.Image = Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
						}
						else
						{
							Bitmap blackPicture = new Bitmap(Resources.黑色car, picInGate.Width, picInGate.Height);
							picInGate.Image = blackPicture;
						}
					}
					else
					{
						if (File.Exists(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg"))
						{
							picInGate.Image = Image.FromFile(PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
						}
						else
						{
							Bitmap darkBluePicture = new Bitmap(Resources.Car2, picInGate.Width, picInGate.Height);
							picInGate.Image = darkBluePicture;
						}
					}
					btnNoInParkRecordOK.Enabled = true;
					txtCPH0.Focus();
				}
			}
			catch (Exception ex)
			{
				LogManagement.WriteToFile("无入场记录模糊匹场内记录错误", LogLevel.Error, ex);
			}
		}

		private void DgvFX_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (dgvFX.Rows.Count > 0)
				{
					// This row is an issued card, not an entry record, so no entry time is shown.
					lblInTime.Visible = false;
					txtCPH0.Text = dgvFX.CurrentRow.Cells["FxCPH"].Value.ToString();
				}
				btnNoInParkRecordOK.Enabled = true;
				txtCPH0.Focus();
			}
			catch (Exception ex)
			{
				LogManagement.WriteToFile("无入场记录模糊匹发行卡记录错误", LogLevel.Error, ex);
			}
		}

		/// <summary>
		/// Builds the filter as condition text. The two picker dates bound InTime, and the gate
		/// name has single quotes doubled before it is wrapped in like '%...%'. For example, O'Hare
		/// becomes O''Hare.
		/// </summary>
		private void BtnSelect_Click(object sender, EventArgs e)
		{
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(string.Format(" InTime >= '{0}' and InTime <= '{1}'", Convert.ToDateTime(dtpStart.Text.ToString().Trim()), Convert.ToDateTime(dtpEnd.Text.ToString().Trim())));
				if (cmbInGateName.Text != "")
				{
					stringBuilder.Append(" and  InGateName like '%" + cmbInGateName.Text.Replace("'", "''") + "%'");
				}
				DataTable inRecords = bll.SelectCome_Like(stringBuilder.ToString());
				if (inRecords.Rows.Count > 0)
				{
					dgvFX.Visible = false;
					dgvCarIn.Visible = true;
					dgvCarIn.DataSource = inRecords;
				}
				else
				{
					((DataTable)dgvCarIn.DataSource)?.Rows.Clear();
				}
			}
			catch (Exception ex)
			{
				OptLogBLL.Instance.Add(Text + ":btnSelect_Click", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\n(无入场查询)", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void BtnNoRecordOpen_Click(object sender, EventArgs e)
		{
			// The confirmation wording depends on whether a no-record fee is set. Answering No to
			// either question returns with nothing changed.
			if (PubVal.NoRecordSF > 0m)
			{
				if (MessageBox.Show(string.Format("{0}没有场内记录，请交费【{1}】元，并保存出场记录和操作日志！\r\n请确认是否继续？", Tmodel.CPH, PubVal.NoRecordSF), "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					return;
				}
			}
			else if (MessageBox.Show(Tmodel.CPH + "没有场内记录，将直接开闸不收费，并保存出场记录和操作日志！\r\n请确认是否继续？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				return;
			}
			isPaySuccessful = true;
			NoInRecordOpenBrake(false, true);
		}

		private void ParkingChargeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A close that was not marked manual is cancelled here and handled by
			// PassProcessing(11, ...) instead.
			if (!isManualClose)
			{
				PassProcessing(11, false, false, 0m);
				e.Cancel = true;
				return;
			}
			IntPtr formHandle;
			// The charge-form cache is keyed by the plate label's text.
			PubVal.DicChargeFormCache.TryRemove(GetControlDetails.LblCPH.Text, out formHandle);
			// The pre-appearance record is removed for Tmodel.CPH normally, and for the recognised
			// plate in lblOutCPH in the no-record flow.
			if (Model.PubVal.iNoOutSameCarNoInDiffStaion == 1)
			{
				if (!isNoInRecord)
				{
					bll.DeletePreAppearanceInfo(Tmodel.CPH);
				}
				else
				{
					bll.DeletePreAppearanceInfo(lblOutCPH.Text);
				}
			}
			if (frmDCWinfo != null)
			{
				frmDCWinfo.Close();
			}
			if (Model.PubVal.bCloudPark && Model.PubVal.bCouldWxScan)
			{
				Action<int, string, string> action = delegate(int id, string orderno, string cph)
				{
					// The post-decrement test allows at most five calls: with retryCount at 3, 2,
					// 1, 0 the loop goes on, and at -1 it stops. The warning is logged after the
					// loop either way.
					int retryCount = 3;
					while (bll.UpdateEstCarOut(id) <= 0 && retryCount-- >= 0)
					{
					}
					LogManagement.WriteToFile($"车辆:{cph}订单:{orderno}的预出场记录id:{id}已经关闭", LogLevel.Warn, null);
				};
				action.BeginInvoke(iEstoutId, Tmodel.orderNo, GetControlDetails.LblCPH.Text, delegate(IAsyncResult ar)
				{
					action.EndInvoke(ar);
				}, null);
			}
			// The upload runs on a background delegate with a new ParkingSetBLL. It sends
			// OriginalTmodel's orderNo and OutPic, and NoRecordSF as the amount. Its exceptions
			// are logged inside the delegate.
			if (isNoInParkUploadRecords)
			{
				Action<string, string, string, string, string, string> action2 = delegate(string orderNo, string gateName, string operatorName, string imgpath, string totalAmount, string freeReason)
				{
					try
					{
						ParkingSetBLL parkingSetBLL = new ParkingSetBLL();
						parkingSetBLL.addzh_outCarNoInPark(orderNo, gateName, operatorName, imgpath, totalAmount, freeReason);
					}
					catch (Exception ex)
					{
						LogManagement.WriteToFile("无入场记录最低收费预交补单出场记录过程异常", LogLevel.Error, ex);
					}
				};
				action2.BeginInvoke(OriginalTmodel.orderNo, "无入场记录最低收费预交补单关单", Model.PubVal.sUserName, OriginalTmodel.OutPic, PubVal.NoRecordSF.ToString(), string.Empty, delegate(IAsyncResult o)
				{
					action2.EndInvoke(o);
				}, null);
			}
			// Set before the deduction check, so it is already true while the waiter below runs.
			isCloseForm = true;
			// While deduction runs, this close is cancelled and isManualClose is cleared until the
			// waiter finishes, so other close attempts go to PassProcessing.
			if (isAutomaticDeductionRunning)
			{
				isManualClose = false;
				e.Cancel = true;
				Action action3 = delegate
				{
					// The counter allows 61 polls of 500 ms, about 30.5 seconds. A timeout leaves
					// it at -1, which the log message relies on, and an early finish leaves 0 or
					// more.
					int remainingWaits = 61;
					while (isAutomaticDeductionRunning && remainingWaits-- > 0)
					{
						LoadingAnimation(string.Format("等待无感支付过程执行完成后关闭收费窗口,当前剩余等待次数：[{0}]", remainingWaits), false);
						Thread.Sleep(500);
					}
					LogManagement.WriteToFile($"等待无感支付过程执行完成后关闭收费窗口, 等待次数：{remainingWaits},等待次数小于0说明没有等待到无感支付过程完成，执行了超时关闭窗口！", LogLevel.Info, null);
					isManualClose = true;
					// Close through Send runs this handler again from the top, now with
					// isManualClose true.
					Context.Send(delegate
					{
						Close();
					}, null);
				};
				action3.BeginInvoke(delegate(IAsyncResult o)
				{
					action3.EndInvoke(o);
				}, null);
			}
			else if (Model.PubVal.IsMonitoringCenterEnable)
			{
				eventBLL.DelEventReocrdByLaneNoAndEventType(Model.PubVal.Channels[Tmodel.modulus].iCtrlID, EventType.出场待收费.ToString(), GetControlDetails.LblCPH.Text);
			}
		}

		/// <summary>
		/// Applies the operator's manual plate choice: it finds the entry or issued-card record,
		/// sets card data, and recomputes and shows the charge.
		/// </summary>
		private void BtnNoInParkRecordOK_Click(object sender, EventArgs e)
		{
			OptLogBLL.Instance.Add("模糊对比确认", "识别车牌：" + lblOutCPH.Text + "  人工选择车牌：" + txtCPH0.Text);
			bool isOtherCardType = false;
			// Tmodel.CPH takes the chosen plate; lblOutCPH still shows the recognised one.
			Tmodel.CPH = txtCPH0.Text;
			decimal balance = default(decimal);
			isWriteBack = false;
			string inGateName = string.Empty;
			// Looks up the in-park record for the chosen plate, filtered by the channel's
			// iBigSmall value.
			DataTable inRecords = bll.SelectComeGet(txtCPH0.Text, Model.PubVal.Channels[Tmodel.modulus].iBigSmall, "");
			if (inRecords.Rows.Count > 0)
			{
				isWriteBack = true;
				// For cloud parking, orderNo comes from the lock status matching InTime. If none
				// matches, the real in time from GetRealInTime is tried, and Tmodel.orderNo stays
				// unchanged if that also finds nothing.
				if (Model.PubVal.bCloudPark)
				{
					DataTable lockStuat = bll.getLockStuat(txtCPH0.Text, inRecords.Rows[0]["InTime"].ToString());
					if (lockStuat.Rows.Count > 0)
					{
						Tmodel.orderNo = lockStuat.Rows[0]["orderNo"].ToString();
					}
					else
					{
						KeyValuePair<bool, DateTime> realInTime = bll.GetRealInTime(inRecords.Rows[0]["CardNO"].ToString(), Convert.ToDateTime(inRecords.Rows[0]["InTime"].ToString()), Model.PubVal.iParkingNo);
						lockStuat = bll.getLockStuat(txtCPH0.Text, realInTime.Value.ToString());
						if (lockStuat.Rows.Count > 0)
						{
							Tmodel.orderNo = lockStuat.Rows[0]["orderNo"].ToString();
						}
					}
				}
				string cardType = Convert.ToString(inRecords.Rows[0]["CardType"]);
				string sfOperatorCard = inRecords.Rows[0]["SFOperatorCard"].ToString();
				inGateName = Convert.ToString(inRecords.Rows[0]["InGateName"]);
				Tmodel.CardNo = Convert.ToString(inRecords.Rows[0]["CardNO"]);
				Tmodel.inDateTime = Convert.ToString(inRecords.Rows[0]["InTime"]);
				Tmodel.CardType = UI.CR.CR.GetCardType(cardType, 1);
				// Card types are matched by substring. Str cards read their balance, and Mth cards
				// go through MonthIfBilling, which may rewrite cardType by ref.
				if (cardType.Contains("Mth") || cardType.Contains("Str"))
				{
					DataTable issuedCards = bll.SelectFxCPH_Like(txtCPH0.Text);
					if (issuedCards.Rows.Count > 0)
					{
						if (cardType.Contains("Str"))
						{
							decimal.TryParse(Convert.ToString(issuedCards.Rows[0]["Balance"]), out balance);
							// isOverTimeSF becomes true when SFGate equals the literal below and
							// false when no central-charge row exists; a row with another value
							// leaves it unchanged.
							if (PubVal.bCentralCharge)
							{
								DataTable centralCharge = bll.GetCentralCharge(txtCPH0.Text);
								if (centralCharge.Rows.Count > 0)
								{
									if (centralCharge.Rows[0]["SFGate"].ToString() == "中央收费")
									{
										isOverTimeSF = true;
									}
								}
								else
								{
									isOverTimeSF = false;
								}
							}
						}
						else if (cardType.Contains("Mth"))
						{
							MonthIfBilling(issuedCards, ref cardType);
						}
					}
				}
				else
				{
					if (cardType.Contains("Tmp"))
					{
						if (PubVal.bCentralCharge)
						{
							DataTable centralCharge2 = bll.GetCentralCharge(txtCPH0.Text);
							if (centralCharge2.Rows.Count > 0)
							{
								if (centralCharge2.Rows[0]["SFGate"].ToString() == "中央收费")
								{
									isOverTimeSF = true;
								}
							}
							else
							{
								isOverTimeSF = false;
							}
						}
					}
					else
					{
						// Any type other than Mth, Str or Tmp falls through to the issued-card
						// lookup below.
						isOtherCardType = true;
					}
				}
			}
			// Balance is read here only for Tmp or Str cards reached through isOtherCardType, not
			// when there was no in-park row.
			if (isOtherCardType || inRecords.Rows.Count <= 0)
			{
				DataTable issuedCards = bll.SelectFxCPH_Like(txtCPH0.Text);
				if (issuedCards.Rows.Count > 0)
				{
					Tmodel.CardNo = Convert.ToString(issuedCards.Rows[0]["CardNO"]);
					string carCardType = Convert.ToString(issuedCards.Rows[0]["CarCardType"]);
					Tmodel.CardType = UI.CR.CR.GetCardType(carCardType, 1);
					if (carCardType.Contains("Mth"))
					{
						MonthIfBilling(issuedCards, ref carCardType);
					}
					else if ((carCardType.Contains("Tmp") || carCardType.Contains("Str")) && isOtherCardType)
					{
						decimal.TryParse(Convert.ToString(issuedCards.Rows[0]["Balance"]), out balance);
						if (PubVal.bCentralCharge)
						{
							DataTable centralCharge3 = bll.GetCentralCharge(Tmodel.CPH);
							if (centralCharge3.Rows.Count > 0)
							{
								if (centralCharge3.Rows[0]["SFGate"].ToString() == "中央收费")
								{
									isOverTimeSF = true;
								}
							}
							else
							{
								isOverTimeSF = false;
							}
						}
					}
				}
			}
			// The charge must be computed before LoadDetails shows DecimalSFJE. JJcUpdateStore
			// then gets an empty inGateName when no in-park row exists, and a balance of 0 when
			// none was read.
			GetCardCharge(UI.CR.CR.GetCardType(Tmodel.CardType, 0));
			LoadDetails(GetControlDetails.DecimalSFJE);
			JJcUpdateStore(Tmodel.modulus, "-人工匹配", inGateName, balance, false);
			lblBarTip.Text = "";
			Text = Tmodel.CPH;
			// Marks the manual match as done after the window title takes the chosen plate.
			isNoInRecordOK = true;
		}
	}
}
