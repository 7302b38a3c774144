/*
 * Wraps the Winmm waveIn and waveOut API to record and play raw PCM through the default device.
 * WaveInInit opens the capture device with a window callback, pins two 1024-byte buffers and the
 * header array, and queues the buffers through AddWaveInBuffer; the driver then posts MM_WIM_DATA
 * to that window as each buffer fills. WaveOutInit opens playback and prepares three pinned
 * buffers without writing them, so the caller must pass them to waveOutWrite. WaveInFree and
 * WaveOutFree reset and close the devices, release the pins and zero the handles, which makes a
 * second call do nothing.
 */
using System;
using System.Runtime.InteropServices;


namespace MediaLib
{
    /// <summary>
    /// Each instance holds at most one capture and one playback device; the imported functions are
    /// static and can be called on their own.
    /// </summary>
    public class Wave
    {
        //常量定义
        public const UInt32 WAVE_MAPPER = 0xFFFFFFFF;       //wave设备的设备ID
        /// <summary>
        /// Format tag for uncompressed PCM, the only format WaveInInit and WaveOutInit request.
        /// </summary>
        public const ushort WAVE_FORMAT_PCM = 1;
        public const int MMSYSERR_NOERROR = 0;              //没有错误
        //信息定义
        public const int MM_WOM_OPEN = 955;				   //WaveOut设备打开消息
        public const int MM_WOM_CLOSE = 956;			   //WaveOut设备关闭消息
        public const int MM_WOM_DONE = 957;				   //WaveOut缓冲区播放完成消息
        public const int MM_WIM_OPEN = 958;				   //WaveIn设备打开消息
        public const int MM_WIM_CLOSE = 959;			   //WaveIn设备关闭消息
        /// <summary>
        /// Because both init methods pass CALLBACK_WINDOW, these messages go to the window given as
        /// hwnd; for a returned capture buffer, dwBytesRecorded in its header tells how many of its
        /// bytes hold audio.
        /// </summary>
        public const int MM_WIM_DATA = 960;				   //WaveIn缓冲区读取数据消息
        //WaveHdr.dwFlags定义
        public const int WHDR_DONE = 0x00000001; // done bit
        /// <summary>
        /// The prepare calls set WHDR_PREPARED; the code here only writes 0, WHDR_BEGINLOOP or
        /// WHDR_ENDLOOP into dwFlags.
        /// </summary>
        public const int WHDR_PREPARED = 0x00000002; // set if this header has been prepared
        public const int WHDR_BEGINLOOP = 0x00000004; // loop start block
        public const int WHDR_ENDLOOP = 0x00000008; // loop end block
        public const int WHDR_INQUEUE = 0x00000010; // reserved for driver
        //callback函数传递方式定义
        public const UInt32 CALLBACK_WINDOW = 0x00010000;
        /// <summary>
        /// Only CALLBACK_WINDOW is used by the init methods, so their dwCallback argument carries a
        /// window handle.
        /// </summary>
        public const UInt32 CALLBACK_FUNCTION = 0x00030000;

        //下面三个常量为播放位置的时间格式
        public const int TIME_MS = 0x0001;              //毫秒值
        /// <summary>
        /// These select the unit of the time structure that waveOutGetPosition fills.
        /// </summary>
        public const int TIME_SAMPLES = 0x0002;         //采样数值
        public const int TIME_BYTES = 0x0004;           //字节数值，与文件大小相同
        //采集或输出时候wave数据缓冲大小，采集时wave缓冲区如果为8x1024=8192，录制20秒wave采集在采样频率为24Khz,8bit,单声道，
        //要求的wave数据空间应该为20x24000x1(单声道)x1（8bit)/8（bits)=480000bytes
        //数据缓冲与wave缓冲设置采集缓冲区WAVE_BUF_SIZE
        public const int WAVE_BUF_SIZE = 1024;
        public const int WAVE_BUF_MAXSIZE = 32*1024;
        //采集缓冲队列数据大小
        public const int INPUT_BUF_MAX = 2;//采集WAV的WaveInData数据队列数目，采集过程中WaveInData缓冲队列循坏使用
        /// <summary>
        /// Capture headers, one per pinned buffer of WAVE_BUF_SIZE bytes; at 8000 Hz, 16-bit mono
        /// (16000 bytes per second) one buffer covers 1024 / 16000 = 64 ms, so the two queued
        /// buffers hold about 128 ms.
        /// </summary>
        public WaveHdr[] wHeaderIn = null;	//低层声卡数据缓冲队列
        private GCHandle[] bufferInPin;		//锁定低层声卡数据缓冲队列的地址
        /// <summary>
        /// The header array is pinned because the driver keeps the addresses of queued headers
        /// until it hands them back.
        /// </summary>
        private GCHandle headerInPin;		//锁定低层声卡数据缓冲队列头的地址
        //输出缓冲队列数据大小
        public const int OUTPUT_BUF_MAX = 3;//播放WAV的WaveOutData数据队列数目，播放过程中WaveInData缓冲队列循环使用
        /// <summary>
        /// Playback headers built by WaveOutInit; wHeaderOut[i].lpData points into the buffer
        /// pinned by bufferOutPin[i].
        /// </summary>
        public WaveHdr[] wHeaderOut = null;		//低层声卡播放数据缓冲队列
        private GCHandle[] bufferOutPin;		//锁定低层声卡播放数据缓冲队列中的地址
        /// <summary>
        /// IntPtr.Zero means the device is closed; both Free methods check their handle before
        /// touching any buffer.
        /// </summary>
        public IntPtr pWaveIn = IntPtr.Zero;			//低层声卡直接数据采集输入
        public IntPtr pWaveOut = IntPtr.Zero;			//低层声卡直接数据播放输出

