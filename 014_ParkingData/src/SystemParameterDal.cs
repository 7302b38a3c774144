/*
 * Reads and writes the name/value pairs of zh_SystemParameter. SetSystemParameter first calls
 * GetSystemParameter to learn which names already exist. It then sends one batched command that
 * updates existing names and inserts new ones. GetSystemParameter returns a case-insensitive
 * dictionary, or null when the table has no rows.
 */
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ParkingData
{
    public class SystemParameterDal
    {
        /// <summary>
        /// 设置系统参数
        /// </summary>
        /// <param name="dicSysParameter"></param>
        /// <returns></returns>
        public int SetSystemParameter(Dictionary<string, string> dicSysParameter)
        {
            if (dicSysParameter != null)
            {
                // This adds or overwrites UpdateTime in the caller's own dictionary, so the caller
                // sees the change. Because of it, the batch always holds at least one statement.
                dicSysParameter["UpdateTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                StringBuilder strbu = new StringBuilder();
                List<SqlParameter> parameters = new List<SqlParameter>();
                int index = 0;
                Dictionary<string, string> dic = GetSystemParameter();
                foreach (string key in dicSysParameter.Keys)
                {
                    // The lookup uses the case-insensitive comparer of the loaded dictionary, so
                    // "updatetime" matches a stored "UpdateTime". When the table is empty, dic is
                    // null and every key goes to the insert branch.
                    if (dic != null && dic.Keys.Contains(key))
                    {
                        strbu.Append(" update zh_SystemParameter set  SetValue=@SetValue" + index + " where SetName=@SetName" + index + "; ");
                    }
                    else
                    {
                        strbu.Append(" insert into zh_SystemParameter (SetName,SetValue) values (@SetName" + index + ",@SetValue" + index + "); ");
                    }
                    // The running index keeps parameter names unique inside the batch. For
                    // example, keys A and UpdateTime become @SetName0/@SetValue0 and
                    // @SetName1/@SetValue1.
                    parameters.Add(new SqlParameter("@SetName" + index, key));
                    parameters.Add(new SqlParameter("@SetValue" + index, (object)dicSysParameter[key] ?? string.Empty));
                    index++;
                }
                if (strbu.Length > 0)
                {
                    return DbHelper.ExecuteNonQuery(CommandType.Text, strbu.ToString(), parameters.ToArray());
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// 获得系统参数
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetSystemParameter()
        {
            Dictionary<string, string> dic = null;
            string sql = "select * from zh_SystemParameter";
            DataTable dt = DbHelper.GetTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                //实现忽略大小
                dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Duplicate SetName rows overwrite each other, so the last row read wins. A
                    // NULL SetValue becomes an empty string through DBNull.ToString.
                    dic[dt.Rows[i]["SetName"].ToString()] = dt.Rows[i]["SetValue"].ToString();
                }
                return dic;
            }
            return dic;
        }
    }
}
