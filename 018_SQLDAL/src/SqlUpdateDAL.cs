/*
 * Reports whether the database holds every table named in tbName and every column in
 * StationColumns on MYWORKSTATIONSET, and returns true only when all of them are found.
 * RelusttbIsexist first runs a stored procedure, then looks up each table in sysobjects. Only if
 * every table exists does it call RelustcoomnIsexist, which checks syscolumns the same way.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using SQLDAL.db;
namespace SQLDAL
{
    public class SqlUpdateDAL
    {
        //通过表是否存在来估计应用程序是否可升级
        SQLHelper sqlhelper = new SQLHelper();
       //要求：用以升级的表名和列名全部存在时才返回true
        public string[] tbName = { "MYJIBENZILIAO", "MYGANGWEIKOUSET", "MYFAXINGSSUE", "MYCARCOMERECORD", "MYCARGOOUTRECORD", "MYCardType", "MYVideoSet", "MyVoice", "MyHolidays", "MyVoiceCardNOSET", "MYZBPARK2"};

        public string[] StationColumns = { "CompanyName", "ComPort", "CarparkZone", "MJZone", "ParkSectorEnable", "DoorSectorEnable", "MJType"};
        /// <summary>
        /// 是否存在表
        /// </summary>
        /// <returns></returns>
        public bool RelusttbIsexist()
        {
            // The procedure runs on every call, before any check, whatever the checks later
            // return.
            sqlhelper.RunProc("MYINITCAOZUOYUAN");
            bool chang = false;
            string sql = "";
            // The loop stops at the first missing table. An empty tbName leaves chang false, so
            // the result is false.
            for (int k = 0; k < tbName.Length; k++)//判断表是否存在
            {
                // type='U' limits the match to user tables.
                sql = "select * from sysobjects where type='U' and name=@name";
                SqlParameter[] parameters = {
                    new SqlParameter("@name", SqlDbType.NVarChar, 128) };
                parameters[0].Value = tbName[k].Trim();
                DataTable dt = sqlhelper.Query(sql, parameters).Tables[0];
                if (dt.Rows.Count == 0)
                {
                    chang  = false;
                    break;
                }
                else
                {
                    chang = true;
                }
                             
            }
            if (chang)
            {
                // The column check runs only when every table was found.
                chang = RelustcoomnIsexist();             
            }
            return chang;
        }
        /// <summary>
        /// 是否存在列名
        /// </summary>
        /// <returns></returns>
        public bool RelustcoomnIsexist()
        {
            bool chang = false;
            string sql = "";
            // As with tables, an empty StationColumns returns false, and the first missing column
            // returns false.
            for (int k = 0; k < StationColumns.Length; k++)//判断列名是否存在
            {
                // The subquery matches MYWORKSTATIONSET by name alone, with no type filter.
                sql = "   select * from   syscolumns where name=@name and id=(select id from  sysobjects where name='MYWORKSTATIONSET')   ";
                SqlParameter[] parameters = {
                    new SqlParameter("@name", SqlDbType.NVarChar, 128) };
                parameters[0].Value = StationColumns[k].Trim();
                DataTable dt = sqlhelper.Query(sql, parameters).Tables[0];
                if (dt.Rows.Count == 0)
                {
                    chang  = false;
                    break;
                }
                else
                {
                    chang = true;
                }                
            }
            return chang;
        }   
    }
}
