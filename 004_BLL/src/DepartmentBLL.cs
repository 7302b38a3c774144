using SQLDAL;
using System.Data;
using Model;

namespace BLL
{
    public class DepartmentBLL
    {
        private DepartmentDAL dal = new SQLDAL.DepartmentDAL();
        public DataSet GetDepartment()
        {
            return dal.GetDepartment();
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <returns></returns>
        public int AddDepartment(DepartmentModel model)
        {
            // Checks run in order and the first failure wins: empty code gives 2, a code the DAL
            // counts as existing gives 3, empty name gives 4; e.g. empty code and name returns 2.
            // Otherwise the DAL's insert result is returned.
            if (model.Code == "") return 2;
            if (dal.Exists(model.Code) > 0) return 3;
            if (model.Name == "") return 4;
            return dal.AddDepartment(model);
        }
        public int UpdateDepartment(DepartmentModel model)
        {
            return dal.UpdateDepartment(model);
        }

        public int DeleteDepartment(int id)
        {
            return dal.DeleteDepartment(id);
        }
    }
}
