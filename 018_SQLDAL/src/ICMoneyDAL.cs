/*
 * Records one IC card money operation as a row in MYICMONEY. Add copies the model's fields into
 * typed parameters, stores the amount with a sign chosen by operation type, and returns the result
 * of SQLHelper.ExecuteSql.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;

namespace SQLDAL
{
    public class ICMoneyDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// 新增充值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Model.ICMoneyModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYICMONEY(");
            strSql.Append("CardNO,OptDate,SFJE,OperatorCardNO,OptType,NewStartDate,NewEndDate,LastEndDate,Remark)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@OptDate,@SFJE,@OperatorCardNO,@OptType,@NewStartDate,@NewEndDate,@LastEndDate,@Remark)");
            // The trailing identity select is not read, because the batch runs through ExecuteSql
            // rather than a single-value query.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@OptDate", SqlDbType.DateTime),
					new SqlParameter("@SFJE", SqlDbType.Money,8),
					new SqlParameter("@OperatorCardNO", SqlDbType.VarChar,30),
					new SqlParameter("@OptType", SqlDbType.VarChar,50),
					new SqlParameter("@NewStartDate", SqlDbType.DateTime),
					new SqlParameter("@NewEndDate", SqlDbType.DateTime),
					new SqlParameter("@LastEndDate", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,255)};
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.OptDate;
            // For operation type "9" the amount is stored negated, so SFJE 50 is written as
            // "-50.00". Every other type keeps the sign, as in "50.00". The value is formatted
            // with two decimals before it reaches the Money parameter.
            if (model.OptType == "9")
            {
                parameters[2].Value = (-model.SFJE).ToString("0.00");
            }
            else
            {
                parameters[2].Value = model.SFJE.ToString("0.00");
            }
            parameters[3].Value = model.OperatorCardNO;
            parameters[4].Value = model.OptType;
            parameters[5].Value = model.NewStartDate;
            parameters[6].Value = model.NewEndDate;
            parameters[7].Value = model.LastEndDate;
            parameters[8].Value = model.Remark;
            // Returns ExecuteSql's result, not the new row's identity.
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }
    }
}
