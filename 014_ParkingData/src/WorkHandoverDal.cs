/*
 * Passes handover records out in batches. GetWorkHandoverRecord returns up to 50 rows with synflag
 * 0, and the caller then marks each row by ID with synflag 1 or 2. Either mark removes the row
 * from the next batch.
 */
using ParkingModel;
using ParkingSqlHelper;
using System.Data;
using System.Linq;
using System.Text;

namespace ParkingData
{
    public class WorkHandoverDal
    {
        public DataTable GetWorkHandoverRecord()
        {
            StringBuilder strbu = new StringBuilder();
            // There is no order by, so which 50 pending rows come back is up to the database.
            strbu.Append(" select top 50 * from zh_WorkHandover where synflag=0");
            return DbHelper.ExecuteDataset(CommandType.Text, strbu.ToString()).Tables[0];

        }

        public int UpdateHandoverRecord(int id)
        {
            string sql = "update zh_WorkHandover set synflag=1 where ID=" + id.ToString();
            int updateResult = DbHelper.ExecuteNonQuery(CommandType.Text, sql);

            return updateResult;

        }
        public int UpdateHandoverRecordFail(int id)
        {
            string sql = "update zh_WorkHandover set synflag=2 where ID=" + id.ToString();
            int updateResult = DbHelper.ExecuteNonQuery(CommandType.Text, sql);

            return updateResult;

        }
    }
}
