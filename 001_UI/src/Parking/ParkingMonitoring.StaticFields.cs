/*
 * Holds the shared state of the ParkingMonitoring form: delegate signatures, two marshaling
 * structs, and static arrays and flags that the form's other partial-class files read and write.
 * Because every field is static, one copy exists for the whole process and survives across form
 * instances. Arrays start with default contents (null strings, zero numbers, false flags) until
 * other code fills them.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Web;
using System.Windows.Forms;
namespace UI.Parking
{
	public partial class ParkingMonitoring : FormBase
	{
		public delegate void unlockcarde(string CPH, int indetx);
		public delegate void NoCPHHandler(string CPH);
		public delegate void InNoCPHHandler();
		public delegate void SendFun(string str, string level, DateTime dt);
		public delegate void ReadCardHandler();
		public delegate void SFDataHandler(string SFJE);
		public delegate void MCarDataHandler(string TiShi);
		public delegate string ParkingMonitoringWHandler(int Count);
		/// <summary>
		/// Matches the Win32 COPYDATASTRUCT layout used with WM_COPYDATA: dwData carries a
		/// caller-chosen value and cbData gives the byte length of the payload.
		/// </summary>
		public struct COPYDATASTRUCT
		{
			public IntPtr dwData;

			public int cbData;

			/// <summary>
			/// Marshals the string as an ANSI, null-terminated char pointer, so characters outside
			/// the system code page may not survive the round trip.
			/// </summary>
			[MarshalAs(UnmanagedType.LPStr)]
			public string lpData;
		}
		/// <summary>
		/// Pairs an int with a string; the string is a managed reference, so native code can
		/// receive this struct only through marshaling, not a raw memory copy.
		/// </summary>
		public struct My_lParam
		{
			public int i;

			public string s;
		}
		/// <summary>
		/// The arrays sized 11 accept indices 0 to 10, and index 11 throws
		/// IndexOutOfRangeException; those sized 10 stop at 9.
		/// </summary>
		private static decimal[] zhWalletMoney = new decimal[11];
		private static decimal[] zhPayMoney = new decimal[11];
		private static string[] zhInTime = new string[11];
		public static string[] strArrVideoType = new string[20];
		private static string[] zhOrder = new string[11];
		private static string[] zhReserve = new string[11];
		private static bool[] bIsReserveCar = new bool[11];
		private static int modulus = 100;
		private static string[] Fimage = new string[2];
		private static string[] CardNoNo = new string[10];
		private static DateTime[] CarComeDate = new DateTime[10];
		private static DateTime[] CarGooutDate = new DateTime[10];
		private static double[] Shoufeijiner = new double[10];
		private static double[] ChuzhiYuer = new double[10];
		private static string[] CarNoNo = new string[10];
		private static string[] CarColor = new string[10];
		private static string[] CardType = new string[10];
		private static string[] CarXinHao = new string[10];
		private static string Files = "";
		private static string[] FilesTemp = new string[2];
		private static string bTemp = "";
		private static string[] MycomegoName = new string[10];
		private static int[] MyIDICflag = new int[10];
		private static string[] MycomeGopicture = new string[10];
		private static string[] MycomeGopicturR = new string[10];
		private static long[] YkDay = new long[16];
		private static byte[] Datax = new byte[76];
		/// <summary>
		/// Two rows of nine ints, addressed as iXY[row, col] with row 0–1 and col 0–8.
		/// </summary>
		private static int[,] iXY = new int[2, 9];
		private static byte[] DisPlay = new byte[32];
		private static bool[] bSendPlace = new bool[2];
		private static int[] iSendPlace = new int[2];
		private static bool[] bStopIn = new bool[11];
		private static bool[] bCmdEn = new bool[4];
		private static long[] iMin = new long[2];
		private static string[] strCardTmp = new string[11];
		private static int[] iCardSec = new int[11];
		private static bool[] bDateTimeErr = new bool[2];
		private static bool[] bStopInInit = new bool[11];
		private static bool[] bPaperBill = new bool[11];
		private static int[] iPaperDelay = new int[11];
		private static bool[] bReadPicAuto = new bool[11];
		private static string[] strReadPicFile = new string[11];
		private static string[] strReadPicFileJpg = new string[11];
		private static string[] AutoCPH = new string[11];
		private static bool bReadAuto = false;
		private static int[] iCphDelayArray = new int[11];
		private static int[] iCardDelayArray = new int[11];
		public static bool bCphConfirm = false;
		public static string[] MyChepaiHao = new string[11];
		private static string strNoCPH = "";
		private static bool[] bCardStop = new bool[11];
		private static bool[] bScondCard = new bool[11];
		private static string[] strCardNos = new string[11];
		public static string File = "";
		private static string[] strVideoType = new string[11];
		private static bool bMouthPastdue = false;
		private static string LocalIamgeIn = "";
		private static string LocalIamgeOut = "";
		public static bool IsStart = true;
		/// <summary>
		/// Handles are stored as plain ints; 0 is the initial value of every slot before a handle
		/// is assigned.
		/// </summary>
		public static int[] m_hLPRClient = new int[11];
		public static int[] m_nSerialHandle = new int[11];
		private static int rowsCount = 0;
		private static int UsbState = 0;
		private static int[] DZSate = new int[11];
		private static int iCpiCount = 0;
		private static int TimeCount = 0;
		private static int[] VideoSate = new int[11];
		private static int iDay = 0;
		private static bool bSetVocie = false;
		/// <summary>
		/// GetEncoding throws if the GB2312 code page is unavailable, which would fail the static
		/// initialization of the entire class.
		/// </summary>
		private static Encoding myEncoding = Encoding.GetEncoding("GB2312");
		private static int iCartCount = 0;
	}
}
