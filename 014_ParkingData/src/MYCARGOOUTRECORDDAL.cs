/*
 * Reads and writes rows of the MYCARGOOUTRECORD table in SQL Server, each row mapped to a
 * ParkingModel.MYCARGOOUTRECORD object. Add and Update turn every model field into one typed
 * SqlParameter and run text SQL through DbHelper.ExecuteNonQuery. Delete and GetModelByID pick a
 * single row by its ID. GetModelByID and GetModel fetch a DataTable through DbHelper.GetTable and
 * convert it into model objects with ORMHelper.GetEntities. The class has no fields, so its
 * methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ParkingSqlHelper;
using System.Data.SqlClient;

namespace ParkingData
{
    public class MYCARGOOUTRECORDDAL
    {
        #region 添加数据
        /// <summary>
        /// Inserts one new row built from model and returns the count reported by
        /// DbHelper.ExecuteNonQuery. The ID column is neither listed nor bound, so its value comes
        /// from the table and model.ID is ignored here.
        /// </summary>
        public int Add(ParkingModel.MYCARGOOUTRECORD model)
        {
            int result;
            // The column list and the VALUES list hold the same 41 names in the same order, and
            // each placeholder needs a parameter of the same name below. Adding a column means
            // editing both lists, the parameter list, and the matching SET list and parameters in
            // Update.
            string sql = "INSERT INTO [MYCARGOOUTRECORD]([CardNO],[CPH],[CardType],[InTime],[OutTime],[InGateName],[OutGateName],[InOperatorCard],[OutOperatorCard],[InOperator],[OutOperator],[InPic],[InUser],[OutPic],[OutUser],[ZJPic],[SFJE],[Balance],[YSJE],[SFTime],[SFOperator],[SFOperatorCard],[SFGate],[OvertimeSymbol],[OvertimeSFTime],[OvertimeSFJE],[CarparkNO],[BigSmall],[FreeReason],[StayTime],[Temp1],[Temp2],[Temp3],[Temp4],[Temp5],[bMorePaingCar],[bDZ],[strDZ],[BanknotePaymentAmount],[RedEnvelopeChangeAmount],[EtcTransID]) VALUES (@CardNO,@CPH,@CardType,@InTime,@OutTime,@InGateName,@OutGateName,@InOperatorCard,@OutOperatorCard,@InOperator,@OutOperator,@InPic,@InUser,@OutPic,@OutUser,@ZJPic,@SFJE,@Balance,@YSJE,@SFTime,@SFOperator,@SFOperatorCard,@SFGate,@OvertimeSymbol,@OvertimeSFTime,@OvertimeSFJE,@CarparkNO,@BigSmall,@FreeReason,@StayTime,@Temp1,@Temp2,@Temp3,@Temp4,@Temp5,@bMorePaingCar,@bDZ,@strDZ,@BanknotePaymentAmount,@RedEnvelopeChangeAmount,@EtcTransID) ;select IDENT_CURRENT('MYCARGOOUTRECORD') as ID;";
            List<SqlParameter> lstSqlParam = new List<SqlParameter>();
            // SqlClient binds these parameters to the placeholders by name, not by their position
            // in this list. The VarChar lengths given here are the sizes declared to SQL Server
            // for each value, and Update declares the same sizes, so a change to one method should
            // be copied to the other.
            lstSqlParam.Add(new SqlParameter("@CardNO", SqlDbType.VarChar, 30) { Value = model.CardNO });
            lstSqlParam.Add(new SqlParameter("@CPH", SqlDbType.VarChar, 20) { Value = model.CPH });
            lstSqlParam.Add(new SqlParameter("@CardType", SqlDbType.VarChar, 20) { Value = model.CardType });
            // Every time field (InTime, OutTime, SFTime, OvertimeSFTime) is declared as
            // SqlDbType.DateTime.
            lstSqlParam.Add(new SqlParameter("@InTime", SqlDbType.DateTime) { Value = model.InTime });
            lstSqlParam.Add(new SqlParameter("@OutTime", SqlDbType.DateTime) { Value = model.OutTime });
            lstSqlParam.Add(new SqlParameter("@InGateName", SqlDbType.VarChar, 100) { Value = model.InGateName });
            lstSqlParam.Add(new SqlParameter("@OutGateName", SqlDbType.VarChar, 100) { Value = model.OutGateName });
            lstSqlParam.Add(new SqlParameter("@InOperatorCard", SqlDbType.VarChar, 30) { Value = model.InOperatorCard });
            lstSqlParam.Add(new SqlParameter("@OutOperatorCard", SqlDbType.VarChar, 30) { Value = model.OutOperatorCard });
            lstSqlParam.Add(new SqlParameter("@InOperator", SqlDbType.VarChar, 50) { Value = model.InOperator });
            lstSqlParam.Add(new SqlParameter("@OutOperator", SqlDbType.VarChar, 50) { Value = model.OutOperator });
            lstSqlParam.Add(new SqlParameter("@InPic", SqlDbType.VarChar, 255) { Value = model.InPic });
            lstSqlParam.Add(new SqlParameter("@InUser", SqlDbType.VarChar, 255) { Value = model.InUser });
            lstSqlParam.Add(new SqlParameter("@OutPic", SqlDbType.VarChar, 255) { Value = model.OutPic });
            lstSqlParam.Add(new SqlParameter("@OutUser", SqlDbType.VarChar, 255) { Value = model.OutUser });
            lstSqlParam.Add(new SqlParameter("@ZJPic", SqlDbType.VarChar, 255) { Value = model.ZJPic });
            // The amount fields SFJE, Balance, YSJE, OvertimeSFJE, BanknotePaymentAmount and
            // RedEnvelopeChangeAmount are all declared as SqlDbType.Money.
            lstSqlParam.Add(new SqlParameter("@SFJE", SqlDbType.Money) { Value = model.SFJE });
            lstSqlParam.Add(new SqlParameter("@Balance", SqlDbType.Money) { Value = model.Balance });
            lstSqlParam.Add(new SqlParameter("@YSJE", SqlDbType.Money) { Value = model.YSJE });
            lstSqlParam.Add(new SqlParameter("@SFTime", SqlDbType.DateTime) { Value = model.SFTime });
            lstSqlParam.Add(new SqlParameter("@SFOperator", SqlDbType.VarChar, 50) { Value = model.SFOperator });
            lstSqlParam.Add(new SqlParameter("@SFOperatorCard", SqlDbType.VarChar, 30) { Value = model.SFOperatorCard });
            lstSqlParam.Add(new SqlParameter("@SFGate", SqlDbType.VarChar, 100) { Value = model.SFGate });
            lstSqlParam.Add(new SqlParameter("@OvertimeSymbol", SqlDbType.VarChar, 10) { Value = model.OvertimeSymbol });
            lstSqlParam.Add(new SqlParameter("@OvertimeSFTime", SqlDbType.DateTime) { Value = model.OvertimeSFTime });
            lstSqlParam.Add(new SqlParameter("@OvertimeSFJE", SqlDbType.Money) { Value = model.OvertimeSFJE });
            // CarparkNO and BigSmall are the only two integer columns in the insert.
            lstSqlParam.Add(new SqlParameter("@CarparkNO", SqlDbType.Int) { Value = model.CarparkNO });
            lstSqlParam.Add(new SqlParameter("@BigSmall", SqlDbType.Int) { Value = model.BigSmall });
            lstSqlParam.Add(new SqlParameter("@FreeReason", SqlDbType.VarChar, 100) { Value = model.FreeReason });
            lstSqlParam.Add(new SqlParameter("@StayTime", SqlDbType.VarChar, 30) { Value = model.StayTime });
            lstSqlParam.Add(new SqlParameter("@Temp1", SqlDbType.VarChar, 50) { Value = model.Temp1 });
            lstSqlParam.Add(new SqlParameter("@Temp2", SqlDbType.VarChar, 50) { Value = model.Temp2 });
            lstSqlParam.Add(new SqlParameter("@Temp3", SqlDbType.VarChar, 50) { Value = model.Temp3 });
            lstSqlParam.Add(new SqlParameter("@Temp4", SqlDbType.VarChar, 255) { Value = model.Temp4 });
            lstSqlParam.Add(new SqlParameter("@Temp5", SqlDbType.VarChar, 50) { Value = model.Temp5 });
            // The two flag fields bMorePaingCar and bDZ go to the database as SqlDbType.Bit.
            lstSqlParam.Add(new SqlParameter("@bMorePaingCar", SqlDbType.Bit) { Value = model.bMorePaingCar });
            lstSqlParam.Add(new SqlParameter("@bDZ", SqlDbType.Bit) { Value = model.bDZ });
            lstSqlParam.Add(new SqlParameter("@strDZ", SqlDbType.VarChar, 500) { Value = model.strDZ });
            lstSqlParam.Add(new SqlParameter("@BanknotePaymentAmount", SqlDbType.Money) { Value = model.BanknotePaymentAmount });
            lstSqlParam.Add(new SqlParameter("@RedEnvelopeChangeAmount", SqlDbType.Money) { Value = model.RedEnvelopeChangeAmount });
            lstSqlParam.Add(new SqlParameter("@EtcTransID", SqlDbType.VarChar, 128) { Value = model.EtcTransID });
            // The parameter list is turned into an array because ExecuteNonQuery takes an array,
            // while GetTable below takes the List itself.
            result = DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, lstSqlParam.ToArray());

            return result;
        }
        #endregion

        #region 更新数据
        /// <summary>
        /// Overwrites all 41 data columns of the row whose ID equals model.ID. Every field is
        /// written, so a model should be fully filled first, for example by loading it with
        /// GetModelByID and then changing fields. Otherwise a field left at its default overwrites
        /// the stored value. The return value is the count reported by DbHelper.ExecuteNonQuery.
        /// </summary>
        public int Update(ParkingModel.MYCARGOOUTRECORD model)
        {
            int result = 0;
            // The SET list uses the same 41 columns as the INSERT in Add. The only extra
            // placeholder is @ID in the WHERE clause, which limits the write to one key value.
            string sql = "UPDATE [MYCARGOOUTRECORD] SET [CardNO]=@CardNO,[CPH]=@CPH,[CardType]=@CardType,[InTime]=@InTime,[OutTime]=@OutTime,[InGateName]=@InGateName,[OutGateName]=@OutGateName,[InOperatorCard]=@InOperatorCard,[OutOperatorCard]=@OutOperatorCard,[InOperator]=@InOperator,[OutOperator]=@OutOperator,[InPic]=@InPic,[InUser]=@InUser,[OutPic]=@OutPic,[OutUser]=@OutUser,[ZJPic]=@ZJPic,[SFJE]=@SFJE,[Balance]=@Balance,[YSJE]=@YSJE,[SFTime]=@SFTime,[SFOperator]=@SFOperator,[SFOperatorCard]=@SFOperatorCard,[SFGate]=@SFGate,[OvertimeSymbol]=@OvertimeSymbol,[OvertimeSFTime]=@OvertimeSFTime,[OvertimeSFJE]=@OvertimeSFJE,[CarparkNO]=@CarparkNO,[BigSmall]=@BigSmall,[FreeReason]=@FreeReason,[StayTime]=@StayTime,[Temp1]=@Temp1,[Temp2]=@Temp2,[Temp3]=@Temp3,[Temp4]=@Temp4,[Temp5]=@Temp5,[bMorePaingCar]=@bMorePaingCar,[bDZ]=@bDZ,[strDZ]=@strDZ,[BanknotePaymentAmount]=@BanknotePaymentAmount,[RedEnvelopeChangeAmount]=@RedEnvelopeChangeAmount,[EtcTransID]=@EtcTransID WHERE ID=@ID ";
            List<SqlParameter> lstSqlParam = new List<SqlParameter>();
            // @ID is added first although it comes last in the SQL text, which works because
            // parameters are bound by name. Here it is declared as BigInt.
            lstSqlParam.Add(new SqlParameter("@ID", SqlDbType.BigInt) { Value = model.ID });
            lstSqlParam.Add(new SqlParameter("@CardNO", SqlDbType.VarChar, 30) { Value = model.CardNO });
            lstSqlParam.Add(new SqlParameter("@CPH", SqlDbType.VarChar, 20) { Value = model.CPH });
            lstSqlParam.Add(new SqlParameter("@CardType", SqlDbType.VarChar, 20) { Value = model.CardType });
            lstSqlParam.Add(new SqlParameter("@InTime", SqlDbType.DateTime) { Value = model.InTime });
            lstSqlParam.Add(new SqlParameter("@OutTime", SqlDbType.DateTime) { Value = model.OutTime });
            lstSqlParam.Add(new SqlParameter("@InGateName", SqlDbType.VarChar, 100) { Value = model.InGateName });
            lstSqlParam.Add(new SqlParameter("@OutGateName", SqlDbType.VarChar, 100) { Value = model.OutGateName });
            lstSqlParam.Add(new SqlParameter("@InOperatorCard", SqlDbType.VarChar, 30) { Value = model.InOperatorCard });
            lstSqlParam.Add(new SqlParameter("@OutOperatorCard", SqlDbType.VarChar, 30) { Value = model.OutOperatorCard });
            lstSqlParam.Add(new SqlParameter("@InOperator", SqlDbType.VarChar, 50) { Value = model.InOperator });
            lstSqlParam.Add(new SqlParameter("@OutOperator", SqlDbType.VarChar, 50) { Value = model.OutOperator });
            lstSqlParam.Add(new SqlParameter("@InPic", SqlDbType.VarChar, 255) { Value = model.InPic });
            lstSqlParam.Add(new SqlParameter("@InUser", SqlDbType.VarChar, 255) { Value = model.InUser });
            lstSqlParam.Add(new SqlParameter("@OutPic", SqlDbType.VarChar, 255) { Value = model.OutPic });
            lstSqlParam.Add(new SqlParameter("@OutUser", SqlDbType.VarChar, 255) { Value = model.OutUser });
            lstSqlParam.Add(new SqlParameter("@ZJPic", SqlDbType.VarChar, 255) { Value = model.ZJPic });
            lstSqlParam.Add(new SqlParameter("@SFJE", SqlDbType.Money) { Value = model.SFJE });
            lstSqlParam.Add(new SqlParameter("@Balance", SqlDbType.Money) { Value = model.Balance });
            lstSqlParam.Add(new SqlParameter("@YSJE", SqlDbType.Money) { Value = model.YSJE });
            lstSqlParam.Add(new SqlParameter("@SFTime", SqlDbType.DateTime) { Value = model.SFTime });
            lstSqlParam.Add(new SqlParameter("@SFOperator", SqlDbType.VarChar, 50) { Value = model.SFOperator });
            lstSqlParam.Add(new SqlParameter("@SFOperatorCard", SqlDbType.VarChar, 30) { Value = model.SFOperatorCard });
            lstSqlParam.Add(new SqlParameter("@SFGate", SqlDbType.VarChar, 100) { Value = model.SFGate });
            lstSqlParam.Add(new SqlParameter("@OvertimeSymbol", SqlDbType.VarChar, 10) { Value = model.OvertimeSymbol });
            lstSqlParam.Add(new SqlParameter("@OvertimeSFTime", SqlDbType.DateTime) { Value = model.OvertimeSFTime });
            lstSqlParam.Add(new SqlParameter("@OvertimeSFJE", SqlDbType.Money) { Value = model.OvertimeSFJE });
            lstSqlParam.Add(new SqlParameter("@CarparkNO", SqlDbType.Int) { Value = model.CarparkNO });
            lstSqlParam.Add(new SqlParameter("@BigSmall", SqlDbType.Int) { Value = model.BigSmall });
            lstSqlParam.Add(new SqlParameter("@FreeReason", SqlDbType.VarChar, 100) { Value = model.FreeReason });
            lstSqlParam.Add(new SqlParameter("@StayTime", SqlDbType.VarChar, 30) { Value = model.StayTime });
            lstSqlParam.Add(new SqlParameter("@Temp1", SqlDbType.VarChar, 50) { Value = model.Temp1 });
            lstSqlParam.Add(new SqlParameter("@Temp2", SqlDbType.VarChar, 50) { Value = model.Temp2 });
            lstSqlParam.Add(new SqlParameter("@Temp3", SqlDbType.VarChar, 50) { Value = model.Temp3 });
            lstSqlParam.Add(new SqlParameter("@Temp4", SqlDbType.VarChar, 255) { Value = model.Temp4 });
            lstSqlParam.Add(new SqlParameter("@Temp5", SqlDbType.VarChar, 50) { Value = model.Temp5 });
            lstSqlParam.Add(new SqlParameter("@bMorePaingCar", SqlDbType.Bit) { Value = model.bMorePaingCar });
            lstSqlParam.Add(new SqlParameter("@bDZ", SqlDbType.Bit) { Value = model.bDZ });
            lstSqlParam.Add(new SqlParameter("@strDZ", SqlDbType.VarChar, 500) { Value = model.strDZ });
            lstSqlParam.Add(new SqlParameter("@BanknotePaymentAmount", SqlDbType.Money) { Value = model.BanknotePaymentAmount });
            lstSqlParam.Add(new SqlParameter("@RedEnvelopeChangeAmount", SqlDbType.Money) { Value = model.RedEnvelopeChangeAmount });
            lstSqlParam.Add(new SqlParameter("@EtcTransID", SqlDbType.VarChar, 128) { Value = model.EtcTransID });
            // The same 41 data parameters as in Add, with the same types and sizes, plus @ID, are
            // passed as one array.
            result = DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, lstSqlParam.ToArray());

            return result;
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// Deletes by model.ID alone and ignores every other field of model, so a model with only
        /// ID set is enough. The return value is the count reported by DbHelper.ExecuteNonQuery.
        /// </summary>
        public int Delete(ParkingModel.MYCARGOOUTRECORD model)
        {
            int result;
            // string.Format only inserts the fixed table and column names, giving "DELETE FROM
            // [MYCARGOOUTRECORD] WHERE [ID]=@ID". The key value itself still goes in as a
            // parameter.
            string sql = string.Format("DELETE FROM [{0}] WHERE [{1}]=@ID", "MYCARGOOUTRECORD", "ID");
            List<SqlParameter> lstSqlParam = new List<SqlParameter>();
            // The key is declared as SqlDbType.Int here, the same as in GetModelByID.
            lstSqlParam.Add(new SqlParameter("@ID", SqlDbType.Int) { Value = model.ID });
            result = DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, lstSqlParam.ToArray());

            return result;
        }
        #endregion

        #region 获取对象 byid
        /// <summary>
        /// Runs a SELECT on the key and returns the first mapped object. If no row matches, or the
        /// mapper returns null or an empty list, the result is null.
        /// </summary>
        public ParkingModel.MYCARGOOUTRECORD GetModelByID(int ID)
        {
            ParkingModel.MYCARGOOUTRECORD tModel = null;
            // Expands to "SELECT * FROM [MYCARGOOUTRECORD] WHERE [ID]=@ID". All columns are
            // selected so that ORMHelper can fill the whole model.
            string sql = string.Format("SELECT * FROM [{0}] WHERE [{1}]=@ID", "MYCARGOOUTRECORD", "ID");
            List<SqlParameter> lstSqlParam = new List<SqlParameter>();
            lstSqlParam.Add(new SqlParameter("@ID", SqlDbType.Int) { Value = ID });
            // GetTable takes the parameter List as it is, unlike ExecuteNonQuery, which receives
            // an array.
            DataTable tb = DbHelper.GetTable(sql, lstSqlParam);
            List<ParkingModel.MYCARGOOUTRECORD> lstModels = ORMHelper.GetEntities<ParkingModel.MYCARGOOUTRECORD>(tb);
            // The null check comes before Count, so a null list does not throw. In both the null
            // and the empty case tModel stays null, and callers must test for null before using
            // the result.
            if (lstModels != null && lstModels.Count > 0)
            {
                tModel = lstModels[0];
            }

            return tModel;
        }
        #endregion

        #region 获取对象 where 语句
        /// <summary>
        /// 获取对象 where 语句
        /// </summary>
        /// <param name="where">where语句 </param>
        /// <param name="lstParam">参数</param>
        /// <returns></returns>
        public List<ParkingModel.MYCARGOOUTRECORD> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            // Without a filter this returns every row of the table.
            string sql = string.Format("SELECT * FROM [{0}]", "MYCARGOOUTRECORD");
            // IsNullOrWhiteSpace treats null, "" and a string such as "   " the same way, so each
            // of them leaves the query unfiltered.
            if (!string.IsNullOrWhiteSpace(where))
            {
                // The caller's text is added as it stands after " where ". For example, where =
                // "CPH=@CPH" gives "SELECT * FROM [MYCARGOOUTRECORD] where CPH=@CPH", and lstParam
                // must then hold a parameter named @CPH. Every placeholder written into where
                // needs a parameter of the same name in lstParam.
                sql = sql + " where " + where;
            }
            // lstParam keeps its default of null when the caller passes none, for example when
            // where uses no placeholders, and it is handed to GetTable unchanged.
            DataTable tb = DbHelper.GetTable(sql, lstParam);
            List<ParkingModel.MYCARGOOUTRECORD> lstModels = ORMHelper.GetEntities<ParkingModel.MYCARGOOUTRECORD>(tb);

            // GetModelByID checks the mapped list for null, but this method does not, so callers
            // get exactly what ORMHelper.GetEntities returned.
            return lstModels;
        }
        #endregion
    }
}