        private const string mmdll = "Winmm.dll";		//调用相关操作系统多媒体功能函数名
    

        //下面这些可以看作时获取声卡设备状态的函数，录制所用的buffer的长度，WaveInOpen函数用于打开声卡采集设备
        [DllImport(mmdll)]
        public static extern int waveInGetNumDevs();
        [DllImport(mmdll)]
        public static extern int waveInAddBuffer(IntPtr hWaveIn, ref WaveHdr lpWaveInHdr, int uSize);
        [DllImport(mmdll)]
        public static extern int waveInClose(IntPtr hWaveIn);
        /// <summary>
        /// Returns MMSYSERR_NOERROR (0) on success, with the new handle written to hWaveIn.
        /// </summary>
        [DllImport(mmdll)]
        public static extern int waveInOpen(out IntPtr hWaveIn, UInt32 uDeviceID, ref WaveFormatEx lpFormat, UInt32 dwCallback, UInt32 dwInstance, UInt32 dwFlags);
        [DllImport(mmdll)]
        public static extern int waveInPrepareHeader(IntPtr hWaveIn, ref WaveHdr lpWaveInHdr, int uSize);
        [DllImport(mmdll)]
        public static extern int waveInUnprepareHeader(IntPtr hWaveIn, ref WaveHdr lpWaveInHdr, int uSize);
        [DllImport(mmdll)]
        public static extern int waveInReset(IntPtr hWaveIn);
        [DllImport(mmdll)]
        public static extern int waveInStart(IntPtr hWaveIn);
        [DllImport(mmdll)]
        public static extern int waveInStop(IntPtr hWaveIn);
      
        //下面这些函数可以看作时获取输出声卡设备状态的函数，WaveOutPrepareHeader与WaveOutUnprepareHeader用于准备或者接触播放缓冲区的数据（当要循环准备或者解除准备数据），
        //WaveOutWrite将缓冲区数据发到到声卡输出设备进行实际的波形回放。
        [DllImport(mmdll)]
        public static extern int waveOutGetNumDevs();
        [DllImport(mmdll)]
        public static extern int waveOutPrepareHeader(IntPtr hWaveOut, ref WaveHdr lpWaveOutHdr, int uSize);
        [DllImport(mmdll)]
        public static extern int waveOutUnprepareHeader(IntPtr hWaveOut, ref WaveHdr lpWaveOutHdr, int uSize);
        [DllImport(mmdll)]
        public static extern int waveOutWrite(IntPtr hWaveOut, ref WaveHdr lpWaveOutHdr, int uSize);

        //下面这些可以看作时操作输出声卡的函数，WaveOutOpen函数用于打开声卡输出设备
        [DllImport(mmdll)]
        public static extern int waveOutOpen(out IntPtr hWaveOut, UInt32 uDeviceID, ref WaveFormatEx lpFormat, UInt32 dwCallback, UInt32 dwInstance, UInt32 dwFlags);
        [DllImport(mmdll)]
        public static extern int waveOutReset(IntPtr hWaveOut);
        [DllImport(mmdll)]
        public static extern int waveOutClose(IntPtr hWaveOut);
        [DllImport(mmdll)]
        public static extern int waveOutPause(IntPtr hWaveOut);
        [DllImport(mmdll)]
        public static extern int waveOutRestart(IntPtr hWaveOut);
        /// <summary>
        /// lpInfo must be laid out as the native time structure, with its type field set to one of
        /// the TIME_ constants, and uSize is its length in bytes.
        /// </summary>
        [DllImport(mmdll)]
        public static extern int waveOutGetPosition(IntPtr hWaveOut, [In, Out] byte[] lpInfo, int uSize);

