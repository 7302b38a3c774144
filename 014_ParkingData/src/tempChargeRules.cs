/*
 * Maintains the temporary-vehicle charge rules in MYCHECHANGNORMALSHOUFEI. AddStant inserts one
 * rule row from an SFStand model, and DeleteStantall removes every row for a card type. The static
 * CardType method converts platform vehicle codes into the card-type strings that key these rows,
 * such as the TmpA rows that readConfigdll reads for free minutes.
 */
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
            // No duplicate check is made, so adding the same card type and hours twice gives two
            // rows.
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

        /// <summary>
        /// 云平台车类代码转车场卡类（3651→TmpA … 3644→TmpH），其他为 other
        /// </summary>
        public static string CardType(string carType, string other)
        {
            string cardtypestr = other;
            // The comparisons are exact string matches. For example, "3648" gives "TmpD", but "
            // 3648" or null returns other unchanged.
            if (carType == "3651")
            {
                cardtypestr = "TmpA";
            }
            else if (carType == "3650")
            {
                cardtypestr = "TmpB";
            }
            else if (carType == "3649")
            {
                cardtypestr = "TmpC";
            }
            else if (carType == "3648")
            {
                cardtypestr = "TmpD";
            }
            else if (carType == "3647")
            {
                cardtypestr = "TmpE";
            }
            else if (carType == "3646")
            {
                cardtypestr = "TmpF";
            }
            else if (carType == "3645")
            {
                cardtypestr = "TmpG";
            }
            else if (carType == "3644")
            {
                cardtypestr = "TmpH";
            }
            return cardtypestr;
        }

        #region 删除所有记录
        /// <param name="carType"></param>
        /// <returns></returns>
        public int DeleteStantall(string carType)
        {
            StringBuilder strSql = new StringBuilder();
            // Removes all rows of this card type, for every Hours value. The result is whatever
            // DbHelper.ExecuteNonQuery returns.
            strSql.Append("delete from MYCHECHANGNORMALSHOUFEI where CardType=@CardType");
            SqlParameter[] parameters = {
					new SqlParameter("@CardType", SqlDbType.VarChar)};
            parameters[0].Value =carType;

            return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        #endregion

    }
}
