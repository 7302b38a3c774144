/*
 * Exposes add, update, delete, lookup by ID and filtered listing of EtcTransaction models, each
 * forwarded to an EtcTransactionDAL.
 */
using SQLDAL;
using System.Collections.Generic;

namespace BLL
{
    public class EtcTransactionBLL
    {
        EtcTransactionDAL dal = new EtcTransactionDAL();
        public static EtcTransactionBLL Instance { get { return _Instance; } }
        /// <summary>
        /// Created once at type initialization and shared through Instance. The implicit public
        /// constructor still allows other instances, each with its own DAL.
        /// </summary>
        private static readonly EtcTransactionBLL _Instance = new EtcTransactionBLL();

        public int Add(Model.EtcTransaction model)
        {

            return dal.Add(model);
        }
        public int Update(Model.EtcTransaction model)
        {
            return dal.Update(model);
        }

        public int Delete(Model.EtcTransaction model)
        {
            return dal.Delete(model);
        }

        public Model.EtcTransaction GetModelByID(int ID)
        {
            return dal.GetModelByID(ID);
        }

        /// <summary>
        /// With both arguments omitted the DAL receives null for the filter and the parameters;
        /// values in lstParam can bind placeholders used in where.
        /// </summary>
        public List<Model.EtcTransaction> GetModel(string where=null, List<System.Data.SqlClient.SqlParameter> lstParam = null)
        {
            return dal.GetModel(where, lstParam);
        }
    }
}
