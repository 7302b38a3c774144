/*
 * Reads device flags and door names through a DevcNumberSetDAL. Its two-integer GetTableDoorName
 * overload passes any door number straight to the DAL, while DevcNumberSetBLL's version first
 * limits it to 0 to 35.
 */
using System.Data;
using SQLDAL;
namespace BLL
{
    public class ControllerParamSet
    {
        /// <summary>
        /// One DAL per instance; the class holds no other state.
        /// </summary>
        private SQLDAL.DevcNumberSetDAL DAL = new DevcNumberSetDAL();
        /// <summary>
        /// 考勤获取从高压板获取四个考勤机的状态标志
        /// </summary>
        /// <returns></returns>
        public DataTable GetTablePlaceDevcNumber()
        {
            return DAL.GetTablePlaceDevcNumber();
        }
        /// <summary>
        /// 考勤获取从高压板获取36个门的门名
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableDoorName()
        {
            return DAL.GetTableDoorName();
        }
        /// <summary>
        /// 考勤获取从高压板获取36个门的门名
        /// </summary>
        /// <returns></returns>
        public string GetTableDoorName(int machno, int doorno)
        {
            return DAL.GetTableDoorName(machno, doorno);
        }


    }
}
