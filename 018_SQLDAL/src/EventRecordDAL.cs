/*
 * Stores, updates and deletes lane events in the EventRecord table, and reads entry and exit
 * pictures from the MYCARCOMERECORD and MYCARGOOUTRECORD tables. Before inserting a CarIn, CarOut
 * or CarOutNoRecord event, AddEventRecord calls DelEventReocrdByLaneNoAndEventType, so the new
 * event replaces the earlier ones of that kind on its lane. The other methods remove events by
 * validity age, by ID or by lane. They can also rewrite an event's type and direction, or any
 * chosen columns. Every query runs through one SQLHelper held by each instance, and the list
 * queries return DataTables sorted newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    public class EventRecordDAL
    {
        /// <summary>
        /// One helper per EventRecordDAL instance.
        /// </summary>
        private SQLHelper dbsql = new SQLHelper();

        public int AddEventRecord(EventRecordModel model)
        {
            StringBuilder strSql = new StringBuilder();
            // For vehicle-passage events the lane's older events are deleted first. carNo is
            // passed as "", so that delete covers every plate on the lane. A CarOut or
            // CarOutNoRecord insert clears both out-types together.
            if (model.eventType == EventType.CarIn.ToString() || model.eventType == EventType.CarOut.ToString()
                || model.eventType == EventType.CarOutNoRecord.ToString())
            {
                DelEventReocrdByLaneNoAndEventType(model.eventLaneNo, model.eventType, "");
            }
            strSql.Append("insert into EventRecord(");
            strSql.Append("eventContent,eventSource,eventType,eventLaneNo,eventLaneName,eventState,eventHappenTime,eventValidTime,eventDirection,carNo,cardNo,carType,chargeMoney,recvMoney,modifyMoney,stayTime,inTime,outTime,orderNo,realInTime,confirmCarNo)");
            strSql.Append(" values (");
            strSql.Append("@eventContent,@eventSource,@eventType,@eventLaneNo,@eventLaneName,@eventState,@eventHappenTime,@eventValidTime,@eventDirection,@carNo,@cardNo,@carType,@chargeMoney,@recvMoney,@modifyMoney,@stayTime,@inTime,@outTime,@orderNo,@realInTime,@confirmCarNo)");
            // @@IDENTITY gives the last identity value created in the session. GetSingle returns
            // it as the new row's ID.
            strSql.Append(";select @@IDENTITY");
            // The code below fills these parameters by array index, so a new column must go in at
            // the same position in the column list, the value list, this array and the
            // assignments.
            SqlParameter[] parameters ={
					new SqlParameter("@eventContent", SqlDbType.VarChar,255),
					new SqlParameter("@eventSource", SqlDbType.VarChar,255),
					new SqlParameter("@eventType", SqlDbType.VarChar,255),
					new SqlParameter("@eventLaneNo", SqlDbType.VarChar,255),
					new SqlParameter("@eventLaneName", SqlDbType.VarChar,255),
					new SqlParameter("@eventState", SqlDbType.Int,4),
					new SqlParameter("@eventHappenTime", SqlDbType.DateTime),
					new SqlParameter("@eventValidTime", SqlDbType.DateTime),
					new SqlParameter("@eventDirection", SqlDbType.Int,4),
					new SqlParameter("@carNo", SqlDbType.VarChar,255),
                    new SqlParameter("@cardNo", SqlDbType.VarChar,255),
					new SqlParameter("@carType", SqlDbType.VarChar,255),
					new SqlParameter("@chargeMoney", SqlDbType.Money),
					new SqlParameter("@recvMoney", SqlDbType.Money),
					new SqlParameter("@modifyMoney", SqlDbType.Money),
					new SqlParameter("@stayTime", SqlDbType.VarChar,255),
					new SqlParameter("@inTime", SqlDbType.DateTime),
					new SqlParameter("@outTime", SqlDbType.DateTime),
					new SqlParameter("@orderNo", SqlDbType.VarChar,255),
					new SqlParameter("@realInTime", SqlDbType.DateTime),
					new SqlParameter("@confirmCarNo", SqlDbType.VarChar,255)};
            // Null text becomes an empty string, and a null or empty eventType is stored as the
            // Unknown name.
            parameters[0].Value = model.eventContent ?? "";
            parameters[1].Value = model.eventSource ?? "";
            parameters[2].Value = string.IsNullOrEmpty(model.eventType) ? EventType.Unknown.ToString() : model.eventType;
            parameters[3].Value = model.eventLaneNo;
            parameters[4].Value = model.eventLaneName ?? "";
            parameters[5].Value = model.eventState;
            // Missing times default to now. The validity time defaults to seven days from now,
            // which is the date DelEventReocrd measures age from. For example, an event written
            // Monday at 10:00 with no validity time stays valid until the next Monday at 10:00.
            parameters[6].Value = model.eventHappenTime ?? DateTime.Now;
            parameters[7].Value = model.eventValidTime ?? DateTime.Now.AddDays(7);
            parameters[8].Value = model.eventDirection;
            parameters[9].Value = model.carNo ?? "";
            parameters[10].Value = model.cardNo ?? "";
            parameters[11].Value = model.carType ?? "";
            parameters[12].Value = model.chargeMoney;
            parameters[13].Value = model.recvMoney;
            parameters[14].Value = model.modifyMoney;
            parameters[15].Value = model.stayTime ?? "";
            parameters[16].Value = model.inTime ?? DateTime.Now;
            parameters[17].Value = model.outTime ?? DateTime.Now;
            parameters[18].Value = model.orderNo ?? "";
            parameters[19].Value = model.realInTime ?? DateTime.Now;
            parameters[20].Value = model.confirmCarNo ?? "";
            // Returns the new ID as an int, or 0 when GetSingle gives null.
            object obj = dbsql.GetSingle(strSql.ToString(), parameters);
            if (obj != null)
            {
                return Convert.ToInt32(obj);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// TopN null returns every row. TopN 20 builds "select Top 20 * from EventRecord".
        /// </summary>
        public DataTable GetEventRecord(string where, int? TopN)
        {
            StringBuilder strSql = new StringBuilder();
            if (TopN == null)
            {
                strSql.Append("select * from EventRecord  WITH(NOLOCK)");
            }
            else
            {
                strSql.Append(string.Format("select Top {0} * from EventRecord  WITH(NOLOCK)", TopN));

            }
            if (!string.IsNullOrEmpty(where))
            {
                // where is appended verbatim as a bare condition, without the keyword.
                strSql.Append("where " + where);
            }
            strSql.Append(" order by eventHappenTime desc");


            DataTable dt = dbsql.GetTable(strSql.ToString());
            return dt;
        }

        public int DelEventReocrd(int days)
        {
            // datediff(day, ...) counts the midnight boundaries crossed from eventValidTime to
            // now. With days = 3, a record valid until Monday is deleted from Thursday on. With
            // days = 0, every record whose validity date is today or earlier is deleted.
            string strSql = "delete EventRecord where datediff(day, eventValidTime,getdate())>=" + days.ToString();

            return dbsql.ExecuteSql(strSql);
        }
        public int DelEventReocrdByLaneNoAndEventType(int laneNo, string eventType, string carNo)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> lstParam = new List<SqlParameter>();
            // CarOut and CarOutNoRecord count as one group: either type clears both, so a lane
            // keeps only its newest outgoing event of either kind.
            if (eventType == "CarOut" || eventType == "CarOutNoRecord")
            {
                strSql.Append(string.Format("delete EventRecord where eventLaneNo={0} and (eventType='CarOut' or eventType='CarOutNoRecord')", laneNo));
            }
            else
            {
                // The lane number is written into the SQL as an integer, and the event type is
                // bound as a parameter.
                strSql.Append("delete EventRecord where eventLaneNo=" + laneNo.ToString() + " and eventType=@eventType");
                lstParam.Add(new SqlParameter("@eventType", SqlDbType.VarChar, 255) { Value = eventType ?? "" });
            }
            // An empty or null carNo leaves the delete covering every plate on the lane.
            if (!string.IsNullOrEmpty(carNo))
            {
                strSql.Append(" and carNo=@carNo");
                lstParam.Add(new SqlParameter("@carNo", SqlDbType.VarChar, 255) { Value = carNo });
            }
            return dbsql.ExecuteSql(strSql.ToString(), lstParam.ToArray());
        }
        public DataTable GetEventRecordByEventDirection(int eventDirection)
        {
            // The direction is written into the text as an integer, and rows come back newest
            // first.
            string strSql = "select * from EventRecord  WITH(NOLOCK) where  eventDirection=" + eventDirection.ToString() + " order by eventHappenTime desc";
            DataTable dt = dbsql.GetTable(strSql);
            return dt;
        }

        public int DelEventRecordById(long ID)
        {
            string strSql = "delete EventRecord where ID =" + ID.ToString();

            return dbsql.ExecuteSql(strSql);
        }
        public int DelEventRecordById(string sIds)
        {
            List<string> lstName = new List<string>();
            List<SqlParameter> lstParam = new List<SqlParameter>();
            foreach (string sId in (sIds ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string sTrim = sId.Trim().Trim('\'');
                if (sTrim.Length == 0)
                {
                    continue;
                }
                // Naming each parameter by the current count keeps the names unique and in the
                // same order as lstName.
                string paramName = "@id" + lstParam.Count.ToString();
                lstName.Add(paramName);
                lstParam.Add(new SqlParameter(paramName, SqlDbType.BigInt) { Value = long.Parse(sTrim) });
            }
            if (lstParam.Count == 0)
            {
                return 0;
            }
            string strSql = "delete EventRecord where ID IN (" + string.Join(",", lstName) + ")";

            return dbsql.ExecuteSql(strSql, lstParam.ToArray());
        }
        public int UpdateEventRecord(string carNo, string eventType)
        {
            StringBuilder strSql = new StringBuilder();
            // Changes every row with this plate, not only the newest one, and sets eventDirection
            // to 1.
            strSql.Append("update EventRecord set eventType=@eventType,eventDirection=1 where carNo=@carNo");
            SqlParameter[] parameters = {
                    new SqlParameter("@eventType", SqlDbType.VarChar,255){ Value = eventType ?? "" },
                    new SqlParameter("@carNo", SqlDbType.VarChar,255){ Value = carNo ?? "" }};
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }
        public int UpdateEventRecord(long ID, string eventType)
        {
            StringBuilder strSql = new StringBuilder();
            // Changes only the row with this ID and sets eventDirection to 1.
            strSql.Append("update EventRecord set eventType=@eventType,eventDirection=1 where ID" + "=" + ID.ToString() + "");
            SqlParameter[] parameters = {
                    new SqlParameter("@eventType", SqlDbType.VarChar,255){ Value = eventType ?? "" }};
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// The keys are column names written straight into the SQL. String and EventType values are
        /// bound as VarChar parameters, int and decimal values are formatted inline, and
        /// EventDirection values are cast to int inline. Values of any other type are skipped. A
        /// null value throws on GetType.
        /// </summary>
        public int UpdateEventRecord(long ID, Dictionary<string, object> dicSetValue)
        {
            if (dicSetValue == null || dicSetValue.Count <= 0)
            {
                return 0;
            }
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> lstParam = new List<SqlParameter>();
            // Each assignment is appended with a leading comma, and the Replace on the last line
            // drops the comma right after "set".
            strSql.Append("update EventRecord set ");
            foreach (var item in dicSetValue)
            {
                if (item.Value.GetType() == typeof(string) || item.Value.GetType() == typeof(EventType))
                {
                    string paramName = "@p" + lstParam.Count.ToString();
                    strSql.Append(string.Format(",{0}={1}", item.Key, paramName));
                    lstParam.Add(new SqlParameter(paramName, SqlDbType.VarChar, 255) { Value = item.Value.ToString() });
                }
                else if (item.Value.GetType() == typeof(int) || item.Value.GetType() == typeof(Decimal))
                {
                    strSql.Append(string.Format(",{0}={1}", item.Key, item.Value));
                }
                else if (item.Value.GetType() == typeof(EventDirection))
                {
                    strSql.Append(string.Format(",{0}={1}", item.Key, (int)item.Value));
                }
            }
            strSql.Append(" where ID" + "=" + ID.ToString());
            // Example with ID 5 and {eventState: 2, carNo: "A"}: eventState is inline, so carNo
            // takes @p0. The text "update EventRecord set ,eventState=2,carNo=@p0 where ID=5"
            // becomes "set eventState=2,carNo=@p0".
            return dbsql.ExecuteSql(strSql.ToString().Replace("set ,", "set "), lstParam.ToArray());
        }

        /// <summary>
        /// 查看车出场的那么一刻的照片
        /// </summary>
        /// <param name="where">cph,outtime</param>
        /// <returns></returns>
        public DataTable GetOutPic(string where)
        {
            // where is appended as is after the keyword. It is expected to test plate and exit
            // time.
            string strSql = "select InPic,OutPic,CardType from MYCARGOOUTRECORD WITH(NOLOCK) where " + where;
            return dbsql.GetTable(strSql);
        }

        /// <summary>
        /// 查看车入场的那么一刻的照片
        /// </summary>
        /// <param name="where">cph,intime</param>
        /// <returns></returns>
        public DataTable GetInPic(string where)
        {
            // Same columns as GetOutPic, read from the entry record table.
            string strSql = "select InPic,OutPic,CardType from MYCARCOMERECORD WITH(NOLOCK) where " + where;
            return dbsql.GetTable(strSql);
        }
        public DataTable GetInRecord(string where)
        {
            // Matching entries come back with the latest InTime first.
            string strSql = "select InTime,InPic,CPH,CardType from MYCARCOMERECORD WITH(NOLOCK) where " + where + " ORDER BY InTime DESC";
            return dbsql.GetTable(strSql);

        }
    }
}
