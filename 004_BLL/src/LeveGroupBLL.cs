/*
 * Forwards permission-group, operator, level and password requests to a LeveGroupDAL created with
 * each instance and returns its results unchanged. Exists returns an int rather than a bool, so
 * callers read whatever the DAL counts. GetUser and GetLevel each have two overloads that reach
 * separate DAL methods, and the second ClearPassWord overload passes an explicit password string
 * where the first leaves it to the DAL.
 */
using System.Data;
using SQLDAL;

namespace BLL
{
    /// <summary>
    /// 用于权限组
    /// </summary>
    public class LeveGroupBLL
    {
        LeveGroupDAL dal = new LeveGroupDAL();
        public int Exists(string GroupName)
        {
            return dal.Exists(GroupName);
        }

        public int Add(Model.GroupModel model)
        {
            return dal.Add(model);
        }

        public int Update(Model.GroupModel model)
        {
            return dal.Update(model);
        }

        public int Delete(int GroupNo)
        {
            return dal.Delete(GroupNo);
        }

        public DataSet GetLevel()
        {
            return dal.GetLevel();
        }

        public DataSet GetUser()
        {
            return dal.GetUser();

        }

        public DataTable GetUser(string UserNO)
        {
            return dal.GetUser( UserNO);

        }

        public Model.OperatorModel GetUserModel(int ID)
        {
            return dal.GetUserModel(ID);
        }

        /// <summary>
        /// ID and Level are forwarded without range checks.
        /// </summary>
        public int UpdateLevel(int ID,int Level)
        {
            return dal.UpdateLevel( ID, Level);
        }


        public int DeleteUser(int ID)
        {
            return dal.DeleteUser(ID);
        }

        /// <summary>
        /// 从MYQUIPMENTSET表中查询按扭tag
        /// </summary>
        /// <returns></returns>
        public int GetLevel(string btnName)
        {
            return dal.GetLevel(btnName);
        }

        /// <summary>
        /// 添加权限
        /// </summary>
        /// <returns></returns>
        public int AddLevel(Model.LevelModel model)
        {
            return dal.AddLevel(model);
        }

        /// <summary>
        /// 查询权限表
        /// </summary>
        /// <returns></returns>
        public DataSet GetQLevel()
        {
            return dal.GetQLevel();
        }


        public int UpdateLever(string btnName, int ID, int Tag)
        {
            return dal.UpdateLever(btnName, ID, Tag);
        }

        /// <summary>
        /// UserNo and UserPassWord reach the DAL exactly as given; no hashing or trimming is done
        /// in this layer.
        /// </summary>
        public DataTable GetLogin(string UserNo, string UserPassWord)
        {
            return dal.GetLogin(UserNo, UserPassWord);
        }


        /// <summary>
        /// The password comes first and the user number second, the reverse of GetLogin's order.
        /// </summary>
        public int UpdatePassWord(string UserPassWord, string UserNo)
        {
            return dal.UpdatePassWord(UserPassWord, UserNo);
        }


        public int ClearPassWord(string sUserNO)
        {
            return dal.ClearPassWord(sUserNO);
        }

        public int ClearPassWord(string sUserNO,string strPwd)
        {
            return dal.ClearPassWord(sUserNO, strPwd);
        }
    }

}
