/*
 * M_RecordBLL passes each call straight to one M_RecordDAL instance and returns its result
 * unchanged, so any checks, queries and exceptions come from that DAL class.
 */
using Model;
using SQLDAL;
using System;

namespace BLL
{
    public class M_RecordBLL
    {
        /// <summary>
        /// Each M_RecordBLL instance creates and keeps its own DAL object for all its calls.
        /// </summary>
        private M_RecordDAL dal = new M_RecordDAL();

        public bool Add(M_RecordModel model)
        {
            return dal.Add(model);
        }
        public int OutCount()
        {
            return dal.OutCount();
        }
        public string M_RecordFiling(DateTime DateTme)
        {
            return dal.M_RecordFiling(DateTme);
        }
        public string M_RecordFilDelete(DateTime DateTme)
        {
            return dal.M_RecordFilDelete(DateTme);
        }
        public string M_RecordDelte(DateTime dts, DateTime dte)
        {
            return dal.M_RecordDelte(dts, dte);
        }

    }
}
