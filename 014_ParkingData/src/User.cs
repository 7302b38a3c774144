/*
 * Checks operator credentials against MYCAOZUOYUAN by querying for a row whose UserNO and Pwd both
 * equal the inputs. Userlogin returns true when at least one row comes back.
 */
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ParkingData
{
    /// <summary>
    /// 用户登录dal
    /// </summary>
    public class User
    {
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="pasword"></param>
        /// <returns></returns>
        public bool Userlogin(string username, string pasword)
        {
            try
            {
                string sql = "select * from MYCAOZUOYUAN where UserNO=@UserNO and Pwd=@Pwd";

                SqlParameter[] parameters = {
					new SqlParameter("@UserNO",SqlDbType.VarChar,30),
                    new SqlParameter("@Pwd",SqlDbType.VarChar,50)
                };
                parameters[0].Value = username;
                parameters[1].Value = pasword;

                // Only the first table of the returned DataSet is examined; its row count alone
                // decides the result.
                DataSet ds = DbHelper.ExecuteDataset(CommandType.Text, sql.ToString(), parameters);
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a database error, is logged and reported as false. Callers
                // therefore cannot tell it apart from wrong credentials.
                LogManagement.WriteToFile("Userlogin方法执行异常", LogLevel.系统错误, ex);
                return false;
            }
        }

    }
}
