/*
 * Gathers facts about the host machine for an environment check. It maps the running OS version to
 * a name and a supported flag, lists the .NET Framework folders under the Windows directory, and
 * reads the registry to see whether a 4.5-or-later framework is installed. It also pings an
 * outside host to test the network. Every method is static and stands alone, with no shared state
 * and no required call order, and OS() returns its answer in a Systemos object.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using Microsoft.Win32;

namespace registerKey
{
    public class GetOSystem
    {

        /// <summary>
        /// Each constant is compared with the "Major.Minor" string that OS() builds from
        /// Environment.OSVersion, so only the first two version parts matter.
        /// </summary>
        private const string Windows2000 = "5.0";
        private const string WindowsXP = "5.1";
        private const string Windows2003 = "5.2";
        private const string Windows2008 = "6.0";
        private const string Windows7 = "6.1";
        private const string Windows8OrWindows81 = "6.2";
        private const string Windows10 = "10.0";
        #region 判断Windows系统
        public static Systemos OS()
        {
            // Mono on Linux reports the kernel version; it runs the .NET 4.x profile the middleware needs.
            if (Environment.OSVersion.Platform == PlatformID.Unix) return new Systemos() { System = "Mono", isok = true };
            // The string is rebuilt for every branch; a version of 6.1.7601 becomes "6.1" and
            // matches Windows7, with the build number ignored.
            if (Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor == Windows2000)
            {
                // Versions 5.x (2000, XP, 2003) are named but marked unsupported; only 6.0, 6.1,
                // 6.2 and 10.0 set isok to true.
                return new Systemos() { System = "Windows2000", isok = false };
            }
            else if (Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor == WindowsXP)
            {
                return new Systemos() { System = "WindowsXP", isok = false };
            }
            else if (Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor == Windows2003)
            {
                return new Systemos() { System = "Windows2003", isok = false };
            }
            else if (Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor == Windows2008)
            {
                return new Systemos() { System = "Windows2008", isok = true };
            }
            else if (Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor == Windows7)
            {
                return new Systemos() { System = "Windows7", isok = true };
            }
            else if (Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor == Windows8OrWindows81)
            {
                return new Systemos() { System = "Windows8.OrWindows8.1", isok = true };
            }
            else if (Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor == Windows10)
            {
                return new Systemos() { System = "Windows10", isok = true };
            }
            else
            {
                // Any version not listed, for example 6.3, ends here as unknown and unsupported.
                return new Systemos() { System = "未知系统", isok = false };
            }
        }
        #endregion

        #region 获得当前计算机安装的.NET Framework版本数组（.NET Framework Version 1.0、1.1、2.0、3.0、3.5、4.0、4.5)
        /// <summary>
        /// 获得当前计算机安装的.NET Framework版本数组（.NET Framework Version 1.0、1.1、2.0、3.0、3.5、4.0、4.5)
        /// </summary>
        /// <returns>string[]返回支持的.Net Framework版本号数组</returns>
        public static string[] GetDotNetVersions()
        {
            // Goes up from the system directory into Microsoft.NET\Framework; the pattern matches
            // folders such as v4.0.30319. If that folder does not exist, GetDirectories throws
            // instead of returning an empty array.
            DirectoryInfo[] dnVersions = new DirectoryInfo(Environment.SystemDirectory + @"\..\Microsoft.NET\Framework").GetDirectories("v?.?.*");
            ArrayList dnVerList = new ArrayList();
            foreach (DirectoryInfo dnver in dnVersions)
            {
                // Drops the leading "v", so "v2.0.50727" is stored as "2.0.50727".
                dnVerList.Add(dnver.Name.Substring(1));
            }
            return dnVerList.ToArray(typeof(string)) as string[];
        }
        #endregion

        #region 从注册表读取是否已经安装.net framework 4.5/4.5.1
        /// <summary>
        /// 从注册表读取是否已经安装.net framework 4.5/4.5.1
        /// </summary>
        /// <returns></returns>
        public static bool Get45or451FromRegistry()
        {
            if (Type.GetType("Mono.Runtime") != null) return true;//Mono 提供 .NET 4.5 以上的类库
            // GetValue yields null both when the key is absent and when it has no Release value,
            // and both cases return false.
            object value = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\", "Release", null);
            if (value != null)
            {
                return CheckFor45DotVersion((int)value);//返回是否已经安装.net framework 4.5/4.5.1
            }
            return false;
        }
        /// <summary>
        /// 检测是否已经安装.net framework 4.5/4.5.1
        /// </summary>
        /// <param name="releaseKey"></param>
        /// <returns></returns>
        private static bool CheckFor45DotVersion(int releaseKey)
        {
            // The checks run from high to low and each returns true, so the result is true exactly
            // when releaseKey is at least 378389. For example, 378675 fails the first two checks
            // and passes the third.
            if (releaseKey >= 393295)//win10,win8.1
            {
                return true;
            }
            if (releaseKey >= 379893) //win8.1
            {
                return true;
            }
            if (releaseKey >= 378675)//win8
            {
                return true;
            }
            if (releaseKey >= 378389) //win7,win2008
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Ping 外网
        /// <summary>
        /// Ping 外网主机 判断是否通外网
        /// </summary>
        /// <returns></returns>
        public static bool PingIpOrDomainName()
        {
            try
            {
                // Any exception thrown while building or sending the ping, such as a name that
                // cannot be resolved, is caught below and reported as false.
                Ping ping = new Ping();//创建Ping对象ping
                PingOptions options = new PingOptions();
                options.DontFragment = true;
                // The empty string encodes to a zero-byte payload, so the echo request carries no
                // data.
                string data = "";
                byte[] buffer = Encoding.UTF8.GetBytes(data);
                int timeout = 120; //超时时间，单位ms
                PingReply reply = ping.Send("www.parking-vendor.example", timeout, buffer, options);//使用Ping命令
                string result = reply.Status.ToString();//获取ping的结果   
                // Comparing the status name with "Success" is the same as testing for
                // IPStatus.Success; a timeout after 120 ms or an unreachable host gives false.
                if (result == "Success")
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }

        }
        #endregion

    }

    /// <summary>
    /// Carries the result of OS(): the detected system name and whether it counts as supported.
    /// </summary>
    public class Systemos
    {
        /// <summary>
        /// 支持
        /// </summary>
        public bool isok { set; get; }
        /// <summary>
        /// 系统版本
        /// </summary>
        public string System { set; get; }
    }
}
