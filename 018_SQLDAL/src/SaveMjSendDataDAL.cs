using System;

using System.Text;
using System.Data.SqlClient;
using System.Data;
using SQLDAL.db;

namespace SQLDAL
{
    /// <summary>
    /// Writes each payload sent to a controller into M_SendData and reads back the latest payloads
    /// for one controller.
    /// </summary>
    public class SaveMjSendDataDAL
    {
        private SQLHelper dbsql = new SQLHelper();   //公共的数据库操作方法
        /// <summary>
        ///   新增发送控制器的日志记录
        /// </summary>
        /// <param name="DecNum">控制器ID号</param>
        /// <param name="byData">发送数据</param>
        public void InserSendDatas(int DecNum, byte[] byData)
        {
            string strSql = "insert into M_SendData(DevcNum,SendData,InseDate)" +
                            "values(@DevcNum,@SendData,@InseDate)";
            SqlParameter[] parameters = {					
					new SqlParameter("@DevcNum", SqlDbType.Int),
					new SqlParameter("@SendData", SqlDbType.VarBinary),
                    new SqlParameter("@InseDate",SqlDbType.DateTime),};
	        parameters[0].Value =DecNum ;
            parameters[1].Value = byData;
            // The timestamp comes from the application clock, not the database server, and it is
            // what DataSends uses to pick the latest rows.
            parameters[2].Value = System.DateTime.Now;
           		
            dbsql.ExecuteSql(strSql,parameters);
        }

        /// <summary>
        /// 查询数据表里每个控制器最新的发送记录
        /// </summary>
        public DataTable DataSends(int DevcNum)
        {
            StringBuilder strSql = new StringBuilder();          
            strSql.Append(" select  f.SendData from (");
            strSql.Append("select s.SendData,s.InseDate,s.DevcNum from M_SendData s,(");
            // Groups by the payload bytes and the controller, so each distinct payload keeps its
            // newest insert time per controller.
            strSql.Append("select  SendData, DevcNum, MAX(InseDate)as idate   from  M_SendData  group by SendData, DevcNum  )p where ");
            // The device filter comes after that grouping. Rows are ordered oldest first.
            strSql.Append(" s.InseDate=p.idate and s.SendData=p.SendData and s.DevcNum=p.DevcNum   )f where f.DevcNum=@DevcNum order by f.InseDate");
         
          
      SqlParameter[] parameters = {
					new SqlParameter("@DevcNum", SqlDbType.Int)
					};
			parameters[0].Value = DevcNum;	
			// Returns an empty table, not null, when the controller has no rows.
			return dbsql.Query(strSql.ToString(),parameters).Tables[0];
        }

    }
}