        //下面这些可以看作是用来设置和获取输出设备音量的函数 
        [DllImport(mmdll)]
        public static extern int waveOutSetVolume(IntPtr hWaveOut, int dwVolume);
        /// <summary>
        /// The volume is packed with the left channel in the low 16 bits and the right channel in
        /// the high 16 bits.
        /// </summary>
        [DllImport(mmdll)]
        public static extern int waveOutGetVolume(IntPtr hWaveOut, out int dwVolume);

        //播放声音文件或系统声音
        [DllImport(mmdll, CharSet = CharSet.Auto)]
        public static extern bool PlaySound(string fileStr, IntPtr hMod, int flag);

        // 结构体定义
        public struct WaveHdr
        {
            /// <summary>
            /// The field order and sizes must match the native WAVEHDR, because instances are
            /// passed by ref and the size comes from Marshal.SizeOf. dwUser and reserved are
            /// pointer-sized, as in the native header, in a 32-bit and in a 64-bit process.
            /// </summary>
            public IntPtr lpData;		//PCM数据缓冲区地址
            public int dwBufferLength;	//缓冲区的大小
            /// <summary>
            /// Written by the driver when a capture buffer comes back; the setup code resets it to
            /// 0.
            /// </summary>
            public int dwBytesRecorded;	//录制多少字节，也就是说写满了的
            public IntPtr dwUser;		//用户数据
            /// <summary>
            /// The driver sets WHDR_DONE here when it returns the buffer to the application.
            /// </summary>
            public int dwFlags;			//波形缓冲区标志，用于指示波形缓冲区的当前状态或者缓冲区队列
            public int dwLoops;			//多少个循环
            public IntPtr lpNext;		//保留：不用
            public IntPtr reserved;		//也是保留：不用
        }
        /// <summary>
        /// Passed by ref to the open calls, so the field order must match the native WAVEFORMATEX.
        /// </summary>
        public struct WaveFormatEx
        {
            public ushort wFormatTag;		//PCM标志：WAVE_FORMAT_PCM=1
            public ushort nChannels;        //采样声道数目：单声道为1,立体声为2
            public uint nSamplesPerSec;		//采样频率：频率为每秒采样次数，如44100HZ,48000HZ,96000HZ
            public uint nAvgBytesPerSec;    //传输速率：为nSamplesPerSec*nBlockAlign，单位Byte/S
            public ushort nBlockAlign;      //字节对齐：为nChannels*nBitPerSample/8，单声道16位为2，立体声16位为4
            public ushort wBitsPerSample;   //采样位数：一个采样数据占存储空间大小，可选值2,4,8,16
            public ushort cbSize;           //附加信息(一般为0)
        };
        //这个就是声卡设备初始化函数，该函数调用要在开始采集（就是说开始录制声音）之前，该函数内主要调用waveInOpen来打开采集声卡进行数据采集。
        /// <summary>
        /// 声音采集的采样设置
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="sampleRate">采样频率，为8000、11025、22050、44100</param>
        /// <param name="bits">采样位数8或16</param>
        /// <param name="channels">声道数1或2</param>
        /// <returns></returns>
        public int WaveInInit(UInt32 hwnd, UInt32 sampleRate, ushort bits, ushort channels)
        {
            WaveFormatEx waveform = new WaveFormatEx();
            pWaveIn = new IntPtr();
            waveform.wFormatTag = WAVE_FORMAT_PCM;											//设声音类型为PCM
            waveform.nChannels = channels;
            waveform.nSamplesPerSec = sampleRate;
            waveform.wBitsPerSample = bits;
            // Worked case: 2 channels at 16 bits give 2 * (16 / 8) = 4 bytes per frame, and at
            // 44100 Hz the next line gives 44100 * 4 = 176400 bytes per second.
            waveform.nBlockAlign = (ushort)(waveform.nChannels * (waveform.wBitsPerSample / 8));		//每次采样数据字节数，对于字节的时候，采集为缓冲+数据相应大小
            waveform.nAvgBytesPerSec = waveform.nSamplesPerSec * waveform.nBlockAlign;	    //创建波形信息，采样率*字节多数
            waveform.cbSize = 0;															
            //打开声卡采集设备，消息发送到指定窗口
            int res = waveInOpen(out pWaveIn, WAVE_MAPPER, ref waveform, hwnd, 0, CALLBACK_WINDOW);

            // On a failed open nothing is allocated and -1 is returned in place of the MMSYSERR
            // code.
            if (res == MMSYSERR_NOERROR)
            {
                wHeaderIn = new WaveHdr[INPUT_BUF_MAX];                                     //设置声卡数据采集缓冲区
                bufferInPin = new GCHandle[INPUT_BUF_MAX];                                  //锁定声卡数据采集缓冲区地址大小
                // Pinned before AddWaveInBuffer runs, so the header addresses given to the driver
                // stay fixed.
                headerInPin = GCHandle.Alloc(wHeaderIn, GCHandleType.Pinned);
                for (int i = 0; i < INPUT_BUF_MAX; i++)
                {
                    bufferInPin[i] = GCHandle.Alloc(new byte[WAVE_BUF_SIZE], GCHandleType.Pinned);//给缓冲区分配存储空间
                }
                // 给用WaveInOpen所打开的波形设备指定WaveHdr缓冲
                res = AddWaveInBuffer();
                // Passes on AddWaveInBuffer's code, 0 when both buffers are queued; on -1, -2 or
                // -3 the device stays open, so WaveInFree is still needed.
                return (res);
            }
            return (-1);
        }
        //这个函数关联到声音建立之时，主要是为了释放相应有分配的资源，调用WaveInReset用于停止设备采集。
        /// <summary>
        /// 释放数据采集缓冲
        /// </summary>
        public void WaveInFree()
        {
            if (pWaveIn != IntPtr.Zero)
            {
                // Reset first so capture stops and the driver returns every queued buffer before
                // that memory is unpinned below.
                waveInReset(pWaveIn);
                for (int i = 0; i < INPUT_BUF_MAX; i++)
                {
                    if (bufferInPin[i].IsAllocated)
                    {
                        bufferInPin[i].Free();
                        wHeaderIn[i].lpData = IntPtr.Zero;
                    }
                }
                waveInClose(pWaveIn);
                // The header array is unpinned only after the device is closed, when the driver no
                // longer holds header addresses.
                if (headerInPin.IsAllocated)
                {
                    headerInPin.Free();
                }
                // Zeroing the handle makes a repeated call do nothing.
                pWaveIn = IntPtr.Zero;
            }
        }

