/*
 * Runs an outbound sync queue over several zh_ tables. Each get method fetches a small batch of
 * rows still at synflag=0, or, for reservations, still active and expired. The matching update
 * method then marks each row by its key. Setting synflag to 1 or 2 drops a row from later batches,
 * while a row that is never marked comes back on the next poll. getDanmthCar and GetWhereCancel
 * are plain plate lookups against MYFAXINGSSUE and MYCarCancelTable. No method here catches
 * exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ParkingSqlHelper;
using System.Data.SqlClient;
namespace ParkingData
{
    public class mthCarDal
    {
        /// <summary>
        /// Fetches up to 50 unsynced monthly-car rows, ordered by stuat. Plates longer than 10
        /// characters are never selected, so those rows stay at synflag 0.
        /// </summary>
        public DataTable getmthCar()
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append(" SELECT top 50 carNo,carType,userNo,beginTime,endTime,iusseTime,carSpalcesNum,userName,mobNumber,homeAddress,stuat,MachineNo,ParkNo FROM dbo.zh_MthCar where synflag=0 and len(carNo)<=10 order by stuat");
            return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString()).Tables[0];
        }

        /// <summary>
        /// Builds one monthly-card record for a plate from MYFAXINGSSUE and turns CarCardType into
        /// a numeric code string. For example, 'mthb' upper-cases to MTHB and gives '3653', and any
        /// type starting with FRE gives '3656'. A type that matches no WHEN leaves carType NULL,
        /// because the CASE has no ELSE.
        /// </summary>
        public DataTable getDanmthCar(string carNo)
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append(" SELECT top 1 f.CarPlace,f.MJValidMachine, f.CPH  AS carNo, case   when UPPER(substring(CarCardType,1,3))='TMPA' then '3651'  ");
            parameter.Append("  when UPPER(CarCardType)='TMPA' then '3651'   when UPPER(CarCardType)='TMPB' then '3650'  ");
            parameter.Append("  when UPPER(CarCardType)='TMPC' then '3649'   when UPPER(CarCardType)='TMPD' then '3648'   when UPPER(substring(CarCardType,1,3))='FRE' then '3656'   ");
            parameter.Append(" when UPPER(substring(CarCardType,1,3))='STR' then '3657'  when UPPER(CarCardType)='MTHA' then '3652'    ");
            parameter.Append(" when UPPER(CarCardType)='MTHB' then '3653'   when UPPER(CarCardType)='MTHC' then '3654'    when UPPER(CarCardType)='MTHD' then '3655'  when UPPER(CarCardType)='MTHE' then '3661' when UPPER(CarCardType)='MTHF' then '3662' when UPPER(CarCardType)='MTHG' then '3663' when UPPER(CarCardType)='MTHH' then '3664'");
            parameter.Append("  END AS carType,f.UserNO AS carSpaceNo,CarValidStartDate AS beginTime,CarValidEndDate AS endTime,IssueDate AS iusseTime , ");
            // The left join keeps the card row when MYJIBENZILIAO has no matching UserNO, and the
            // person columns are then NULL. ZipCode is returned under the name carSpalcesNum.
            parameter.Append("  p.UserName userName,p.MobNumber mobNumber ,p.HomeAddress homeAddress  ,p.ZipCode carSpalcesNum ");
            parameter.Append(" FROM dbo.MYFAXINGSSUE f left join  ");
            parameter.Append("  MYJIBENZILIAO p on f.UserNO=p.UserNO ");
            parameter.Append(" where  f.CPH=@carNo ");

            SqlParameter[] parameterArr ={
				    	new SqlParameter("@carNo", SqlDbType.VarChar)
				};

            // A null plate is sent as DBNull, and CPH = NULL matches no row under standard null
            // comparison, so the result is empty. top 1 has no ORDER BY, so when a plate has
            // several cards, which row comes back is not fixed.
            parameterArr[0].Value = (object)carNo ?? DBNull.Value;
               
            return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString(), parameterArr).Tables[0];
        }


        /// <summary>
        /// Fetches only the newest unsynced sentry-box entry, the one with the highest id, so older
        /// pending entries are returned only after the newer ones are marked.
        /// </summary>
        public DataTable getsentryBox()
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append("   select top 1 id,sentrybox_No,vehichlejson,eidtTime from zh_SentryBox where synflag=0 order by id desc");
            return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString()).Tables[0];
        }




        /// <summary>
        /// Sets synflag 1 on the sentry-box row and returns the affected-row count, which is 0 when
        /// no row has that id.
        /// </summary>
        public Int32 updateSentryBoxflag(string id)
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append("update zh_SentryBox set synflag=1 where id=@id");
            SqlParameter[] parameterArr ={
				    	new SqlParameter("@id", SqlDbType.VarChar)
				};

            parameterArr[0].Value = id;

            return DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);
        }


     
        public Int32 updateSentryBoxFailflag(string id)
        {
            StringBuilder parameter = new StringBuilder();
            // Writes synflag 2, which marks a failed send.
            parameter.Append("update zh_SentryBox set synflag=2 where id=@id");

            SqlParameter[] parameterArr ={
				    	new SqlParameter("@id", SqlDbType.VarChar)
				};

            parameterArr[0].Value = id;


            return DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);
        }
        /// <summary>
        /// Keyed by plate, so every zh_MthCar row with this carNo is marked 1, including rows that
        /// were not in the fetched batch.
        /// </summary>
        public Int32 updatemthCarflag(string carNo)
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append("update zh_MthCar set synflag=1 where carNo=@carNo");

            SqlParameter[] parameterArr ={
				    	new SqlParameter("@carNo", SqlDbType.VarChar,50)
				};

            parameterArr[0].Value = carNo;


            return DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);
        }
        /// <summary>
        /// Keyed by plate like updatemthCarflag. Synflag 2 keeps these rows out of getmthCar just
        /// as 1 does.
        /// </summary>
        public Int32 updatemthCarFailflag(string carNo)
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append("update zh_MthCar set synflag=2 where carNo=@carNo");

            SqlParameter[] parameterArr ={
				    	new SqlParameter("@carNo", SqlDbType.VarChar,50)
				};

            parameterArr[0].Value = carNo;


            return DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);
        }
        /// <summary>
        /// Selects active reservations (stuat=1) whose expirationTime and arriveEndTime are both in
        /// the past, newest first, 50 at a time.
        /// </summary>
        public DataTable getReserve()
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append(" SELECT top 50  orderNo,carNo  FROM  dbo.zh_ReserveCar where stuat=1 and expirationTime<getdate() and arriveEndTime<GETDATE() order by id desc");
            return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString()).Tables[0];
        }


        /// <summary>
        /// Setting stuat to 0 takes the reservation out of getReserve's stuat=1 filter, so each
        /// expired order keeps coming back until this runs for it.
        /// </summary>
        public Int32 updateReserveflag(string orderNo)
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append("update zh_ReserveCar set stuat=0 where orderNo=@orderNo");

            SqlParameter[] parameterArr ={
				    	new SqlParameter("@orderNo", SqlDbType.VarChar,50)
				};

            parameterArr[0].Value = orderNo;


            return DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);
        }
        /// <summary>
        /// Fetches up to 50 unsynced persons, newest id first. updatePersonflag marks them by
        /// userNo.
        /// </summary>
        public DataTable getPerson()
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append(" SELECT top 50 userNo,userName,sex,homeAddress,mobNumber,carSpalcesNum FROM zh_Person where synflag=0 order by id desc");
            return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString()).Tables[0];
        }
        public Int32 updatePersonflag(string userNo)
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append("update zh_Person set synflag=1 where userNo=@userNo");

            SqlParameter[] parameterArr ={
				    	new SqlParameter("@userNo", SqlDbType.VarChar)
				};

            parameterArr[0].Value = userNo;


            return DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);
        }
        /// <summary>
        /// Same batching and 10-character plate filter as getmthCar, but for charge records. They
        /// are keyed by id, so each payment is marked on its own.
        /// </summary>
        public DataTable getMthCharge()
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append(" SELECT top 50 id,carNo,beginTime,endTime,chargeTime,chargeMoney,operatorName,carType  FROM  dbo.zh_MthCarCharge where synflag=0  and len(carNo)<=10  order by id desc");
            return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString()).Tables[0];
        }

        public Int32 updateMthChargeflag(string id)
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append("update zh_MthCarCharge set synflag=1 where id=@id");

            SqlParameter[] parameterArr ={
				    	new SqlParameter("@id", SqlDbType.VarChar)
				};

            parameterArr[0].Value = id;


            return DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);
        }
        /// <summary>
        /// Synflag 2 keeps the failed charge out of later getMthCharge batches too.
        /// </summary>
        public Int32 updateMthChargeFailflag(string id)
        {
            StringBuilder parameter = new StringBuilder();
            parameter.Append("update zh_MthCarCharge set synflag=2 where id=@id");

            SqlParameter[] parameterArr ={
				    	new SqlParameter("@id", SqlDbType.VarChar)
				};

            parameterArr[0].Value = id;


            return DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);
        }

        public DataTable GetWhereCancel(string carNo)
        {
            // Returns the cancel records of this plate, newest issue date first.
            string sql = "select *   from  dbo.MYCarCancelTable where CPH=@CPH order by CarIssueDate desc";
            
            // This constructor infers the parameter type from the string value, so carNo is sent
            // as NVarChar.
            DataTable dt = DbHelper.GetTable(sql, new SqlParameter[] { new SqlParameter("@CPH", carNo) });
            return dt;
        }

    }
}
