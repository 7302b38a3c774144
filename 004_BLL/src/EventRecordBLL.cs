/*
 * Thin layer over EventRecordDAL for event records. It adds records and queries them by filter
 * text or direction, deletes by age, by lane and type, or by ID, and updates the event type or
 * chosen columns. It also fetches in/out pictures and entry records for display. Overloads split
 * on the key: a single long ID versus an ID string, or a card number versus an ID. Everything
 * returns the DAL's result untouched.
 */
using System.Collections.Generic;
using SQLDAL;
using System.Data.SqlClient;
using System.Data;

namespace BLL
{
    public class EventRecordBLL
    {
        private SQLDAL.EventRecordDAL dal = new SQLDAL.EventRecordDAL();
        /// <summary>
        /// 添加一条事件记录，这是为新版本模块4.0预留的接口
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddEventRecord(Model.EventRecordModel model)
        {
            return dal.AddEventRecord(model);
        }
        /// <summary>
        /// Both optional arguments reach the DAL as given, so how the filter text and TopN row
        /// limit are applied is decided there.
        /// </summary>
        public DataTable GetEventRecord(string where = "", int? TopN = null)
        {
            return dal.GetEventRecord(where, TopN);
        }
        /// <summary>
        /// 根据日期删除远年记录
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public int DelEventReocrd(int days)
        {
            // days is forwarded unchanged; the cutoff date is worked out by the DAL.
            return dal.DelEventReocrd(days);
        }
        /// <summary>
        /// 根据通道号和事件类型删除记录
        /// 新版本管理中心调用
        /// </summary>
        /// <param name="laneNo"></param>
        /// <returns></returns>
        public int DelEventReocrdByLaneNoAndEventType(int laneNo,string eventType,string carNo="")
        {
            // carNo is optional, so callers can delete by lane and event type alone.
            return dal.DelEventReocrdByLaneNoAndEventType(laneNo, eventType, carNo);
        }
        /// <summary>
        /// 根据方向获取记录
        /// </summary>
        /// <param name="eventDirection"></param>
        /// <returns></returns>
        public DataTable GetEventRecordByEventDirection(int eventDirection)
        {
            return dal.GetEventRecordByEventDirection(eventDirection);
        }
        /// <summary>
        /// Deletes one record by its numeric ID.
        /// </summary>
        public int DelEventRecordById(long ID)
        {
            return dal.DelEventRecordById(ID);
        }
        /// <summary>
        /// Takes the IDs as one string rather than a list, so the caller builds it in the form the
        /// DAL expects.
        /// </summary>
        public int DelEventRecordById(string sIds)
        {
            return dal.DelEventRecordById(sIds);
        }
        /// <summary>
        /// Sets the event type for records matched by card number; the overload below matches one
        /// record by ID instead.
        /// </summary>
        public int UpdateEventRecord(string carNo, string eventType)
        {
            return dal.UpdateEventRecord(carNo, eventType);
        }
        public int UpdateEventRecord(long ID, string eventType)
        {
            return dal.UpdateEventRecord(ID, eventType);
        }
        /// <summary>
        /// 根据ID更新入库的图片路径，主程序在调用的时候，dicSetValue的key需要与事件记录表的“列名”一致
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="dicSetValue"></param>
        /// <returns></returns>
        public int UpdateEventRecord(long ID, Dictionary<string,object> dicSetValue)
        {
            // Values are typed as object, so converting each value to its column's type is left to
            // the DAL.
            return dal.UpdateEventRecord(ID, dicSetValue);
        }

        /// <summary>
        /// 出场记录,查询图片
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetOutPic(string where)
        {
            // The where text is passed to the DAL unchanged.
            return dal.GetOutPic(where);
        }
        /// <summary>
        /// 入场记录,查询图片
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetInPic(string where)
        {
            // Same as GetOutPic but for entry pictures; where is passed unchanged.
            return dal.GetInPic(where);
        }
        /// <summary>
        /// 控制台界面 入场记录 显示
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetInRecord(string where)
        {
            // Entry records for the console view, filtered by the where text as given.
            return dal.GetInRecord(where);
        }
    }
}
