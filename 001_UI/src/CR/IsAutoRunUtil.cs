/*
 * Turns starting at logon on or off for an app, and reports whether it is on. It uses two
 * mechanisms: a value named after the app under a Windows Run registry key, and a shortcut named
 * 远程桌面客户端协助服务.lnk in the current user's Startup folder. SetAutoRun writes the per-user HKCU Run
 * value and falls back to the shortcut only when that fails. SetBootRunning works the other way
 * round: shortcut first, with the machine-wide HKLM Run key as fallback. IsAutoRun checks HKLM,
 * then HKCU, then the Startup folder. Failures are written with LogManagement, and SetAutoRun's
 * fallback is the only place that rethrows.
 */
using IWshRuntimeLibrary;
using Microsoft.Win32;
using System;
using System.IO;
using File = System.IO.File;

namespace UI.CR
{
    /// <summary>
    /// 是否开机启动工具类
    /// </summary>
    public class IsAutoRunUtil
    {
        /// <summary>
        /// 开机自动启动
        /// </summary>
        /// <param name="strAppPath"></param>
        /// <param name="strAppName"></param>
        /// <param name="bIsAutoRun"></param>
        public static void SetAutoRun(string strAppPath, string strAppName, bool bIsAutoRun)
        {
            // Stays false unless every registry step below completes, so the finally block falls
            // back to the Startup-folder shortcut after any failure, the empty-argument check
            // included.
            bool bDo = false;

            try
            {
                // Whitespace-only values count as empty too; the throw lands in the catch below,
                // and the shortcut fallback still runs, since it uses neither argument.
                if (string.IsNullOrWhiteSpace(strAppPath) || string.IsNullOrWhiteSpace(strAppName))
                {
                    throw new Exception("应用程序路径或名称为空！");
                }
                RegistryKey reg = Registry.CurrentUser;
                // CreateSubKey opens the per-user Run key for writing and creates it when it is
                // absent.
                RegistryKey key = reg.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (bIsAutoRun)
                {
                    // The value name is strAppName and its data is the path; an existing value of
                    // that name is overwritten.
                    key.SetValue(strAppName, strAppPath);
                }
                else
                {
                    // DeleteValue without a second argument throws when the value is missing, so
                    // disabling an app that was never registered does nothing instead of ending in
                    // the catch.
                    if (key.GetValue(strAppName) != null)
                    {
                        key.DeleteValue(strAppName);
                    }
                }
                key.Close();
                reg.Close();
                bDo = true;
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile(LoggerEnum.MonitoringCenter, "尝试写远程桌面协助程序开机启动注册表失败", LogLevel.Error, ex);
            }
            finally
            {
                // Runs only when the registry step did not finish; this branch has its own try, so
                // a shortcut failure is reported after the first error has already been logged.
                if (!bDo)
                {
                    try
                    {
                        //获取开机启动位置
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                        string startName = Path.Combine(path, "远程桌面客户端协助服务.lnk");
                        if (bIsAutoRun)
                        {
                            // An existing shortcut with the fixed name is left as is, whatever it
                            // points to.
                            if (!File.Exists(startName))
                            {
                                // The target comes from the process working directory, not from
                                // strAppPath; with current directory C:\App it is
                                // C:\App/RemoteDesktopClient/RemoteDesktopClient.exe.
                                string appPath = Environment.CurrentDirectory + @"/RemoteDesktopClient/RemoteDesktopClient.exe";

                                WshShell shell = new WshShell();
                                bool bNoCreate = false;
                                // Any .lnk in the Startup folder whose TargetPath equals appPath
                                // in an exact string comparison stops creation, so a shortcut
                                // under another name is reused instead of being duplicated.
                                string[] filePathList = Directory.GetFiles(path, "*.lnk");
                                foreach (string item in filePathList)
                                {
                                    WshShortcut shortcut = (WshShortcut)shell.CreateShortcut(item);
                                    if (shortcut.TargetPath == appPath)
                                    {
                                        bNoCreate = true;
                                        break;
                                    }
                                }
                                // Reached only when no shortcut points at appPath; the new one
                                // gets the fixed name, so the disable branch and IsAutoRun can
                                // find it.
                                if (!bNoCreate)
                                {
                                    //例：快捷方式的创建路径 
                                    WshShortcut shortcut = (WshShortcut)shell.CreateShortcut(startName);
                                    shortcut.TargetPath = appPath;                              //指定目标路径 
                                    shortcut.Arguments = "";
                                    shortcut.Description = "远程桌面客户端协助服务";   //设置备注 
                                    shortcut.WorkingDirectory = Environment.CurrentDirectory;  //设置程序初始目录 
                                    shortcut.IconLocation = appPath;            //可以不指定图标，将默认使用目标程序的图标 
                                    shortcut.WindowStyle = 1;                                  //指定应用程序的初始大小 1-正常,3-最大化
                                    shortcut.Save();
                                }
                            }
                        }
                        else
                        {
                            // Disabling removes only the fixed-name shortcut; another shortcut to
                            // the same target, which made the enable branch skip creation, is left
                            // in place.
                            if (File.Exists(startName))
                            {
                                File.Delete(startName);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManagement.WriteToFile(LoggerEnum.MonitoringCenter, "尝试写远程桌面协助程序开机启动位置失败", LogLevel.Error, ex);
                        // The failure is rethrown with the stack trace text as its message, so a
                        // caller sees an exception only when both the registry write and the
                        // shortcut step failed.
                        throw new Exception(ex.StackTrace);
                    }
                }
            }
        }
        /// <summary>
        /// 判断是否开机自动启动
        /// </summary>
        /// <param name="strAppPath"></param>
        /// <param name="strAppName"></param>
        /// <returns></returns>
        public static bool IsAutoRun(string strAppPath, string strAppName)
        {
            // bExist records a registry match and bCut a shortcut match; either one makes the
            // method return true.
            bool bExist = false;
            bool bCut = false;
            try
            {
                // This reads the machine-wide Run key, and the per-user one that SetAutoRun writes
                // is checked below as well.
                RegistryKey reg = Registry.LocalMachine;
                // The key is opened read-only, so no rights to write HKLM are needed.
                RegistryKey key = reg.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", false);
                // When HKLM has no Run key, the chain is created one level at a time; creating
                // keys under HKLM needs write rights, and an exception here goes to the outer
                // catch, which then returns false.
                if (key == null)
                {
                    RegistryKey RKey = reg.CreateSubKey("SOFTWARE");
                    RegistryKey ParentKey = RKey.CreateSubKey("Microsoft");
                    RegistryKey ChildKey = ParentKey.CreateSubKey("Windows");
                    RegistryKey ChildChildKey = ChildKey.CreateSubKey("CurrentVersion");
                    RegistryKey xkey = ChildChildKey.CreateSubKey("Run");
                    key = xkey;
                }
                object needDo = key.GetValue(strAppName);
                key.Close();
                // A registry hit needs the stored data to equal strAppPath exactly, case included:
                // HKLM data C:\A.exe against strAppPath c:\a.exe fails, so the HKCU value is read
                // and replaces needDo.
                if (needDo == null || !strAppPath.Equals(needDo.ToString()))
                {
                    RegistryKey userKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", false);
                    if (userKey != null)
                    {
                        needDo = userKey.GetValue(strAppName);
                        userKey.Close();
                    }
                }
                if (needDo == null || !strAppPath.Equals(needDo.ToString()))
                {
                    bExist = false;
                }
                else
                {
                    bExist = true;
                }
                // The Startup folder is checked only when neither Run key matched.
                if (!bExist)
                {
                    try
                    {
                        //获取开机启动位置
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                        string startName = Path.Combine(path, "远程桌面客户端协助服务.lnk");

                        // The fixed-name shortcut counts as enabled just by existing; its target
                        // is not read.
                        if (File.Exists(startName))
                        {
                            bCut = true;
                        }
                        else
                        {
                            string appPath = Environment.CurrentDirectory + @"/RemoteDesktopClient/RemoteDesktopClient.exe";

                            WshShell shell = new WshShell();
                            string[] filePathList = Directory.GetFiles(path, "*.lnk");
                            // Without the fixed name, any shortcut whose TargetPath matches
                            // appPath exactly counts; the loop keeps scanning after a match, which
                            // does not change the result.
                            foreach (string item in filePathList)
                            {
                                WshShortcut shortcut = (WshShortcut)shell.CreateShortcut(item);
                                if (shortcut.TargetPath == appPath)
                                {
                                    bCut = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while reading shortcuts is logged and leaves bCut false, so
                        // the registry result alone decides.
                        LogManagement.WriteToFile(LoggerEnum.MonitoringCenter, "尝试读远程桌面协助程序开机启动位置失败", LogLevel.Error, ex);

                    }
                }
                return bExist || bCut;
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile(LoggerEnum.MonitoringCenter, "尝试读远程桌面协助程序开机启动注册表失败", LogLevel.Error, ex);
                // The flags are assigned only after all registry reads succeed, and shortcut
                // errors are caught inside, so reaching this catch means both are still false.
                return bExist || bCut;
            }
        }

        /// <summary>
        /// Never throws; each failure is only logged. Disabling removes the fixed-name shortcut and
        /// the HKLM value, but not the HKCU value that SetAutoRun writes.
        /// </summary>
        public static void SetBootRunning(string sAppPath, string sAppName, bool bBooted)
        {
            if (bBooted)//true设置开机后启动，反之取消。
            {
                // bDo is set once a shortcut is found or saved, so the registry write runs only
                // when none is.
                bool bDo = false;
                LogManagement.WriteToFile("设置开机自动启动[" + sAppName + "]路径[" + sAppPath + "]", LogLevel.Info, null);
                //运用快捷启动的方式设置开机自启动 方法一
                try
                {
                    //获取开机启动位置
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                    string startName = Path.Combine(path, "远程桌面客户端协助服务.lnk");
                    LogManagement.WriteToFile("添加应用快捷启动的路径[" + startName + "]", LogLevel.Info, null);
                    // When the fixed-name shortcut is absent, an existing shortcut with the same
                    // TargetPath also counts as done, so no second one is made.
                    if (!File.Exists(startName))
                    {
                        string appPath = Environment.CurrentDirectory + @"/RemoteDesktopClient/RemoteDesktopClient.exe";

                        WshShell shell = new WshShell();

                        string[] filePathList = Directory.GetFiles(path, "*.lnk");
                        foreach (string item in filePathList)
                        {
                            WshShortcut shortcut = (WshShortcut)shell.CreateShortcut(item);
                            if (shortcut.TargetPath == appPath)
                            {
                                bDo = true;
                                break;
                            }
                        }
                        if (!bDo)
                        {
                            //例：快捷方式的创建路径 
                            WshShortcut shortcut = (WshShortcut)shell.CreateShortcut(startName);
                            shortcut.TargetPath = appPath;                              //指定目标路径 
                            shortcut.Arguments = "";
                            shortcut.Description = "远程桌面客户端协助服务";   //设置备注 
                            shortcut.WorkingDirectory = Environment.CurrentDirectory;  //设置程序初始目录 
                            shortcut.IconLocation = appPath;            //可以不指定图标，将默认使用目标程序的图标 
                            shortcut.WindowStyle = 1;                                  //指定应用程序的初始大小 1-正常,3-最大化
                            shortcut.Save();
                            // Marks success so the registry method below is skipped.
                            bDo = true;
                        }
                    }
                    else
                    {
                        LogManagement.WriteToFile("应用程序的启动快捷方式已经存在！", LogLevel.Info, null);
                        bDo = true;
                    }

                }
                catch (Exception ex)
                {
                    // A failed shortcut step leaves bDo false, which sends control on to the
                    // registry method.
                    LogManagement.WriteToFile(LoggerEnum.MonitoringCenter, "方法一： 尝试写远程桌面协助程序开机启动位置失败", LogLevel.Error, ex);

                }
                //用注册表的方式设置开机自启动 方法二
                try
                {
                    if (!bDo)
                    {
                        RegistryKey reg = Registry.LocalMachine;
                        // The HKLM Run key is opened for writing; an exception here, such as from
                        // lacking rights to write HKLM, is only logged, and starting at logon
                        // stays off.
                        RegistryKey key = reg.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                        if (key == null)
                        {
                            reg.CreateSubKey("SOFTWARE//Microsoft//Windows//CurrentVersion//Run");
                        }
                        key.SetValue(sAppName, sAppPath);
                        key.Close();

                    }

                }
                catch (Exception e)
                {
                    LogManagement.WriteToFile(LoggerEnum.MonitoringCenter, "方法二： 尝试写远程桌面协助程序开机启动位置失败", LogLevel.Error, e);

                }
            }
            else//取消开机启动
            {
                try
                {
                    //获取开机启动位置
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                    string startName = Path.Combine(path, "远程桌面客户端协助服务.lnk");

                    // The shortcut is deleted first, so it is gone even if the registry step below
                    // throws.
                    if (File.Exists(startName))
                    {
                        File.Delete(startName);
                    }

                    RegistryKey reg = Registry.LocalMachine;
                    RegistryKey key = reg.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                    if (key == null)
                    {
                        reg.CreateSubKey("SOFTWARE//Microsoft//Windows//CurrentVersion//Run");
                    }

                    // Checked first because DeleteValue throws for a missing value; an app that
                    // was never registered leaves the key untouched.
                    if (key.GetValue(sAppName) != null)
                    {
                        key.DeleteValue(sAppName);
                    }
                    key.Close();

                }
                catch (Exception e)
                {
                    LogManagement.WriteToFile(LoggerEnum.MonitoringCenter, "取消远程桌面协助程序开机启动位置失败", LogLevel.Error, e);

                }
            }
        }
    }
}
