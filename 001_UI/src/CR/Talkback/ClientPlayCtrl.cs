/*
 * Declares entry points of DDPlatform.dll for a playback control: start and shut down the control,
 * take and free a port, feed bytes into a port, and play or stop it on a window handle. Every
 * per-port call takes a uint port, the type DDPlay_GetPort returns.
 */
using System;
using System.Runtime.InteropServices;

namespace UI.CR.Talkback
{
    public class ClientPlayCtrl
    {
        public const string dllname = "DDPlatform.dll";
        /// <summary>
        /// Cdecl must match how the native functions are exported, or the stack is left unbalanced
        /// after each call.
        /// </summary>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlay_FiniPlayCtrl();
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlay_FreePort(uint ulPort);
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlay_GetPort();
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlay_InitPlayCtrl();
        /// <summary>
        /// The buffer is passed as a pointer to its bytes, so the native side reads the binary
        /// data as given, zeros included.
        /// </summary>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlay_InputData(uint ulPort, uint ulAppendDataLen, byte[] pBuf, uint ulSize);
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlay_Play(uint ulPort, IntPtr hWnd);
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlay_Stop(uint ulPort);
    }
}
