/*
 * Records vehicle entries in zh_EstCarEnter and reads them back by order number, using
 * parameterized SQL run through ParkingSqlHelper.DbHelper.
 */
namespace ParkingData
{
	public class EstCarInDal
	{
		public int addzh_Estenter(string orderNo, string carNo, string carType, string enterTime, string gateName, string imgpath)
		{
			string cmd = "insert into zh_EstCarEnter(orderNo,carNo,carType,enterTime,gateName,imgpath,synflag)" +
			    "values(@orderNo,@carNo,@carType,@enterTime,@gateName,@imgpath,@synflag)";
			var ps = new System.Data.SqlClient.SqlParameter[]{
				new System.Data.SqlClient.SqlParameter("@orderNo",System.Data.SqlDbType.VarChar,50),
				new System.Data.SqlClient.SqlParameter("@carNo", System.Data.SqlDbType.VarChar, 50),
				new System.Data.SqlClient.SqlParameter("@carType", System.Data.SqlDbType.VarChar, 50),
				new System.Data.SqlClient.SqlParameter("@enterTime",System.Data.SqlDbType.VarChar,50),
				new System.Data.SqlClient.SqlParameter("@gateName",System.Data.SqlDbType.VarChar,50),
				new System.Data.SqlClient.SqlParameter("@imgpath",System.Data.SqlDbType.VarChar,500),
				new System.Data.SqlClient.SqlParameter("@synflag",System.Data.SqlDbType.VarChar)
				};
			// Values are set by position, so ps[0] to ps[6] must stay in the same order as the
			// parameter array above.
			ps[0].Value = orderNo;
			ps[1].Value = carNo;
			ps[2].Value = carType;
			ps[3].Value = enterTime;
			ps[4].Value = gateName;
			ps[5].Value = imgpath;
			// Every new entry row is written with synflag "0", and callers cannot choose another
			// value.
			ps[6].Value = "0";
			return ParkingSqlHelper.DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, cmd.ToString(), ps);
		}

		public System.Data.DataTable GetEstEnterCar(string orderNo)
		{
			// Rows are sorted by ID descending, so the newest entry for the order comes first.
			string sql = "select * from zh_EstCarEnter where orderNo=@orderNo order by ID desc";
			var ps = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>{
				new System.Data.SqlClient.SqlParameter("@orderNo", System.Data.SqlDbType.VarChar) { Value = (object)orderNo ?? string.Empty }
				};
			return ParkingSqlHelper.DbHelper.GetTable(sql, ps);
		}
	}
}
