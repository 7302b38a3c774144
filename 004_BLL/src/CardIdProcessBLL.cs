/*
 * Forwards card-processing requests to a CardIdProcessDAL created per instance: a
 * language-specific dropdown table, normal processing, listing and releasing abnormal states, and
 * lifting a loss report. Only the abnormal-release path reshapes its input before handing it on;
 * every other method returns the DAL's result as is.
 */
using System.Collections.Generic;
using System.Linq;
using SQLDAL;
using System.Data.SqlClient;
using System.Data;

namespace BLL
{
    public class CardIdProcessBLL
    {
        private SQLDAL.CardIdProcessDAL dal = new SQLDAL.CardIdProcessDAL();
           /// <summary>
        /// 显示下拉列表
        /// </summary>
        /// <returns></returns>
        public DataTable LoadIDCardPress(string lang)
        {
            return dal.LoadIDCardPress(lang);
        }
           /// <summary>
        /// 正常处理
        /// </summary>
        /// <returns></returns>
        public string CardIDProce(string CarNo, string UserId)
        {
            return dal.CardIDProce(CarNo, UserId);
        }
          /// <summary>
        /// 解除异常处理
        /// </summary>
        /// <returns></returns>
        public int CardIDUnProce(string CarNo,string UserId,List<string> unjihao)
        {
            // The unjihao entries reach the DAL as one comma-separated string, e.g. ["3","7"]
            // becomes "3,7"; entries are neither trimmed nor checked for embedded commas here.
            string str = string.Join(",", unjihao);
            return dal.CardIDUnProce(CarNo, UserId, str);
        }
           /// <summary>
        /// 显示异常处理
        /// </summary>
        /// <param name="CarNo"></param>
        /// <returns></returns>
        public DataTable UnProceParam(string CarNo)
        {
            return dal.UnProceParam(CarNo);
        }
        /// <summary>
        /// 解除异常-挂失
        /// </summary>
        /// <param name="CarNo"></param>
        /// <returns></returns>
        public string CardIDUnLossProce(string CarNo, string UserId)
        {
            return dal.CardIDUnLossProce(CarNo, UserId);
        }
    }
}
