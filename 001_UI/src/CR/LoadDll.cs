/*
 * Wraps a native plate-recognition library, LPZNYKT.dll, with P/Invoke signatures and structs that
 * must match its memory layout. CPH reads a plate number from an image file. InSet sets the image
 * format and initializes the library. CPH first waits until the file can be opened for reading and
 * writing, then runs LPR_FileEx and picks one of up to 10 results. It stores that result's
 * position, color and confidence, and a time value, in PubVal static fields. The kernel32
 * functions _lopen and CloseHandle serve only Occupy's open test.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace UI.CR
{
    /// <summary>
    /// 抓鸿图片加载DLL类
    /// </summary>
    public class LoadDll
    {
        private int nNum = 0;
        private int nWidth = 0;
        private int nHeight = 0;

        [DllImport("LPZNYKT.dll")]
        public static extern bool LPR_InitEx(uint reserved);

        [DllImport("LPZNYKT.dll")]
        public static extern bool LPR_SetImageFormat(bool bMovingImage, bool bFlipVertical, int nColorOrder, bool bVertCompress, int nMinPlateWidth, int nMaxPlateWidth, bool bDwordAligned, bool bInputHalfHeightImage, bool OutputSingleFrame, int nChannel);

        [DllImport("LPZNYKT.dll")]
        public static extern bool LPR_SetSpecialParameters(bool bNight, int nImageplateThr, int nImageRecogThr, int nPlatesNum, string LocalProvince, int nChannel);

        [DllImport("LPZNYKT.dll")]
        public static extern bool LPR_FileEx(char[] lpszFileName, char[] lpszPlateFile, [In, Out] TH_PlateResult[] pResult, ref int RecogNum, ref TH_RECT rcRange, int nChIndex);

        [DllImport("LPZNYKT.dll")]
        public static extern void LPR_UninitEx(uint reserved);

        [DllImport("LPZNYKT.dll")]
        public static extern bool LPR_SetPlateType(bool bYellow2, bool bIndivi, bool bArmPol, bool bArmy2, bool bTractor, bool bOnlyDyellow, bool bEmbassy, bool bDarmpolice, bool bOnlyLocation, int nChannel = 1);

        /// <summary>
        /// Fields are laid out in sequence, so reordering or resizing any one shifts every later
        /// field; the pointer fields need unsafe code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct TH_PlateIDCfg
        {
            public int nMinPlateWidth;
            public int nMaxPlateWidth;
            public int nMaxImageWidth;
            public int nMaxImageHeight;
            public byte bVertCompress;
            public byte bIsFieldImage;
            public byte bOutputSingleFrame;
            public byte bMovingImage;
            public byte bIsNight;
            public byte nImageFormat;
            public unsafe char* pFastMemory;
            public int nFastMemorySize;
            public unsafe char* pMemory;
            public int nMemorySize;
            public int nLastError;
            public int nErrorModelSN;
            public byte nOrderOpt;
            public byte bLeanCorrection;
            public byte bMovingOutputOpt;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 117)]
            public char[] reserve;
        };

        /// <summary>
        /// Four 4-byte ints at explicit offsets 0, 4, 8 and 12, 16 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct TH_RECT
        {
            [FieldOffset(0)]
            public int left;
            [FieldOffset(4)]
            public int top;
            [FieldOffset(8)]
            public int right;
            [FieldOffset(12)]
            public int bottom;
        };

        /// <summary>
        /// Laid out sequentially by default; the char arrays are fixed-size in-line buffers of 16,
        /// 8 and 100 elements, and LPR_FileEx fills an array of these structs.
        /// </summary>
        public struct TH_PlateResult
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] license;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] color;
            public int nColor;
            public int nType;
            public int nConfidence;
            public int nBright;
            public int nDirection;
            public TH_RECT rcLocation;
            public int nTime;
            public byte nCarBright;
            public byte nCarColor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] reserved;
        };

        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        public char[] mem1 = new char[16384];
        /// <summary>
        /// Each LoadDll instance allocates this 40,000,000-char array, about 80 MB, when
        /// constructed; the static methods need no instance.
        /// </summary>
        public char[] mem2 = new char[40000000];

        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public static bool InSet()
        {
            // Only the LPR_InitEx result is returned, since it overwrites the LPR_SetImageFormat
            // result; the format is set first, with plate widths from PubVal and channel 1.
            bool DllOk = false;
            DllOk = LoadDll.LPR_SetImageFormat(false, false, 1, false, PubVal.nMinPlateWidth, PubVal.nMaxPlateWidth, true, false, true, 1);
            DllOk = LoadDll.LPR_InitEx(1);//初始化过程
            string Headstring = "粤";
            return DllOk;
        }

        /// <summary>
        /// 描述:检查文件是否可用。
        /// </summary>
        /// <returns></returns>
        public static bool Occupy(string FileName)
        {

            // The flags combine to 0x42; opening for reading and writing fails while another
            // process holds the file in a conflicting mode, and a handle that opens is closed
            // right away.
            IntPtr vHandle = _lopen(FileName, OF_READWRITE | OF_SHARE_DENY_NONE);
            if (vHandle == HFILE_ERROR)
            {
                return false;
            }
            CloseHandle(vHandle);
            return true;
        }

        /// <summary>
        /// 识别车牌
        /// </summary>
        /// <param name="jpgFile"></param>
        /// <returns></returns>
        public static string CPH(string jpgFile)
        {

            // Tries up to 10 times, sleeping 100 ms after each failure, so at most about 1 s
            // passes; recognition runs afterwards even if the file never became available.
            for (int i = 0; i < 10; i++)//处理车牌号
            {
                bool sucesssed = Occupy(jpgFile);
                if (sucesssed == true) break;
                System.Threading.Thread.Sleep(100);
            }


            bool result = false;
            string lpr = "";
            string Path = jpgFile;
            try
            {
                // The path gets a terminating '\0' for the native call.
                char[] arrLPNFile = (Path + "\0").ToCharArray();
                LoadDll.TH_PlateResult[] pResult = new LoadDll.TH_PlateResult[10];
                int RecogNum = 0;
                string jpgpath = "C:\\";
                LoadDll.TH_RECT rcRange = new LoadDll.TH_RECT();
                rcRange.left = 0;
                rcRange.top = 0;
                rcRange.right = 0;
                rcRange.bottom = 0;
                char[] arrJpgPath = jpgpath.ToCharArray();
                String[] strPlate = new String[10];
                int[] PlateTop = new int[10];

                // rcRange is all zeros and no plate file is passed; pResult has room for 10
                // results, and RecogNum receives how many were filled.
                result = LoadDll.LPR_FileEx(arrLPNFile, null, pResult, ref RecogNum, ref rcRange, 1);
                if (result == true)
                {
                    for (int i = 0; i < RecogNum; i++)
                    {
                        PlateTop[i] = pResult[i].rcLocation.top;
                        char[] license = pResult[i].license;
                        // Overwritten on each pass, so PubVal.iAutoTime ends up holding the time
                        // of the last result.
                        PubVal.iAutoTime = pResult[i].nTime;
                        System.Text.StringBuilder license1 = new StringBuilder();
                        // Appends the whole fixed-size array, trailing '\0' padding included, so
                        // each string has the array's length; the padding is trimmed on return.
                        license1.Append(license);
                        strPlate[i] = license1.ToString();
                    }

                    // Starts from result 0 and switches only to an entry that is both lower in the
                    // image (larger top) and more confident: tops 50 and 80 with confidences 90
                    // and 85 keep result 0. With RecogNum 0, strPlate[0] is null and lpr becomes
                    // empty below.
                    int best = 0;
                    int bestTop = PlateTop[0];
                    int bestConfidence = pResult[0].nConfidence;
                    for (int i = 0; i < PlateTop.Length; i++)
                    {
                        if ((PlateTop[i] > bestTop && pResult[i].nConfidence > bestConfidence))
                        {
                            bestConfidence = pResult[i].nConfidence;
                            bestTop = PlateTop[i];
                            best = i;
                        }
                    }
                    PubVal.iKXD = bestConfidence;
                    lpr = strPlate[best];

                    // A 16-character string whose character at index 6 is 澳 or 港 overrides the
                    // pick above, while PubVal.iKXD keeps the confidence of the earlier pick.
                    for (int i = 0; i < RecogNum; i++)
                    {
                        if (strPlate[i].Length == 16)
                        {
                            if ((strPlate[i].Substring(6, 1) == "澳" || strPlate[i].Substring(6, 1) == "港"))
                            {
                                best = i;
                                lpr = strPlate[i];
                                break;
                            }
                        }
                    }

                    // Location and color come from whichever result was chosen last.
                    PubVal.iAutoTop = pResult[best].rcLocation.top;
                    PubVal.iAutoLeft = pResult[best].rcLocation.left;
                    PubVal.iAutoRight = pResult[best].rcLocation.right;
                    PubVal.iAutoBottom = pResult[best].rcLocation.bottom;
                    PubVal.iAutoColor = pResult[best].nColor;
                    if (lpr != null)
                    {
                        if (lpr.Length == 16)
                        {
                            // A 16-character result starting with 武 becomes "WJ" plus its next six
                            // characters, so 武 followed by ABCDEF gives WJABCDEF.
                            if (lpr.Substring(0, 1) == "武")
                            {
                                lpr = "WJ" + lpr.Substring(1, 6);
                            }
                        }
                    }
                    else
                    {
                        lpr = "";
                    }
                }
                else
                {
                    lpr = "";
                }
                // Strips the trailing '\0' padding; any exception in the block returns an empty
                // string instead.
                return lpr.TrimEnd('\0');
            }
            catch
            {
                return lpr = "";
            }
        }
    }
}
