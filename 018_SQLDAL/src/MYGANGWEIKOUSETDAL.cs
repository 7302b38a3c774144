using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using SQLDAL.db;
using SYBEVAN;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 岗亭通道设置（MYGANGWEIKOUSET），以 CtrlNumber 标识通道
    /// </summary>
    public class MYGANGWEIKOUSETDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        public int Add(MYGANGWEIKOUSET model) { return EntitySql.Insert(dbsql, "MYGANGWEIKOUSET", model, "ID"); }
        public int Update(MYGANGWEIKOUSET model) { return EntitySql.Update(dbsql, "MYGANGWEIKOUSET", model, "CtrlNumber", "ID"); }

        public int Delete(MYGANGWEIKOUSET model)
        {
            // Deletes every row with this CtrlNumber; the model's other fields are ignored.
            return dbsql.ExecuteSql("delete from MYGANGWEIKOUSET where CtrlNumber=@CtrlNumber", new SqlParameter("@CtrlNumber", model.CtrlNumber));
        }

        public MYGANGWEIKOUSET GetModelByID(int ID)
        {
            // Returns null when no row has this ID.
            return GetModel("ID=@ID", new List<SqlParameter> { new SqlParameter("@ID", ID) }).FirstOrDefault();
        }

        public List<MYGANGWEIKOUSET> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            // The condition is appended as written; any parameter it names must be in lstParam
            // with the same name.
            string sql = "select * from MYGANGWEIKOUSET" + (string.IsNullOrWhiteSpace(where) ? "" : " where " + where);
            return ORMHelper.GetEntities<MYGANGWEIKOUSET>(dbsql.GetTable(sql, lstParam));
        }
    }
}
