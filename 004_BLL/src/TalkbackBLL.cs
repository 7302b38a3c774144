/*
 * Pass-through to TalkbackDAL for talkback log records. It adds one record from a TalkbackModel
 * and reads logs either by a time range or by a condition string the caller builds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using SQLDAL;
namespace BLL
{
	/// <summary>
	/// 对讲日志
	/// </summary>
	public class TalkbackBLL
	{
		private TalkbackDAL dal=new TalkbackDAL();
		public TalkbackBLL()
		{}
        /// <summary>
        /// 添加对讲日志信息
        /// </summary>
		public int AddTalkback(TalkbackModel model)
		{
			return dal.AddTalkback(model);
		}
        /// <summary>
        /// 帅选日志信息
        /// </summary>
        public DataTable GetLog(DateTime startTime, DateTime endTime)
        {
            return dal.GetLog(startTime, endTime);
        }
        /// <summary>
        /// 查询日志信息
        /// </summary>
        public DataTable GetLog(string Where)
        {
            // Where is passed to the DAL as given.
            return dal.GetLog(Where);
        }
	}
}
