/*
 * Maps EtcTransaction models to rows of the EtcTransaction table and back, using one SQLHelper
 * shared by the whole class. Add and Update each bind every model property as a typed SqlParameter
 * and run one statement through ExecuteSql. Delete and GetModelByID match on the EtcTransID
 * column. GetModel reads every row, or only the rows that pass a caller-supplied filter. Reads go
 * through SQLHelper.GetTable, and ORMHelper.GetEntities turns the resulting DataTable into a list
 * of models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data.SqlClient;
using SQLDAL.db;
using SYBEVAN;
using System.Data;

namespace SQLDAL
{
    public class EtcTransactionDAL
    {
        /// <summary>
        /// Static, so every EtcTransactionDAL instance and every call goes through this one helper
        /// object.
        /// </summary>
        protected static SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model">实体模型</param>
        /// <returns>操作记录数</returns>
        public int Add(EtcTransaction model)
        {
            int intcount = 0;

            // The batch inserts one row and then selects IDENT_CURRENT for the table. Add runs it
            // with ExecuteSql and returns that call's result, so the selected identity value is
            // never read here.
            string sql = "INSERT INTO [EtcTransaction]([EtcTransID],[EtcType],[TransTime],[TransAmount],[OriginalData],[OriginalCardData],[IsUploaded],[tmp1],[tmp2],[tmp3],[InTime],[OutTime],[InLaneId],[OutLaneId]) VALUES (@EtcTransID,@EtcType,@TransTime,@TransAmount,@OriginalData,@OriginalCardData,@IsUploaded,@tmp1,@tmp2,@tmp3,@InTime,@OutTime,@InLaneId,@OutLaneId) ;select IDENT_CURRENT('EtcTransaction') as ID;";

            // The parameter types set the column formats: EtcTransID is VarChar up to 128, tmp1 to
            // tmp3 are NVarChar up to 50, lane ids are SmallInt and both raw data blobs are Image.
            // Parameters are bound by name, so the order of this list does not matter.
            List<SqlParameter> lstSql = new List<SqlParameter>()
            {
                new SqlParameter("@EtcTransID", SqlDbType.VarChar,128){ Value= model.EtcTransID},		
		        new SqlParameter("@EtcType", SqlDbType.TinyInt){ Value= model.EtcType},		
		        new SqlParameter("@TransTime", SqlDbType.DateTime){ Value= model.TransTime},		
		        new SqlParameter("@TransAmount", SqlDbType.Decimal){ Value= model.TransAmount},		
		        new SqlParameter("@OriginalData", SqlDbType.Image){ Value= model.OriginalData},		
		        new SqlParameter("@OriginalCardData", SqlDbType.Image){ Value= model.OriginalCardData},		
		        new SqlParameter("@IsUploaded", SqlDbType.Bit){ Value= model.IsUploaded},		
		        new SqlParameter("@tmp1", SqlDbType.NVarChar,50){ Value= model.tmp1},		
		        new SqlParameter("@tmp2", SqlDbType.NVarChar,50){ Value= model.tmp2},		
		        new SqlParameter("@tmp3", SqlDbType.NVarChar,50){ Value= model.tmp3},		
		        new SqlParameter("@InTime", SqlDbType.DateTime){ Value= model.InTime},		
		        new SqlParameter("@OutTime", SqlDbType.DateTime){ Value= model.OutTime},		
		        new SqlParameter("@InLaneId", SqlDbType.SmallInt){ Value= model.InLaneId},		
		        new SqlParameter("@OutLaneId", SqlDbType.SmallInt){ Value= model.OutLaneId}		
            };
            // The return value is whatever ExecuteSql reports for this batch.
            intcount = dbsql.ExecuteSql(sql, lstSql.ToArray());

            return intcount;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model">实体模型</param>
        /// <returns>操作记录数</returns>
        public int Update(EtcTransaction model)
        {
            int intcount = 0;

            // EtcTransID is both the WHERE key and one of the SET columns, with the same value, so
            // Update cannot change a row's key. A model whose EtcTransID matches no row changes
            // nothing.
            string sql = "UPDATE [EtcTransaction] SET [EtcTransID]=@EtcTransID,[EtcType]=@EtcType,[TransTime]=@TransTime,[TransAmount]=@TransAmount,[OriginalData]=@OriginalData,[OriginalCardData]=@OriginalCardData,[IsUploaded]=@IsUploaded,[tmp1]=@tmp1,[tmp2]=@tmp2,[tmp3]=@tmp3,[InTime]=@InTime,[OutTime]=@OutTime,[InLaneId]=@InLaneId,[OutLaneId]=@OutLaneId WHERE EtcTransID=@EtcTransID ";

            List<SqlParameter> lstSql = new List<SqlParameter>()
            {
                new SqlParameter("@EtcTransID", SqlDbType.VarChar,128){ Value= model.EtcTransID},		
		        new SqlParameter("@EtcType", SqlDbType.TinyInt){ Value= model.EtcType},		
		        new SqlParameter("@TransTime", SqlDbType.DateTime){ Value= model.TransTime},		
		        new SqlParameter("@TransAmount", SqlDbType.Decimal){ Value= model.TransAmount},		
		        new SqlParameter("@OriginalData", SqlDbType.Image){ Value= model.OriginalData},		
		        new SqlParameter("@OriginalCardData", SqlDbType.Image){ Value= model.OriginalCardData},		
		        new SqlParameter("@IsUploaded", SqlDbType.Bit){ Value= model.IsUploaded},		
		        new SqlParameter("@tmp1", SqlDbType.NVarChar,50){ Value= model.tmp1},		
		        new SqlParameter("@tmp2", SqlDbType.NVarChar,50){ Value= model.tmp2},		
		        new SqlParameter("@tmp3", SqlDbType.NVarChar,50){ Value= model.tmp3},		
		        new SqlParameter("@InTime", SqlDbType.DateTime){ Value= model.InTime},		
		        new SqlParameter("@OutTime", SqlDbType.DateTime){ Value= model.OutTime},		
		        new SqlParameter("@InLaneId", SqlDbType.SmallInt){ Value= model.InLaneId},		
		        new SqlParameter("@OutLaneId", SqlDbType.SmallInt){ Value= model.OutLaneId}		
            };

            // Passes on ExecuteSql's result unchanged.
            intcount = dbsql.ExecuteSql(sql, lstSql.ToArray());

            return intcount;
        }

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="model">实体模型</param>
        /// <returns>操作记录数</returns>
        public int Delete(EtcTransaction model)
        {
            int intcount = 0;
            // The table and column names are constants built into the text, and only the key value
            // travels as a parameter. Only model.EtcTransID is read, so the other properties of
            // the model may be empty.
            string sql = string.Format("DELETE FROM [{0}] WHERE [{1}]=@ID", "EtcTransaction", "EtcTransID");
            List<SqlParameter> lstSql = new List<SqlParameter>()
            {
                new SqlParameter("@ID", SqlDbType.VarChar,128){ Value=model.EtcTransID},
            };
            intcount = dbsql.ExecuteSql(sql, lstSql.ToArray());

            return intcount;
        }

        /// <summary>
        /// 根据ID获取实体模型
        /// </summary>
        /// <param name="ID">主键</param>
        /// <returns>实体模型</returns>
        public EtcTransaction GetModelByID(int ID)
        {
            // The same EtcTransID column that Add and Delete bind as a 128-character VarChar is
            // compared here against an Int parameter.
            string sql = string.Format("SELECT * FROM [{0}] WHERE [{1}]=@ID", "EtcTransaction", "EtcTransID");

            List<SqlParameter> lstSql = new List<SqlParameter>()
            {
                new SqlParameter("@ID", SqlDbType.Int){ Value=ID},
            };
            // GetTable takes the parameter list itself, while ExecuteSql elsewhere in this class
            // receives an array.
            DataTable objDT = dbsql.GetTable(sql, lstSql);
            List<EtcTransaction> lstM = ORMHelper.GetEntities<EtcTransaction>(objDT);
            // When no row matches, or the mapper returns null, the method returns null. When
            // several rows share the key, only the first mapped row is returned.
            if (lstM != null && lstM.Count > 0)
            {
                return lstM[0];
            }
            return null;
        }

        /// <summary>
        /// 根据指定条件取得所有数据列表
        /// </summary>
        /// <param name="where">过滤条件(如“where F1=@P1 and F2=@P2]”)</param>
        /// <param name="lstParam">查询参数</param>
        /// <returns></returns>
        public List<EtcTransaction> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            // With a null or whitespace filter the query returns the whole table.
            string sql = string.Format("SELECT * FROM [{0}]", "EtcTransaction");
            if (!string.IsNullOrWhiteSpace(where))
            {
                // The filter is appended after " where ", so it must be a bare condition such as
                // F1=@P1 and F2=@P2. Any placeholders it contains are bound from lstParam.
                sql += " where " + where;
            }

            DataTable objDT = dbsql.GetTable(sql, lstParam);
            List<EtcTransaction> lstM = ORMHelper.GetEntities<EtcTransaction>(objDT);

            return lstM;
        }
    }
}
