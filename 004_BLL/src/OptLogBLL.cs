/*
 * OptLogBLL records and reads two kinds of operation log through one LogDAL instance. Each new
 * entry is filled from the current user card, user name and PC name held in Model.PubVal, plus the
 * current time, so those shared values should be set before logging. Add catches any failure and
 * appends the details to a local text file instead, while AddState lets exceptions reach the
 * caller. The read methods forward a time range or a Where string to the DAL unchanged.
 */
using System;
using System.Data;

namespace BLL
{
    /// <summary>
    /// Class OptLogBLL
    /// Table:OptLog -操作关键日志
    /// </summary>
    public class OptLogBLL
    {
        /// <summary>
        /// A shared instance for callers; the public constructor still allows other instances, each
        /// with its own DAL object.
        /// </summary>
        public static OptLogBLL Instance = new OptLogBLL();
        private SQLDAL.LogDAL dal = new SQLDAL.LogDAL();
        public OptLogBLL()
        {
        }

        /// <summary>
        /// 插入一条数据-用于一般操作的日志
        /// </summary>
        public bool Add(string OptMenu,string OptContent)
        {
            // Any exception, from building the model or from the insert, is caught below, so
            // callers only get true or false.
            try
            {
                Model.OptLogModel model = new Model.OptLogModel();
                model.OptCardNO = Model.PubVal.sUserCard;
                model.UserName = Model.PubVal.sUserName;
                model.OptMenu = OptMenu;
                model.OptContent = OptContent;
                model.PCName = Model.PubVal.sLocalPC;
                model.OptTime = DateTime.Now;
                dal.Add(model);
                return true;
            }
            catch (Exception ex)
            {
                //本地记事本保存
                this.WriteToTxtFileSQLOverTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + OptMenu + "\r\n" + OptContent + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// 获取一般操作的日志
        /// </summary>
        public DataTable GetLog(DateTime startTime, DateTime endTime)
        {
            return dal.GetLog(startTime, endTime);
        }
        /// <summary>
        /// 获取一般操作的日志
        /// </summary>
        public DataTable GetLog(string Where)
        {
            return dal.GetLog(Where);
        }
        /// <summary>
        /// 插入一条数据--用于按钮状态的日志
        /// </summary>
        public void AddState(string OptMenu, string OptContent)
        {
            // There is no try block here, so a failed insert throws to the caller.
            Model.OptLogModel model = new Model.OptLogModel();
            model.OptCardNO = Model.PubVal.sUserCard;
            model.UserName = Model.PubVal.sUserName;
            model.OptMenu = OptMenu;
            model.OptContent = OptContent;
            model.PCName = Model.PubVal.sLocalPC;
            model.OptTime = DateTime.Now;
            dal.AddState(model);
        }
        /// <summary>
        /// 获取按钮状态的日志
        /// </summary>
        public DataTable GetStateLog(DateTime startTime, DateTime endTime)
        {
            return dal.GetStateLog(startTime, endTime);
        }
        /// <summary>
        /// 获取按钮状态的日志
        /// </summary>
        public DataTable GetStateLog(string Where)
        {
            return dal.GetStateLog(Where);
        }
       
        //记录数据库超时日志信息
        private void WriteToTxtFileSQLOverTime(string text)
        {
            try
            {
                string _log_file_path_year_month = Model.PubVal.sAppPath;
                System.IO.FileStream fs = new System.IO.FileStream(_log_file_path_year_month + "\\LogListSQL.txt", System.IO.FileMode.Append);
                // The size check runs before writing, so the file can end up larger than 2,048,576
                // bytes by one entry before the next call rolls it over.
                if (fs.Length > 2048576)    //如果文件超过2Mb则重命名并新建记事本
                {
                    fs.Close();
                    // The full file gets a timestamped name such as LogListSQL-yyyyMMddHHmmss.txt,
                    // and a fresh LogListSQL.txt is opened in its place.
                    System.IO.File.Move(_log_file_path_year_month + "\\LogListSQL.txt", _log_file_path_year_month + "\\LogListSQL-" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt");
                    fs = new System.IO.FileStream(_log_file_path_year_month + "\\LogListSQL.txt", System.IO.FileMode.Append);
                }

                System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs, System.Text.Encoding.Default);
                m_streamWriter.Write(text + "\r\n");
                m_streamWriter.Close();
                fs.Close();
            }
            catch(Exception) { }
        }
    }
}
