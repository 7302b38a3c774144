/*
 * Reads and writes person rows in MYJIBENZILIAO and operator rows in MYCAOZUOYUAN, and counts rows
 * in MYFAXINGSSUE for one user number. Each method builds its SQL text, binds typed SqlParameter
 * values where it has input, and hands both to the single dbsql helper through Query, GetDataSet,
 * GetTable or ExecuteSql. Counting methods return the row count of the first result table rather
 * than a boolean. PersonnelUpdate and PersonnelDelete also change the operator rows that share the
 * person's UserNO, using a second, separate ExecuteSql call. Two query methods return only the
 * highest existing user number that matches their filters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SQLDAL
{
    /// <summary>
    /// 数据访问类:Personnel
    /// </summary>
    public class PersonnelDAL
    {
        /// <summary>
        /// One helper instance is created per PersonnelDAL and shared by every method below, so all
        /// statements from one object go through the same helper.
        /// </summary>
        SQLDAL.db.SQLHelper dbsql = new SQLDAL.db.SQLHelper();

        /// <summary>
        /// 获取停发卡人员信息列表
        /// </summary>
        /// <param name="strUserNO"></param>
        /// <returns></returns>
        public int GetIsFaxing(string strUserNO)
        {
            // Counts matching rows and does not return them; the result is 0 when the user has no
            // row or when every row has CardState '5'.
            string sql = "select * from MYFAXINGSSUE where CardState!='5' and UserNo=@UserNO";
            SqlParameter[] parameters = { new SqlParameter("@UserNO", SqlDbType.VarChar) };
            // A null user number is replaced by an empty string, so the parameter always carries a
            // value and the query simply finds no rows for it. No size is given, so the size comes
            // from the value.
            parameters[0].Value = strUserNO ?? "";
            DataSet ds = dbsql.Query(sql, parameters);
            return ds.Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取人员信息列表
        /// </summary>
        public DataSet GetPersonnel()
        {
            // Returns every person row, sorted by UserNo as text, so 'A10' sorts before 'A9'.
            string sql = "select * from MYJIBENZILIAO order by UserNo";
            DataSet ds = dbsql.GetDataSet(sql);
            return ds;
        }
        /// <summary>
        /// 操作人员信息列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetOpt()
        {
             
            // The comma join with the equality condition acts as an inner join. People without an
            // operator row are left out, and a person with several operator rows appears once for
            // each of them.
            string sql = "select * from MYJIBENZILIAO j ,MYCAOZUOYUAN c  where c.UserNo=j.UserNo order by j.UserNo";
            DataSet ds = dbsql.GetDataSet(sql);
            return ds;
        }
        /// <summary>
        /// 最大操作员编号
        /// </summary>
        /// <returns></returns>
        public DataTable GetAutoOpt()
        {
            // Takes the single highest UserNo that exists in both tables, leaving out '888888' and
            // '000000'. The ordering is by text, not by number. The returned table is empty when
            // no other operator exists.
            string sql = "select top 1  j.UserNo from MYJIBENZILIAO j ,MYCAOZUOYUAN c where c.UserNo<>'888888' and  c.UserNo=j.UserNo and c.UserNo<>'000000' order by j.UserNo desc";
            return dbsql.GetTable(sql);
        }

        /// <summary>
        /// 获取人员信息列表
        /// </summary>
        public DataSet GetPersonnel(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from MYJIBENZILIAO");
            // The caller's text is appended word for word after " where ", so it must be a
            // complete SQL condition. An empty string leaves a bare WHERE, which SQL Server
            // rejects.
            strSql.Append(" where " + where);

            DataSet ds =dbsql.GetDataSet(strSql.ToString());
            return ds;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public int Exists(string UserNO)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from MYJIBENZILIAO");
            // The match is on UserNO. The parameter is declared VarChar(10), the same size used
            // for UserNO when inserting.
            strSql.Append(" where UserNO=@UserNO");
            SqlParameter[] parameters = {
					new SqlParameter("@UserNO", SqlDbType.VarChar,10)			};
            parameters[0].Value = UserNO;

           
            DataSet ds = dbsql.Query(strSql.ToString(), parameters);
            // Returns the number of matching person rows, 0 when none; callers test it instead of
            // getting a bool.
            return ds.Tables[0].Rows.Count;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int PersonnelAdd(Model.PersonnelModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYJIBENZILIAO(");
            strSql.Append("UserNO,UserName,Sex,HomeAddress,DeptName,Job,WorkTime,BirthDate,IDCard,MaritalStatus,HighestDegree,PoliticalStatus,PicPath,School,Speciality,ForeignLanguage,Skill,TelNumber,MobNumber,ZipCode,NativePlace,CPH,CarType,CarColor,CarPic,CarPlace,PersonPhoto,CarPhoto)");
            strSql.Append(" values (");
            strSql.Append("@UserNO,@UserName,@Sex,@HomeAddress,@DeptName,@Job,@WorkTime,@BirthDate,@IDCard,@MaritalStatus,@HighestDegree,@PoliticalStatus,@PicPath,@School,@Speciality,@ForeignLanguage,@Skill,@TelNumber,@MobNumber,@ZipCode,@NativePlace,@CPH,@CarType,@CarColor,@CarPic,@CarPlace,@PersonPhoto,@CarPhoto)");
            // The same batch also selects @@IDENTITY, the last identity value produced in the
            // session. The int returned here is whatever dbsql.ExecuteSql reports for the whole
            // batch.
            strSql.Append(";select @@IDENTITY");//返回主键

            // SqlClient binds these parameters by name. The index used in the assignments below
            // must still match this array: index 26 is @PersonPhoto and index 27 is @CarPhoto. To
            // add a column, change the column list, the values list, this array and the index
            // assignments together.
            SqlParameter[] parameters = {
					new SqlParameter("@UserNO", SqlDbType.VarChar,10),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Sex", SqlDbType.VarChar,10),
					new SqlParameter("@HomeAddress", SqlDbType.VarChar,200),
					new SqlParameter("@DeptName", SqlDbType.VarChar,200),
					new SqlParameter("@Job", SqlDbType.VarChar,200),
					new SqlParameter("@WorkTime", SqlDbType.DateTime),
					new SqlParameter("@BirthDate", SqlDbType.DateTime),
					new SqlParameter("@IDCard", SqlDbType.VarChar,50),
					new SqlParameter("@MaritalStatus", SqlDbType.VarChar,10),
					new SqlParameter("@HighestDegree", SqlDbType.VarChar,50),
					new SqlParameter("@PoliticalStatus", SqlDbType.VarChar,50),
					new SqlParameter("@PicPath", SqlDbType.VarChar,256),
					new SqlParameter("@School", SqlDbType.VarChar,50),
					new SqlParameter("@Speciality", SqlDbType.VarChar,50),
					new SqlParameter("@ForeignLanguage", SqlDbType.VarChar,20),
					new SqlParameter("@Skill", SqlDbType.VarChar,50),
					new SqlParameter("@TelNumber", SqlDbType.VarChar,40),
					new SqlParameter("@MobNumber", SqlDbType.VarChar,40),
					new SqlParameter("@ZipCode", SqlDbType.VarChar,30),
					new SqlParameter("@NativePlace", SqlDbType.VarChar,200),
					new SqlParameter("@CPH", SqlDbType.VarChar,20),	
					new SqlParameter("@CarType", SqlDbType.VarChar,50),	
					new SqlParameter("@CarColor", SqlDbType.VarChar,50),
					new SqlParameter("@CarPic", SqlDbType.VarChar,256),	
					new SqlParameter("@CarPlace", SqlDbType.VarChar,100),	
					new SqlParameter("@PersonPhoto", SqlDbType.Image),
					new SqlParameter("@CarPhoto", SqlDbType.Image)};
            parameters[0].Value = model.UserNO;
            parameters[1].Value = model.UserName;
            parameters[2].Value = model.Sex;
            parameters[3].Value = model.HomeAddress;
            parameters[4].Value = model.DeptName;
            parameters[5].Value = model.Job;
            parameters[6].Value = model.WorkTime;
            parameters[7].Value = model.BirthDate;
            parameters[8].Value = model.IDCard;
            parameters[9].Value = model.MaritalStatus;
            parameters[10].Value = model.HighestDegree;
            parameters[11].Value = model.PoliticalStatus;
            parameters[12].Value = model.PicPath;
            parameters[13].Value = model.School;
            parameters[14].Value = model.Speciality;
            parameters[15].Value = model.ForeignLanguage;
            parameters[16].Value = model.Skill;
            parameters[17].Value = model.TelNumber;
            parameters[18].Value = model.MobNumber;
            parameters[19].Value = model.ZipCode;
            parameters[20].Value = model.NativePlace;
            parameters[21].Value = model.CPH;
            parameters[22].Value = model.CarType;
            parameters[23].Value = model.CarColor;
            parameters[24].Value = model.CarPic;
            parameters[25].Value = model.CarPlace;
            // A SqlParameter whose Value is null counts as not supplied. DBNull.Value is used
            // instead, so a missing photo is stored as SQL NULL.
            if (model.PersonPhoto == null)
            {
                parameters[26].Value = DBNull.Value;
            }
            else
            {
                parameters[26].Value = model.PersonPhoto;
            }

            // Same null-to-DBNull rule as the person photo, applied to the car photo at index 27.
            if (model.CarPhoto == null)
            {
                parameters[27].Value = DBNull.Value;
            }
            else
            {
                parameters[27].Value = model.CarPhoto;
            }        
           return dbsql.ExecuteSql(strSql.ToString(), parameters);
            
        }
        /// <summary>
        /// 修改发卡数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int PersonnelUpdateIssCard(Model.PersonnelModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update MYJIBENZILIAO set ");
            // Only the person photo column is written; every other column keeps its value. A null
            // photo in the model clears the stored photo to NULL.
            strSql.Append("PersonPhoto=@PersonPhoto ");
            strSql.Append(" where UserNO=@UserNO");
            SqlParameter[] parameters = {
					new SqlParameter("@UserNO", SqlDbType.VarChar,10),
					new SqlParameter("@PersonPhoto", SqlDbType.Image)};
            parameters[0].Value = model.UserNO;

            if (model.PersonPhoto == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = model.PersonPhoto;
            }
            // If no person has this UserNO, no row changes.
            int rows = dbsql.ExecuteSql(strSql.ToString(), parameters);
            return rows;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public int GetUser(string strUserNO)
        {
            // Counts the operator rows for this user number. The ORDER BY does not change the
            // count. A null number becomes an empty string, as in GetIsFaxing.
            string sql = "select * from MYCAOZUOYUAN where UserNO=@UserNO order by ID";
            SqlParameter[] parameters = { new SqlParameter("@UserNO", SqlDbType.VarChar) };
            parameters[0].Value = strUserNO ?? "";
            DataSet ds = dbsql.Query(sql, parameters);
            return ds.Tables[0].Rows.Count;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int PersonnelUpdate(Model.PersonnelModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update MYJIBENZILIAO set ");
            strSql.Append("UserNO=@UserNO,");
            strSql.Append("UserName=@UserName,");
            strSql.Append("Sex=@Sex,");
            strSql.Append("HomeAddress=@HomeAddress,");
            strSql.Append("DeptName=@DeptName,");
            strSql.Append("Job=@Job,");
            strSql.Append("WorkTime=@WorkTime,");
            strSql.Append("BirthDate=@BirthDate,");
            strSql.Append("IDCard=@IDCard,");
            strSql.Append("MaritalStatus=@MaritalStatus,");
            strSql.Append("HighestDegree=@HighestDegree,");
            strSql.Append("PoliticalStatus=@PoliticalStatus,");
            strSql.Append("PicPath=@PicPath,");
            strSql.Append("School=@School,");
            strSql.Append("Speciality=@Speciality,");
            strSql.Append("ForeignLanguage=@ForeignLanguage,");
            strSql.Append("Skill=@Skill,");
            strSql.Append("TelNumber=@TelNumber,");
            strSql.Append("MobNumber=@MobNumber,");
            strSql.Append("ZipCode=@ZipCode,");
            strSql.Append("NativePlace=@NativePlace,");
            strSql.Append("CPH=@CPH,");
            strSql.Append("CarType=@CarType,");
            strSql.Append("CarColor=@CarColor,");
            strSql.Append("CarPic=@CarPic,");
            strSql.Append("CarPlace=@CarPlace,");
            strSql.Append("PersonPhoto=@PersonPhoto,");
            strSql.Append("CarPhoto=@CarPhoto");
            // The row is chosen by its ID, and UserNO is one of the columns rewritten. A person's
            // number can therefore change through this update.
            strSql.Append(" where ID=@ID");
            // These 29 parameters must stay in step with the index assignments below: 0 to 25 are
            // text and date fields, 26 and 27 are the photos, and 28 is the @ID key.
            SqlParameter[] parameters = {
					new SqlParameter("@UserNO", SqlDbType.VarChar,10),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Sex", SqlDbType.VarChar,10),
					new SqlParameter("@HomeAddress", SqlDbType.VarChar,200),
					new SqlParameter("@DeptName", SqlDbType.VarChar,200),
					new SqlParameter("@Job", SqlDbType.VarChar,200),
					new SqlParameter("@WorkTime", SqlDbType.DateTime),
					new SqlParameter("@BirthDate", SqlDbType.DateTime),
					new SqlParameter("@IDCard", SqlDbType.VarChar,50),
					new SqlParameter("@MaritalStatus", SqlDbType.VarChar,10),
					new SqlParameter("@HighestDegree", SqlDbType.VarChar,50),
					new SqlParameter("@PoliticalStatus", SqlDbType.VarChar,50),
					new SqlParameter("@PicPath", SqlDbType.VarChar,256),
					new SqlParameter("@School", SqlDbType.VarChar,50),
					new SqlParameter("@Speciality", SqlDbType.VarChar,50),
					new SqlParameter("@ForeignLanguage", SqlDbType.VarChar,20),
					new SqlParameter("@Skill", SqlDbType.VarChar,50),
					new SqlParameter("@TelNumber", SqlDbType.VarChar,40),
					new SqlParameter("@MobNumber", SqlDbType.VarChar,40),
					new SqlParameter("@ZipCode", SqlDbType.VarChar,30),
					new SqlParameter("@NativePlace", SqlDbType.VarChar,200),
					new SqlParameter("@CPH", SqlDbType.VarChar,20),	
					new SqlParameter("@CarType", SqlDbType.VarChar,50),	
					new SqlParameter("@CarColor", SqlDbType.VarChar,50),
					new SqlParameter("@CarPic", SqlDbType.VarChar,256),	
					new SqlParameter("@CarPlace", SqlDbType.VarChar,100),	
					new SqlParameter("@PersonPhoto", SqlDbType.Image),
					new SqlParameter("@CarPhoto", SqlDbType.Image),	
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.UserNO;
            parameters[1].Value = model.UserName;
            parameters[2].Value = model.Sex;
            parameters[3].Value = model.HomeAddress;
            parameters[4].Value = model.DeptName;
            parameters[5].Value = model.Job;
            parameters[6].Value = model.WorkTime;
            parameters[7].Value = model.BirthDate;
            parameters[8].Value = model.IDCard;
            parameters[9].Value = model.MaritalStatus;
            parameters[10].Value = model.HighestDegree;
            parameters[11].Value = model.PoliticalStatus;
            parameters[12].Value = model.PicPath;
            parameters[13].Value = model.School;
            parameters[14].Value = model.Speciality;
            parameters[15].Value = model.ForeignLanguage;
            parameters[16].Value = model.Skill;
            parameters[17].Value = model.TelNumber;
            parameters[18].Value = model.MobNumber;
            parameters[19].Value = model.ZipCode;
            parameters[20].Value = model.NativePlace;
            parameters[21].Value = model.CPH;
            parameters[22].Value = model.CarType;
            parameters[23].Value = model.CarColor;
            parameters[24].Value = model.CarPic;
            parameters[25].Value = model.CarPlace;
            // Null photos become DBNull.Value for the same reason as in PersonnelAdd. Otherwise a
            // full update would fail for lack of a parameter value instead of writing NULL.
            if (model.PersonPhoto == null)
            {
                parameters[26].Value = DBNull.Value;
            }
            else
            {
                parameters[26].Value = model.PersonPhoto;
            }
            if (model.CarPhoto == null)
            {
                parameters[27].Value = DBNull.Value;
            }
            else
            {
                parameters[27].Value = model.CarPhoto;
            }
            parameters[28].Value = model.ID;

            //同步更新操作员
            StringBuilder strSqlCZY = new StringBuilder();
            strSqlCZY.Append("Update MYCAOZUOYUAN set ");
            strSqlCZY.Append("DeptName=@DeptName,");
            strSqlCZY.Append("UserName=@UserName");
            // Operator rows are matched on the model's UserNO, which is the value being written to
            // the person row. Only operator rows whose UserNO already equals it get the new name
            // and department.
            strSqlCZY.Append(" where UserNO=@CardNO");
            SqlParameter[] parametersCZY = {
					new SqlParameter("@DeptName", SqlDbType.VarChar,50),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@CardNO", SqlDbType.VarChar,200)};
            parametersCZY[0].Value = model.DeptName;
            parametersCZY[1].Value = model.UserName;
            parametersCZY[2].Value = model.UserNO;
            // The operator update runs first and its result is discarded. The method returns only
            // the result of the person update that follows.
            dbsql.ExecuteSql(strSqlCZY.ToString(), parametersCZY);
            int rows = dbsql.ExecuteSql(strSql.ToString(), parameters);
            return rows;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int PersonnelDelete(string ID)
        {
            // Although the parameter is called ID, it is matched against UserNO, not against the
            // numeric ID column used by PersonnelUpdate.
            string sql = "delete from MYJIBENZILIAO where UserNO=@ID";
            SqlParameter[] parameters = { new SqlParameter("@ID", SqlDbType.VarChar, 10) };
            parameters[0].Value = ID;
            // The person delete runs first and its result is what the method returns.
            int rows = dbsql.ExecuteSql(sql, parameters);

            //同步删除操作员
            string sqlCaoZuoYuan = "delete from MYCAOZUOYUAN where UserNO=@ID";
            SqlParameter[] parametersCaoZuoYuan = { new SqlParameter("@ID", SqlDbType.VarChar, 10) };
            parametersCaoZuoYuan[0].Value = ID;
            // Every operator row with the same UserNO is deleted as well, in a separate call whose
            // result is ignored. It runs even when no person row was deleted.
            dbsql.ExecuteSql(sqlCaoZuoYuan, parametersCaoZuoYuan);
            return rows;
        }

        /// <summary>
        /// 增加一条操作员
        /// </summary>
        public int OperatorAdd(Model.OperatorModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCAOZUOYUAN(");
            strSql.Append("CardNO,CardType,UserNO,UserName,DeptName,Pwd,CardState,UserLevel)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@CardType,@UserNO,@UserName,@DeptName,@Pwd,@CardState,@UserLevel)");
            // As in PersonnelAdd, the batch ends by selecting @@IDENTITY, and the returned int is
            // whatever ExecuteSql reports for the batch.
            strSql.Append(";select @@IDENTITY");//返回主键
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@CardType", SqlDbType.VarChar,20),
					new SqlParameter("@UserNO", SqlDbType.VarChar,30),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@DeptName", SqlDbType.VarChar,200),
					new SqlParameter("@Pwd", SqlDbType.VarChar,50),
					new SqlParameter("@CardState", SqlDbType.Int,4),	
					new SqlParameter("@UserLevel", SqlDbType.Int,4)};
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.CardType;
            parameters[2].Value = model.UserNO;
            parameters[3].Value = model.UserName;
            parameters[4].Value = model.DeptName;
            parameters[5].Value = model.Pwd;
            parameters[6].Value = model.CardState;
            // The UserLevel column receives model.PermissionGroups, and the CardState column
            // receives model.CardState; both are sent as 4-byte ints.
            parameters[7].Value = model.PermissionGroups;                
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获取人员信息列表
        /// </summary>
        public DataTable GetAutoUsernoPersonnel()
        {
            // Only numbers that are six characters long and start with 'A' are considered, and the
            // leading 'A' is dropped. For example, 'A00042' comes back as '00042'. Every candidate
            // starts with 'A' and has the same length, so sorting on either the alias or the
            // column gives the same text order. The result holds at most one row and is empty when
            // nothing matches.
            string sql = "select top 1 substring(UserNO,2,5) as UserNo from MYJIBENZILIAO where len(UserNO)=6 and substring(UserNO,1,1)='A'  order by  UserNo desc";
            return dbsql.GetTable(sql);
        }   
       
        /// <summary>
        /// 修改产品登记数据
        /// </summary>
        public int PersonnelUpdateCPdj(Model.PersonnelModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update MYJIBENZILIAO set ");
            strSql.Append("UserName=@UserName,");
            strSql.Append("HomeAddress=@HomeAddress,");
            strSql.Append("IDCard=@IDCard,");
            strSql.Append("MobNumber=@MobNumber,ZipCode=@ZipCode,");
            // Only these six columns are rewritten. The photos, dates and the other fields keep
            // their stored values.
            strSql.Append("CPH=@CPH");
            // The row is found by UserNO, which is not itself changed here. The parameter array
            // below lists @UserNO last, and index 6 must stay paired with it.
            strSql.Append(" where UserNO=@UserNO");
            SqlParameter[] parameters = {
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@HomeAddress", SqlDbType.VarChar,200),
					new SqlParameter("@IDCard", SqlDbType.VarChar,50),
					new SqlParameter("@MobNumber", SqlDbType.VarChar,40),
                    new SqlParameter("@ZipCode",SqlDbType.VarChar,30),
                    new SqlParameter("@CPH",SqlDbType.VarChar,20),
					new SqlParameter("@UserNO", SqlDbType.VarChar,10)
			};
            parameters[0].Value = model.UserName;
            parameters[1].Value = model.HomeAddress;
            parameters[2].Value = model.IDCard;
            parameters[3].Value = model.MobNumber;
            parameters[4].Value = model.ZipCode;
            parameters[5].Value = model.CPH;
            parameters[6].Value = model.UserNO;
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }   
    }
}
