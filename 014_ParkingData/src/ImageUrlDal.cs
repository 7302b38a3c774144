/*
 * Reads and marks car entry and exit records whose image URL has not been handled yet. Each Get
 * method returns up to 50 of the newest rows that have imgflag=1, a non-empty imgUrl and
 * imgUrlFlag=0. Exit rows are split by ycflag, 0 in GetOutImageUrl and 1 in GetAbnorOutImageUrl.
 * The Update methods set imgUrlFlag for one orderNo, and the default of 1 drops that row from
 * these result sets.
 */
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using ParkingModel;
using ParkingSqlHelper;

namespace ParkingData
{
    public class ImageUrlDal
    {
        public DataTable GetEnterImageUrl()
        {
            // After the flag is set, rows leave this result, so the next call returns the next
            // newest unflagged 50.
            string sql = "select Top 50 * from zh_EnterCar where imgflag=1 and imgUrl is not null and len(imgUrl)>0 and imgUrlFlag=0 order by enterTime desc";
            return DbHelper.GetTable(sql, null);
        }

        public DataTable GetOutImageUrl()
        {
            string sql = "select Top 50 * from zh_OutCar where imgflag=1 and imgUrl is not null and len(imgUrl)>0 and imgUrlFlag=0 and ycflag=0 order by outTime desc";
            return DbHelper.GetTable(sql, null);
        }

        public DataTable GetAbnorOutImageUrl()
        {
            string sql = "select Top 50 * from zh_OutCar where imgflag=1 and imgUrl is not null and len(imgUrl)>0 and imgUrlFlag=0 and ycflag=1 order by outTime desc";
            return DbHelper.GetTable(sql, null);
        }


        /// <summary>
        /// 更新入场图片jpg文件
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public int UpdateEnterImageUrlFlag(string orderNo,int Flag=1)
        {
            // The Flag number is built into the text in quotes, so SQL Server converts it to the
            // column type. A null orderNo is sent as an empty string and matches only rows whose
            // orderNo is empty.
            string sql = "update zh_EnterCar set imgUrlFlag='" + Flag.ToString() + "' where orderNo=@orderNo";
            SqlParameter[] prams = { new SqlParameter("@orderNo", SqlDbType.VarChar) };
            prams[0].Value = (object)orderNo ?? string.Empty;
            return DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, prams, null);
        }
        /// <summary>
        /// 更新出场图片jpg文件
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public int UpdateOutImageUrl(string orderNo,int Flag=1)
        {
            // Exit rows of both ycflag groups are flagged here, because the filter is orderNo
            // alone.
            string sql = "update zh_OutCar set imgUrlFlag='" + Flag.ToString() + "' where orderNo=@orderNo";
            SqlParameter[] prams = { new SqlParameter("@orderNo", SqlDbType.VarChar) };
            prams[0].Value = (object)orderNo ?? string.Empty;
            return DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, prams, null);
        }

    }
}
