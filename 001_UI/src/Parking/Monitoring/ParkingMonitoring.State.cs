using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORDEVEL.Core.SdkDLL.SDK;

namespace UI.Parking
{
    /// <summary>Per-lane state and control lists of the monitoring window (lanes 0..10, as the other arrays).</summary>
    public partial class ParkingMonitoring
    {
        /// <summary>
        /// L sizes every per-lane array below, so lane indexes run 0..10. Lane 11 or above throws
        /// IndexOutOfRangeException.
        /// </summary>
        const int L = 11;
        private const int VZ_LPRC_USER_DATA_MAX_LEN = 128;
        private const int HBTimeOutSec = 60;
        /// <summary>
        /// A static event is shared by every instance of the window. Handlers stay attached after a
        /// window closes until they are removed.
        /// </summary>
        public static event SendFun SendToParent;
        /// <summary>Set by the fixed-car change window when a lost card is being handled.</summary>
        public static int LostFlag;
        private readonly List<PictureBox> picListDZ = new List<PictureBox>(), picListDG = new List<PictureBox>(), picListCard = new List<PictureBox>(),
            VideoLiset = new List<PictureBox>(), CPHPicLiset = new List<PictureBox>(), SubVideoList = new List<PictureBox>();
        private readonly List<CheckBox> ckbOverhaulLiset = new List<CheckBox>();
        private readonly List<Button> GateOpenList = new List<Button>(), ManualList = new List<Button>();
        private readonly List<Label> Lbl_ChannelList = new List<Label>(), Lbl_NoList = new List<Label>(), Lbl_TimeList = new List<Label>(), Lbl_TypeList = new List<Label>();
        private readonly List<TextBox> txtCPHList = new List<TextBox>();
        private readonly Dictionary<string, string> dicDeviceStatus = new Dictionary<string, string>();
        private readonly Dictionary<string, int> dicDeviceConnHandle = new Dictionary<string, int>();
        private Dictionary<string, DateTime> dicRepeatData = new Dictionary<string, DateTime>();
        private readonly List<string> unlockcarlt = new List<string>();
        private string DeviceMac = "", strRemberCPH = "", cQRCode = "", strHSPathStr = "", strHSPathStrJPG = "", sMonthChargeMemo = "", strShow0Type = "";
        private int iRemberInOut, HeartBeatCount, iCoutRead, bScondmodus, CountStr, iThreePartyHeartRate, fTalkID;
        /// <summary>
        /// IsExecuteComplete starts true; every other flag here starts false.
        /// </summary>
        private bool JiLuCoun, fPlaySoundFlag, isTalkInint, IsExecuteComplete = true, isClosingForm, bThreadReadExitOK, IsExistNoPlateQRCode,
            bOneInOneOut, bShow0Open, bCzkNoMoney, bAlreadyNotice, bMouthPastdueDays;
        private double dShow0SFJE;
        private decimal decYSJE;
        /// <summary>
        /// lastBPDT starts at DateTime.MinValue, earlier than any real time. dtClearQRCodeTime
        /// starts at window creation.
        /// </summary>
        private DateTime dtClearQRCodeTime = DateTime.Now, lastBPDT = DateTime.MinValue;
        private SYBEVAN.BPackage lastBP;
        private Form m_AlertOnLoad;
        /// <summary>
        /// Each per-lane array starts with every lane false, null or zero.
        /// </summary>
        private readonly bool[] bLoadFullCW = new bool[L], bDzBill = new bool[L], bIsMoth = new bool[L], IsNoDealSameLaneVehicle = new bool[L],
            isAllowEntry = new bool[L], IsExistIn = new bool[L], bOffLine = new bool[L], IsVisitorCar = new bool[L], IsVisitorVehicleFree = new bool[L];
        private readonly string[] strCPHColor = new string[L], strOutContinuityCPH = new string[L], VisitorReson = new string[L], sVisitorBusinessName = new string[L],
            strFreeReason = new string[L], strQrCodeArray = new string[L], FlowNumber = new string[L];
        private readonly DateTime[] dtInOnPlate = new DateTime[L], dtoutOnPlate = new DateTime[L];
        private readonly int[] iRobotHandle = new int[L], m_lRealHandle = new int[L], m_hLPRPlay = new int[L], m_ZNYKTY6 = new int[L], nCamId = new int[L];
        private readonly IntPtr[] pRealPlayHandle = new IntPtr[L], pCallBack = new IntPtr[L], pUid = new IntPtr[L];
        private readonly IDeviceTalk[] v_Talk = new IDeviceTalk[L];
        /// <summary>Discount of the car at the exit (id, mode, controller, address, kind, value) and how it came in.</summary>
        private int iYHID, iYHMode, iYHJH;
        private string sYHAdr = "", sYHType = "", sInParkType = "";
        private decimal sYHValue;
        private BLL.CardTypeSetBLL Cbll = new BLL.CardTypeSetBLL();
    }
}
