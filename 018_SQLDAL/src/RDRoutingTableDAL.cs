/*
 * Replaces the server entry in RemoteDesktopRoutingTable by deleting rows flagged IsServer = 1 and
 * inserting a new one, with both statements passed together to a transactional batch call.
 */
using System;
using System.Data.SqlClient;

namespace SQLDAL
{
    /// <summary>
    /// 数据访问类:RDRoutingTable
    /// </summary>
    public class RDRoutingTableDAL
    {
        SQLDAL.db.SQLHelper dbsql = new SQLDAL.db.SQLHelper();

        #region 服务器信息管理
        /// <summary>
        /// 更新服务器信息
        /// </summary>
        /// <param name="sUserName"></param>
        /// <param name="sHostIp"></param>
        /// <returns></returns>
        public bool UpdateServiceInfor(string sUserName, string sHostIp)
        {
            // The delete is added first so that old server rows are cleared before the insert adds
            // the new row.
            System.Collections.ArrayList sqlarraylist = new System.Collections.ArrayList();
            //更新本机服务器信息
            sqlarraylist.Add("DELETE FROM RemoteDesktopRoutingTable WHERE  IsServer =1;");
            // Null arguments become empty strings, single quotes are doubled to stay inside the
            // SQL literals, and the password comes from the RemoteDesktopPassWord app setting or a
            // built-in default.
            sqlarraylist.Add("INSERT INTO RemoteDesktopRoutingTable([UserName], [PassWord], [UpdateTime], [HostIp], [Port], [IsServer]) VALUES ('" + (sUserName ?? "").Replace("'", "''") + "', '" + (System.Configuration.ConfigurationManager.AppSettings["RemoteDesktopPassWord"] ?? "123456").Replace("'", "''") + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + (sHostIp ?? "").Replace("'", "''") + "', '52100', '1');");
            return dbsql.ExecuteMultiSqlWithTrans(sqlarraylist);
        }       
        #endregion
    }
}
