/*
 * Reads parking settings for other code. Free minutes come from the charge table for card types
 * TmpA and TmpJ. Total spaces come from zh_SystemParameter through SystemParameterDal. Per-PC or
 * per-car-park settings come from MYCHECHANGXITONGSET. Each method rethrows any exception to its
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using ParkingSqlHelper;

namespace ParkingData
{
    public class readConfigdll
    {
        #region 临牌时免费分钟
        public int getFreeMinTime()
        {
            try
            {
                StringBuilder strbu = new StringBuilder();
                // Only the first matching row is read, and the filter values are literals in the
                // SQL text.
                strbu.Append(" select Top  1  CONVERT(int, FreeMinute) from MYCHECHANGNORMALSHOUFEI where Hours='30'  and CardType='TmpA' ");
               
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, strbu.ToString()).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // A row whose FreeMinute is NULL yields 30, while no matching row yields 0.
                    return Convert.ToInt32(dt.Rows[0][0] == DBNull.Value ? "30" : dt.Rows[0][0].ToString());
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
        #endregion

        #region 转正时免费分钟
        public int getFreeMinJTime()
        {
            try
            {
                StringBuilder strbu = new StringBuilder();
                strbu.Append(" select Top  1  CONVERT(int, FreeMinute) from MYCHECHANGNORMALSHOUFEI where Hours='30'  and CardType='TmpJ'  ");
               
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, strbu.ToString()).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Same fallbacks as getFreeMinTime: NULL gives 30 and no row gives 0, only the
                    // card type differs.
                    return Convert.ToInt32(dt.Rows[0][0] == DBNull.Value ? "30" : dt.Rows[0][0].ToString());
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
        #endregion

        #region 停车场总车位

        public int getTotalCarSpace()
        {
            try
            {
                SystemParameterDal dal = new SystemParameterDal();
                Dictionary<string, string> dic = dal.GetSystemParameter();
                // Falls back to 999 when the table is empty (null dictionary) or the key is
                // missing, and the key lookup ignores case. A stored value that is not an integer
                // makes Convert.ToInt32 throw, and that exception is rethrown.
                return Convert.ToInt32(dic!=null? (dic.ContainsKey("iParkTotalSpaces")?dic["iParkTotalSpaces"]:"999"):"999");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        public DataTable GetSystemParameter(string PCName)
        {
            try
            {
                StringBuilder strbu = new StringBuilder();
                strbu.Append(" select TotalCarSpace,bStartReservation,FullSpaceLight,ImagePath from "
                    + " MYCHECHANGXITONGSET where PCName=@PCName");
                SqlParameter[] parameters = {
                    new SqlParameter("@PCName", SqlDbType.VarChar)
                };
                // A null PC name is sent as an empty string. The returned table may have no rows.
                parameters[0].Value = (object)PCName ?? string.Empty;
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, strbu.ToString(), parameters).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获得系统参数
        /// </summary>
        /// <param name="CarParkNo"></param>
        /// <returns></returns>
        public DataTable GetSystemParameter(int CarParkNo)
        {
            try
            {
                StringBuilder strbu = new StringBuilder();
                // The car park number goes into the SQL text as an integer literal, and the
                // returned table may have zero rows.
                strbu.Append(" select MothRetentionTemp,YKCSSF,MonthDCWChargeType,MonthOverTimeChargeType,SFMode,HasPoint from "
                    + " MYCHECHANGXITONGSET where CarparkNO=" + CarParkNo.ToString());
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, strbu.ToString()).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
