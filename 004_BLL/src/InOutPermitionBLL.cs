/*
 * Reads and writes in/out permission rows through one InOutPermitionDAL. It can query by filter
 * text as a table or as a model list, add, update or delete a list of models, or delete by filter.
 */
using SQLDAL;
using System.Collections.Generic;

namespace BLL
{
    public class InOutPermitionBLL
    {
        InOutPermitionDAL dal = new InOutPermitionDAL();
        /// <summary>
        /// where is raw filter text passed on unchanged; unlike EtcTransactionBLL.GetModel there is
        /// no parameter list.
        /// </summary>
        public System.Data.DataTable Query(string where)
        {
            return dal.Query(where);
        }

        public List<Model.InOutPermition> GetModel(string where)
        {
            return dal.GetModel(where);
        }

        public int AddModel(List<Model.InOutPermition> lst)
        {
            return dal.AddModel(lst);
        }

        public int UpdateModel(List<Model.InOutPermition> lst)
        {
            return dal.UpdateModel(lst);
        }

        public int DeleteModel(List<Model.InOutPermition> lst)
        {
            return dal.DeleteModel(lst);
        }

        /// <summary>
        /// Deletes every row the filter text selects, rather than a given list of models.
        /// </summary>
        public int Delete(string where)
        {
            return dal.Delete(where);
        }

    }
}
