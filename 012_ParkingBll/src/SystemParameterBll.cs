/*
 * Business-layer wrapper that writes and reads system parameters as string key/value dictionaries
 * by forwarding each call unchanged to one SystemParameterDal instance created with the object.
 */
using System.Collections.Generic;
using ParkingData;

namespace ParkingBll
{
    public class SystemParameterBll
    {
        ParkingData.SystemParameterDal dal = new ParkingData.SystemParameterDal();
        #region 设置系统参数

        /// <summary>
        /// 设置系统参数
        /// </summary>
        /// <param name="dicSysParameter"></param>
        /// <returns></returns>
        public int SetSystemParameter(Dictionary<string, string> dicSysParameter)
        {
            return dal.SetSystemParameter(dicSysParameter);
        }
        #endregion

        #region 读取系统参数

        /// <summary>
        /// 读取系统参数
        /// </summary>
        /// <returns></returns>
        public Dictionary<string,string> GetSystemParameter()
        {
            // reserveParkSpaceBll reads ParkingSpaceIncreaseOrDecrease from this dictionary and
            // treats a null result or a missing key as 0.
            return dal.GetSystemParameter();
        }
        #endregion
    }
}
