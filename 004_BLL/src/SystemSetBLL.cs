/*
 * Business-layer pass-through for system settings, holding two DALs: SystemSetDAL serves nearly
 * every method, and SqlUpdateDAL serves only RelusttbIsexist. The methods cover per-PC settings
 * selected by sPCName, database backup settings and the backup job, server time and database
 * version, the stored key, authorization state, and software type and control mode. No method adds
 * checks or combines calls, so any order a caller needs must be kept by that caller.
 */
using System.Data;
using System.Data.SqlClient;
using Model;
using SQLDAL;
namespace BLL
{
	/// <summary>
	/// 系统设置BLL
	/// </summary>
	public class SystemSetBLL
    {
        //系统设置
        private SystemSetDAL dal = new SystemSetDAL();
        /// <summary>
        /// Used only by RelusttbIsexist.
        /// </summary>
        private SqlUpdateDAL SqlUpda = new SqlUpdateDAL();

        /// <summary>
        /// 修改是否自动触发状态--->1触发（改为否自动离场）
        /// </summary>
        public void updateCouldCheChang()
        {
            // Takes no arguments; the new value is set inside the DAL method, and
            // updateCouldCheChangfalse sets the other value.
            dal.updateCouldCheChang();
        }
        /// <summary>
        /// 修改是否自动触发状态--->0不触发(改为是自动离场)
        /// </summary>
        public void updateCouldCheChangfalse()
        {
            dal.updateCouldCheChangfalse();
        }
        /// <summary>
        /// 获取启用岗亭设置的品牌表数据
        /// </summary>
        public DataTable GateGANGWEIKOUSET()
        {
            return dal.GateGANGWEIKOUSET();
        }
        /// <summary>
        /// 使数据库的数据恢复一致状态
        /// </summary>
        public void killspid(string bakpath)
        {
            // bakpath is passed on unchanged.
            dal.killspid(bakpath);
        }
        /// <summary>
        /// 备份和路由服务器数据库是否一致，一致-->返回True,不一致--->返回错误信息
        /// </summary>
        public string BakDataDiffPc(string bakpath)
        {
            // The result is a string in both outcomes, so callers must compare its text to tell a
            // match from an error message.
            return dal.BakDataDiffPc(bakpath);
        }
        /// <summary>
        /// ThistableIsexist
        /// </summary>
        public bool RelusttbIsexist()
        {
            return SqlUpda.RelusttbIsexist();
        }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public int Exists(string sPCName)
        {
            // Returns the DAL's int rather than a bool, so callers test the number.
            return dal.Exists(sPCName); 
        }

        /// <summary>
        /// 获取系统设置信息
        /// </summary>
        public DataSet GetSystemSet(string sPCName)
        {
            return dal.GetSystemSet(sPCName);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(string sPCName)
        {
            return dal.Add(sPCName); 
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(string sPCName)
        {
            return dal.Update(sPCName); 
        }

        /// <summary>
        /// 更新数据库备份启用状态
        /// </summary>
        public bool ChangeSystemBakSet(bool IsEnld, string LoadRoute, string BakTime, int iDeleteBakTime)
        {
             // The four backup settings go through as given; BakTime is a string and
             // iDeleteBakTime an int, and neither is checked here.
             return dal.ChangeSystemBakSet(IsEnld, LoadRoute, BakTime, iDeleteBakTime); 
        }

        /// <summary>
        /// 获取数据库备份设置数据
        /// </summary>
        public DataTable GetSystemBakSet()
        {
            return dal.GetSystemBakSet();
        }

        /// <summary>
        /// 启动或暂停代理作业
        /// </summary>
        public int StartOrStopJobBak(bool enabled)
        {
            // true or false selects start or stop, and the int result comes from the DAL.
            return dal.StartOrStopJobBak(enabled);
        }

        /// <summary>
        /// 删除备份文件
        /// </summary>
        public int DelBakFile(int days, string BakRoute)
        { 
            // days and BakRoute pass through unchanged; zero or negative days are not rejected
            // here.
            return dal.DelBakFile(days, BakRoute);

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(string sPCName)
        {
            
            return dal.Delete(sPCName); 
        }

        /// <summary>
        ///是否存在自动修改车牌的功能
        /// </summary>
        public int ExistsAutoCPHSet(string sPCName)
        {
            return dal.ExistsAutoCPHSet(sPCName); 
        }

        /// <summary>
        /// 读取服务器系统时间
        /// </summary>
        public DataTable GetServerSysTime()
        {
            return dal.GetServerSysTime();
        }
        /// <summary>
        /// 读取数据库的版本
        /// </summary>
        public string GetDBVersion()
        {
            return dal.GetDBVersion();
        }

        /// <summary>
        /// 读取密钥
        /// </summary>
        public string GetSqlKey()
        {
            // The key is read as a plain string through the DAL, with no change made in this
            // class.
            return dal.GetSqlKey();
        }

        /// <summary>
        /// 修改密钥
        /// </summary>
        public int AddSqlKey(string strKey)
        {
            // strKey is written through the DAL as given; the int result is the DAL's.
            return dal.AddSqlKey(strKey);
        }

        /// <summary>
        /// 读取授权盒授权信息
        /// </summary>
        public bool GetAuthorization()
        {
            return dal.GetAuthorization();
        }

        /// <summary>
        /// 修改授权盒是否授权信息
        /// </summary>
        public int AddAuthorization(bool bAuthorization)
        {
            return dal.AddAuthorization(bAuthorization);
        }

        /// <summary>
        /// 读取软件类型
        /// </summary>
        /// <returns>1:临时车软件 2:自遇车软件</returns>
        public string GetSoftType()
        {
            // Returns a string, so the 1 and 2 codes in the summary are compared as text.
            return dal.GetSoftType();
        }
        /// <summary>
        /// 读取当前控制方式
        /// </summary>
        public int GetControlMode()
        {
            return dal.GetControlMode();
        }
        #endregion  BasicMethod
    }
}
