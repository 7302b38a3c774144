using SQLDAL;
using System.Data.OleDb;
using System.Windows;
using System.Data;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// Report scheme storage and record lookups, passed through to DoorRecodReportDAL.
    /// </summary>
    public class DoorRecodReportBLL
    {
        DoorRecodReportDAL dal = new DoorRecodReportDAL();

        /// <summary>
        /// 获取方案选择查询的key值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public DataTable SelectKey(string str)
        {
            DataTable table = dal.SelectKey(str);            
            return table;
        }
        /// <summary>
        /// 根据key值得到对应的数据，可根据方案中要求的进出的门来得到对应的我数据（此方案在门打开界面用的，当点击查看方案中的门时调用此方法）
        /// </summary>
        /// <param name="str"></param>
        /// <param name="parms">条件中的值</param>
        /// <returns></returns>
        public DataTable SelectRecTable(string str, params SqlParameter[] parms)
        {
            return dal.SelectRecTable(str, parms);
        }
        /// <summary>
        /// 保存方案
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="stattime"></param>
        /// <param name="endtime"></param>
        /// <param name="schemename"></param>
        /// <returns></returns>
        public bool InsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            return dal.InsertSchem(dt, stattime, endtime,schemename);
        }
        /// <summary>
        /// 获取方案名称
        /// </summary>
        /// <returns></returns>
        public DataTable SelectSchemeName()
        {
            return dal.SelectSchemeName();
        }
        /// <summary>
        /// 根据方案名称查询方案中内容
        /// </summary>
        /// <param name="ScheName"></param>
        /// <returns></returns>
        public DataTable SelectSchemeInfo(string ScheName)
        {
            return dal.SelectSchemeInfo(ScheName);
        }
        /// <summary>
        /// 删除方案
        /// </summary>
        /// <param name="ScheName"></param>
        public bool DeleteScheme(string ScheName)
        {
            return dal.DeleteScheme(ScheName);
        }
        /// <summary>
        /// 根据名称查询方案名
        /// </summary>
        /// <param name="ScheName"></param>
        public bool SelectSchemeName(string ScheName)
        {
            return dal.SelectSchemeName(ScheName);
        }
    }
}
