/*
 * Maps one table of per-channel lane settings to SQL Server commands that insert, update and
 * delete a row, and to reads that return MYGANGWEIKOUSET models. Each write binds every model
 * property it uses to a typed SqlParameter and passes the text to DbHelper.ExecuteNonQuery. Reads
 * fill a DataTable through DbHelper.GetTable and convert it with ORMHelper.GetEntities. Update,
 * Delete and GetModelByID all match rows on CtrlNumber. The class keeps no state, so its methods
 * can be called in any order.
 */
using ParkingModel;
using ParkingSqlHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ParkingData
{
    /// <summary>
    /// Has no fields, and every method works only from its arguments and the static DbHelper and
    /// ORMHelper calls, so one instance can serve any number of calls.
    /// </summary>
    public class MYGANGWEIKOUSETDAL
    {
        /// <summary>
        /// Inserts one row with all 28 listed columns. CtrlNumber, the key the other methods match
        /// on, is taken from the model, so the caller chooses it. Callers get ExecuteNonQuery's
        /// return value, not the value selected by the trailing IDENT_CURRENT query.
        /// </summary>
        public int Add(MYGANGWEIKOUSET model)
        {
            string sql = "INSERT INTO [MYGANGWEIKOUSET](" + "[CarChannel],[InOut],[InOutName],[CtrlNumber],[OpenID],[OpenType],[VideoCardID],[PersonVideo],[BigSmall],[CheckPortID],[TempIn],[TempOut],[HasOutCard],[IdentifyAddress],[IdentifySignal],[SubJH],[XieYi],[IP],[PCName],[AndroidIP],[DianZiJiaoFeiIP],[ThreePartyServerIP],[RobotIP],[FixedQrCode],[EtcIP],[EtcPort],[EtcType],[EtcCPCorrection]" + ") VALUES (" + "@CarChannel,@InOut,@InOutName,@CtrlNumber,@OpenID,@OpenType,@VideoCardID,@PersonVideo,@BigSmall,@CheckPortID,@TempIn,@TempOut,@HasOutCard,@IdentifyAddress,@IdentifySignal,@SubJH,@XieYi,@IP,@PCName,@AndroidIP,@DianZiJiaoFeiIP,@ThreePartyServerIP,@RobotIP,@FixedQrCode,@EtcIP,@EtcPort,@EtcType,@EtcCPCorrection" + ") ;select IDENT_CURRENT('MYGANGWEIKOUSET') as ID;";
            // Each parameter name must match a placeholder in the VALUES list. Declared VarChar
            // sizes, such as 15 for IdentifyAddress and 500 for FixedQrCode, cap how many
            // characters SqlClient sends. EtcType, as TinyInt, only holds 0 to 255, and
            // EtcCPCorrection is sent as a Bit.
            List<SqlParameter> lstParam = new List<SqlParameter>()
               {
                 new SqlParameter("@CarChannel",SqlDbType.Int){Value=model.CarChannel},
				 new SqlParameter("@InOut",SqlDbType.Int){Value=model.InOut},
				 new SqlParameter("@InOutName",SqlDbType.VarChar,100){Value=model.InOutName},
				 new SqlParameter("@CtrlNumber",SqlDbType.Int){Value=model.CtrlNumber},
				 new SqlParameter("@OpenID",SqlDbType.Int){Value=model.OpenID},
				 new SqlParameter("@OpenType",SqlDbType.Int){Value=model.OpenType},
				 new SqlParameter("@VideoCardID",SqlDbType.Int){Value=model.VideoCardID},
				 new SqlParameter("@PersonVideo",SqlDbType.Int){Value=model.PersonVideo},
				 new SqlParameter("@BigSmall",SqlDbType.Int){Value=model.BigSmall},
				 new SqlParameter("@CheckPortID",SqlDbType.Int){Value=model.CheckPortID},
				 new SqlParameter("@TempIn",SqlDbType.Int){Value=model.TempIn},
				 new SqlParameter("@TempOut",SqlDbType.Int){Value=model.TempOut},
				 new SqlParameter("@HasOutCard",SqlDbType.Int){Value=model.HasOutCard},
				 new SqlParameter("@IdentifyAddress",SqlDbType.VarChar,15){Value=model.IdentifyAddress},
				 new SqlParameter("@IdentifySignal",SqlDbType.Int){Value=model.IdentifySignal},
				 new SqlParameter("@SubJH",SqlDbType.VarChar,150){Value=model.SubJH},
				 new SqlParameter("@XieYi",SqlDbType.Int){Value=model.XieYi},
				 new SqlParameter("@IP",SqlDbType.VarChar,50){Value=model.IP},
				 new SqlParameter("@PCName",SqlDbType.VarChar,100){Value=model.PCName},
				 new SqlParameter("@AndroidIP",SqlDbType.VarChar,50){Value=model.AndroidIP},
				 new SqlParameter("@DianZiJiaoFeiIP",SqlDbType.VarChar,50){Value=model.DianZiJiaoFeiIP},
				 new SqlParameter("@ThreePartyServerIP",SqlDbType.VarChar,50){Value=model.ThreePartyServerIP},
				 new SqlParameter("@RobotIP",SqlDbType.VarChar,50){Value=model.RobotIP},
				 new SqlParameter("@FixedQrCode",SqlDbType.VarChar,500){Value=model.FixedQrCode},
				 new SqlParameter("@EtcIP",SqlDbType.VarChar,64){Value=model.EtcIP},
				 new SqlParameter("@EtcPort",SqlDbType.Int){Value=model.EtcPort},
				 new SqlParameter("@EtcType",SqlDbType.TinyInt){Value=model.EtcType},
				 new SqlParameter("@EtcCPCorrection",SqlDbType.Bit){Value=model.EtcCPCorrection},
               };
            int result = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParam.ToArray());
            return result;
        }

        /// <summary>
        /// Overwrites every column except CtrlNumber on the rows whose CtrlNumber equals the
        /// model's, so the key itself cannot be changed here. Moving a setting to a new CtrlNumber
        /// takes Delete followed by Add.
        /// </summary>
        public int Update(MYGANGWEIKOUSET model)
        {
            int result = 0;
            string sql = "UPDATE [MYGANGWEIKOUSET] SET "
                            + "[CarChannel]=@CarChannel,[InOut]=@InOut,[InOutName]=@InOutName,[OpenID]=@OpenID,[OpenType]=@OpenType,[VideoCardID]=@VideoCardID,[PersonVideo]=@PersonVideo,[BigSmall]=@BigSmall,[CheckPortID]=@CheckPortID,[TempIn]=@TempIn,[TempOut]=@TempOut,[HasOutCard]=@HasOutCard,[IdentifyAddress]=@IdentifyAddress,[IdentifySignal]=@IdentifySignal,[SubJH]=@SubJH,[XieYi]=@XieYi,[IP]=@IP,[PCName]=@PCName,[AndroidIP]=@AndroidIP,[DianZiJiaoFeiIP]=@DianZiJiaoFeiIP,[ThreePartyServerIP]=@ThreePartyServerIP,[RobotIP]=@RobotIP,[FixedQrCode]=@FixedQrCode,[EtcIP]=@EtcIP,[EtcPort]=@EtcPort,[EtcType]=@EtcType,[EtcCPCorrection]=@EtcCPCorrection " +
                            " WHERE [CtrlNumber]=@CtrlNumber";
            // @CtrlNumber is bound only for the WHERE clause. The list order does not need to
            // follow the SET order, because SqlClient matches parameters by name.
            List<SqlParameter> lstParam = new List<SqlParameter>()
               {
				new SqlParameter("@CarChannel",SqlDbType.Int){Value=model.CarChannel},
				new SqlParameter("@InOut",SqlDbType.Int){Value=model.InOut},
				new SqlParameter("@InOutName",SqlDbType.VarChar,100){Value=model.InOutName},
				new SqlParameter("@CtrlNumber",SqlDbType.Int){Value=model.CtrlNumber},
				new SqlParameter("@OpenID",SqlDbType.Int){Value=model.OpenID},
				new SqlParameter("@OpenType",SqlDbType.Int){Value=model.OpenType},
				new SqlParameter("@VideoCardID",SqlDbType.Int){Value=model.VideoCardID},
				new SqlParameter("@PersonVideo",SqlDbType.Int){Value=model.PersonVideo},
				new SqlParameter("@BigSmall",SqlDbType.Int){Value=model.BigSmall},
				new SqlParameter("@CheckPortID",SqlDbType.Int){Value=model.CheckPortID},
				new SqlParameter("@TempIn",SqlDbType.Int){Value=model.TempIn},
				new SqlParameter("@TempOut",SqlDbType.Int){Value=model.TempOut},
				new SqlParameter("@HasOutCard",SqlDbType.Int){Value=model.HasOutCard},
				new SqlParameter("@IdentifyAddress",SqlDbType.VarChar,15){Value=model.IdentifyAddress},
				new SqlParameter("@IdentifySignal",SqlDbType.Int){Value=model.IdentifySignal},
				new SqlParameter("@SubJH",SqlDbType.VarChar,150){Value=model.SubJH},
				new SqlParameter("@XieYi",SqlDbType.Int){Value=model.XieYi},
				new SqlParameter("@IP",SqlDbType.VarChar,50){Value=model.IP},
				new SqlParameter("@PCName",SqlDbType.VarChar,100){Value=model.PCName},
				new SqlParameter("@AndroidIP",SqlDbType.VarChar,50){Value=model.AndroidIP},
				new SqlParameter("@DianZiJiaoFeiIP",SqlDbType.VarChar,50){Value=model.DianZiJiaoFeiIP},
				new SqlParameter("@ThreePartyServerIP",SqlDbType.VarChar,50){Value=model.ThreePartyServerIP},
				new SqlParameter("@RobotIP",SqlDbType.VarChar,50){Value=model.RobotIP},
				new SqlParameter("@FixedQrCode",SqlDbType.VarChar,500){Value=model.FixedQrCode},
				new SqlParameter("@EtcIP",SqlDbType.VarChar,64){Value=model.EtcIP},
				new SqlParameter("@EtcPort",SqlDbType.Int){Value=model.EtcPort},
				new SqlParameter("@EtcType",SqlDbType.TinyInt){Value=model.EtcType},
				new SqlParameter("@EtcCPCorrection",SqlDbType.Bit){Value=model.EtcCPCorrection},
               };
            result = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParam.ToArray());
            return result;
        }

        public int Delete(MYGANGWEIKOUSET model)
        {
            // The table and column names are fixed literals placed by string.Format, and only the
            // key value is sent as a parameter.
            string sql = string.Format("DELETE FROM [{0}] WHERE [{1}]=@ID", "MYGANGWEIKOUSET", "CtrlNumber");
            List<SqlParameter> lstParam = new List<SqlParameter>()
               {
				 new SqlParameter("@ID",SqlDbType.Int){Value=model.CtrlNumber},
               };
            int result = DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParam.ToArray());
            return result;
        }

        /// <summary>
        /// Although the argument is named ID, the match is on CtrlNumber. Returns the first mapped
        /// entity, or null when no row has that key or when the mapper returns null.
        /// </summary>
        public MYGANGWEIKOUSET GetModelByID(int ID)
        {
            string sql = string.Format("SELECT * FROM [{0}] WHERE [{1}]=@ID", "MYGANGWEIKOUSET", "CtrlNumber");
            List<SqlParameter> lstParam = new List<SqlParameter>()
                    {
                new SqlParameter("@ID",SqlDbType.Int){Value=ID},
            };
            var dt = DbHelper.GetTable(sql, lstParam);

            var entityList = ORMHelper.GetEntities<MYGANGWEIKOUSET>(dt);
            return (entityList != null && entityList.Count > 0) ? entityList[0] : null;
        }

        public List<MYGANGWEIKOUSET> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            string sql = string.Format("SELECT * FROM [{0}]", "MYGANGWEIKOUSET");
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql += " where " + where;
            }
            var dt = DbHelper.GetTable(sql, lstParam);

            // The list is returned exactly as the mapper produced it, with no null or empty check,
            // unlike GetModelByID.
            var entityList = ORMHelper.GetEntities<MYGANGWEIKOUSET>(dt);
            return entityList;
        }
    }
}
