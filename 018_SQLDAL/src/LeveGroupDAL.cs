/*
 * Reads and writes operator groups in MYCAOZUOYUANGROUP, operator records in MYCAOZUOYUAN and
 * per-menu permissions in MYQUANXIANSET through one SQLHelper per instance. Each menu's permission
 * is a ValidMark string of comma-separated group numbers. AddLevel seeds that string through
 * MorenLevel, which looks up three named groups with GetLeveli, and UpdateLever later appends to
 * it or rewrites it using SYBEVAN.CR helpers. Deleting a group first runs UpdateLever with Tag 1
 * over every menu row from GetQLevel, and only then deletes the group row. The login and password
 * methods match or set an operator's Pwd column by UserNO.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 操作员组
    /// </summary>
    public class LeveGroupDAL
    {
        /// <summary>
        /// Each LeveGroupDAL owns its own SQLHelper, used by every method here, including the
        /// nested calls that Delete and MorenLevel make.
        /// </summary>
        SQLHelper dbsql = new SQLHelper();

        #region  组操作

        /// <summary>
        /// 检测操作员组名
        /// </summary>
        /// <param name="GroupName">操作员组名</param>
        public int Exists(string GroupName)
        {
            // Returns the number of groups with exactly this name rather than a boolean, so 0
            // means no group has the name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from MYCAOZUOYUANGROUP");
            strSql.Append(" where GroupName=@GroupName");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,10)			};
            parameters[0].Value = GroupName;

            DataSet ds =dbsql.Query(strSql.ToString(), parameters);
            return ds.Tables[0].Rows.Count;
        }

        /// <summary>
        /// 增加一条操作员组记录
        /// </summary>
        public int Add(GroupModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCAOZUOYUANGROUP(");
            strSql.Append("GroupName,Remarks)");
            strSql.Append(" values (");
            strSql.Append("@GroupName,@Remarks)");
            // The insert is followed by select @@IDENTITY in the same batch. The value handed back
            // is whatever dbsql.ExecuteSql returns for that batch.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.NVarChar,20),
					new SqlParameter("@Remarks", SqlDbType.NVarChar,200)};
            parameters[0].Value = model.GroupName;
            parameters[1].Value = model.Remarks;

           return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条操作员组记录
        /// </summary>
        public int Update(GroupModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYCAOZUOYUANGROUP set ");
            strSql.Append("GroupName=@GroupName,");
            strSql.Append("Remarks=@Remarks");
            // GroupNo only selects the row, and both GroupName and Remarks are overwritten from
            // the model.
            strSql.Append(" where GroupNo=@GroupNo");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.NVarChar,20),
					new SqlParameter("@Remarks", SqlDbType.NVarChar,200),
					new SqlParameter("@GroupNo", SqlDbType.Int,4)};
            parameters[0].Value = model.GroupName;
            parameters[1].Value = model.Remarks;
            parameters[2].Value = model.GroupNo;
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条操作员组记录
        /// </summary>
        public int Delete(int GroupNo)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from MYCAOZUOYUANGROUP ");
            strSql.Append(" where GroupNo=@GroupNo");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupNo", SqlDbType.Int,4)			};
            parameters[0].Value = GroupNo;


            // Before the group row is deleted, every menu in MYQUANXIANSET goes through
            // UpdateLever with this group number and Tag 1. With Tag 1, UpdateLever always
            // rewrites that menu's ValidMark with SYBEVAN.CR.GetString. If any of these calls
            // throws, the delete below never runs.
            DataSet ds = GetQLevel();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                UpdateLever(dr["MenuName"].ToString(), GroupNo, 1);
            }

           // Returns dbsql.ExecuteSql's result for the group delete only; the results of the menu
           // updates above are discarded.
           return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获得操作员组列表
        /// </summary>
        public DataSet GetLevel()
        {
            // Returns every group row unfiltered, in the order the server gives. This is the
            // parameterless overload; GetLevel(string) counts menu rows instead.
            string strSql = "select * from MYCAOZUOYUANGROUP";
            DataSet ds = dbsql.GetDataSet(strSql);
            return ds;
        }

        #endregion

        #region  操作员档案
        /// <summary>
        /// 获得操作员列表
        /// </summary>
        public DataSet GetUser()
        {
            // Lists operators ordered by ID, leaving out any whose CardNO is '000000'.
            string strSql = "select * from MYCAOZUOYUAN where CardNO != '000000' order by ID";
            DataSet ds = dbsql.GetDataSet(strSql);
            return ds;
        }
        /// <summary>
        /// 按工号获得操作员
        /// </summary>
        public DataTable GetUser(string UserNO)
        {
            string strSql = "select * from MYCAOZUOYUAN where UserNO=@UserNO";
            SqlParameter[] parameters = {
					new SqlParameter("@UserNO", SqlDbType.VarChar)};
            // A null UserNO is sent as an empty string, so it matches only rows with an empty
            // UserNO.
            parameters[0].Value = UserNO ?? "";
            DataTable dt = dbsql.Query(strSql, parameters).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取操作员ID-结构
        /// </summary>
        public OperatorModel GetUserModel(int ID)
        {
            // ID is an int, so concatenating it can only put a number into the SQL.
            string strSql = "select * from MYCAOZUOYUAN where ID=" + ID.ToString();
            DataSet ds = dbsql.GetDataSet(strSql);
            OperatorModel model = new OperatorModel();

            // Only the first matching row is read. With no match, a model holding its default
            // values is still returned, so callers cannot tell "not found" from the object alone.
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.CardNO = ds.Tables[0].Rows[0]["CardNO"].ToString();
                model.CardType = ds.Tables[0].Rows[0]["CardType"].ToString();
                model.UserNO = ds.Tables[0].Rows[0]["UserNO"].ToString();
                model.UserName = ds.Tables[0].Rows[0]["UserName"].ToString();
                model.DeptName = ds.Tables[0].Rows[0]["DeptName"].ToString();
                // CardState and UserLevel are parsed from their text with Convert.ToInt32, so an
                // empty, null or non-numeric value throws FormatException. UserLevel is stored in
                // PermissionGroups.
                model.CardState = Convert.ToInt32(ds.Tables[0].Rows[0]["CardState"].ToString());
                model.PermissionGroups = Convert.ToInt32(ds.Tables[0].Rows[0]["UserLevel"].ToString());

            }
            return model;
        }
        /// <summary>
        /// 更新操作员等级
        /// </summary>
        public int UpdateLevel(int ID , int Level)
        {
            // Writes UserLevel, the column GetUserModel reads into PermissionGroups, for the
            // single operator with this ID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYCAOZUOYUAN set ");
            strSql.Append("UserLevel=@UserLevel");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@UserLevel", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = Level;
            parameters[1].Value = ID;
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除操作员
        /// </summary>
        public int DeleteUser(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            // Deletes only the operator row; the operator's group and the menu permissions are
            // left as they are.
            strSql.Append("delete from MYCAOZUOYUAN ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }


        #endregion

        #region  权限维护
        /// <summary>
        /// 获得菜单项
        /// </summary>
        public int GetLevel(string btnName)
        {
            // Counts menu rows with this MenuName, so 0 means the menu has no permission row yet.
            // A null name is searched as empty text.
            string strSql = "select * from MYQUANXIANSET where MenuName=@MenuName";
            SqlParameter[] parameters = {
					new SqlParameter("@MenuName", SqlDbType.NVarChar,200)};
            parameters[0].Value = btnName ?? "";
            DataSet ds = dbsql.Query(strSql, parameters);
            return ds.Tables[0].Rows.Count;
        }

        /// <summary>
        /// 增加一条权限菜单记录
        /// </summary>
        public int AddLevel(LevelModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYQUANXIANSET(");
            strSql.Append("FormName,MenuName,MenuText,ValidMark,KEYVALUE)");
            strSql.Append(" values (");
            strSql.Append("@FormName,@MenuName,@MenuText,@ValidMark,@KEYVALUE)");
            SqlParameter[] parameters = {
					new SqlParameter("@FormName", SqlDbType.NVarChar,20),
					new SqlParameter("@MenuName", SqlDbType.NVarChar,200),
					new SqlParameter("@MenuText", SqlDbType.NVarChar,20),
					new SqlParameter("@ValidMark", SqlDbType.NVarChar,200),
					new SqlParameter("@KEYVALUE", SqlDbType.NVarChar,20)};
            parameters[0].Value = model.FormName;
            parameters[1].Value = model.MenuName;
            parameters[2].Value = model.MenuText;
            // ValidMark is never taken from the model. MorenLevel builds it from MenuText, not
            // MenuName, so the default groups depend on the menu's display text.
            parameters[3].Value = MorenLevel(model.MenuText);
            parameters[4].Value = model.KEYVALUE;
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 设置默认权限
        /// </summary>
        public string MorenLevel(string strName)
        {
            // Each lookup returns the group's GroupNo, or 0 if no group has that name, so a
            // missing group still contributes "0" to the result.
            int lebel1 = GetLeveli("管理员组");
            int lebel2 = GetLeveli("收费员组");
            int lebel3 = GetLeveli("财务组");
            // The first group's number is always included, and the two lists below decide whether
            // the other two are appended.
            string lebel = lebel1.ToString();
            string[] Lebel5 = { "车辆收费查询", "在线监控", "更改密码", "卡号下载",  "脱机车牌下载" ,  "场内车辆查询", 
                                  "系统管理", "报表查询", "车场管理", "车牌管理",  "换班登录报表",};

            string[] Lebel3 = { "车辆收费查询", "车牌发行报表", "更改密码",
                                 "车牌登记", "车牌注销报表", "发行金额报表","多车位多车查询", "换班登录报表", "场内车辆查询", "车场汇总报表",
                                   "系统管理", "报表查询",  "车场管理", "车牌管理", "车牌充值延期","脱机车牌下载","车牌批量管理", "黑名单登记", 
           						   "固定车期限查询", "优惠打折查询",};


            // Suppose the three groups have GroupNo 1, 2 and 3. "更改密码" is in both lists and gives
            // "1,2,3", "车牌登记" is only in Lebel3 and gives "1,3", and text in neither list gives
            // "1". The second group's number always comes before the third's.
            if (Lebel5.Contains(strName))
            {
                lebel = lebel + "," + lebel2.ToString();
            }

            if (Lebel3.Contains(strName))
            {
                lebel = lebel + "," + lebel3.ToString();
            }

            return lebel;
        }

        /// <summary>
        /// 获得操作员组编号
        /// </summary>
        public int GetLeveli(string strGroupName)
        {
            // Matches GroupName exactly, and a null name is searched as empty text.
            string strSql = "select * from MYCAOZUOYUANGROUP where GroupName=@GroupName";
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.NVarChar)};
            parameters[0].Value = strGroupName ?? "";
            DataSet ds = dbsql.Query(strSql, parameters);

            int ii = ds.Tables[0].Rows.Count;
            // When several rows match, the GroupNo of the first row returned is used. No match
            // yields 0, which MorenLevel then writes into ValidMark as is.
            if (ii > 0) { return Convert.ToInt32(ds.Tables[0].Rows[0]["GroupNo"].ToString()); }
            else { return 0; }
          
        }

        /// <summary>
        /// 获得权限菜单列表
        /// </summary>
        public DataSet GetQLevel()
        {
            string strSql = "select * from MYQUANXIANSET";
            DataSet ds = dbsql.GetDataSet(strSql);
            return ds;
        }

        /// <summary>
        /// 更新菜单权限
        /// </summary>
        public int UpdateLever(string btnName, int ID, int Tag)
        {
            // The menu must exist, because with no row for btnName the Rows[0] read below throws.
            string strSql = "select * from MYQUANXIANSET where MenuName=@MenuName";
            SqlParameter[] selectParams = {
					new SqlParameter("@MenuName", SqlDbType.NVarChar,200)};
            selectParams[0].Value = btnName ?? "";
            DataSet ds = dbsql.Query(strSql, selectParams);
            string sValidMark = ds.Tables[0].Rows[0]["ValidMark"].ToString();
            // The path depends on SYBEVAN.CR.BLevel(ValidMark, ID) and on Tag. When BLevel is
            // false, Tag 0 appends ",ID" (so "1,2" with ID 5 becomes "1,2,5"), and any other Tag
            // writes SYBEVAN.CR.GetString(ValidMark, ID). When BLevel is true, only Tag 1 writes
            // the GetString result, and any other Tag returns 0 without a query.
            if (!SYBEVAN.CR.BLevel(sValidMark, ID.ToString()))
            {

                string sValidMark1 = "";
                if (Tag == 0)
                { sValidMark1 = ds.Tables[0].Rows[0]["ValidMark"].ToString() + "," + ID.ToString(); }
                else
                { sValidMark1 = SYBEVAN.CR.GetString(sValidMark, ID.ToString()); }

                StringBuilder strSql1 = new StringBuilder();
                strSql1.Append("update MYQUANXIANSET set ");
                strSql1.Append("ValidMark=@ValidMark");
                strSql1.Append(" where MenuName=@MenuName");
                SqlParameter[] parameters = {
					    new SqlParameter("@ValidMark", SqlDbType.NVarChar,2500),
					    new SqlParameter("@MenuName", SqlDbType.NVarChar,200)};
                parameters[0].Value = sValidMark1;
                // The update matches by MenuName, so every row with that name gets the value
                // computed from the first row's ValidMark.
                parameters[1].Value = btnName;
                return dbsql.ExecuteSql(strSql1.ToString(), parameters);
            }
            else
            {
                if (Tag == 1)
                {
                    // Same rewrite as the non-Tag-0 branch above, so with Tag 1 both branches
                    // store the GetString result.
                    string sValidMark1 = SYBEVAN.CR.GetString(sValidMark, ID.ToString());
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append("update MYQUANXIANSET set ");
                    strSql1.Append("ValidMark=@ValidMark");
                    strSql1.Append(" where MenuName=@MenuName");
                    SqlParameter[] parameters = {
					    new SqlParameter("@ValidMark", SqlDbType.NVarChar,2500),
					    new SqlParameter("@MenuName", SqlDbType.NVarChar,200)};
                    parameters[0].Value = sValidMark1;
                    parameters[1].Value = btnName;
                    return dbsql.ExecuteSql(strSql1.ToString(), parameters);
                }
                else
                { return 0; }
           
            }
          
        }
        #endregion

        #region 登录

        /// <summary>
        /// 操作员登录
        /// </summary>
        public DataTable GetLogin(string UserNo, string UserPassWord)
        {
            // One row must match both UserNO and Pwd, and Pwd is compared with the given text as
            // is. Null inputs become empty strings, so after ClearPassWord a null or empty
            // password matches. An empty table means no match.
            string strSql = "select * from MYCAOZUOYUAN where UserNO=@UserNO and Pwd=@Pwd";
            SqlParameter[] parameters = {
					new SqlParameter("@UserNO", SqlDbType.VarChar),
					new SqlParameter("@Pwd", SqlDbType.VarChar)};
            parameters[0].Value = UserNo ?? "";
            parameters[1].Value = UserPassWord ?? "";
            DataSet ds = dbsql.Query(strSql, parameters);
            return ds.Tables[0];
        }
     
        /// <summary>
        /// 更改登录密码
        /// </summary>
        public int UpdatePassWord(string UserPassWord, string UserNo)
        {
            // Sets the password of every row with this UserNO, and a null password is stored as an
            // empty string.
            string strSql = "update MYCAOZUOYUAN set Pwd=@Pwd where UserNO=@UserNO";
            SqlParameter[] parameters = {
					new SqlParameter("@Pwd", SqlDbType.VarChar),
					new SqlParameter("@UserNO", SqlDbType.VarChar)};
            parameters[0].Value = UserPassWord ?? "";
            parameters[1].Value = UserNo ?? "";
            return dbsql.ExecuteSql(strSql, parameters);
        }
        /// <summary>
        /// 清空登录密码
        /// </summary>
        public int ClearPassWord(string sUserNO)
        {
            // Sets Pwd to an empty string, after which GetLogin with an empty or null password
            // succeeds for this UserNO.
            string strSql = "update MYCAOZUOYUAN set Pwd='' where UserNO=@UserNO";
            SqlParameter[] parameters = {
					new SqlParameter("@UserNO", SqlDbType.VarChar)};
            parameters[0].Value = sUserNO ?? "";
            return dbsql.ExecuteSql(strSql, parameters);
        }

        /// <summary>
        /// 重置登录密码
        /// </summary>
        public int ClearPassWord(string sUserNO, string strPwd)
        {
            // Runs the same update as UpdatePassWord but takes its arguments in the opposite
            // order: user number first, then the new password.
            string strSql = "update MYCAOZUOYUAN set Pwd=@Pwd where UserNO=@UserNO";
            SqlParameter[] parameters = {
					new SqlParameter("@Pwd", SqlDbType.VarChar),
					new SqlParameter("@UserNO", SqlDbType.VarChar)};
            parameters[0].Value = strPwd ?? "";
            parameters[1].Value = sUserNO ?? "";
            return dbsql.ExecuteSql(strSql, parameters);
        }
        #endregion



    }
}
