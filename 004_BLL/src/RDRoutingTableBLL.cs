/*
 * Passes a service name and a host IP address to the routing-table DAL and returns its bool
 * result, adding no checks of its own.
 */
using System.Data.SqlClient;
using Model;
using SQLDAL;

namespace BLL
{
    /// <summary>
    /// 自动注册设备路由表
    /// </summary>
    public class RDRoutingTableBLL
    {
        private SQLDAL.RDRoutingTableDAL tableDAL = new SQLDAL.RDRoutingTableDAL();

        public RDRoutingTableBLL()
        {

        }
        /// <summary>
        /// 更新服务器信息
        /// </summary>
        /// <param name="sUserName">服务名称</param>
        /// <param name="sHostIp">服务器IP地址</param>
        public bool UpdateServiceInfor(string sUserName, string sHostIp)
        {
            // Both strings go through unchanged.
            return tableDAL.UpdateServiceInfor(sUserName, sHostIp);
        }
    }
}
