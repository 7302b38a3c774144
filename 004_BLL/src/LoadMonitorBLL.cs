/*
 * Passes card, user, holiday-limit and door-layout lookups through to a LoadMonitorDAL owned by
 * each instance. Only GetHoldSystem converts an argument before forwarding it.
 */
using System;
using System.Collections.Generic;
using SQLDAL;
using System.Data;

namespace BLL
{
    public class LoadMonitorBLL
    {
        LoadMonitorDAL dal = new LoadMonitorDAL();

        public System.Data.DataTable LoadIDCardPress()
        {
            return dal.LoadIDCardPress();
        }


        public System.Data.DataTable LoadUserInfo(string UserNo)
        {
            return dal.LoadUserInfo(UserNo);
        }

        /// <summary>
        /// 获取节假日抵用限制
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public string GetHolidayLim(string cardNo)
        {
            return dal.GetHolidayLim(cardNo);
        }


        public DataTable GetHoldSystem(string jihao, string menhao)
        {
            // Convert.ToInt32 turns menhao "2" into 2 and a null string into 0, but throws
            // FormatException for text such as "A" before the DAL is reached.
            return dal.GetHoldSystem(jihao, Convert.ToInt32(menhao));
        }

        public DataTable GetCardIDType(string carno)
        {
            return dal.GetCardIDType(carno);
        }

        public DataTable GetCardPersonInfo(string carno)
        {
            return dal.GetCardPersonInfo(carno);
        }


        //外围设备图片加载 begin

        /// <summary>
        /// 获取门洞设备布局
        /// </summary>
        public List<string> GetDoorChooses()
        {
            return dal.GetDoorChooses();
        }


        /// <summary>
        /// 保存图片设置信息
        /// </summary>
        /// <param name="strlist"></param>
        /// <returns></returns>
        public bool SaveInfoChoose(List<string> strlist)
        {
            // Returns the DAL's bool for the whole list; this layer neither filters nor reorders
            // the entries.
            return dal.SaveInfoChoose(strlist);
        }

        //外围设备图片加载 end
    }
}
