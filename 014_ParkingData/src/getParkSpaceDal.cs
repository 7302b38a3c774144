/*
 * Counts the non-null CardNO values in MYCARCOMERECORD and returns the result table from DbHelper.
 */
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ParkingModel;
using ParkingSqlHelper;

namespace ParkingData
{
   /// <summary>
   /// 获取泊位数据类
   /// </summary>
    public class getParkSpaceDal
    {

        /// <summary>
        /// 剩余泊位数
        /// </summary>
        /// <returns></returns>
        public DataTable ParkSpace()
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select  count(CardNO) from dbo.MYCARCOMERECORD");
                // Tables[0] holds a single unnamed count, so callers read row 0, column 0.
                return DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString()).Tables[0];
            }
            catch
            {
                throw;
            }
        }

    }
}
