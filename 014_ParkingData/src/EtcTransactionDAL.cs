/*
 * Maps ParkingModel.EtcTransaction objects to rows of the EtcTransaction table through
 * parameterized insert, update, delete and select statements, all run by
 * ParkingSqlHelper.DbHelper. Update and Delete find rows by EtcTransID, the same column the
 * lookups filter on, so all rows that share an EtcTransID are affected together. The read methods
 * pass the DataTable they get to ParkingSqlHelper.ORMHelper.GetEntities, which turns the rows into
 * model objects. Add, Update and Delete return the helper's ExecuteNonQuery result unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;

using System.Data;
using ParkingModel;

namespace ParkingData
{
    /// <summary>
    ///数据访问类
    /// </summary>
    public class EtcTransactionDAL
    {
        /// <summary>
        /// 添加
        /// </summary>
        public int Add(ParkingModel.EtcTransaction model)
        {
            int result;
            // The insert and the IDENT_CURRENT select go in one batch, and Add returns whatever
            // the helper's ExecuteNonQuery yields for that batch.
            string safeSql = "INSERT INTO [EtcTransaction]([EtcTransID],[EtcType],[TransTime],[TransAmount],[OriginalData],[OriginalCardData],[IsUploaded],[tmp1],[tmp2],[tmp3],[InTime],[OutTime],[InLaneId],[OutLaneId]) VALUES (@EtcTransID,@EtcType,@TransTime,@TransAmount,@OriginalData,@OriginalCardData,@IsUploaded,@tmp1,@tmp2,@tmp3,@InTime,@OutTime,@InLaneId,@OutLaneId) ;select IDENT_CURRENT('EtcTransaction') as ID;";
            // The declared types set the limits: EtcTransID holds up to 128 characters, tmp1 to
            // tmp3 up to 50, EtcType is a TinyInt (0 to 255), and the lane IDs are SmallInt
            // (-32768 to 32767).
            List<SqlParameter> parms = new List<SqlParameter>()
             {
new SqlParameter("@EtcTransID", SqlDbType.VarChar,128){Value = model.EtcTransID},
new SqlParameter("@EtcType", SqlDbType.TinyInt)
              {Value = model.EtcType},
new SqlParameter("@TransTime", SqlDbType.DateTime)
              {Value = model.TransTime},
new SqlParameter("@TransAmount", SqlDbType.Decimal)
              {Value = model.TransAmount},
new SqlParameter("@OriginalData", SqlDbType.Image)
              {Value = model.OriginalData},
new SqlParameter("@OriginalCardData", SqlDbType.Image)
              {Value = model.OriginalCardData},
new SqlParameter("@IsUploaded", SqlDbType.Bit)
              {Value = model.IsUploaded},
new SqlParameter("@tmp1", SqlDbType.NVarChar,50)
              {Value = model.tmp1},
new SqlParameter("@tmp2", SqlDbType.NVarChar,50)
              {Value = model.tmp2},
new SqlParameter("@tmp3", SqlDbType.NVarChar,50)
              {Value = model.tmp3},
new SqlParameter("@InTime", SqlDbType.DateTime)
              {Value = model.InTime},
new SqlParameter("@OutTime", SqlDbType.DateTime)
              {Value = model.OutTime},
new SqlParameter("@InLaneId", SqlDbType.SmallInt)
              {Value = model.InLaneId},
new SqlParameter("@OutLaneId", SqlDbType.SmallInt)
              {Value = model.OutLaneId},

             };

            result = ParkingSqlHelper.DbHelper.ExecuteNonQuery(CommandType.Text, safeSql, parms.ToArray());
            return result;
        }
        /// <summary>
        /// 更新
        /// </summary>>
        public int Update(ParkingModel.EtcTransaction model)
        {
            int result = 0;
            // EtcTransID appears in both SET and WHERE with the same parameter, so Update rewrites
            // it to its own value and cannot change it, while every other column is overwritten
            // from the model.
            string safeSql = "UPDATE [EtcTransaction] SET [EtcTransID]=@EtcTransID,[EtcType]=@EtcType,[TransTime]=@TransTime,[TransAmount]=@TransAmount,[OriginalData]=@OriginalData,[OriginalCardData]=@OriginalCardData,[IsUploaded]=@IsUploaded,[tmp1]=@tmp1,[tmp2]=@tmp2,[tmp3]=@tmp3,[InTime]=@InTime,[OutTime]=@OutTime,[InLaneId]=@InLaneId,[OutLaneId]=@OutLaneId WHERE EtcTransID=@EtcTransID ";
            List<SqlParameter> parms = new List<SqlParameter>()
             {
new SqlParameter("@EtcTransID", SqlDbType.VarChar,128){Value = model.EtcTransID},
new SqlParameter("@EtcType", SqlDbType.TinyInt)
              {Value = model.EtcType},
new SqlParameter("@TransTime", SqlDbType.DateTime)
              {Value = model.TransTime},
new SqlParameter("@TransAmount", SqlDbType.Decimal)
              {Value = model.TransAmount},
new SqlParameter("@OriginalData", SqlDbType.Image)
              {Value = model.OriginalData},
new SqlParameter("@OriginalCardData", SqlDbType.Image)
              {Value = model.OriginalCardData},
new SqlParameter("@IsUploaded", SqlDbType.Bit)
              {Value = model.IsUploaded},
new SqlParameter("@tmp1", SqlDbType.NVarChar,50)
              {Value = model.tmp1},
new SqlParameter("@tmp2", SqlDbType.NVarChar,50)
              {Value = model.tmp2},
new SqlParameter("@tmp3", SqlDbType.NVarChar,50)
              {Value = model.tmp3},
new SqlParameter("@InTime", SqlDbType.DateTime)
              {Value = model.InTime},
new SqlParameter("@OutTime", SqlDbType.DateTime)
              {Value = model.OutTime},
new SqlParameter("@InLaneId", SqlDbType.SmallInt)
              {Value = model.InLaneId},
new SqlParameter("@OutLaneId", SqlDbType.SmallInt)
              {Value = model.OutLaneId},

             };

            result = ParkingSqlHelper.DbHelper.ExecuteNonQuery(CommandType.Text, safeSql, parms.ToArray());

            return result;
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(ParkingModel.EtcTransaction model)
        {
            int result;
            // The key column EtcTransID is bound as VarChar(128), as in Add and Update.
            string safeSql = string.Format("DELETE FROM [{0}] WHERE [{1}]=@ID", "EtcTransaction", "EtcTransID");
            // Only model.EtcTransID is read here, and the other fields of the model are ignored.
            List<SqlParameter> parms = new List<SqlParameter>()
             {
                 new SqlParameter("@ID", SqlDbType.VarChar, 128)
              {Value = model.EtcTransID},
             };

            // Every row whose EtcTransID equals the model's is removed in this single statement.
            result = ParkingSqlHelper.DbHelper.ExecuteNonQuery(CommandType.Text, safeSql, parms.ToArray());
            return result;
        }
        ///<summary>
        /// 根据主键，获取实体
        /// </summary>>
        public ParkingModel.EtcTransaction GetModelByID(int ID)
        {
            // Looks up by EtcTransID through a VarChar parameter holding the numeric ID, so only
            // numeric transaction IDs can be found this way.
            string safeSql = string.Format("SELECT * FROM [{0}] WHERE [{1}]=@ID", "EtcTransaction", "EtcTransID");
            // An ID of 42 is sent as the text "42" and matches a stored EtcTransID of exactly
            // "42".
            List<SqlParameter> parms = new List<SqlParameter>()
             {
                 new SqlParameter("@ID", SqlDbType.VarChar, 128)
              {Value = ID.ToString()},
             };

            DataTable dt = ParkingSqlHelper.DbHelper.GetTable(safeSql, parms);
            List<ParkingModel.EtcTransaction> entities = ParkingSqlHelper.ORMHelper.GetEntities<ParkingModel.EtcTransaction>(dt);
            // When several rows match, only the first entity is returned, and the result is null
            // when the mapper gives null or an empty list.
            return (entities != null && entities.Count > 0) ? entities[0] : null;
        }

        /// <summary>
        /// 获取泛型列表
        /// </summary>
        public List<ParkingModel.EtcTransaction> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            // With a null, empty or whitespace where, the query returns the whole table.
            var safeSql = string.Format("SELECT * FROM [{0}]", "EtcTransaction");

            // Otherwise the where text is added verbatim after " where ", so any @names it uses
            // must be supplied in lstParam. For example, "IsUploaded=@u" with a parameter @u gives
            // "SELECT * FROM [EtcTransaction] where IsUploaded=@u".
            if (!string.IsNullOrWhiteSpace(where))
                safeSql += " where " + where;

            DataTable dt = ParkingSqlHelper.DbHelper.GetTable(safeSql, lstParam);
            List<ParkingModel.EtcTransaction> entities = ParkingSqlHelper.ORMHelper.GetEntities<ParkingModel.EtcTransaction>(dt);
            // The list comes straight from ORMHelper, and this method adds no null check.
            return entities;
        }
    }
}
