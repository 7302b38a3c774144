/*
 * Keeps the upgrade records in zh_MiddlewareUpgradeInfo. Every lookup except the ones by ID skips
 * rows whose UpgradeStatus is 2. AddUpgradeInfo upserts by current version and sub-version, and
 * GetUpgradeInfoByCurrentVersion reads back the earliest such record. The update methods set
 * status and type, by target version or by row ID, and stamp UpgradeCompleteTime with local time.
 * Each method rethrows any exception to its caller, and parameters bind by name, so array order
 * need not follow the SQL text.
 */
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ParkingData
{
    public class UpgradeInfoDAL
    {
        /// <summary>
        /// Upserts on CurrentVersion plus CurrentSubVersion among rows whose UpgradeStatus is not
        /// 2. A null model throws inside the try, and that exception is rethrown.
        /// </summary>
        public int AddUpgradeInfo(UpgradeInfo model)
        {
            try
            {
                // Null version values are matched as empty strings here, the same as in
                // GetUpgradeInfoByCurrentVersion.
                string sql = "select * from zh_MiddlewareUpgradeInfo where "
                                   + " CurrentVersion=@CurrentVersion and "
                                   + " CurrentSubVersion=@CurrentSubVersion AND UpgradeStatus!=2";
                List<SqlParameter> queryParameters = new List<SqlParameter>
                {
                    new SqlParameter("@CurrentVersion", (object)model.CurrentVersion ?? string.Empty),
                    new SqlParameter("@CurrentSubVersion", (object)model.CurrentSubVersion ?? string.Empty)
                };
                DataTable dt = DbHelper.GetTable(sql, queryParameters);
                // Every matching row is updated, not just one. UpgradeStatus and Synflag keep
                // their stored values in this branch.
                if (dt != null && dt.Rows.Count > 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update zh_MiddlewareUpgradeInfo set ");
                    strSql.Append("UpgradeVersion=@UpgradeVersion");
                    strSql.Append(",UpgradeSubVersion=@UpgradeSubVersion");
                    strSql.Append(",UpgradeFileDownUrl=@UpgradeFileDownUrl");
                    strSql.Append(",DownTime=@DownTime");
                    strSql.Append(",UpgradeCompleteTime=@UpgradeCompleteTime");
                    strSql.Append(" where CurrentVersion = @CurrentVersion AND  CurrentSubVersion=@CurrentSubVersion AND UpgradeStatus!=2");
                    SqlParameter[] parameters = {
					                    new SqlParameter("@CurrentVersion", SqlDbType.VarChar ,255),
					                    new SqlParameter("@CurrentSubVersion", SqlDbType.VarChar ,255),
					                    new SqlParameter("@UpgradeFileDownUrl", SqlDbType.VarChar ,500),
					                    new SqlParameter("@DownTime", SqlDbType.DateTime),
					                    new SqlParameter("@UpgradeCompleteTime", SqlDbType.DateTime),
					                    new SqlParameter("@UpgradeVersion", SqlDbType.VarChar ,255),
                                        new SqlParameter("@UpgradeSubVersion",SqlDbType.VarChar,255),
					                      };
                    // Unlike the query above, these values are assigned as they are, without the
                    // empty-string fallback.
                    parameters[0].Value = model.CurrentVersion;
                    parameters[1].Value = model.CurrentSubVersion;
                    parameters[2].Value = model.UpgradeFileDownUrl;
                    parameters[3].Value = model.DownTime;
                    parameters[4].Value = model.UpgradeCompleteTime;
                    parameters[5].Value = model.UpgradeVersion;
                    parameters[6].Value = model.UpgradeSubVersion;

                    return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
                }
                else
                {
                    // A new row takes UpgradeStatus and Synflag from the model, so the caller
                    // decides the starting status.
                    string strSql = "insert into zh_MiddlewareUpgradeInfo(CurrentVersion,CurrentSubVersion,UpgradeVersion,UpgradeSubVersion,"
                                  + "UpgradeFileDownUrl,DownTime,UpgradeStatus,UpgradeCompleteTime,Synflag)"
                                  + "values(@CurrentVersion,@CurrentSubVersion,@UpgradeVersion,@UpgradeSubVersion,"
                                  + "@UpgradeFileDownUrl,@DownTime,@UpgradeStatus,@UpgradeCompleteTime,@Synflag)";

                    SqlParameter[] parameters = {
					                    new SqlParameter("@CurrentVersion", SqlDbType.VarChar),
					                    new SqlParameter("@CurrentSubVersion", SqlDbType.VarChar),
					                    new SqlParameter("@UpgradeVersion", SqlDbType.VarChar ),
					                    new SqlParameter("@UpgradeSubVersion", SqlDbType.VarChar),
					                    new SqlParameter("@UpgradeFileDownUrl", SqlDbType.VarChar),
					                    new SqlParameter("@DownTime", SqlDbType.DateTime),
					                    new SqlParameter("@UpgradeStatus", SqlDbType.VarChar),
					                    new SqlParameter("@UpgradeCompleteTime", SqlDbType.DateTime),
					                     new SqlParameter("@Synflag",SqlDbType.VarChar)
                                         };
                    parameters[0].Value = model.CurrentVersion;
                    parameters[1].Value = model.CurrentSubVersion;
                    parameters[2].Value = model.UpgradeVersion;
                    parameters[3].Value = model.UpgradeSubVersion;
                    parameters[4].Value = model.UpgradeFileDownUrl;
                    // A null DownTime or UpgradeCompleteTime is replaced by the current local time
                    // before the insert.
                    parameters[5].Value = model.DownTime != null ? model.DownTime : DateTime.Now;
                    parameters[6].Value = model.UpgradeStatus;
                    parameters[7].Value = model.UpgradeCompleteTime != null ? model.UpgradeCompleteTime : DateTime.Now;
                    parameters[8].Value = model.Synflag;
                    return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据升级版本更新升级记录
        /// </summary>
        /// <param name="version">中间件版本号</param>
        /// <param name="subVersion">子版本号</param>
        /// <param name="upgradeStatus"></param>
        /// <param name="upgradeType">升级类型，0，自动升级，1主动升级</param>
        /// <returns></returns>
        public int UpdateUpgradeInfoByVersion(string version, string subVersion, int upgradeStatus,int upgradeType)
        {
            try
            {
                // Matches on the target version (UpgradeVersion/UpgradeSubVersion), not the
                // current one. This finds records written by AddUpgradeInfo for that target, and
                // rows already at status 2 are left alone.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update zh_MiddlewareUpgradeInfo set ");
                strSql.Append("UpgradeCompleteTime=@UpgradeCompleteTime");
                strSql.Append(",UpgradeStatus=@UpgradeStatus");
                strSql.Append(",UpgradeType=@UpgradeType");
                strSql.Append(" where UpgradeVersion = @UpgradeVersion and UpgradeSubVersion = @UpgradeSubVersion AND UpgradeStatus!=2");
                SqlParameter[] parameters = {
					                    new SqlParameter("@UpgradeCompleteTime", SqlDbType.DateTime),
					                    new SqlParameter("@UpgradeStatus", SqlDbType.Int),
					                    new SqlParameter("@UpgradeVersion", SqlDbType.VarChar ,255),
                                        new SqlParameter("@UpgradeSubVersion",SqlDbType.VarChar,255),
                                        new SqlParameter("@UpgradeType",SqlDbType.Int)
					                      };
                // The completion time is always the local time of this call, whatever status is
                // passed in.
                parameters[0].Value = DateTime.Now;
                parameters[1].Value = upgradeStatus;
                parameters[2].Value = version;
                parameters[3].Value = subVersion;

                parameters[4].Value = upgradeType;

                return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据ID更新
        /// </summary>
        /// <param name="ID">表ID</param>
        /// <param name="upgradeStatus">升级状态</param>
        /// <param name="upgradeType">升级类型</param>
        /// <returns></returns>
        public int UpdateUpgradeInfoByID(int ID, int upgradeStatus, int upgradeType)
        {
            try
            {
                // Unlike the version-based update, this one matches by ID alone, so it can also
                // change a row whose status is already 2.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update zh_MiddlewareUpgradeInfo set ");
                strSql.Append("UpgradeCompleteTime=@UpgradeCompleteTime");
                strSql.Append(",UpgradeStatus=@UpgradeStatus");
                strSql.Append(",UpgradeType=@UpgradeType");
                strSql.Append(" where ID = @ID");
                SqlParameter[] parameters = {
					                    new SqlParameter("@UpgradeCompleteTime", SqlDbType.DateTime),
					                    new SqlParameter("@UpgradeStatus", SqlDbType.Int),
                                        new SqlParameter("@UpgradeType",SqlDbType.Int),
					                    new SqlParameter("@ID", SqlDbType.Int)
					                      };
                parameters[0].Value = DateTime.Now;
                parameters[1].Value = upgradeStatus;
                parameters[2].Value = upgradeType;
                // An ID that matches no row makes this a no-op; the caller sees that only through
                // the returned value.
                parameters[3].Value = ID;
                return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据ID更新
        /// </summary>
        /// <param name="ID">表ID</param>
        /// <param name="upgradeStatus">升级状态</param>
        /// <param name="UpgradeVersion">中间件版本号</param>
        /// <param name="UpgradeSubVersion">中间见子版本号</param>
        /// <param name="UpgradeType">升级类型</param>
        /// <returns></returns>
        public int UpdateUpgradeInfoByID(int ID, int upgradeStatus, string UpgradeVersion, string UpgradeSubVersion,int UpgradeType)
        {
            try
            {
                // The SET list is built in two shapes: the version columns are added only when
                // both version strings are non-empty.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update zh_MiddlewareUpgradeInfo set ");
                strSql.Append("UpgradeCompleteTime=@UpgradeCompleteTime");
                strSql.Append(",UpgradeStatus=@UpgradeStatus");
                //dll版本升级的时候
                strSql.Append(",UpgradeType=@UpgradeType");
                // For example, UpgradeVersion "x" with an empty UpgradeSubVersion skips both
                // columns, so only time, status and type change.
                if (!string.IsNullOrEmpty(UpgradeVersion) && !string.IsNullOrEmpty(UpgradeSubVersion))
                {
                    strSql.Append(",UpgradeVersion=@UpgradeVersion");
                    strSql.Append(",UpgradeSubVersion=@UpgradeSubVersion");
                }
                strSql.Append(" where ID=@ID");
                // This test is the exact negation of the one above, so the chosen parameter set
                // always matches the SQL shape that was built.
                if (string.IsNullOrEmpty(UpgradeVersion) || string.IsNullOrEmpty(UpgradeSubVersion))
                {
                    SqlParameter[] parameters = {
					                    new SqlParameter("@UpgradeCompleteTime", SqlDbType.DateTime),
					                    new SqlParameter("@UpgradeStatus", SqlDbType.Int),
					                     new SqlParameter("@ID", SqlDbType.Int),
                                        new SqlParameter("@UpgradeType",SqlDbType.Int)
					                      };
                    parameters[0].Value = DateTime.Now;
                    parameters[1].Value = upgradeStatus;
                    parameters[2].Value = ID;
                    parameters[3].Value = UpgradeType;

                    return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
                }
                else
                {
                    // The extra version parameters are only supplied here, where the SQL
                    // references them.
                    SqlParameter[] parameters = {
					                    new SqlParameter("@UpgradeCompleteTime", SqlDbType.DateTime),
					                    new SqlParameter("@UpgradeStatus", SqlDbType.Int),
					                     new SqlParameter("@ID", SqlDbType.Int),
					                    new SqlParameter("@UpgradeVersion", SqlDbType.VarChar ,255),
                                        new SqlParameter("@UpgradeSubVersion",SqlDbType.VarChar,255),
                                         new SqlParameter("@UpgradeType",SqlDbType.Int)
					                      };
                    parameters[0].Value = DateTime.Now;
                    parameters[1].Value = upgradeStatus;
                    parameters[2].Value = ID;
                    parameters[3].Value = UpgradeVersion;
                    parameters[4].Value = UpgradeSubVersion;
                    parameters[5].Value = UpgradeType;

                    return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

 
        /// <summary>
        ///根据车道当前版本查询升级记录
        /// </summary>
        /// <param name="version"></param>
        /// <param name="subVersion"></param>
        /// <returns></returns>
        public DataTable GetUpgradeInfoByCurrentVersion(string version, string subVersion)
        {
            try
            {
                // Top 1 with ascending DownTime returns the matching record with the earliest
                // DownTime. The table is empty when nothing matches.
                string sql = "select Top 1 * from zh_MiddlewareUpgradeInfo where "
                              + " CurrentVersion=@CurrentVersion and "
                              + " CurrentSubVersion=@CurrentSubVersion AND UpgradeStatus!=2 order by DownTime";
                List<SqlParameter> parameters = new List<SqlParameter>
                {
                    new SqlParameter("@CurrentVersion", (object)version ?? string.Empty),
                    new SqlParameter("@CurrentSubVersion", (object)subVersion ?? string.Empty)
                };
                DataTable dt = DbHelper.GetTable(sql, parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

  
    }
}
