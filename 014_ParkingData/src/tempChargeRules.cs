using ParkingModel;
using ParkingSqlHelper;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ParkingData
{
    public class tempChargeRules
    {
        #region 添加条目
        public int AddStant(SFStand model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCHECHANGNORMALSHOUFEI(");
            strSql.Append("CardType,FreeMinute,TopSF,Hours,JE)");
            strSql.Append(" values (");
            strSql.Append("@CardType,@FreeMinute,@TopSF,@Hours,@JE)");
            SqlParameter[] parameters = {
					new SqlParameter("@CardType", SqlDbType.VarChar,10),
					new SqlParameter("@FreeMinute", SqlDbType.Int,4),
					new SqlParameter("@TopSF", SqlDbType.Int,4),
					new SqlParameter("@Hours", SqlDbType.Int,4),
					new SqlParameter("@JE", SqlDbType.Money,8)};
            parameters[0].Value = model.CardType;
            parameters[1].Value = model.FreeMinute;
            parameters[2].Value = model.TopSF;
            parameters[3].Value = model.Hours;
            parameters[4].Value = model.JE;
            return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }


        #endregion

        #region 删除所有记录
        /// <param name="carType"></param>
        /// <returns></returns>
        public int DeleteStantall(string carType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from MYCHECHANGNORMALSHOUFEI where CardType=@CardType");
            SqlParameter[] parameters = {
					new SqlParameter("@CardType", SqlDbType.VarChar)};
            parameters[0].Value =carType;

            return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        #endregion

    }
}
