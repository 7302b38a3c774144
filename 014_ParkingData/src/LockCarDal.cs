/*
 * Reads and writes parking settings and per-order lock state through DbHelper, one SQL command per
 * call, returning a DataTable, an affected-row count or a bool derived from it. The two
 * system-parameter methods first query syscolumns, so a database whose settings table lacks the
 * column yields false or 0 instead of a failing statement. Gate and camera lookups return the
 * matching rows as they are, or an empty table when nothing matches. The try/catch blocks rethrow
 * whatever the database layer raises, and GetCameraIP has none, so SQL errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ParkingSqlHelper;
using System.Data.SqlClient;
namespace ParkingData
{
    public class lockCarDal
    {
        /// <summary>
        /// Returns the bIsShowScreen setting of the workstation table, or false when
        /// dbo.MYWORKSTATIONSET has no such column.
        /// </summary>
        public Boolean GetSystemSetParameter()
        {
            try
            {
                StringBuilder parameter = new StringBuilder();
                parameter.Append("select * from syscolumns where id=object_id('dbo.MYWORKSTATIONSET') and name='bIsShowScreen'");
                DataTable datatables = DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString()).Tables[0];
                // A matching syscolumns row means the column exists, so the second query can name
                // it without failing.
                if (datatables.Rows.Count > 0)
                {
                    parameter = new StringBuilder();
                    parameter.Append(" select bIsShowScreen  from  dbo.MYWORKSTATIONSET");
                    datatables = DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString()).Tables[0];
                    // Only the first row is read. A DBNull value prints as an empty string and
                    // becomes "false". A bit value prints as "True" or "False", which
                    // Convert.ToBoolean parses back. If the table has no rows, Rows[0] throws and
                    // the catch rethrows it.
                    return Convert.ToBoolean(datatables.Rows[0]["bIsShowScreen"] == null || datatables.Rows[0]["bIsShowScreen"].ToString().Length <= 0 ? "false" : datatables.Rows[0]["bIsShowScreen"].ToString());

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// True only when MYCHECHANGXITONGSET.bStartReservation, where SysnParkData and the client
        /// write it, is set; no row or an empty value counts as false.
        /// </summary>
        public Boolean GetMYCHECHANGXITONGSETParameter()
        {
            try
            {
                // The "is not null" filter skips rows with no value, so top 1 takes a row that has
                // one.
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, "select top 1 bStartReservation from MYCHECHANGXITONGSET where bStartReservation is not null").Tables[0];
                // The Rows.Count test short-circuits before Rows[0] is read, so an empty result
                // gives false without an exception.
                bool bIsReserve = dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0][0]);
                if (bIsReserve == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }


            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Writes reserveStatus into bStartReservation and returns the affected-row count. When the
        /// column does not exist it writes nothing and returns 0.
        /// </summary>
        public int UpdateSystemParameter(int reserveStatus)
        {
            try
            {
                StringBuilder parameter = new StringBuilder();
                parameter.Append("select * from syscolumns where id=object_id('dbo.MYCHECHANGXITONGSET') and name='bStartReservation'");
                DataTable datatables = DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString()).Tables[0];

                if (datatables.Rows.Count > 0)
                {
                    parameter = new StringBuilder();
                    // The integer is appended as text, e.g. 1 gives "update
                    // dbo.MYCHECHANGXITONGSET set bStartReservation=1". There is no WHERE clause,
                    // so every row of the table gets the value.
                    parameter.Append(" update dbo.MYCHECHANGXITONGSET set bStartReservation=" + reserveStatus);
                    int result = DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), null);
                    return result;

                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Loads the gate settings rows whose CtrlNumber equals CtrlNo. Besides the eight columns
        /// getOpenID1 returns, the result carries RobotIP, InOut, BigSmall and
        /// UpChannelChannelMachineIp, so callers that read those four columns need this method.
        /// </summary>
        public DataTable getOpenID(string CtrlNo)
        {
            try
            {
                StringBuilder parameter = new StringBuilder();
                parameter.Append("select OpenID,IP,AndroidIP,TempOut,XieYi,PCName,InOutName,VideoCardID,RobotIP");
                parameter.Append(",InOut,BigSmall,UpChannelChannelMachineIp from MYGANGWEIKOUSET where CtrlNumber=@CtrlNumber");

                SqlParameter[] parameterArr ={
				    	new SqlParameter("@CtrlNumber", SqlDbType.VarChar)
				};

                parameterArr[0].Value = CtrlNo;
              
             
                return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString(), parameterArr).Tables[0];

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Same lookup as getOpenID, restricted to the eight shared columns. An unknown CtrlNo
        /// gives an empty table.
        /// </summary>
        public DataTable getOpenID1(string CtrlNo)
        {
            try
            {
                StringBuilder parameter = new StringBuilder();
                parameter.Append(" select OpenID,IP,AndroidIP,TempOut,XieYi,PCName,InOutName,VideoCardID");
                parameter.Append(" from  dbo.MYGANGWEIKOUSET where CtrlNumber=@CtrlNumber");

                SqlParameter[] parameterArr ={
				    	new SqlParameter("@CtrlNumber", SqlDbType.VarChar)
				};

                parameterArr[0].Value = CtrlNo;


                return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString(), parameterArr).Tables[0];

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Returns every row of MYGANGWEIKOUSET, with the same eight columns as getOpenID1.
        /// </summary>
        public DataTable GetAllOpenID(string CtrlNo)
        {
            try
            {
                StringBuilder parameter = new StringBuilder();
                parameter.Append("select OpenID,IP,AndroidIP,TempOut,XieYi,PCName,InOutName,VideoCardID");
                parameter.Append(" from MYGANGWEIKOUSET");

                SqlParameter[] parameterArr ={
				    	new SqlParameter("@CtrlNumber", SqlDbType.VarChar)
				};
                
                return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString(), parameterArr).Tables[0];

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 获取摄像机用户名，摄像机密码
        /// </summary>
        /// <param name="VideoIP"></param>
        /// <returns></returns>
        public DataTable geVideoUser(string VideoIP)
        {
            try
            {
                StringBuilder parameter = new StringBuilder();
                parameter.Append("select VideoUserName,VideoPassWord from MYVideoSet where VideoIP=@VideoIP");
                SqlParameter[] parameterArr ={
				    	new SqlParameter("@VideoIP", SqlDbType.VarChar,50)
				};
                parameterArr[0].Value = VideoIP;

               
              
         

                // VideoIP is matched exactly, so the caller's text must match the stored IP as
                // written. No match gives an empty table.
                return DbHelper.ExecuteDataset(CommandType.Text, parameter.ToString(), parameterArr).Tables[0];
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Clears imgflag to 0 on the order's rows in both zh_EnterCar and zh_OutCar, and returns
        /// the sum of the two affected-row counts. For example, one entry row plus one exit row
        /// gives 2, and an order that has only entered gives 1.
        /// </summary>
        public int getOrderImg(string orderNo)
        {
            try
            {
                StringBuilder parameter = new StringBuilder();
                parameter.Append(" update zh_EnterCar set imgflag=0 where orderNo=@orderNo");
                SqlParameter[] parameterArr ={
				    	new SqlParameter("@orderNo", SqlDbType.VarChar,50)
				};

                parameterArr[0].Value = orderNo;
                int result = DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr);


                // The builder is emptied and reused for the second statement; without Clear, the
                // two updates would be concatenated into one text.
                parameter.Clear();
                parameter.Append(" update zh_OutCar set imgflag=0 where orderNo=@orderNo");
                SqlParameter[] parameterArr1 ={
				    	new SqlParameter("@orderNo", SqlDbType.VarChar)
				};

                parameterArr1[0].Value = orderNo;
                result = result + DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr1);
                return result;


            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Sets lockstuat to 1 on the order's entry record. It returns true when at least one
        /// zh_EnterCar row has that orderNo, including a row that is already locked, because SQL
        /// Server counts matched rows as affected.
        /// </summary>
        public bool lockCar(string orderNo)
        {

            try
            {

                StringBuilder parameter = new StringBuilder();
                parameter.Append("update zh_EnterCar set lockstuat=1 where orderNo=@orderNo");
                SqlParameter[] parameterArr1 ={
				    	new SqlParameter("@orderNo", SqlDbType.VarChar,50)
				};

                parameterArr1[0].Value = orderNo;
                int result = DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr1);
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Writes lockstuat 0 with the same matching rule as lockCar. False means no entry row has
        /// that orderNo.
        /// </summary>
        public bool unlockCar(string orderNo)
        {
            try
            {

                StringBuilder parameter = new StringBuilder();
                parameter.Append("update zh_EnterCar set lockstuat=0 where orderNo=@orderNo ");
                SqlParameter[] parameterArr1 ={
				    	new SqlParameter("@orderNo", SqlDbType.VarChar,50)
				};

                parameterArr1[0].Value = orderNo;
                int result = DbHelper.ExecuteNonQuery(CommandType.Text, parameter.ToString(), parameterArr1);
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Returns the whole MYVideoSet row with this ID, all columns, through GetTable.
        /// </summary>
        public DataTable GetCameraIP(int ID)
        {
            // ID is an int, so appending it yields plain digits, e.g. 5 gives "where ID=5".
            string sql = " select * from MYVideoSet where ID=" + ID;

            
            DataTable dt = DbHelper.GetTable(sql, null);
            return dt;
        }
    }
}
