/*
 * Reads and writes rows of the zh_OutCar table as zh_OutCar models, with the same operations as
 * zh_EnterCarDAL: insert, full update by id, delete by id, fetch by id and filtered fetch. Add and
 * Update each bind the twenty-one data columns, and Update adds @id for its WHERE clause. Writes
 * go through DbHelper.ExecuteNonQuery and return its count. Reads load a DataTable with
 * DbHelper.GetTable and map it with ORMHelper.GetEntities. Nothing is kept between calls.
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
    public class zh_OutCarDAL
    {
        /// <summary>
        /// Inserts one row with all twenty-one columns taken from the model and returns the
        /// ExecuteNonQuery count. The id column is left to the database, and the batch ends by
        /// selecting IDENT_CURRENT for the table.
        /// </summary>
        public int Add(zh_OutCar model)
        {
            #region 基本添加
			const string sql = @"INSERT INTO [zh_OutCar]([orderNo],[carNo],[carType],[outTime],[gateName],[operatorName],[imgpath],[totalAmount],[couponId],[couponMoney],[walletPayMoney],[ycflag],[imgflag],[synflag],[freeReason],[imgUrl],[imgUrlFlag],[CMBIsUpload],[enterTime],[AxisUpload],[SuTongUploaded]) VALUES (@orderNo,@carNo,@carType,@outTime,@gateName,@operatorName,@imgpath,@totalAmount,@couponId,@couponMoney,@walletPayMoney,@ycflag,@imgflag,@synflag,@freeReason,@imgUrl,@imgUrlFlag,@CMBIsUpload,@enterTime,@AxisUpload,@SuTongUploaded) ;select IDENT_CURRENT('zh_OutCar') as ID;";
			// Parameters are added one per column. Because binding is by name, a new column needs
			// both a placeholder in the SQL above and a matching Add here, in any position.
			List<SqlParameter> lstParm = new List<SqlParameter>();
			 lstParm.Add(new SqlParameter("@orderNo", SqlDbType.VarChar, 50){ Value = model.orderNo });
		 lstParm.Add(new SqlParameter("@carNo", SqlDbType.VarChar, 50){ Value = model.carNo });
		 lstParm.Add(new SqlParameter("@carType", SqlDbType.VarChar, 50){ Value = model.carType });
		 lstParm.Add(new SqlParameter("@outTime", SqlDbType.VarChar, 50){ Value = model.outTime });
		 lstParm.Add(new SqlParameter("@gateName", SqlDbType.VarChar, 100){ Value = model.gateName });
		 lstParm.Add(new SqlParameter("@operatorName", SqlDbType.VarChar, 50){ Value = model.operatorName });
		 lstParm.Add(new SqlParameter("@imgpath", SqlDbType.VarChar, 500){ Value = model.imgpath });
		 // The money columns totalAmount, couponMoney and walletPayMoney are bound as Decimal,
		 // while the times outTime and enterTime are sent as VarChar(50) text.
		 lstParm.Add(new SqlParameter("@totalAmount", SqlDbType.Decimal){ Value = model.totalAmount });
		 lstParm.Add(new SqlParameter("@couponId", SqlDbType.Int){ Value = model.couponId });
		 lstParm.Add(new SqlParameter("@couponMoney", SqlDbType.Decimal){ Value = model.couponMoney });
		 lstParm.Add(new SqlParameter("@walletPayMoney", SqlDbType.Decimal){ Value = model.walletPayMoney });
		 lstParm.Add(new SqlParameter("@ycflag", SqlDbType.Int){ Value = model.ycflag });
		 lstParm.Add(new SqlParameter("@imgflag", SqlDbType.Int){ Value = model.imgflag });
		 lstParm.Add(new SqlParameter("@synflag", SqlDbType.Int){ Value = model.synflag });
		 // freeReason accepts up to 255 characters; only imgpath and imgUrl, at 500, are longer.
		 lstParm.Add(new SqlParameter("@freeReason", SqlDbType.VarChar,255){ Value = model.freeReason });
             lstParm.Add(new SqlParameter("@imgUrl", SqlDbType.VarChar, 500) { Value = model.imgUrl });
         lstParm.Add(new SqlParameter("@imgUrlFlag", SqlDbType.Int){ Value = model.imgUrlFlag });
            lstParm.Add(new SqlParameter("@CMBIsUpload", SqlDbType.Int){ Value = model.CMBIsUpload });
         lstParm.Add(new SqlParameter("@enterTime", SqlDbType.VarChar, 50){ Value = model.enterTime });
         lstParm.Add(new SqlParameter("@AxisUpload", SqlDbType.VarChar,10){ Value = model.AxisUpload });
         // SuTongUploaded is bound as a one-bit Bit parameter, the same way zh_EnterCarDAL binds
         // it.
         lstParm.Add(new SqlParameter("@SuTongUploaded", SqlDbType.Bit, 1){ Value = model.SuTongUploaded });

             int ret = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParm.ToArray());
			return ret;
			#endregion
        }

        /// <summary>
        /// Rewrites every data column of the row whose id equals model.id. A caller changing one
        /// field must therefore pass a model that carries the current values of all the others.
        /// Returns 0 when the id matches no row, and nothing is inserted in that case.
        /// </summary>
        public int Update(zh_OutCar model)
        {
            #region 基本修改
            int ret=0;
			const string sql =@"UPDATE [zh_OutCar] SET [orderNo]=@orderNo,[carNo]=@carNo,[carType]=@carType,[outTime]=@outTime,[gateName]=@gateName,[operatorName]=@operatorName,[imgpath]=@imgpath,[totalAmount]=@totalAmount,[couponId]=@couponId,[couponMoney]=@couponMoney,[walletPayMoney]=@walletPayMoney,[ycflag]=@ycflag,[imgflag]=@imgflag,[synflag]=@synflag,[freeReason]=@freeReason,[imgUrl]=@imgUrl,[imgUrlFlag]=@imgUrlFlag,[CMBIsUpload]=@CMBIsUpload,[enterTime]=@enterTime,[AxisUpload]=@AxisUpload,[SuTongUploaded]=@SuTongUploaded WHERE id=@id ";
            List<SqlParameter> lstParm = new List<SqlParameter>();
			// @id is first in the list but used only in the WHERE clause; its position has no
			// effect because parameters bind by name.
			lstParm.Add(new SqlParameter("@id", SqlDbType.Int){ Value = model.id });
		 lstParm.Add(new SqlParameter("@orderNo", SqlDbType.VarChar, 50){ Value = model.orderNo });
		 lstParm.Add(new SqlParameter("@carNo", SqlDbType.VarChar, 50){ Value = model.carNo });
		 lstParm.Add(new SqlParameter("@carType", SqlDbType.VarChar, 50){ Value = model.carType });
		 lstParm.Add(new SqlParameter("@outTime", SqlDbType.VarChar, 50){ Value = model.outTime });
		 lstParm.Add(new SqlParameter("@gateName", SqlDbType.VarChar, 100){ Value = model.gateName });
		 lstParm.Add(new SqlParameter("@operatorName", SqlDbType.VarChar, 50){ Value = model.operatorName });
		 lstParm.Add(new SqlParameter("@imgpath", SqlDbType.VarChar, 500){ Value = model.imgpath });
		 lstParm.Add(new SqlParameter("@totalAmount", SqlDbType.Decimal){ Value = model.totalAmount });
		 lstParm.Add(new SqlParameter("@couponId", SqlDbType.Int){ Value = model.couponId });
		 lstParm.Add(new SqlParameter("@couponMoney", SqlDbType.Decimal){ Value = model.couponMoney });
		 lstParm.Add(new SqlParameter("@walletPayMoney", SqlDbType.Decimal){ Value = model.walletPayMoney });
		 lstParm.Add(new SqlParameter("@ycflag", SqlDbType.Int){ Value = model.ycflag });
		 lstParm.Add(new SqlParameter("@imgflag", SqlDbType.Int){ Value = model.imgflag });
		 lstParm.Add(new SqlParameter("@synflag", SqlDbType.Int){ Value = model.synflag });
		 lstParm.Add(new SqlParameter("@freeReason", SqlDbType.VarChar,255){ Value = model.freeReason });
            lstParm.Add(new SqlParameter("@imgUrl", SqlDbType.VarChar, 500) { Value = model.imgUrl });
        lstParm.Add(new SqlParameter("@imgUrlFlag", SqlDbType.Int){ Value = model.imgUrlFlag });
            lstParm.Add(new SqlParameter("@CMBIsUpload", SqlDbType.Int){ Value = model.CMBIsUpload });
        lstParm.Add(new SqlParameter("@enterTime", SqlDbType.VarChar, 50){ Value = model.enterTime });
        lstParm.Add(new SqlParameter("@AxisUpload", SqlDbType.VarChar,10){ Value = model.AxisUpload });
        lstParm.Add(new SqlParameter("@SuTongUploaded", SqlDbType.Bit, 1){ Value = model.SuTongUploaded });

            ret = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParm.ToArray());
             return ret;
            #endregion
        }

        /// <summary>
        /// Deletes the row whose id equals model.id and returns the affected-row count. The table
        /// and column names are fixed strings formatted into the SQL, while the id value goes as an
        /// Int parameter.
        /// </summary>
        public int Delete(zh_OutCar model)
        {
            #region 基本删除
            //根据主键删除
		 string sql = string.Format("DELETE FROM [{0}] WHERE [{1}]=@ID", "zh_OutCar", "id");
			List<SqlParameter> lstParm = new List<SqlParameter>();
			lstParm.Add(new SqlParameter("@ID", SqlDbType.Int){ Value=model.id
            });

			 int ret = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParm.ToArray());
			 return ret;
            #endregion
        }

        /// <summary>
        /// Returns the row whose id equals ID, mapped to a model, or null when there is none.
        /// </summary>
        public zh_OutCar GetModelByID(int ID)
        {
            #region 基本查询
            string sql = string.Format("SELECT * FROM [{0}] WHERE [{1}]=@ID", "zh_OutCar", "id");
            List<SqlParameter> lstParm = new List<SqlParameter> { new SqlParameter("@ID", SqlDbType.Int) { Value = ID } };
            DataTable dt = DbHelper.GetTable(sql, lstParm);
            List<zh_OutCar> lst = ParkingSqlHelper.ORMHelper.GetEntities<zh_OutCar>(dt);
            // A null or empty mapper result yields null, so callers must check the return before
            // using it.
            return (lst == null || lst.Count <= 0) ? null : lst[0];
            #endregion
        }

        public List<zh_OutCar> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {

            #region 动态查询
            string sql = string.Format("SELECT * FROM [{0}]", "zh_OutCar");
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql = sql + " where " + where;
            }

            // The parameter list goes to DbHelper.GetTable unchanged, so every @name in the
            // fragment needs a matching entry in it.
            DataTable dt = DbHelper.GetTable(sql, lstParam);
            List<zh_OutCar> lst = ParkingSqlHelper.ORMHelper.GetEntities<zh_OutCar>(dt);
            return lst;

            #endregion
        }
    }
}
