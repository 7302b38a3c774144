using System.Drawing;
using System.IO;

namespace UI.Properties
{
    /// <summary>The client's pictures: read from UIcar/images/&lt;name&gt;.png beside the program, or a plain tile when absent.</summary>
    internal static class Resources
    {
        /// <summary>
        /// Reads the file on every property access and returns a new Bitmap each time, so each
        /// caller owns the bitmap it gets and must dispose it. A Bitmap built from a path keeps
        /// that file locked while it lives. A missing file gives a blank, transparent 16×16 tile
        /// rather than an error, so a misspelt name only shows as an empty picture.
        /// </summary>
        static Bitmap Img(string name)
        {
            // The path hangs off the program's base directory, not the current directory, so it
            // still resolves when the program is started from another folder.
            string f = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UIcar", "images", name + ".png");
            return File.Exists(f) ? new Bitmap(f) : new Bitmap(16, 16);
        }
        /// <summary>
        /// The string, not the property name, picks the file. When adding an entry, keep the two
        /// the same and match the file name under UIcar/images, .png extension included.
        /// </summary>
        internal static Bitmap Car2 => Img("Car2");
        internal static Bitmap LampBrightHei => Img("LampBrightHei");
        internal static Bitmap LampBrightLan => Img("LampBrightLan");
        internal static Bitmap LampDestroyHei => Img("LampDestroyHei");
        internal static Bitmap LampDestroyLan => Img("LampDestroyLan");
        internal static Bitmap OnlineTwo => Img("OnlineTwo");
        internal static Bitmap OnlineTwoBlack => Img("OnlineTwoBlack");
        internal static Bitmap OnlineTwoBlackDeepBlue => Img("OnlineTwoBlackDeepBlue");
        internal static Bitmap Smalldown1 => Img("Smalldown1");
        internal static Bitmap Smallup1 => Img("Smallup1");
        internal static Bitmap Small深蓝down => Img("Small深蓝down");
        internal static Bitmap Small深蓝up => Img("Small深蓝up");
        internal static Bitmap Small黑down => Img("Small黑down");
        internal static Bitmap Small黑up => Img("Small黑up");
        internal static Bitmap move1 => Img("move1");
        internal static Bitmap up => Img("up");
        internal static Bitmap 关闭down1 => Img("关闭down1");
        internal static Bitmap 关闭move1 => Img("关闭move1");
        internal static Bitmap 关闭moveBlack => Img("关闭moveBlack");
        internal static Bitmap 关闭moveDeepBlue => Img("关闭moveDeepBlue");
        internal static Bitmap 关闭upBlack => Img("关闭upBlack");
        internal static Bitmap 关闭upDeepBlue => Img("关闭upDeepBlue");
        internal static Bitmap 换班down => Img("换班down");
        internal static Bitmap 换班move => Img("换班move");
        internal static Bitmap 换班moveBlack => Img("换班moveBlack");
        internal static Bitmap 换班moveDeepBlue => Img("换班moveDeepBlue");
        internal static Bitmap 换班upBlack => Img("换班upBlack");
        internal static Bitmap 换班upDeepBlue => Img("换班upDeepBlue");
        internal static Bitmap 换班对话框_03 => Img("换班对话框_03");
        internal static Bitmap 换班对话框_03_03DeepBlue => Img("换班对话框_03_03DeepBlue");
        internal static Bitmap 换班对话框_03_03black => Img("换班对话框_03_03black");
        internal static Bitmap 换班登录DeepBlue => Img("换班登录DeepBlue");
        internal static Bitmap 换班登录black => Img("换班登录black");
        internal static Bitmap 确认退出 => Img("确认退出");
        internal static Bitmap 确认退出DeepBlue => Img("确认退出DeepBlue");
        internal static Bitmap 确认退出black => Img("确认退出black");
        internal static Bitmap 黑色car => Img("黑色car");
        internal static Bitmap Small => Img("Small");
        internal static Bitmap Loading => Img("Loading");
        internal static Bitmap T16D_Sidebar_right => Img("T16D_Sidebar_right");
        internal static Bitmap T16D_Sidebar_left => Img("T16D_Sidebar_left");
        internal static Bitmap T16D_ReLogin_up => Img("T16D_ReLogin_up");
        internal static Bitmap T16D_ReLogin_move => Img("T16D_ReLogin_move");
        internal static Bitmap T16D_Close_up => Img("T16D_Close_up");
        internal static Bitmap T16D_Close_move => Img("T16D_Close_move");
        internal static Bitmap Guide02 => Img("Guide02");
        internal static Bitmap Guide03 => Img("Guide03");
        internal static Bitmap Black01 => Img("Black01");
        internal static Bitmap Black02 => Img("Black02");
        internal static Bitmap Black03 => Img("Black03");
        internal static Bitmap Black04 => Img("Black04");
        internal static Bitmap Black05 => Img("Black05");
        internal static Bitmap Black06 => Img("Black06");
        internal static Bitmap Blue01 => Img("Blue01");
        internal static Bitmap Blue02 => Img("Blue02");
        internal static Bitmap Blue03 => Img("Blue03");
        internal static Bitmap Blue04 => Img("Blue04");
        internal static Bitmap Blue05 => Img("Blue05");
        internal static Bitmap Blue06 => Img("Blue06");
    }
}
