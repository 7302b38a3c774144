/*
 * Exposes only a query of MYWORKSTATIONSET rows, forwarded unchanged to MYWORKSTATIONSETDal
 * through a shared Instance.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ParkingData;
using ParkingModel;

namespace ParkingBll
{
    public class MYWORKSTATIONSETBLL
    {
        /// <summary>
        /// 对象实体
        /// </summary>
        public static MYWORKSTATIONSETBLL Instance
        {
            get { return _Instance; }
        }
        private MYWORKSTATIONSETDal dal = new MYWORKSTATIONSETDal();
        private static readonly MYWORKSTATIONSETBLL _Instance = new MYWORKSTATIONSETBLL();
        #region 拆分方法
        /// <summary>
        /// The filter text and parameters go to the data layer exactly as passed.
        /// </summary>
        public List<MYWORKSTATIONSET> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            return dal.GetModel(where, lstParam);
        }
        #endregion
    }
}
