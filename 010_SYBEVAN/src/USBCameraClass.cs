/*
 * Declares static P/Invoke entry points into a native capture DLL for listing and choosing a
 * camera, opening and closing it against a window handle, saving still images, recording video,
 * and building a video from a set of files. The IntPtr returned by StartCamera has the same type
 * that the save, record, stop and close calls take.
 */
using System;
using System.Runtime.InteropServices;

namespace SYBEVAN
{
    public class USBCameraClass
    {
        [DllImport("VedioCapture.dll")]
        public static extern IntPtr GetCameraList();
        [DllImport("VedioCapture.dll")]
        public static  extern int SetCameraID(int value);
        [DllImport("VedioCapture.dll")]
        public static extern IntPtr StartCamera(IntPtr Handle);
        [DllImport("VedioCapture.dll")]
        public static extern int CloseCamera(IntPtr hWndC);

        [DllImport("VedioCapture.dll")]
        public static extern int SaveBmp(IntPtr hWndC, string cFileName);
        [DllImport("VedioCapture.dll")]
        public static extern int RecordVideo(IntPtr hWndC, string cFileName);
        [DllImport("VedioCapture.dll")]
        public static extern int StopRecord(IntPtr hWndC);
        
        [DllImport("VedioCapture.dll")]
        public static extern int CreateVideoByFiles(string cPath, string cFileName,string cFileType,int FrameRate);
    }
}
