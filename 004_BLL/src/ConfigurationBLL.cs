using System;
using System.Collections.Generic;
using SQLDAL;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace BLL
{
    /// <summary>
    /// Vehicle configuration is stored as key/value pairs, grouped under a configuration type.
    /// </summary>
    public class ConfigurationBLL
    {
        private SQLDAL.ConfigurationDAL dal = new SQLDAL.ConfigurationDAL();
        /// <summary>
        /// 汽车 配置
        /// </summary>
        /// <param name="model"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public int Add(Dictionary<string,string> model,string Type)
        {
            return dal.Add(model,Type);
        }
            /// <summary>
        /// 得到 汽车配置信息
        /// </summary>
        /// <param name="configType"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetConfig(string configType)
        {
            return dal.GetConfig(configType);
        }
    }
}
