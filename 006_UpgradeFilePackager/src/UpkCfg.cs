/*
 * Keeps the packager's settings in one static instance, stored in UpkCfg.xml beside the
 * executable. LoadCfg fills upkcfg from that file, or with a fresh default when the file is
 * missing or cannot be read. SaveCfg writes upkcfg back and returns without writing while it is
 * still null.
 */
using ParkingSqlHelper;
using System;
using System.IO;

namespace UpgradeFilePackager
{
    /// <summary>
    /// 配置文件类实例
    /// </summary>
    public class UpkCfg
    {
        public static UpkCfg upkcfg { get; set; }
        
        /// <summary>
        /// 上一次操作的项目
        /// </summary>
        public string LastUpkProject { get; set; }

        #region 方法
        /// <summary>
        /// 加载配置文件
        /// </summary>
        public static void LoadCfg()
        {
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpkCfg.xml");
            if(File.Exists(path))
            {
                try
                {
                    upkcfg = XmlHelper.ReadObjectFromFile<UpkCfg>(path);
                }
                catch(Exception)
                {
                    // A file that fails to load is overwritten on disk with a default
                    // configuration, so the next start reads a valid file.
                    upkcfg = new UpkCfg();
                    SaveCfg();
                }
                
            }
            else
            {
                // A missing file is not created here; it appears only once SaveCfg is called.
                upkcfg = new UpkCfg();
            }
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        public static void SaveCfg()
        {
            if (upkcfg == null)
                return;
            
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpkCfg.xml");
            XmlHelper.SaveObjectToFile<UpkCfg>(upkcfg, path);
        }
        #endregion
    }
}
