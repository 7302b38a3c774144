/*
 * Stores and loads name mappings in MYSQLNAMEPEIZHI, grouped by a Type value. Add replaces a
 * Type's whole set by deleting its rows and inserting one row per dictionary entry. GetConfig
 * reads them back into a dictionary keyed by EN_Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using SQLDAL.db;
using Model;

namespace SQLDAL
{

    /// <summary>
    /// 配置的数据库操作类
    /// </summary>
    public class ConfigurationDAL
    {
        private SQLHelper dbsql = new SQLHelper();
        /// <summary>
        /// 添加一条配置
        /// </summary>
        public int Add(Dictionary<string,string> model,string Type)
        {
            string strSql = "delete from MYSQLNAMEPEIZHI where Type=@Type";
               SqlParameter[] parameters = {
					new SqlParameter("@Type", SqlDbType.VarChar)};
               parameters[0].Value = Type;
               int st = 0;
               int iNo = dbsql.ExecuteSql(strSql, parameters);
            
            // Each key becomes EN_Name and its value becomes CH_Name. Only the last insert's
            // result is returned; an empty dictionary leaves the Type with no rows and returns 0.
            foreach(KeyValuePair<string, string> item in model)
			{
			    StringBuilder strSql1 = new StringBuilder();
			    strSql1.Append("insert into MYSQLNAMEPEIZHI (EN_Name,CH_Name,Type) values (@EN_Name,@CH_Name,@Type)");
			    SqlParameter[] parameters1 = {
					                                 new SqlParameter("@EN_Name", SqlDbType.VarChar,50),
					                                 new SqlParameter("@CH_Name", SqlDbType.VarChar,50),
                                                     new SqlParameter("@Type", SqlDbType.VarChar,50)};
			    
                
			    parameters1[0].Value = item.Key;
			    parameters1[1].Value = item.Value;
                parameters1[2].Value = Type;
			     st = dbsql.ExecuteSql(strSql1.ToString(), parameters1);
			}
            return st;
        }






        /// <summary>
        /// 根据传进来的类型查找配置
        /// </summary>
        /// <param name="configType"></param>
        public Dictionary<string, string> GetConfig(string configType)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string strSql = "select * from MYSQLNAMEPEIZHI where Type=@Type";
            SqlParameter[] parameters = {
                    new SqlParameter("@Type", (object)configType ?? DBNull.Value)};
            DataSet ds = dbsql.Query(strSql, parameters);
            
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Because this uses indexer assignment, a repeated EN_Name keeps the CH_Name of
                // the last row read instead of throwing.
                dic[row["EN_Name"].ToString()] = row["CH_Name"].ToString();
            }
            return dic;
        }
    }
}
