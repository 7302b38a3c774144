/*
 * Maintains the department tree in MYBUMENSET, where each row's PID holds its parent's ID. Exists
 * counts rows with a given DeptNO, and add and update write the code and name with an empty
 * DeptSymbol. DeleteDepartment removes a row and then every descendant through the recursive
 * DeleteChildDepartment.
 */
using System;
using System.Linq;
using System.Text;

using System.Data.SqlClient;
using System.Data;

using SQLDAL.db;
using Model;


namespace SQLDAL
{
    public class DepartmentDAL
    {
        private SQLHelper dbsql = new SQLHelper();
        /// <summary>
        /// 查找部门档案
        /// </summary>
        /// <returns></returns>
        public DataSet GetDepartment() { 
            string strSql="select * from MYBUMENSET";
            DataSet ds =dbsql.GetDataSet(strSql);
            return ds;
        }

        /// <summary>
        /// 添加部门时判别部门编码是否存在
        /// </summary>
        /// <param name="DeptNO"></param>
        /// <returns></returns>
        public int Exists(string DeptNO)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from MYBUMENSET");
            strSql.Append(" where DeptNO=@DeptNO");
            SqlParameter[] parameters = {
					new SqlParameter("@DeptNO", SqlDbType.VarChar,10)};
            parameters[0].Value = DeptNO;
            DataSet ds = dbsql.Query(strSql.ToString(), parameters);
           // 0 means the code is unused, so callers should test for > 0.
           return  ds.Tables[0].Rows.Count;
        }

        public int AddDepartment(DepartmentModel model)
        {
            string strSql = "insert into MYBUMENSET (PID,DeptNO,DeptName,DeptSymbol) values (@PID,@DeptNO,@DeptName,@DeptSymbol)";
            SqlParameter[] parameters = {
					new SqlParameter("@PID", SqlDbType.Int),
					new SqlParameter("@DeptNO", SqlDbType.VarChar,50),
					new SqlParameter("@DeptName", SqlDbType.VarChar,256),
					new SqlParameter("@DeptSymbol", SqlDbType.VarChar,50)};
            // PID is set only here; UpdateDepartment leaves it unchanged, so an update cannot move
            // a department to another parent.
            parameters[0].Value = model.Pid;
            parameters[1].Value = model.Code;
            parameters[2].Value = model.Name;
            parameters[3].Value = "";
            int iNo = dbsql.ExecuteSql(strSql, parameters);
            return iNo;
        }

        public int UpdateDepartment(DepartmentModel model)
        {
            string strSql = "Update MYBUMENSET set DeptNO=@DeptNO,DeptName=@DeptName,DeptSymbol=@DeptSymbol where ID=@ID";
            SqlParameter[] parameters = {
					new SqlParameter("@DeptNO", SqlDbType.VarChar,50),
					new SqlParameter("@DeptName", SqlDbType.VarChar,256),
					new SqlParameter("@DeptSymbol", SqlDbType.VarChar,50),
					new SqlParameter("@ID", SqlDbType.Int)};
            parameters[0].Value = model.Code;
            parameters[1].Value = model.Name;
            parameters[2].Value = "";
            parameters[3].Value = model.ID;
            int iNo = dbsql.ExecuteSql(strSql, parameters);
            return iNo;
        
        }


        /// <summary>
        /// Deleting an ID that does not exist still runs the child cleanup for that ID.
        /// </summary>
        public int DeleteDepartment(int id)
        {
            string strSql = "delete from MYBUMENSET where ID=@ID";
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int)};
            parameters[0].Value = id;
            int iNo = dbsql.ExecuteSql(strSql, parameters);
             // The returned count comes from the first delete only; the result of the child
             // cleanup is ignored.
             DeleteChildDepartment(id);
            return iNo;
        }




        public int DeleteChildDepartment(int id)
        {
            // The children are read before the delete so their IDs are still available for the
            // recursion below. Reversing the order would leave grandchildren behind.
            string strSql1 = "select * from MYBUMENSET where PID=" + id.ToString();
            DataSet ds = dbsql.GetDataSet(strSql1);
            string strSql = "delete from MYBUMENSET where PID=@PID";
            SqlParameter[] parameters = {
					new SqlParameter("@PID", SqlDbType.Int)};
            parameters[0].Value = id;
            int iNo = dbsql.ExecuteSql(strSql, parameters);
            // Trace: to delete ID 5 with children 7 and 8, where 7 has child 9, this call reads 7
            // and 8 and deletes them. It then recurses on 7, which reads 9, deletes it and
            // recurses on 9 with no children, and then recurses on 8. Every path returns 1.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DeleteChildDepartment(Convert.ToInt32(row["ID"].ToString()));
                }
            }
            else
            {
                return 1;
            }
                return 1;
        }
    }
}
