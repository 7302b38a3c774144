/*
 * Forwards voice-greeting settings to a MyVoiceDAL owned by each instance: per-card entries,
 * holiday greetings, the per-machine on switch and timed greetings. Every method is a single DAL
 * call, so any add-or-update choice is made inside the DAL. Methods returning void give callers no
 * count or success flag, while the delete methods pass back the DAL's Boolean.
 */
using System;
using SQLDAL;
using Model;
using System.Data;

namespace BLL
{
    public class MyVoiceBLL
    {
        MyVoiceDAL dal = new MyVoiceDAL();
        #region 修改和添加语音问候
        /// <summary>
        /// 根据传来的参数决定是添加行为还是修改行为（如果时间相同，则实参起到修改的作用），只有一个入口
        /// </summary>
        /// <param name="model"></param>
        public void Add(MyVoiceModel model)
        {
            dal.Add(model);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public Boolean Delete(int Number)
        {
            return dal.Delete(Number);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获取发行数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetFaXingTable()
        {
            return dal.GetFaXingTable();
        }

        public DataSet GetChannelSet()
        {
            return dal.GetChannelSet();
        }

        /// <summary>
        /// AddCardNO and AddVoiceCardNOSET both pair a string with a JiHao int. DeleteCardNO takes
        /// the same kind of pair and, unlike the add methods, returns a Boolean.
        /// </summary>
        public void AddCardNO(string CardNO, int JiHao)
        {
            dal.AddCardNO(CardNO, JiHao);
        }

        public void AddVoiceCardNOSET(string strVoice, int JiHao)
        {
            dal.AddVoiceCardNOSET(strVoice, JiHao);
        }

        public Boolean DeleteCardNO(string Number, int JiHao)
        {
            return dal.DeleteCardNO(Number, JiHao);
        }

        public DataSet GetCardNOList()
        {
            return dal.GetCardNOList();
        }
        #endregion

        #region 假日
        /// <summary>
        /// 查询假日问候
        /// </summary>
        /// <returns></returns>
        public DataTable SelectVioceHolidays()
        {
            return dal.SelectVioceHolidays();
        }
        /// <summary>
        /// 当从数据读出的时间和传入的时间相同时，说明是修改行为
        /// </summary>
        /// <param name="HolidaysTime"></param>
        /// <returns></returns>
        public Boolean VioceExists(DateTime HolidaysTime)
        {
            // The whole DateTime, time of day included, is forwarded; this layer does not truncate
            // it to a date. VioceDelete does the same.
            return dal.VioceExists(HolidaysTime);
        }
        /// <summary>
        /// 使用SQLHelper类中的方法和添加行为sql预编译
        /// </summary>
        /// <param name="model"></param>
        public void VioceAdd(MyHolidaysModel model)
        {
            dal.VioceAdd(model);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="HolidaysTime"></param>
        /// <returns></returns>
        public Boolean VioceDelete(DateTime HolidaysTime)
        {
            return dal.VioceDelete(HolidaysTime);
        }
        #endregion

        #region 开启语音问候
        /// <summary>
        /// 加入或修改开启语音开关的值
        /// </summary>
        /// <param name="JiHao"></param>
        /// <param name="bDredge"></param>
        public void VioceGAdd(int JiHao, Boolean bDredge)
        {
            // bDredge is forwarded as given for machine JiHao; whether it inserts or overwrites is
            // decided in the DAL.
            dal.VioceGAdd(JiHao, bDredge);
        }
        #endregion
        #region 定时问候的SQL语句

        /// <summary>
        /// 在值不同的情况下插入时间点语音等信息
        /// </summary>
        /// <param name="JiHao"></param>
        /// <param name="strVoice"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        public void VioceSetGAdd(int JiHao, string strVoice, DateTime dtStart, DateTime dtEnd)
        {
            // dtStart and dtEnd are forwarded unchanged; this layer does not check their order.
            dal.VioceSetGAdd(JiHao, strVoice, dtStart, dtEnd);
        }
        #endregion
        /// <summary>
        /// 查询节假日问候
        /// </summary>
        /// <returns></returns>
        public DataTable SelectVioceGreeting()
        {
            return dal.SelectVioceGreeting();
        }
    }
}
