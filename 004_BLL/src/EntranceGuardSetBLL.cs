using System.Collections.Generic;
using System.Linq;
using System.Data;
using SQLDAL;
namespace BLL
{
    /// <summary>
    /// Alarm, open-mode and normally-open settings for each controller and door.
    /// </summary>
    public class EntranceGuardSetBLL
    {
        private SQLDAL.EntranceGuardSetDAL dal = new EntranceGuardSetDAL();
        /// <summary>
        /// 报警延时，报警次数设置页面点击更改事件 bt_alarm–click()
        /// 参数1 主板ID号       参数2 门号       参数3 报小时间或次数
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="menhao"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool InserAdd(int jihao, int menhao, int dt)
        {
            return dal.InserAdd(jihao, menhao, dt);
        }
        /// <summary>
        /// 报警延时，报警次数设置页面点击更改事件 bt_alarm–click()
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="Baojin"></param>
        /// <returns></returns>
        public bool InsertBaojinAdd(int jihao, string Baojin)
        {
            return dal.InsertBaojinAdd(jihao, Baojin);
        }
        public string RetrunBaojinTimes(int jihao)
        {
            return dal.RetrunBaojinTimes(jihao);
        }
        public string RetrunDoorOpenMode(int jihao)
        {
            return dal.RetrunDoorOpenMode(jihao);
        }
        /// <summary>
        ///工作模式参数设置页面，模式更改保存事件 1更改记录 2更改baojin
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="OpenMode"></param>
        /// <returns></returns>
        public bool InserOpenModeAdd(int jihao, int OpenMode)
        {
            return dal.InserOpenModeAdd(jihao, OpenMode);
        }
        /// <summary>
        /// 门禁参数设置 保存按钮,reloadDoorNorCard 初始化
        /// </summary>
        /// <param name="jihao"> //主板ID号</param>
        /// <param name="leibie"> //进出门</param>
        /// <param name="NorSet">//永远、时间组 </param>
        /// <returns></returns>
        public bool InsertChangKchangBAdd(int jihao, int leibie, int NorSet)
        {
            return dal.InsertChangKchangBAdd(jihao, leibie, NorSet);
        }
        /// <summary>
        /// 门禁参数设置 保存按钮,reloadDoorNorCard 初始化
        /// </summary>
        /// <param name="jihao"> //主板ID号</param>
        /// <param name="leibie"> //进出门</param>
        /// <param name="NorSet">//永远、时间组 </param>
        /// <param name="Dictim"> //升级类型或时间组</param>
        /// <returns></returns>
        public bool InsertChangKaiSetAdd(int jihao, int leibie, int NorSet, Dictionary<int, string> Dictim)
        {
            List<string> retls = new List<string>();
            for (int i = 0; i < Dictim.Count; i++)
            {
                retls.Add(Dictim[i + 1]);
            }
            string str = string.Join(",", retls);

            return dal.InsertChangKaiSetAdd(jihao, leibie, NorSet, str);
        } /// <summary>
        /// 门禁参数设置 保存按钮,reloadDoorNorCard 初始化
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="menhao"></param>
        /// <returns></returns>
        public string RetrunTimes(int jihao, int menhao)
        {
            return dal.RetrunTimes(jihao, menhao);
        }
        /// <summary>
        /// 门禁-常开参数-报警标签赋值 数据库返回 
        /// </summary>
        /// <returns></returns>
        public DataTable RetrunChangTable(int leiBie)
        {
            return dal.RetrunChangTable(leiBie);
        }
    }
}
