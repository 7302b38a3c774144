/*
 * Reads and writes vehicle exit rows in zh_EstCarOut through ParkingSqlHelper.DbHelper.
 * GetEstCarOut returns only the latest row for a control number, or null when there is none.
 * AddEstCarOut inserts a row stamped with synflag "0" and the current local time.
 */
using System;
using System.Text;

namespace ParkingData
{
	public class EstCarOutDal
	{
		public System.Data.DataTable GetEstCarOut(string orderNo, int CtrlNumber, int isCancel = 0)
		{
			try
			{
				var builder = new StringBuilder();
				// Only CtrlNumber filters the query, so with CtrlNumber 3 the text becomes "select
				// top 1 * from dbo.zh_EstCarOut where ctlNo=3 order by ID desc".
				builder.Append("select top 1 * from dbo.zh_EstCarOut where ctlNo=" + CtrlNumber.ToString());
				// The leading space keeps "order by" apart from the number, and together with top
				// 1 this picks the row with the highest ID.
				builder.Append(" order by ID desc");
				System.Data.DataTable dt = ParkingSqlHelper.DbHelper.GetTable(builder.ToString());
				// A null or empty table becomes null, so callers test for null instead of counting
				// rows.
				if (dt != null && dt.Rows.Count > 0)
				{
					return dt;
				}
				return null;
			}
			catch
			{
				// The exception is rethrown unchanged and keeps its original stack trace.
				throw;
			}
		}

		public int AddEstCarOut(string orderNo, string carNo, string carType, string outTime, int ctlNo, string gateName, string imgpath, int isUnlicensedVehicle, int OpenGateState)
		{
			try
			{
				string cmd = @"insert into zh_EstCarOut(orderNo,carNo,carType,outTime,gateName,ctlNo,imgpath,synflag,isUnlicensedVehicle,modifyTime,OpenGateState)" + "values(@orderNo,@carNo,@carType,@outTime,@gateName,@ctlNo,@imgpath,@synflag,@isUnlicensedVehicle,@modifyTime,@OpenGateState)";
				var ps = new System.Data.SqlClient.SqlParameter[]{
					new System.Data.SqlClient.SqlParameter("@orderNo",System.Data.SqlDbType.VarChar,50),
					new System.Data.SqlClient.SqlParameter("@carNo",System.Data.SqlDbType.VarChar,50),
					new System.Data.SqlClient.SqlParameter("@carType",System.Data.SqlDbType.VarChar,50),
					new System.Data.SqlClient.SqlParameter("@outTime",System.Data.SqlDbType.VarChar,50),
					new System.Data.SqlClient.SqlParameter("@gateName",System.Data.SqlDbType.VarChar,50),
					new System.Data.SqlClient.SqlParameter("@ctlNo",System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@imgpath",System.Data.SqlDbType.VarChar,500),
					new System.Data.SqlClient.SqlParameter("@synflag",System.Data.SqlDbType.VarChar),
					new System.Data.SqlClient.SqlParameter("@isUnlicensedVehicle",System.Data.SqlDbType.VarChar),
					new System.Data.SqlClient.SqlParameter("@modifyTime",System.Data.SqlDbType.VarChar,50),
					new System.Data.SqlClient.SqlParameter("@OpenGateState",System.Data.SqlDbType.Int)
				};
				// Values are set by index, so this order must match the parameter array, where
				// ctlNo sits at index 5 and gateName at index 4.
				ps[0].Value = orderNo;
				ps[1].Value = carNo;
				ps[2].Value = carType;
				ps[3].Value = outTime;
				ps[4].Value = gateName;
				ps[5].Value = ctlNo;
				ps[6].Value = imgpath;
				ps[7].Value = "0";
				ps[8].Value = isUnlicensedVehicle;
				// modifyTime is 24-hour text from the local clock, so a time of 3:07:09 pm appears
				// as "15:07:09" in the time part.
				ps[9].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				ps[10].Value = OpenGateState;
				return ParkingSqlHelper.DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, cmd.ToString(), ps);
			}
			catch
			{
				throw;
			}
		}
	}
}
