/*
 * Business-layer wrapper over the personnel data-access object, held in one field that every
 * method calls. Most methods pass straight through. The add and update methods first check the
 * employee number and name and return small integer codes when a check fails. Otherwise they write
 * the record and, for the 操作员 or 财务 job with a number in the operator range, also create an
 * operator account with the matching permission group. GetModel reloads one employee by number and
 * copies each non-empty column into a PersonnelModel, and PersonnelAddCpdj inserts or updates
 * depending on whether the number already exists.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using SQLDAL;

namespace BLL
{
    /// <summary>
    /// 人员管理
    /// </summary>
    public class PersonnelBLL
    {
        /// <summary>
        /// Created once per PersonnelBLL and shared by all its methods, so the class keeps no other
        /// state of its own.
        /// </summary>
        private PersonnelDAL dal=new PersonnelDAL();
        public PersonnelBLL()
        { }
        #region  BasicMethod
        /// <summary>
        /// 传真权限
        /// </summary>
        /// <param name="strUserNO">员工编号</param>
        /// <returns>传真权限</returns>
        public int GetIsFaxing(string strUserNO)
        {
            // Returns the DAL's value unchanged; strUserNO is not checked here.
            return dal.GetIsFaxing(strUserNO);
        }

        /// <summary>
        /// 得到全部数据列表
        /// </summary>
        /// <returns>全部数据列表</returns>
        public DataSet GetPersonnel()
        {
            return dal.GetPersonnel();
        }

        /// <summary>
        /// 带条件人员查询
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>带条件数据列表</returns>
        public DataSet GetPersonnel(string where)
        {
            // The where text goes to the DAL as given; GetModel passes a condition of the form
            // UserNO='value' with its quotes already doubled.
            return dal.GetPersonnel(where);
        }

        /// <summary>
        /// 获取可用的小型设备的名称
        /// </summary>
        public DataSet GetOpt()
        { 
            return dal.GetOpt();
        }

        /// <summary>
        /// 取非操作员的员工编号
        /// </summary>
        public DataTable GetAutoOpt()
        {
            // The DAL's table is passed through with no filtering in this class.
            return dal.GetAutoOpt();
        }

        /// <summary>
        /// 人员插入
        /// </summary>
        public int PersonnelAdd(PersonnelModel model,string strPwd="")
        {

            //判断该员工是否已经存在
            if (model.UserNO == "")
            {
                // Return codes are checked in this order: 5 for a blank employee number, 3 when
                // Exists reports a match, and 4 for a blank name. Only when all three pass does
                // the insert run, and a blank number returns before any lookup is made.
                return 5;
            }
            else if (dal.Exists(model.UserNO) != 0)
            {
                // Any non-zero Exists result counts as a duplicate, so the name check is never
                // reached for an existing number.
                return 3;
            }
            else if (model.UserName == "")
            {
                return 4;
            }
            else
            {
                int result;
                // The insert result is both the test for the operator step and the method's return
                // value, so on this path callers get the DAL's value rather than one of the codes
                // above.
                result = dal.PersonnelAdd(model);

                // Operator creation is attempted only after the insert reports a positive result;
                // a zero or negative result skips it.
                if (result > 0)
                {
                    // An operator account is created only for the jobs "操作员" and "财务" with a
                    // number from 80001 to 89999 inclusive. For example, 80001 gets an account and
                    // 90000 does not. The job is checked first, so the number is parsed
                    // only for those two jobs. A non-numeric or empty number gets no
                    // operator account.
                    int userNo;
                    if ((model.Job == "操作员" || model.Job == "财务") && int.TryParse(model.UserNO, out userNo) && userNo <= 89999 && userNo >= 80001 )
                    {
                        // The operator record reuses the employee number as both card number and
                        // user number and copies the job as card type. The password comes from
                        // strPwd, empty by default, and the card state starts at 0.
                        OperatorModel model1 = new OperatorModel();
                        LeveGroupDAL logic = new LeveGroupDAL();
                        // The outer condition admits only these two jobs, so one of the branches
                        // below always sets the group name: 操作员 maps to 收费员组 and 财务 maps to 财务组.
                        string strleveName = "";
                        if (model.Job == "操作员")
                        {
                            strleveName = "收费员组";
                        }
                        else if (model.Job == "财务")
                        {
                            strleveName = "财务组";
                        }

                        model1.CardNO = model.UserNO;
                        model1.CardType = model.Job;
                        model1.UserNO = model.UserNO;
                        model1.UserName = model.UserName;
                        model1.DeptName = model.DeptName;

                        model1.Pwd = strPwd;
                        model1.CardState = 0;
                        // The group name is turned into PermissionGroups through
                        // LeveGroupDAL.GetLeveli. Both this lookup and OperatorAdd run after the
                        // personnel row is already written.
                        model1.PermissionGroups = logic.GetLeveli(strleveName);
                        dal.OperatorAdd(model1);
                    }
                }

                // The value returned is the insert's result alone, whether or not an operator
                // account was added.
                return result;
            }
        }

        /// <summary>
        /// 更新人员
        /// </summary>
        public int PersonnelUpdate(PersonnelModel model)
        {
            if (model.UserNO == "")
            {
                // These are the same checks as in PersonnelAdd but with no existence test. A blank
                // number returns 2 here rather than 5, and 4 still means a blank name.
                return 2;
            }
            else if (model.UserName == "")
            {
                return 4;
            }
            else
            {
                int result;
                // The operator check below runs after the update whatever result the update gave.
                result = dal.PersonnelUpdate(model);

                int userNo;
                if ((model.Job == "操作员" || model.Job== "财务") && int.TryParse(model.UserNO, out userNo) && userNo <= 89999 && userNo >= 80001)
                {
                    // An operator account is added only when GetUser reports 0 for this number, so
                    // an existing operator record is not changed by this method.
                    if (dal.GetUser(model.UserNO) == 0)  //不存在
                    {
                        OperatorModel model1 = new OperatorModel();
                        LeveGroupDAL logic = new LeveGroupDAL();
                        string strleveName = "";
                        if (model.Job=="操作员")
                        {
                            strleveName = "收费员组";
                        }
                        else if (model.Job=="财务")
                        {
                            strleveName = "财务组";
                        }

                        model1.CardNO = model.UserNO;
                        model1.CardType = model.Job;
                        model1.UserNO = model.UserNO;
                        model1.UserName = model.UserName;
                        model1.DeptName = model.DeptName;
                        // Accounts created here always get an empty password, unlike PersonnelAdd,
                        // which takes the password from its caller.
                        model1.Pwd = "";
                        model1.CardState = 0;
                        model1.PermissionGroups = logic.GetLeveli(strleveName);
                        dal.OperatorAdd(model1);
                    }
                }

                // Returns the update's result; the operator step does not change it.
                return result;
            }
          
        }

        /// <summary>
        /// 只修改发卡权限
        /// </summary>
        /// <param name="model">人员基本信息</param>
        public int PersonnelUpdateIssCard(PersonnelModel model)
        {
            if (model.UserNO == "")
            {
                return 2;
            }
            else if (model.UserName == "")
            {
                return 4;
            }
            else
            {
                int result;
                // Uses the same blank-number and blank-name codes as PersonnelUpdate, but only
                // this DAL update runs and no operator account is touched.
                result = dal.PersonnelUpdateIssCard(model);

                return result;
            }

        }

        /// <summary>
        /// 人员删除
        /// </summary>
        public int PersonnelDelete(string ID)
        {
            // The ID string is handed to the DAL without any checks.
            return dal.PersonnelDelete(ID);
        }

        /// <summary>
        /// 获取人员信息
        /// </summary>
        public PersonnelModel GetModel(DataSet ds,string ID)
        {
            DataTable dt = ds.Tables[0];

            // Single quotes in ID are doubled so the value stays inside the quoted literal of the
            // condition, and a null ID becomes an empty string. For example, A'1 becomes
            // UserNO='A''1'.
            DataTable dt1 = dal.GetPersonnel("UserNO='" + (ID ?? "").Replace("'", "''") + "'").Tables[0];
            PersonnelModel model = new PersonnelModel();
            // With no matching row, the model comes back with every field at its default. With
            // several matching rows, only the first is read.
            if (dt1.Rows.Count > 0)
            {
                // Each column is copied only when its text form is non-empty. A database NULL
                // arrives as DBNull, whose ToString is empty, so NULL columns leave the model's
                // default in place.
                if (dt1.Rows[0]["ID"] != null && dt1.Rows[0]["ID"].ToString() != "")
                {
                    // int.Parse throws if the ID text is not an integer.
                    model.ID = int.Parse(dt1.Rows[0]["ID"].ToString());
                }
                if (dt1.Rows[0]["UserNO"] != null && dt1.Rows[0]["UserNO"].ToString() != "")
                {
                    model.UserNO = dt1.Rows[0]["UserNO"].ToString();
                }
                if (dt1.Rows[0]["UserName"] != null && dt1.Rows[0]["UserName"].ToString() != "")
                {
                    model.UserName = dt1.Rows[0]["UserName"].ToString();
                }
                if (dt1.Rows[0]["Sex"] != null && dt1.Rows[0]["Sex"].ToString() != "")
                {
                    model.Sex = dt1.Rows[0]["Sex"].ToString();
                }
                if (dt1.Rows[0]["HomeAddress"] != null && dt1.Rows[0]["HomeAddress"].ToString() != "")
                {
                    model.HomeAddress = dt1.Rows[0]["HomeAddress"].ToString();
                }
                if (dt1.Rows[0]["DeptName"] != null && dt1.Rows[0]["DeptName"].ToString() != "")
                {
                    model.DeptName = dt1.Rows[0]["DeptName"].ToString();
                }
                if (dt1.Rows[0]["Job"] != null && dt1.Rows[0]["Job"].ToString() != "")
                {
                    model.Job = dt1.Rows[0]["Job"].ToString();
                }
                if (dt1.Rows[0]["WorkTime"] != null && dt1.Rows[0]["WorkTime"].ToString() != "")
                {
                    // The date is turned into text and parsed back, both under the current
                    // culture; text that does not parse throws.
                    model.WorkTime = DateTime.Parse(dt1.Rows[0]["WorkTime"].ToString());
                }
                if (dt1.Rows[0]["BirthDate"] != null && dt1.Rows[0]["BirthDate"].ToString() != "")
                {
                    model.BirthDate = DateTime.Parse(dt1.Rows[0]["BirthDate"].ToString());
                }
                if (dt1.Rows[0]["IDCard"] != null && dt1.Rows[0]["IDCard"].ToString() != "")
                {
                    model.IDCard = dt1.Rows[0]["IDCard"].ToString();
                }
                if (dt1.Rows[0]["MaritalStatus"] != null && dt1.Rows[0]["MaritalStatus"].ToString() != "")
                {
                    model.MaritalStatus = dt1.Rows[0]["MaritalStatus"].ToString();
                }
                if (dt1.Rows[0]["HighestDegree"] != null && dt1.Rows[0]["HighestDegree"].ToString() != "")
                {
                    model.HighestDegree = dt1.Rows[0]["HighestDegree"].ToString();
                }
                if (dt1.Rows[0]["PoliticalStatus"] != null && dt1.Rows[0]["PoliticalStatus"].ToString() != "")
                {
                    model.PoliticalStatus = dt1.Rows[0]["PoliticalStatus"].ToString();
                }
                if (dt1.Rows[0]["PicPath"] != null && dt1.Rows[0]["PicPath"].ToString() != "")
                {
                    model.PicPath = dt1.Rows[0]["PicPath"].ToString();
                }
                if (dt1.Rows[0]["School"] != null && dt1.Rows[0]["School"].ToString() != "")
                {
                    model.School = dt1.Rows[0]["School"].ToString();
                }
                if (dt1.Rows[0]["Speciality"] != null && dt1.Rows[0]["Speciality"].ToString() != "")
                {
                    model.Speciality = dt1.Rows[0]["Speciality"].ToString();
                }
                if (dt1.Rows[0]["ForeignLanguage"] != null && dt1.Rows[0]["ForeignLanguage"].ToString() != "")
                {
                    model.ForeignLanguage = dt1.Rows[0]["ForeignLanguage"].ToString();
                }
                if (dt1.Rows[0]["Skill"] != null && dt1.Rows[0]["Skill"].ToString() != "")
                {
                    model.Skill = dt1.Rows[0]["Skill"].ToString();
                }
                if (dt1.Rows[0]["TelNumber"] != null && dt1.Rows[0]["TelNumber"].ToString() != "")
                {
                    model.TelNumber = dt1.Rows[0]["TelNumber"].ToString();
                }
                if (dt1.Rows[0]["MobNumber"] != null && dt1.Rows[0]["MobNumber"].ToString() != "")
                {
                    model.MobNumber = dt1.Rows[0]["MobNumber"].ToString();
                }
                if (dt1.Rows[0]["ZipCode"] != null && dt1.Rows[0]["ZipCode"].ToString() != "")
                {
                    model.ZipCode = dt1.Rows[0]["ZipCode"].ToString();
                }
                if (dt1.Rows[0]["NativePlace"] != null && dt1.Rows[0]["NativePlace"].ToString() != "")
                {
                    model.NativePlace = dt1.Rows[0]["NativePlace"].ToString();
                }
                if (dt1.Rows[0]["CPH"] != null && dt1.Rows[0]["CPH"].ToString() != "")
                {
                    model.CPH = dt1.Rows[0]["CPH"].ToString();
                }
                if (dt1.Rows[0]["CarType"] != null && dt1.Rows[0]["CarType"].ToString() != "")
                {
                    model.CarType = dt1.Rows[0]["CarType"].ToString();
                }
                if (dt1.Rows[0]["CarColor"] != null && dt1.Rows[0]["CarColor"].ToString() != "")
                {
                    model.CarColor = dt1.Rows[0]["CarColor"].ToString();
                }
                if (dt1.Rows[0]["CarPic"] != null && dt1.Rows[0]["CarPic"].ToString() != "")
                {
                    model.CarPic = dt1.Rows[0]["CarPic"].ToString();
                }
                if (dt1.Rows[0]["CarPlace"] != null && dt1.Rows[0]["CarPlace"].ToString() != "")
                {
                    model.CarPlace = dt1.Rows[0]["CarPlace"].ToString();
                }
                if (dt1.Rows[0]["PersonPhoto"] != null && dt1.Rows[0]["PersonPhoto"].ToString() != "")
                {
                    // For binary columns the text test only screens out NULL, because a byte
                    // array's ToString is its type name. The value is then cast straight to
                    // byte[], and that cast throws if the column holds any other type.
                    model.PersonPhoto = (byte[])dt1.Rows[0]["PersonPhoto"];
                }
                if (dt1.Rows[0]["CarPhoto"] != null && dt1.Rows[0]["CarPhoto"].ToString() != "")
                {
                    model.CarPhoto = (byte[])dt1.Rows[0]["CarPhoto"];
                }
            }

            return model;
        }

        /// <summary>
        /// 修改最大编号
        /// </summary>
        public DataTable GetAutoUsernoPersonnel()
        {
            return dal.GetAutoUsernoPersonnel();
        }
        

        /// <summary>
        /// 人员插入
        /// </summary>
        public int PersonnelAddCpdj(PersonnelModel model)
        {

            //判断该员工是否已经存在
            int result = 0;
            // Works as an insert-or-update. A blank number returns 5 without writing anything. An
            // existing number is updated through PersonnelUpdateCPdj, and a new one is inserted
            // through the DAL's PersonnelAdd, which in this path creates no operator account.
            if (model.UserNO == "")
            {
                return 5;
            }
            else
            {
                if (dal.Exists(model.UserNO) != 0)
                {
                    result = dal.PersonnelUpdateCPdj(model);
                }
                else
                {
                    result = dal.PersonnelAdd(model);
                }

                if (model.UserName == "")
                {
                    return 4;
                }
                else
                {

                    // The result of whichever write ran is returned here.
                    return result;
                }
            }
        }
        #endregion  BasicMethod
    }
}
