/*
 * Shows topics from a compiled HTML help file in the Help folder under the application's startup
 * directory, then finds the help window by its title and docks it to the right of the calling
 * form. The Open and Close methods are paired by suffix: OpenShowHelp and CloseWindowHelpy act
 * only when PubVal.Helpflag is true, while OpenShowHelpy and CloseWindowHelp always act.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using Model;

namespace SYBEVAN
{
    public class HelpClass
    {
         //常量定义
        public const int WM_USER = 0x400;
        public const int WS_CHILD = 0x40000000;
        public const int WS_VISIBLE = 0x10000000;
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOZORDER = 0x0004;
        /// <summary>
        /// The video-capture messages are numbered as offsets from WM_USER.
        /// </summary>
        public const int WM_CAP_DRIVER_CONNECT = WM_USER + 10;
        public const int WM_CAP_DRIVER_DISCONNECT = WM_USER + 11;
        public const int WM_CAP_SET_CALLBACK_FRAME = (WM_USER + 5);
        public const int WM_CAP_SET_PREVIEW = (WM_USER + 50);
        public const int WM_CAP_SET_PREVIEWRATE = (WM_USER + 52);
        public const int WM_CAP_SET_VIDEOFORMAT = (WM_USER + 45);
        public const int WM_CLOSE = 0x0010;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(
            string strClass,
            string strWindow
            );

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindowEx")]
        private static extern IntPtr FindWindowEx(
            System.Runtime.InteropServices.HandleRef hwndParent,
            System.Runtime.InteropServices.HandleRef hwndChildAfter,
            string strClass,
            string strWindow
            );

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SetWindowPos")]
        public static extern int SetWindowPos(
            IntPtr hWnd,
            int hWndInsertAfter,
            int x,
            int y,
            int cx,
            int cy,
            int wFlags
            );

        /// <summary>
        /// Binds the ANSI entry point, so both message parameters travel as plain 32-bit integers.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessageA")]
        //SendMessage定义,可以发送各种WindowsMessage消息
        public static extern int SendMessage(
            IntPtr hwnd,
            int wMsg,
            int wParam,
            int lParam
            );

        /// <summary>
        /// Built once per instance from the startup path, so each HelpClass points at the same help
        /// file.
        /// </summary>
        string fhelpfile=Application.StartupPath +"\\Help\\znykt.chm";

        public void OpenShowHelp(Form froms, string url)
        {
            if (PubVal.Helpflag == true)
            {
                System.Windows.Forms.Help.ShowHelp(froms, fhelpfile, url);
                // A null class name matches any window with exactly this title; a zero handle
                // means no such window is open, so no repositioning is attempted.
                IntPtr hand = HelpClass.FindWindow(null, "智能一卡通管理系统Help");
                if (hand == IntPtr.Zero)
                {
                    return;
                }
                // For a form at X=100 with width 400 on a 1920-pixel screen, the help window goes
                // to X=500 with width 1420, matching the form's top and height. SWP_NOZORDER makes
                // the -1 insert-after value have no effect.
                SetWindowPos(hand, -1, froms.Location.X + froms.Size.Width, froms.Location.Y,
                   Screen.PrimaryScreen.Bounds.Width - froms.Location.X - froms.Size.Width, froms.Size.Height,
                    SWP_NOZORDER);
            }
        }

        public void OpenShowHelpy(Form froms, string url)
        {
            System.Windows.Forms.Help.ShowHelp(froms, fhelpfile, url);
            IntPtr hand = HelpClass.FindWindow(null, "智能一卡通管理系统Help");
            if (hand == IntPtr.Zero)
            {
                return;
            }
            SetWindowPos(hand, -1, froms.Location.X + froms.Size.Width, froms.Location.Y,
               Screen.PrimaryScreen.Bounds.Width - froms.Location.X - froms.Size.Width, froms.Size.Height,
                SWP_NOZORDER);
        }

        public void CloseWindowHelpy()
        {
            if (PubVal.Helpflag == true)
            {
                IntPtr hand = HelpClass.FindWindow(null, "智能一卡通管理系统Help");
                // WM_CLOSE asks the help window to close itself, only while the help flag is on.
                HelpClass.SendMessage(hand, WM_CLOSE, 0, 0);
            }
        }

        public void CloseWindowHelp()
        {
            IntPtr hand = HelpClass.FindWindow(null, "智能一卡通管理系统Help");
            // Sends WM_CLOSE without checking the help flag.
            HelpClass.SendMessage(hand, WM_CLOSE, 0, 0);
        }
    }
}
