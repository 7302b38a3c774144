/*
 * Gives access to MYGANGWEIKOUSET records through a shared Instance that forwards add, update,
 * delete and query calls to MYGANGWEIKOUSETDAL and returns the results unchanged.
 */
using System.Collections.Generic;
using SQLDAL;
using Model;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// 自动添加港威卡口适配器
    /// 工厂&单例
    /// </summary>
    public class MYGANGWEIKOUSETBLL
    {
        /// <summary>
        /// Created during type initialisation. Because the constructor is public, code that calls
        /// new gets a separate object with its own dal field, not this one.
        /// </summary>
        private static readonly MYGANGWEIKOUSETBLL _Instance = new MYGANGWEIKOUSETBLL();

        public MYGANGWEIKOUSETBLL() { }

        public static MYGANGWEIKOUSETBLL Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// An instance field, so each object, the shared one included, builds its own DAL.
        /// </summary>
        MYGANGWEIKOUSETDAL dal = new MYGANGWEIKOUSETDAL();

        public int Add(MYGANGWEIKOUSET model)
        {
            return dal.Add(model);
        }

        public int Update(MYGANGWEIKOUSET model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除后还需更新自动添加港威适配器
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Delete(MYGANGWEIKOUSET model)
        {
            return dal.Delete(model);
        }

        public MYGANGWEIKOUSET GetModelByID(int ID)
        {
            return dal.GetModelByID(ID);
        }


        /// <summary>
        /// 获取港威卡口集合 加载控件自动添加的读卡器适配器
        /// </summary>
        /// <param name="where"></param>
        /// <param name="lstParam"></param>
        /// <returns></returns>
        public List<MYGANGWEIKOUSET> GetModel(string where=null, List<SqlParameter> lstParam = null)
        {
            // Both arguments default to null and are forwarded as they are, so GetModel() with no
            // arguments hands the DAL two nulls.
            return dal.GetModel(where, lstParam);
        }
    }
}
