/*
 * Stores the scan-to-pay settings as one logical record in MyScanCodePay. AddScanCodePay reads the
 * table first. If any row exists, it overwrites the payment fields; otherwise it inserts a new
 * row. Null string fields in the model are written as empty strings in both branches. The result
 * is what DbHelper.ExecuteNonQuery returns, or 0 for a null model.
 */
using ParkingModel;
using ParkingSqlHelper;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
namespace ParkingData
{
    public class ScanCodePayDal
    {
        public int AddScanCodePay(MyScanCodePay model)
        {
            if (model == null)
            {
                return 0;
            }
            // Only the row count is used here: the whole table is read just to choose between
            // update and insert.
            string sql = "select * from MyScanCodePay";
            DataTable dt = DbHelper.GetTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                // With no where clause this update applies to every row present. It leaves
                // SMPayment and StrTemp2 to StrTemp5 as they were.
                sql = "update MyScanCodePay set WXAppID=@WXAppID,WXMCHID=@WXMCHID"
                    + ",WXKEY=@WXKEY,StrTemp1=@StrTemp1,ZFBAppID=@ZFBAppID"
                    + ",ZFBPID=@ZFBPID ";
                SqlParameter[] updateParameters = {
                    new SqlParameter("@WXAppID", (object)model.WXAppID ?? string.Empty),
                    new SqlParameter("@WXMCHID", (object)model.WXMCHID ?? string.Empty),
                    new SqlParameter("@WXKEY", (object)model.WXKEY ?? string.Empty),
                    new SqlParameter("@StrTemp1", (object)model.StrTemp1 ?? string.Empty),
                    new SqlParameter("@ZFBAppID", (object)model.ZFBAppID ?? string.Empty),
                    new SqlParameter("@ZFBPID", (object)model.ZFBPID ?? string.Empty)};
                return DbHelper.ExecuteNonQuery(CommandType.Text, sql, updateParameters);
            }
            else
            {
                // The insert path is the only place where SMPayment and StrTemp2 to StrTemp5 are
                // written.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into MyScanCodePay(");
                strSql.Append("SMPayment,WXAppID,WXMCHID,WXKEY,ZFBAppID,ZFBPID,StrTemp1,StrTemp2,StrTemp3,StrTemp4,StrTemp5)");
                strSql.Append(" values (");
                strSql.Append("@SMPayment,@WXAppID,@WXMCHID,@WXKEY,@ZFBAppID,@ZFBPID,@StrTemp1,@StrTemp2,@StrTemp3,@StrTemp4,@StrTemp5)");
                SqlParameter[] parameters = {
					new SqlParameter("@SMPayment", SqlDbType.Bit,1),
					new SqlParameter("@WXAppID", SqlDbType.VarChar,255),
					new SqlParameter("@WXMCHID", SqlDbType.VarChar,255),
					new SqlParameter("@WXKEY", SqlDbType.VarChar,255),
					new SqlParameter("@ZFBAppID", SqlDbType.VarChar,255),
					new SqlParameter("@ZFBPID", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp1", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp2", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp3", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp4", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp5", SqlDbType.VarChar,255)};
                parameters[0].Value = model.SMPayment;
                parameters[1].Value = (object)model.WXAppID ?? string.Empty;
                parameters[2].Value = (object)model.WXMCHID ?? string.Empty;
                parameters[3].Value = (object)model.WXKEY ?? string.Empty;
                parameters[4].Value = (object)model.ZFBAppID ?? string.Empty;
                parameters[5].Value = (object)model.ZFBPID ?? string.Empty;
                parameters[6].Value = (object)model.StrTemp1 ?? string.Empty;
                // StrTemp2 to StrTemp5 get fixed text values rather than model data, so any values
                // the model holds for them are ignored.
                parameters[7].Value = "false";
                parameters[8].Value = "0";
                parameters[9].Value = "false";
                parameters[10].Value = "false";
                return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            }

        }
    }
}
