/*
 * Passes controller-number records straight through to one shared CCJiHaoDAL: existence check,
 * full listing as a DataSet, and add, update and delete, each returning the DAL's result
 * unchanged.
 */
using SQLDAL;
using System.Data.SqlClient;
using System.Data;

namespace BLL
{
    public class CCJiHaoBLL
    {
        /// <summary>
        /// Static, so every CCJiHaoBLL instance shares this one DAL object.
        /// </summary>
        private static SQLDAL.CCJiHaoDAL dal = new SQLDAL.CCJiHaoDAL();
        public int Exists(int CtrlNumber)
        {
            return dal.Exists(CtrlNumber);
        }
        public DataSet GetCCJiHao()
        {
            return dal.GetCCJiHao();
        }
        public int Add(int jihao, string Location)
        {
            return dal.Add(jihao, Location);
        }
        public int Update(int jihao, string Location)
        {
            return dal.Update(jihao, Location);
        }
        public int Delete(int CtrlNumber)
        {
            return dal.Delete(CtrlNumber);
        }
    }
}
