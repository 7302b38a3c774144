/*
 * Builds static paths to skin files in the skin folder under the application's startup directory,
 * evaluated once when the class is first used.
 */
using System;

namespace UI.CR
{
    public class Config
    {
        public Config()
        { }

        /// <summary>
        /// This is the default skin; the three fields below name other skins in that folder.
        /// </summary>
        public static String strSkin = System.Windows.Forms.Application.StartupPath + "\\skin\\office2007new.ssk";//default
        public static String strSkinBlack = System.Windows.Forms.Application.StartupPath + "\\skin\\hei.ssk";//Black
        public static String strSkinDeepBlue = System.Windows.Forms.Application.StartupPath + "\\skin\\shenlan.ssk";//DeepBlue
        public static String strSkinBlack0 = System.Windows.Forms.Application.StartupPath + "\\skin\\22.ssk";

    }
}
