/*
 * Business-layer pass-through for saved report schemes, with one region per report type, all
 * backed by a single ReportSchemeDAL field. Each region offers the same set of calls: save a
 * scheme from a DataTable with start and end time strings and a name, list the names, read one
 * scheme by name, delete it, and test whether a name is taken. The name list and the name test
 * share one method name; passing the name switches the return type from DataTable to bool. The 发卡
 * region holds both Issue and Cancel versions of each call.
 */
using System.Data;
using System.Data.SqlClient;
using Model;
using SQLDAL;

namespace BLL
{
    /// <summary>
    /// 报表管理
    /// </summary>
    public class ReportSchemeBLL
    {
        /// <summary>
        /// Every method in the class calls this one instance and returns its result unchanged.
        /// </summary>
        private ReportSchemeDAL dal = new ReportSchemeDAL();

        public ReportSchemeBLL()
        { }

        #region  汽车收费报表BasicMethod

        /// <summary>
        /// 插入方案
        /// </summary>
        public bool CarChargeInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            // The start and end times arrive as strings and are neither parsed nor compared here,
            // so their format and order are left to the DAL. The bool is returned exactly as the
            // DAL gives it.
            return dal.CarChargeInsertSchem(dt, stattime, endtime, schemename);

        }

        /// <summary>
        /// 查询方案名
        /// </summary>
        public DataTable CarChargeSelectSchemeName()
        {
            // The no-argument overload returns the table of names; passing a name instead calls
            // the overload that returns a bool.
            return dal.CarChargeSelectSchemeName();
        }

        /// <summary>
        /// 查询方案信息
        /// </summary>
        public DataTable CarChargeSelectSchemeInfo(string ScheName)
        {
            return dal.CarChargeSelectSchemeInfo(ScheName);
        }

        /// <summary>
        /// 判断该方案名是否已经存在
        /// </summary>
        public bool CarChargeSelectSchemeName(string ScheName)
        {
            // The insert method does not call this test, so a caller that needs unique names must
            // check first.
            return dal.CarChargeSelectSchemeName(ScheName);
        }

        /// <summary>
        /// 删除方案名
        /// </summary>
        public bool CarChargeDeleteScheme(string ScheName)
        {
            // The name is the only argument, as it is for the read and exists calls.
            return dal.CarChargeDeleteScheme(ScheName);
        }

        #endregion




        #region  入场领票报表BasicMethod

