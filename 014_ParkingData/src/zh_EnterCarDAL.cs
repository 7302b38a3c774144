/*
 * Reads and writes rows of the zh_EnterCar table as zh_EnterCar models. Add and Update bind all
 * nineteen data columns as named parameters. Delete and GetModelByID key on the id column, and
 * GetModel appends a filter supplied by the caller. Writes return the count from
 * DbHelper.ExecuteNonQuery. Reads load a DataTable through DbHelper.GetTable and map it to models
 * with ORMHelper.GetEntities. The class keeps no state, so its methods can be called in any order.
 */
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ParkingData
{
    public class zh_EnterCarDAL
    {
        /// <summary>
        /// Inserts one row and returns the ExecuteNonQuery count. The id column is left out of the
        /// column list so the database supplies it, and the batch ends by selecting the table's
        /// current identity value.
        /// </summary>
        public int Add(zh_EnterCar model)
        {
            #region 基本添加
			const string sql = @"INSERT INTO [zh_EnterCar]([orderNo],[carNo],[carType],[enterTime],[gateName],[operatorName],[reserveOrderNo],[imgpath],[lockstuat],[walletTotalMoney],[imgflag],[synflag],[imgUrl],[imgUrlFlag],[CMBNoSenseStatus],[AxisUpload],[CMBIsUpload],[InOperatorCard],[SuTongUploaded]) VALUES (@orderNo,@carNo,@carType,@enterTime,@gateName,@operatorName,@reserveOrderNo,@imgpath,@lockstuat,@walletTotalMoney,@imgflag,@synflag,@imgUrl,@imgUrlFlag,@CMBNoSenseStatus,@AxisUpload,@CMBIsUpload,@InOperatorCard,@SuTongUploaded) ;select IDENT_CURRENT('zh_EnterCar') as ID;";
            // SqlClient binds parameters by name, so the list order need not match the VALUES
            // order, but every @name in the SQL needs an entry here. The declared sizes set the
            // length each text value is sent with: 50 for most fields, 100 for gateName, 500 for
            // imgpath and imgUrl, and 64 for InOperatorCard.
            List<SqlParameter> lstParm = new List<SqlParameter>{
                    new SqlParameter("@orderNo", SqlDbType.VarChar, 50){ Value = model.orderNo }, new SqlParameter("@carNo", SqlDbType.VarChar, 50){ Value = model.carNo }, new SqlParameter("@carType", SqlDbType.VarChar, 50){ Value = model.carType }, new SqlParameter("@enterTime", SqlDbType.VarChar, 50){ Value = model.enterTime }, new SqlParameter("@gateName", SqlDbType.VarChar, 100){ Value = model.gateName }, new SqlParameter("@operatorName", SqlDbType.VarChar, 50){ Value = model.operatorName }, new SqlParameter("@reserveOrderNo", SqlDbType.VarChar, 50){ Value = model.reserveOrderNo }, new SqlParameter("@imgpath", SqlDbType.VarChar, 500){ Value = model.imgpath }, new SqlParameter("@lockstuat", SqlDbType.Int){ Value = model.lockstuat }, new SqlParameter("@walletTotalMoney", SqlDbType.Decimal){ Value = model.walletTotalMoney }, new SqlParameter("@imgflag", SqlDbType.Int){ Value = model.imgflag }, new SqlParameter("@synflag", SqlDbType.Int){ Value = model.synflag }, new SqlParameter("@imgUrl", SqlDbType.VarChar, 500){ Value = model.imgUrl }, new SqlParameter("@imgUrlFlag", SqlDbType.Int){ Value = model.imgUrlFlag }, new SqlParameter("@CMBNoSenseStatus", SqlDbType.Int){ Value = model.CMBNoSenseStatus }, new SqlParameter("@AxisUpload", SqlDbType.VarChar, 10){ Value = model.AxisUpload }, new SqlParameter("@CMBIsUpload", SqlDbType.Int){ Value = model.CMBIsUpload }, new SqlParameter("@InOperatorCard", SqlDbType.VarChar, 64){ Value = model.InOperatorCard }, new SqlParameter("@SuTongUploaded", SqlDbType.Bit, 1){ Value = model.SuTongUploaded }
                };
			int ret = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParm.ToArray());
			return ret;
			#endregion
        }

        /// <summary>
        /// Writes all nineteen columns of the row whose id matches, so every column takes the
        /// model's current value whether or not the caller meant to change it. To change only some
        /// fields, load the row with GetModelByID first. Returns 0 when no row has that id, with no
        /// insert fallback.
        /// </summary>
        public int Update(zh_EnterCar model)
        {
            #region 基本修改
            int ret=0;
			const string sql =@"UPDATE [zh_EnterCar] SET [orderNo]=@orderNo,[carNo]=@carNo,[carType]=@carType,[enterTime]=@enterTime,[gateName]=@gateName,[operatorName]=@operatorName,[reserveOrderNo]=@reserveOrderNo,[imgpath]=@imgpath,[lockstuat]=@lockstuat,[walletTotalMoney]=@walletTotalMoney,[imgflag]=@imgflag,[synflag]=@synflag,[imgUrl]=@imgUrl,[imgUrlFlag]=@imgUrlFlag,[CMBNoSenseStatus]=@CMBNoSenseStatus,[AxisUpload]=@AxisUpload,[CMBIsUpload]=@CMBIsUpload,[InOperatorCard]=@InOperatorCard,[SuTongUploaded]=@SuTongUploaded WHERE id=@id ";
			List<SqlParameter> lstParm = new List<SqlParameter>{
                new SqlParameter("@id", SqlDbType.Int){ Value = model.id }, new SqlParameter("@orderNo", SqlDbType.VarChar, 50){ Value = model.orderNo }, new SqlParameter("@carNo", SqlDbType.VarChar, 50){ Value = model.carNo }, new SqlParameter("@carType", SqlDbType.VarChar, 50){ Value = model.carType }, new SqlParameter("@enterTime", SqlDbType.VarChar, 50){ Value = model.enterTime }, new SqlParameter("@gateName", SqlDbType.VarChar, 100){ Value = model.gateName }, new SqlParameter("@operatorName", SqlDbType.VarChar, 50){ Value = model.operatorName }, new SqlParameter("@reserveOrderNo", SqlDbType.VarChar, 50){ Value = model.reserveOrderNo }, new SqlParameter("@imgpath", SqlDbType.VarChar, 500){ Value = model.imgpath }, new SqlParameter("@lockstuat", SqlDbType.Int){ Value = model.lockstuat }, new SqlParameter("@walletTotalMoney", SqlDbType.Decimal){ Value = model.walletTotalMoney }, new SqlParameter("@imgflag", SqlDbType.Int){ Value = model.imgflag }, new SqlParameter("@synflag", SqlDbType.Int){ Value = model.synflag },new SqlParameter("@imgUrl", SqlDbType.VarChar, 500){ Value = model.imgUrl }, new SqlParameter("@imgUrlFlag", SqlDbType.Int){ Value = model.imgUrlFlag }, new SqlParameter("@CMBNoSenseStatus", SqlDbType.Int){ Value = model.CMBNoSenseStatus }, new SqlParameter("@AxisUpload", SqlDbType.VarChar, 10){ Value = model.AxisUpload }, new SqlParameter("@CMBIsUpload", SqlDbType.Int){ Value = model.CMBIsUpload }, new SqlParameter("@InOperatorCard", SqlDbType.VarChar, 64){ Value = model.InOperatorCard }, new SqlParameter("@SuTongUploaded", SqlDbType.Bit, 1){ Value = model.SuTongUploaded }};
			ret = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParm.ToArray());
             return ret;
            #endregion
        }

        /// <summary>
        /// Only model.id is read; every other property is ignored. Returns the affected-row count,
        /// which is 0 when no row matches.
        /// </summary>
        public int Delete(zh_EnterCar model)
        {
            #region 基本删除
            //根据主键删除
		 string sql = string.Format("DELETE FROM [{0}] WHERE [{1}]=@ID", "zh_EnterCar", "id");
			List<SqlParameter> lstParm = new List<SqlParameter>{ 
                new SqlParameter("@ID", SqlDbType.Int){ Value=model.id }
                    };
			 int ret = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParm.ToArray());
			 return ret;
            #endregion
        }

        /// <summary>
        /// Loads the row whose id equals ID through a parameterised query and maps it with the same
        /// helper GetModel uses.
        /// </summary>
        public zh_EnterCar GetModelByID(int ID)
        {
            #region 基本查询
            string sql = string.Format("SELECT * FROM [{0}] WHERE [{1}]=@ID", "zh_EnterCar", "id");
            List<SqlParameter> lstParm = new List<SqlParameter> { new SqlParameter("@ID", SqlDbType.Int) { Value = ID } };
            DataTable dt = DbHelper.GetTable(sql, lstParm);
            List<zh_EnterCar> lst = ParkingSqlHelper.ORMHelper.GetEntities<zh_EnterCar>(dt);
            // Returns null instead of throwing when the mapper yields null or an empty list. If
            // several rows were mapped, only the first is returned.
            return (lst == null || lst.Count <= 0) ? null : lst[0];
            #endregion
        }

        public List<zh_EnterCar> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {

            #region 动态查询
            string sql = string.Format("SELECT * FROM [{0}]", "zh_EnterCar");
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql = sql + " where " + where;
            }

            // lstParam is passed through unchanged, and stays null when the caller gives no
            // parameters.
            DataTable dt = DbHelper.GetTable(sql, lstParam);
            List<zh_EnterCar> lst = ParkingSqlHelper.ORMHelper.GetEntities<zh_EnterCar>(dt);
            return lst;

            #endregion
        }
    }
}
