using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace NetworkIntercomApp
{
    /// <summary>
    /// user32 窗口函数。非 Windows 系统（Mono/X11）没有 user32，改用本进程的 WinForms 窗口完成同样的事：
    /// 句柄即控件句柄，窗口类名取控件的 Name；
    /// 显示与隐藏仍由 WinForms 自己负责。
    /// </summary>
    public static class Win32
    {
        [Flags]
        public enum SetWindowPosFlags : uint
        {
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOZORDER = 0x0004,
            SWP_SHOWWINDOW = 0x0040
        }

        public delegate bool WNDENUMPROC(IntPtr hWnd, Int32 lParam);

        /// <summary>
        /// Checked once. Every wrapper below takes the native path only on Windows NT.
        /// </summary>
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool NativeSetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, SetWindowPosFlags uFlags);
        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        private static extern bool NativeEnumWindows(WNDENUMPROC lpEnumFunc, int lParam);
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern int NativeGetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);
        [DllImport("user32.dll", EntryPoint = "GetClassNameW", CharSet = CharSet.Unicode)]
        private static extern int NativeGetClassNameW(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        public static bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, SetWindowPosFlags uFlags)
        {
            if (IsWindows) return NativeSetWindowPos((IntPtr)hWnd, (IntPtr)hWndInsertAfter, X, Y, cx, cy, uFlags);
            // Off Windows only forms of this process are found; any other handle returns false.
            Form form = Control.FromHandle((IntPtr)hWnd) as Form;
            if (form == null) return false;
            MethodInvoker apply = () =>
            {
                // hWndInsertAfter -1 (HWND_TOPMOST) makes the form topmost, and any other value
                // clears TopMost. SWP_SHOWWINDOW has no effect here.
                if ((uFlags & SetWindowPosFlags.SWP_NOZORDER) == 0) form.TopMost = hWndInsertAfter == -1;
                if ((uFlags & SetWindowPosFlags.SWP_NOMOVE) == 0) form.Location = new System.Drawing.Point(X, Y);
                if ((uFlags & SetWindowPosFlags.SWP_NOSIZE) == 0) form.Size = new System.Drawing.Size(cx, cy);
            };
            // Off the UI thread the change is queued, so true comes back before it is applied.
            if (form.InvokeRequired) form.BeginInvoke(apply); else apply();
            return true;
        }

        public static bool EnumWindows(WNDENUMPROC lpEnumFunc, int lParam)
        {
            if (IsWindows) return NativeEnumWindows(lpEnumFunc, lParam);
            // The copy lets the callback open or close forms during the walk.
            foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
            {
                // Forms without a handle are skipped. A false from the callback stops the walk, as
                // with the native call.
                if (form.IsHandleCreated && !lpEnumFunc(form.Handle, lParam)) break;
            }
            return true;
        }

        public static int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId)
        {
            if (IsWindows) return NativeGetWindowThreadProcessId(hWnd, out lpdwProcessId);
            // Off Windows the process id is this process for a known control and 0 otherwise; the
            // return value is 1 or 0.
            lpdwProcessId = Control.FromHandle(hWnd) != null ? Process.GetCurrentProcess().Id : 0;
            return lpdwProcessId == 0 ? 0 : 1;
        }

        public static int GetClassNameW(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount)
        {
            if (IsWindows) return NativeGetClassNameW(hWnd, lpClassName, nMaxCount);
            Control control = Control.FromHandle(hWnd);
            // Off Windows the class name is the control's Name, and the return value is its
            // length. An unknown handle gives empty and 0.
            lpClassName.Clear().Append(control == null ? "" : control.Name);
            return lpClassName.Length;
        }
    }
}