        /// <summary>
        /// 插入方案
        /// </summary>
        public bool InParkInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            // Same contract as the car-charge insert, for the 入场领票 report.
            return dal.InParkInsertSchem(dt, stattime, endtime, schemename);

        }

        /// <summary>
        /// 查询方案名
        /// </summary>
        public DataTable InParkSelectSchemeName()
        {
            // This overload pair works as in the car-charge region: with no argument it returns
            // the name table, and with a name it returns a bool.
            return dal.InParkSelectSchemeName();
        }

        /// <summary>
        /// 查询方案信息
        /// </summary>
        public DataTable InParkSelectSchemeInfo(string ScheName)
        {
            return dal.InParkSelectSchemeInfo(ScheName);
        }

        /// <summary>
        /// 删除方案名
        /// </summary>
        public bool InParkDeleteScheme(string ScheName)
        {
            return dal.InParkDeleteScheme(ScheName);
        }

        /// <summary>
        /// 判断该方案名是否已经存在
        /// </summary>
        public bool InParkSelectSchemeName(string ScheName)
        {
            // This is the bool half of the pair; the insert above does not call it.
            return dal.InParkSelectSchemeName(ScheName);
        }

        #endregion




        #region  遗失票确认报表BasicMethod

        /// <summary>
        /// 插入方案
        /// </summary>
        public bool SelectLossInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            // Same contract as the other inserts, for the 遗失票确认 report.
            return dal.SelectLossInsertSchem(dt, stattime, endtime, schemename);

        }

        /// <summary>
        /// 查询方案名
        /// </summary>
        public DataTable SelectLossSelectSchemeName()
        {
            return dal.SelectLossSelectSchemeName();
        }

        /// <summary>
        /// 查询方案信息
        /// </summary>
        public DataTable SelectLossSelectSchemeInfo(string ScheName)
        {
            return dal.SelectLossSelectSchemeInfo(ScheName);
        }

        /// <summary>
        /// 删除方案名
        /// </summary>
        public bool SelectLossDeleteScheme(string ScheName)
        {
            return dal.SelectLossDeleteScheme(ScheName);
        }

        /// <summary>
        /// 判断该方案名是否已经存在
        /// </summary>
        public bool SelectLossSelectSchemeName(string ScheName)
        {
            // This is the bool name test; the table of names comes from the no-argument overload.
            return dal.SelectLossSelectSchemeName(ScheName);
        }

        #endregion




        #region  放行票延期收费报表BasicMethod

        /// <summary>
        /// 插入方案
        /// </summary>
        public bool PostPoneInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            // Same contract as the other inserts, for the 放行票延期收费 report.
            return dal.PostPoneInsertSchem(dt, stattime, endtime, schemename);

        }

        /// <summary>
        /// 查询方案名
        /// </summary>
        public DataTable PostPoneSelectSchemeName()
        {
            return dal.PostPoneSelectSchemeName();
        }

        /// <summary>
        /// 查询方案信息
        /// </summary>
        public DataTable PostPoneSelectSchemeInfo(string ScheName)
        {
            return dal.PostPoneSelectSchemeInfo(ScheName);
        }

        /// <summary>
        /// 删除方案名
        /// </summary>
        public bool PostPoneDeleteScheme(string ScheName)
        {
            return dal.PostPoneDeleteScheme(ScheName);
        }

        /// <summary>
        /// 判断该方案名是否已经存在
        /// </summary>
        public bool PostPoneSelectSchemeName(string ScheName)
        {
            // This is the bool name test; the insert does not call it.
            return dal.PostPoneSelectSchemeName(ScheName);
        }

        #endregion




        #region  发卡报表BasicMethod

        /// <summary>
        /// 插入方案
        /// </summary>
        public bool IssueInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            // The Issue and Cancel methods in this region mirror each other one for one and call
            // separate DAL methods.
            return dal.IssueInsertSchem(dt, stattime, endtime, schemename);

        }

        /// <summary>
        /// 插入方案
        /// </summary>
        public bool CancelInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            // Cancel counterpart of IssueInsertSchem, taking the same parameters.
            return dal.CancelInsertSchem(dt, stattime, endtime, schemename);

        }

        /// <summary>
        /// 查询方案名
        /// </summary>
        public DataTable IssueSelectSchemeName()
        {
            // Returns the Issue name table; the overload that takes a name returns a bool instead.
            return dal.IssueSelectSchemeName();
        }

        /// <summary>
        /// 查询方案名
        /// </summary>
        public DataTable CancelSelectSchemeName()
        {
            // Returns the Cancel name table; it takes the same no-argument form as the Issue
            // overload.
            return dal.CancelSelectSchemeName();
        }

        /// <summary>
        /// 查询方案信息
        /// </summary>
        public DataTable IssueSelectSchemeInfo(string ScheName)
        {
            return dal.IssueSelectSchemeInfo(ScheName);
        }

        /// <summary>
        /// 查询方案信息
        /// </summary>
        public DataTable CancelSelectSchemeInfo(string ScheName)
        {
            return dal.CancelSelectSchemeInfo(ScheName);
        }

        /// <summary>
        /// 删除方案名
        /// </summary>
        public bool IssueDeleteScheme(string ScheName)
        {
            return dal.IssueDeleteScheme(ScheName);
        }

        /// <summary>
        /// 删除方案名
        /// </summary>
        public bool CancelDeleteScheme(string ScheName)
        {
            return dal.CancelDeleteScheme(ScheName);
        }

        /// <summary>
        /// 判断该方案名是否已经存在
        /// </summary>
        public bool IssueSelectSchemeName(string ScheName)
        {
            // This is the Issue name test; it is separate from the Cancel test below.
            return dal.IssueSelectSchemeName(ScheName);
        }

        /// <summary>
        /// 判断该方案名是否已经存在
        /// </summary>
        public bool CancelSelectSchemeName(string ScheName)
        {
            // This is the Cancel name test, calling its own DAL method.
            return dal.CancelSelectSchemeName(ScheName);
        }
        #endregion




        #region  款项类型报表BasicMethod

        /// <summary>
        /// 插入方案
        /// </summary>
        public bool MoneyInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            // Same contract as the other inserts, for the 款项类型 report.
            return dal.MoneyInsertSchem(dt, stattime, endtime, schemename);

        }

        /// <summary>
        /// 查询方案名
        /// </summary>
        public DataTable MoneySelectSchemeName()
        {
            return dal.MoneySelectSchemeName();
        }

        /// <summary>
        /// 查询方案信息
        /// </summary>
        public DataTable MoneySelectSchemeInfo(string ScheName)
        {
            return dal.MoneySelectSchemeInfo(ScheName);
        }

        /// <summary>
        /// 删除方案名
        /// </summary>
        public bool MoneyDeleteScheme(string ScheName)
        {
            return dal.MoneyDeleteScheme(ScheName);
        }

        /// <summary>
        /// 判断该方案名是否已经存在
        /// </summary>
        public bool MoneySelectSchemeName(string ScheName)
        {
            // This is the bool name test; MoneyInsertSchem does not call it.
            return dal.MoneySelectSchemeName(ScheName);
        }
        #endregion




        #region  交接班收入统计报表BasicMethod

        /// <summary>
        /// 插入方案
        /// </summary>
        public bool JiaoJieInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
        {
            // Same contract as the other inserts, for the 交接班收入统计 report.
            return dal.JiaoJieInsertSchem(dt, stattime, endtime, schemename);

        }

        /// <summary>
        /// 查询方案名
        /// </summary>
        public DataTable JiaoJieSelectSchemeName()
        {
            return dal.JiaoJieSelectSchemeName();
        }

        /// <summary>
        /// 查询方案信息
        /// </summary>
        public DataTable JiaoJieSelectSchemeInfo(string ScheName)
        {
            return dal.JiaoJieSelectSchemeInfo(ScheName);
        }

        /// <summary>
        /// 删除方案名
        /// </summary>
        public bool JiaoJieDeleteScheme(string ScheName)
        {
            return dal.JiaoJieDeleteScheme(ScheName);
        }

        /// <summary>
        /// 判断该方案名是否已经存在
        /// </summary>
        public bool JiaoJieSelectSchemeName(string ScheName)
        {
            // This is the bool name test for this report, matching the other regions.
            return dal.JiaoJieSelectSchemeName(ScheName);
        }
        #endregion
    }
}