        /// <summary>
        /// 声卡数据采集，数据队列相关循环获取设置操作，该函数链接声卡数据，采集到缓冲
        /// </summary>
        /// <returns></returns>
        public int AddWaveInBuffer()
        {
            // Gives 0 when every slot is prepared and queued; a failed prepare (-1) or add (-2)
            // stops the loop, while a slot with no pinned buffer sets -3 and is skipped.
            int res = 0;
            // The bound 2 equals INPUT_BUF_MAX; this must run after WaveInInit, which creates
            // bufferInPin and wHeaderIn with that many entries.
            for (int i = 0; i < 2; i++)
            {
                if (!bufferInPin[i].IsAllocated)
                {
                    res = -3;
                    continue;
                }
                wHeaderIn[i].lpData = bufferInPin[i].AddrOfPinnedObject();				//取得锁定的指定数据缓冲区地址
                wHeaderIn[i].dwBufferLength = WAVE_BUF_SIZE;							//设置数据缓冲区大小
                wHeaderIn[i].dwBytesRecorded = 0;
                wHeaderIn[i].dwFlags = 0;												//波形采集缓存区相关属性标志设置为0
                wHeaderIn[i].dwUser = IntPtr.Zero;
                wHeaderIn[i].dwLoops = 0;
                wHeaderIn[i].reserved = IntPtr.Zero;
                wHeaderIn[i].lpNext = IntPtr.Zero;                                     //用队列形式，区分下一个数据缓冲情况
                res = waveInPrepareHeader(pWaveIn, ref wHeaderIn[i], Marshal.SizeOf(typeof(WaveHdr)));	//将声卡获取的数据设置到队列的wavehead中
                if (res != MMSYSERR_NOERROR)
                {
                    res = -1;
                    break;
                }
                res = waveInAddBuffer(pWaveIn, ref wHeaderIn[i], Marshal.SizeOf(typeof(WaveHdr)));		//将wavehead设置到数据采集的缓存
                if (res != MMSYSERR_NOERROR)
                {
                    res = -2;
                    break;
                };
            }
            return res;
        }
        //这是声卡输出的初始化函数，设置相应的声卡声音格式
        /// <summary>
        ///  初始化声音输出设备
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="sampleRate">采样频率，为8000、11025、22050、44100</param>
        /// <param name="bits">采样位数8或16</param>
        /// <param name="channels">声道数1或2</param>
        /// <returns></returns>
        public int WaveOutInit(UInt32 hwnd, UInt32 sampleRate, ushort bits, ushort channels)
        {
            WaveFormatEx waveform = new WaveFormatEx();
            pWaveOut = new IntPtr();

            waveform.wFormatTag = WAVE_FORMAT_PCM;
            waveform.nChannels = channels;
            waveform.nSamplesPerSec = sampleRate;
            waveform.wBitsPerSample = bits;
            // Worked case: mono 8-bit gives 1 * (8 / 8) = 1 byte per frame, so at 8000 Hz the next
            // line gives 8000 bytes per second.
            waveform.nBlockAlign = (ushort)(waveform.nChannels * (waveform.wBitsPerSample / 8));		//每次采样数据字节数
            waveform.nAvgBytesPerSec = waveform.nSamplesPerSec * waveform.nBlockAlign;										//创建波形信息，采样率*字节多数
            waveform.cbSize = 0;
            int res = waveOutOpen(out pWaveOut, WAVE_MAPPER, ref waveform, hwnd, 0, CALLBACK_WINDOW);						//声音输出初始化打开输出声卡

            // As with capture, a failed open returns -1 and allocates nothing.
            if (res == MMSYSERR_NOERROR)
            {
                //这段初始化数据类似采集相关的wawve缓冲区分配
                wHeaderOut = new WaveHdr[OUTPUT_BUF_MAX];
                bufferOutPin = new GCHandle[OUTPUT_BUF_MAX];
                // 先加载3块缓冲（0,1,2），但循环使用
                for (uint i = 0; i < OUTPUT_BUF_MAX; i++)
                {
                    bufferOutPin[i] = GCHandle.Alloc(new byte[WAVE_BUF_SIZE], GCHandleType.Pinned);				//锁定播放缓冲地址
                    WaveHdr header = new WaveHdr();
                    header.lpData = bufferOutPin[i].AddrOfPinnedObject();											//取得播放缓冲存储地址
                    header.dwBufferLength = WAVE_BUF_SIZE;															//设置缓冲区的大小
                    header.dwBytesRecorded = 0;																		//录制字节设为0
                    // Buffer 0 is flagged as the start and buffer 2 as the end of a loop block,
                    // with buffer 1 unflagged between them.
                    switch (i)
                    {
                        case 0:
                            header.dwFlags = WHDR_BEGINLOOP;														//设置波形缓冲区标志为开始循坏
                            break;
                        case 2:
                            header.dwFlags = WHDR_ENDLOOP;															//设置波形缓冲区标志为循坏结束
                            break;
                        default:
                            header.dwFlags = 0;
                            break;
                    }
                    header.dwUser = IntPtr.Zero;
                    header.dwLoops = 0;
                    header.reserved = IntPtr.Zero;
                    header.lpNext = IntPtr.Zero;
                    wHeaderOut[i] = header;
                    // Each header is prepared once while its pinned buffer is in place; nothing is
                    // written to the device here.
                    waveOutPrepareHeader(pWaveOut, ref wHeaderOut[i], Marshal.SizeOf(typeof(WaveHdr)));				//波形输出时，设置缓冲数据队列
                }                
                return (res);
            }
            return (-1);
        }
        //与采样类似，声卡播放也有自己独立的释放函数，主要用于释放相关资源。
        /// <summary>
        /// 释放声音输出设备资源
        /// </summary>
        public void WaveOutFree()
        {
            if (pWaveOut != IntPtr.Zero)
            {
                waveOutReset(pWaveOut);                                         //释放waveout设备
                waveOutClose(pWaveOut);                                         //关闭waveout设备
                // The buffers are unpinned only after reset and close, once the driver no longer
                // reads from them.
                for (int i = 0; i < OUTPUT_BUF_MAX; i++)
                {
                    if (bufferOutPin[i].IsAllocated)
                    {
                        bufferOutPin[i].Free();                                    //释放相关的缓冲区
                    }
                    wHeaderOut[i].lpData = IntPtr.Zero;
                }
                // Zeroing the handle makes a repeated call do nothing.
                pWaveOut = IntPtr.Zero;
            }
        }
    }
}
