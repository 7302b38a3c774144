/*
 * Forwards create, update, delete and query calls for MYCARGOOUTRECORD rows to a
 * MYCARGOOUTRECORDDAL and returns its results unchanged; callers normally go through the shared
 * Instance.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ParkingData;
using ParkingModel;

namespace ParkingBll
{
    public class MYCARGOOUTRECORDBLL
    {
        /// <summary>
        /// 对象实体
        /// </summary>
        public static MYCARGOOUTRECORDBLL Instance
        {
            get { return _Instance; }
        }
        private MYCARGOOUTRECORDDAL dal = new MYCARGOOUTRECORDDAL();
        /// <summary>
        /// Created once at type initialization. The implicit public constructor still allows other
        /// instances, and each one gets its own dal.
        /// </summary>
        private static readonly MYCARGOOUTRECORDBLL _Instance = new MYCARGOOUTRECORDBLL();
        #region 拆分方法
        public int Add(MYCARGOOUTRECORD model)
        {
            return dal.Add(model);
        }
        public int Update(MYCARGOOUTRECORD model)
        {
            return dal.Update(model);
        }
        public int Delete(MYCARGOOUTRECORD model)
        {
            return dal.Delete(model);
        }
        public MYCARGOOUTRECORD GetModelByID(int ID)
        {
            return dal.GetModelByID(ID);
        }
        /// <summary>
        /// Both arguments default to null and reach the data layer as given, so the filter text and
        /// its parameter list must agree.
        /// </summary>
        public List<MYCARGOOUTRECORD> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            return dal.GetModel(where, lstParam);
        }
        #endregion
    }
}
