/*
 * Forwards add, update, delete and list requests for MJjurisdModel entries to an instance-owned
 * MJJureiSetDAL. ExistsUpdate passes oldJuname alongside the model, and RetrunDelete keys the
 * deletion on the name string rather than on an ID.
 */
using System.Data;
using SQLDAL;

namespace BLL
{
    public class MJJureiSetBLL
    {
        MJJureiSetDAL dal = new MJJureiSetDAL();
        public int ExistsAdd(Model.MJjurisdModel model)
        {
            return dal.ExistsAdd(model);
        }

        public DataTable ReturnMJjuretb()
        {
            return dal.ReturnMJjuretb();
        }

        public DataTable ReturnMJjureAlltb(string strJurName)
        {
            return dal.ReturnMJjureAlltb(strJurName);
        }

        public int RetrunDelete(string jurisname)
        {
            return dal.RetrunDelete(jurisname);
        }

        public int ExistsUpdate(Model.MJjurisdModel model, string oldJuname)
        {
            return dal.ExistsUpdate(model, oldJuname);
        }
    }
}
