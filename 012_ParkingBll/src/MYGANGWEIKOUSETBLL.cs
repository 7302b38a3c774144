/*
 * Passes MYGANGWEIKOUSET add, update, delete and lookup calls straight to a MYGANGWEIKOUSETDAL and
 * returns what it returns, with no checks of its own.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ParkingData;
using ParkingModel;

namespace ParkingBll
{
    public class MYGANGWEIKOUSETBLL
    {
        /// <summary>
        /// 对象实体
        /// </summary>
        public static MYGANGWEIKOUSETBLL Instance
        {
            get { return _Instance; }
        }
        private MYGANGWEIKOUSETDAL dal = new MYGANGWEIKOUSETDAL();
        /// <summary>
        /// A single shared object, built when the type is first used and exposed through Instance.
        /// </summary>
        private static readonly MYGANGWEIKOUSETBLL _Instance = new MYGANGWEIKOUSETBLL();
        #region 拆分方法
        public int Add(MYGANGWEIKOUSET model)
        {
            return dal.Add(model);
        }
        public int Update(MYGANGWEIKOUSET model)
        {
            return dal.Update(model);
        }
        public int Delete(MYGANGWEIKOUSET model)
        {
            return dal.Delete(model);
        }
        public MYGANGWEIKOUSET GetModelByID(int ID)
        {
            return dal.GetModelByID(ID);
        }
        /// <summary>
        /// A null where and a null parameter list are forwarded as null; any filtering is done by
        /// the data layer.
        /// </summary>
        public List<MYGANGWEIKOUSET> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            return dal.GetModel(where, lstParam);
        }
        #endregion
    }
}
