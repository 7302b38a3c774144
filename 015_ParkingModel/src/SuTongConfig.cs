/*
 * Holds the SuTong request URL, the main and sub merchant ids and the certificate password, and
 * loads or saves them as SuTongCfg.xml in the application base directory through XmlHelper.
 * GetSuTongConfig never returns null: a missing, unreadable or malformed file yields a fresh
 * instance with the constructor defaults. The static Config property is only declared here, so
 * code that loads the settings must assign it.
 */
using System;
using System.IO;

namespace ParkingModel
{
    public class SuTongConfig
    {
        /// <summary>
        /// 苏通卡证书存放路径
        /// </summary>
        public static readonly string merchantCertPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SuTongMerchantCert");

        public static SuTongConfig Config { get; set; }

        /// <summary>
        /// 苏通卡正式平台请求Url
        /// </summary>
        public  string requestUrl { get; set; } 

        public SuTongConfig()
        {
            //苏通卡外网测试环境
            requestUrl = "http://203.0.113.10:38080/pacc/cashier";

            merchantId = "YOUR_MERCHANT_ID";
            subMerchantId = "";
            merchantCertPass = "YOUR_CERT_PASSWORD";

            // Every construction creates the certificate folder if it is absent, including the one
            // XmlSerializer performs while reading the file.
            if (!Directory.Exists(merchantCertPath))
            {
                Directory.CreateDirectory(merchantCertPath);
            }
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <returns></returns>
        public static SuTongConfig GetSuTongConfig()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SuTongCfg.xml");

            SuTongConfig config = null;
            if (File.Exists(path))
            {
                try
                {
                    // Elements missing from the file keep the constructor values. Any exception is
                    // swallowed and leaves config null, so the defaults below are used and the bad
                    // file is left as it is.
                    config = XmlHelper.ReadObjectFromFile<SuTongConfig>(path);
                }
                catch (Exception)
                {
                }
            }
            if (config == null)
            {
                config = new SuTongConfig();
            }

            return config;
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        public static void SaveSuTongConfig(SuTongConfig cfg)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SuTongCfg.xml");
            XmlHelper.SaveObjectToFile<SuTongConfig>(cfg, path);
        }

        /// <summary>
        /// 主商户号
        /// </summary>
        public  string merchantId { get; set; }
        /// <summary>
        /// 子商户号
        /// </summary>
        public string subMerchantId { get; set; }
        /// <summary>
        /// 商户证书密码
        /// </summary>
        public string merchantCertPass { get; set; }

    }
}
