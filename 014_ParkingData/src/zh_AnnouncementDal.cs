/*
 * Saves one scrolling-announcement row in the zh_Announcement table by deleting it, updating some
 * of its fields, or inserting it. SetAnnouncement is the entry point. A model with no
 * Announcement_ID is inserted, a model whose delete flag is "1" is removed, and any other model is
 * updated field by field. If that update matches no row, it falls back to AddAnnouncement.
 * AddAnnouncement writes every column at once and can also be called on its own. Every statement
 * runs through DbHelper.ExecuteNonQuery, and each method returns its affected-row count.
 */
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ParkingData
{
    public class zh_AnnouncementDal
    {
        /// <summary>
        /// Returns the affected-row count of whichever branch runs. Example: with ID 5 and delete
        /// "1", row 5 is deleted. With ID 5 and delete null, row 5 is updated, or inserted if no
        /// row 5 exists. With a null ID, the model is always inserted.
        /// </summary>
        public int SetAnnouncement(zh_Announcement model)
        {
            try
            {
                // Announcement_ID is nullable, and a present number never formats to an empty
                // string. So this test is true exactly when the ID has a value.
                if (!string.IsNullOrEmpty(model.Announcement_ID == null ? "" : model.Announcement_ID.Value.ToString()))
                {
                    // Only the exact string "1" deletes; any other value, including null or "0",
                    // goes to the update path.
                    if (!string.IsNullOrEmpty(model.delete) && model.delete == "1")
                    {
                        string deletesql = "delete from zh_Announcement where Announcement_ID='" + model.Announcement_ID.ToString() + "'";
                        return DbHelper.ExecuteNonQuery(CommandType.Text, deletesql.ToString());
                    }
                    else
                    {
                        List<SqlParameter> lstParm = new List<SqlParameter>();
                        // AlterTime is always written first with the current local time. That
                        // keeps the SET list from being empty, so every optional column below can
                        // be appended with a leading comma.
                        string sql = "Update zh_Announcement set AlterTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                        // Each optional column is set only when its model value is non-null, so a
                        // null property leaves the stored column untouched. Example: with only
                        // StartTime and State given, the statement becomes set
                        // AlterTime='...',StartTime=@StartTime,State=@State where
                        // Announcement_ID=@Announcement_ID.
                        if (model.StartTime.HasValue)
                        {
                            sql = sql + ",StartTime=@StartTime";
                            // Times are sent as yyyy-MM-dd HH:mm:ss text in a VarChar(50)
                            // parameter, the same format used for the AlterTime literal.
                            lstParm.Add(new SqlParameter("@StartTime", SqlDbType.VarChar, 50) { Value = model.StartTime.Value.ToString("yyyy-MM-dd HH:mm:ss") });
                        }
                        if (model.EndTime.HasValue)
                        {
                            sql = sql + ",EndTime=@EndTime";
                            lstParm.Add(new SqlParameter("@EndTime", SqlDbType.VarChar, 50) { Value = model.EndTime.Value.ToString("yyyy-MM-dd HH:mm:ss") });
                        }
                        if (model.RollingWords != null)
                        {
                            sql = sql + ",RollingWords=@RollingWords";
                            // RollingWords gets a 5000-character parameter; the other text fields
                            // in this update use 50.
                            lstParm.Add(new SqlParameter("@RollingWords", SqlDbType.VarChar, 5000) { Value = model.RollingWords });
                        }
                        if (model.RollingWays != null)
                        {
                            sql = sql + ",RollingWays=@RollingWays";
                            lstParm.Add(new SqlParameter("@RollingWays", SqlDbType.VarChar, 50) { Value = model.RollingWays });
                        }
                        if (model.RollingWordsFontColor != null)
                        {
                            sql = sql + ",RollingWordsFontColor=@RollingWordsFontColor";
                            lstParm.Add(new SqlParameter("@RollingWordsFontColor", SqlDbType.VarChar, 50) { Value = model.RollingWordsFontColor });
                        }
                        if (model.RollingWordsFontSize != null)
                        {
                            sql = sql + ",RollingWordsFontSize=@RollingWordsFontSize";
                            lstParm.Add(new SqlParameter("@RollingWordsFontSize", SqlDbType.VarChar, 50) { Value = model.RollingWordsFontSize });
                        }
                        if (model.RollingWordsFontStyle != null)
                        {
                            sql = sql + ",RollingWordsFontStyle=@RollingWordsFontStyle";
                            lstParm.Add(new SqlParameter("@RollingWordsFontStyle", SqlDbType.VarChar, 50) { Value = model.RollingWordsFontStyle });
                        }
                        if (model.RollingWordsFontBold != null)
                        {
                            sql = sql + ",RollingWordsFontBold=@RollingWordsFontBold";
                            lstParm.Add(new SqlParameter("@RollingWordsFontBold", SqlDbType.VarChar, 50) { Value = model.RollingWordsFontBold });
                        }
                        if (model.RollingSpeed != null)
                        {
                            sql = sql + ",RollingSpeed=@RollingSpeed";
                            lstParm.Add(new SqlParameter("@RollingSpeed", SqlDbType.VarChar, 50) { Value = model.RollingSpeed });
                        }
                        if (model.State.HasValue)
                        {
                            sql = sql + ",State=@State";
                            lstParm.Add(new SqlParameter("@State", SqlDbType.Int) { Value = model.State.Value });
                        }
                        // The WHERE clause is appended only after all optional SET items, so the
                        // statement stays well formed whichever of them were added.
                        sql = sql + " where Announcement_ID=@Announcement_ID";
                        lstParm.Add(new SqlParameter("@Announcement_ID", SqlDbType.BigInt) { Value = model.Announcement_ID.Value });
                        int ret = DbHelper.ExecuteNonQuery(CommandType.Text, sql.ToString(), lstParm.ToArray());
                        // A count of zero means no row has this ID, so the model is inserted
                        // instead. This makes the method an upsert keyed on Announcement_ID.
                        if (ret <= 0)
                        {
                            return AddAnnouncement(model);
                        }
                        else
                        {
                            return ret;
                        }
                    }
                   
                }
                else
                {
                    // With no ID the model always goes to the insert, and the null ID is passed
                    // through to AddAnnouncement as is.
                    return AddAnnouncement(model);
                }
                
                
            }
            catch
            {
                // The catch only rethrows, so database errors reach the caller unchanged, with
                // their original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Inserts one row with every column taken from the model and AlterTime set to the current
        /// time, then returns the affected-row count. Unlike the update path, it writes all
        /// columns, not just the non-null ones.
        /// </summary>
        public int AddAnnouncement(zh_Announcement model)
        {
            string sql = "insert into zh_Announcement(Announcement_ID,StartTime,EndTime,RollingWords,RollingWays,RollingWordsFontColor,RollingWordsFontSize,RollingWordsFontStyle,RollingWordsFontBold,RollingSpeed,State,AlterTime)values(@Announcement_ID,@StartTime,@EndTime,@RollingWords,@RollingWays,@RollingWordsFontColor,@RollingWordsFontSize,@RollingWordsFontStyle,@RollingWordsFontBold,@RollingSpeed,@State,@AlterTime)";
            SqlParameter[] parameters = {
					new SqlParameter("@Announcement_ID", SqlDbType.BigInt),
					new SqlParameter("@StartTime", SqlDbType.VarChar),
                    new SqlParameter("@EndTime", SqlDbType.VarChar),
					new SqlParameter("@RollingWords", SqlDbType.VarChar,5000),
					new SqlParameter("@RollingWays", SqlDbType.VarChar,50),
					new SqlParameter("@RollingWordsFontColor", SqlDbType.VarChar,50),
					new SqlParameter("@RollingWordsFontSize", SqlDbType.VarChar,50),
					new SqlParameter("@RollingWordsFontStyle", SqlDbType.VarChar,50),
					new SqlParameter("@RollingWordsFontBold", SqlDbType.VarChar,50),
					new SqlParameter("@RollingSpeed", SqlDbType.VarChar,50),
                    new SqlParameter("@State", SqlDbType.Int),
                    new SqlParameter("@AlterTime", SqlDbType.DateTime)};
            // Values are assigned by array index, so these indexes must stay in step with the
            // order of the parameter array above. Adding a parameter in the middle shifts every
            // index after it.
            parameters[0].Value = model.Announcement_ID;
            // StartTime and EndTime receive the model's values directly here, rather than the
            // formatted strings the update path builds.
            parameters[1].Value = model.StartTime;
            parameters[2].Value = model.EndTime;
            parameters[3].Value = model.RollingWords;
            parameters[4].Value = model.RollingWays;
            parameters[5].Value = model.RollingWordsFontColor;
            parameters[6].Value = model.RollingWordsFontSize;
            parameters[7].Value = model.RollingWordsFontStyle;
            parameters[8].Value = model.RollingWordsFontBold;
            parameters[9].Value = model.RollingSpeed;
            parameters[10].Value = model.State;
            // AlterTime is read from the clock at insert time and bound as DateTime, whereas the
            // update path writes it as a text literal.
            parameters[11].Value = DateTime.Now;
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql.ToString(), parameters);
        }
    }
}
