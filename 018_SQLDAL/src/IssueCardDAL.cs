/*
 * Builds SQL text for a parking and card-issue database and runs it through the shared dbsql
 * helper, returning either a DataSet or the parameter array of a stored-procedure call. Most
 * methods read MYFAXINGSSUE, the card issue table, often joined with MYJIBENZILIAO for user names
 * and with MYCardType for card type names. Many queries leave out rows whose CardState is 5, which
 * the CASE expressions label as cancelled. Some methods pick their source by comparing a date with
 * Model.PubVal.dArchiveDate, or change the card-number filter by Model.PubVal.iICCardDownLoad.
 * Caller-supplied where fragments are pasted into the SQL text as given, while single search
 * values have their apostrophes doubled first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using SQLDAL.db;
using System.Data.SqlClient;

namespace SQLDAL
{
    public partial class IssueCardDAL
    {
        #region 统计查询
        /// <summary>
        /// 统计出场金额
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public SqlParameter[] GetWhereStatistics(string strWhere)
        {
            // Only @str is an input; the other nine parameters are marked Output below, so their
            // values come back from the JJCCarCharge procedure. @Charge is typed Money and the
            // rest are Int.
            SqlParameter[] parameters = new SqlParameter[]
			{
					new SqlParameter("@str", SqlDbType.NVarChar,2500),
					new SqlParameter("@IMONTH", SqlDbType.Int),
                    new SqlParameter("@Qt", SqlDbType.Int),
                    new SqlParameter("@Yue", SqlDbType.Int),
                    new SqlParameter("@YueL", SqlDbType.Int),
                    new SqlParameter("@Linshi", SqlDbType.Int),
                    new SqlParameter("@ChuZhi", SqlDbType.Int),
                    new SqlParameter("@MianFei", SqlDbType.Int),
                    new SqlParameter("@Charge", SqlDbType.Money),
                    new SqlParameter("@PerSon", SqlDbType.Int)
			};
            parameters[0].Value = strWhere;
            parameters[1].Direction = ParameterDirection.Output;
            parameters[2].Direction = ParameterDirection.Output;
            parameters[3].Direction = ParameterDirection.Output;
            parameters[4].Direction = ParameterDirection.Output;
            parameters[5].Direction = ParameterDirection.Output;
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            parameters[8].Direction = ParameterDirection.Output;
            parameters[9].Direction = ParameterDirection.Output;
            // The array itself is returned, so the caller reads each output parameter's Value from
            // the same objects passed to OutPutProc. Index positions matter to callers: 1 is
            // @IMONTH and 9 is @PerSon.
            dbsql.OutPutProc("JJCCarCharge", parameters, false);
            return parameters;
        }
        /// <summary>
        /// 统计入场金额
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public SqlParameter[] GetWhereInStatistics(string strWhere)
        {
            // This is the entry-side counterpart of GetWhereStatistics. It has six parameters, and
            // JJCInCarCharge fills five of them as outputs: @IMONTH, @Yue, @Linshi, @ChuZhi and
            // @MianFei.
            SqlParameter[] parameters = new SqlParameter[]
			{
					new SqlParameter("@str", SqlDbType.NVarChar,2500),
					new SqlParameter("@IMONTH", SqlDbType.Int),
                    new SqlParameter("@Yue", SqlDbType.Int),
                    new SqlParameter("@Linshi", SqlDbType.Int),
                    new SqlParameter("@ChuZhi", SqlDbType.Int),
                    new SqlParameter("@MianFei", SqlDbType.Int)
			};
            parameters[0].Value = strWhere;
            parameters[1].Direction = ParameterDirection.Output;
            parameters[2].Direction = ParameterDirection.Output;
            parameters[3].Direction = ParameterDirection.Output;
            parameters[4].Direction = ParameterDirection.Output;
            parameters[5].Direction = ParameterDirection.Output;
            dbsql.OutPutProc("JJCInCarCharge", parameters, false);
            return parameters;
        }
        #endregion

        #region 发行

        /// <summary>
        /// 检测车辆是否已有发行
        /// </summary>
        /// <param name="CarNo">卡号</param>
        /// <returns></returns>
        public int Exit(string CarNo)
        {
            // A null card number becomes empty, and each apostrophe is doubled so the value stays
            // inside the quoted SQL literal. For example O'1 becomes O''1.
            CarNo = (CarNo ?? "").Replace("'", "''");
            string str = "select * from MYFAXINGSSUE where CardNO='" + CarNo + "' and CardState <> 5";
            DataSet ds = dbsql.GetDataSet(str);

            // Returns the number of matching rows that are not cancelled (CardState 5), not a
            // yes/no flag. A result of 0 means the card has no live issue record, and a result
            // above 1 means there are duplicates.
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 权限设置初始发行
        /// </summary>
        /// <returns>数据集合</returns>
        public DataSet GetFaXing()
        {
            // Returns every issue row, cancelled ones included, unlike GetWhereFaXing.
            string str = "select * from MYFAXINGSSUE";
            DataSet ds = dbsql.GetDataSet(str);

            return ds;
        }

        public int GetFaxingCount()
        {
            string str = "select count(1) from MYFAXINGSSUE";

            // count(1) always yields one row, so Rows[0][0] exists even for an empty table. The
            // cell is turned into a string and then parsed back to an int.
            int ifcount = Convert.ToInt32(dbsql.GetDataSet(str).Tables[0].Rows[0][0].ToString());
            return ifcount;
        }

        /// <summary>
        /// 通过条件获取车辆信息
        /// </summary>
        /// <returns>车辆信息</returns>
        public DataSet GetWhereFaXing()
        {
            // Reads the RVMYFAXINGSSUE view without cancelled cards, newest IssueDate first.
            string str = "select * from RVMYFAXINGSSUE where CardState<>5 order by IssueDate desc";
            DataSet ds = dbsql.GetDataSet(str);

            return ds;
        }

        /// <summary>
        /// 获取黑名单
        /// </summary>
        /// <returns></returns>
        public DataSet GetWhereCancel()
        {
            // Reads the whole MYCarCancelTable with no filter, newest CarIssueDate first.
            string str = "select *   from  dbo.MYCarCancelTable  order by CarIssueDate desc";
            DataSet ds = dbsql.GetDataSet(str);

            return ds;
        }

        /// <summary>
        /// 通过条件获取查询定义
        /// </summary>
        /// <returns>查询定义</returns>
        public DataSet GetWhereFaXing(string where)
        {
            StringBuilder strSql = new StringBuilder();
            // The CASE expression turns CardState codes 0 to 5 into display text. Any other code
            // becomes NULL because there is no ELSE. dbo.JJCZXT converts SubSystem for display.
            strSql.Append("SELECT f.CardNO, f.UserNO,CASE f.CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState, f.CardYJ, dbo.JJCZXT(f.SubSystem) AS SubSystem, f.CarIssueDate, f.CarIssueUserCard, ");
            strSql.Append(" (SELECT TOP 1 UserName FROM MYJIBENZILIAO WHERE f.CarIssueUserCard =UserNO)AS CarIssueUserName,f.Balance, f.CarValidStartDate, f.CarValidEndDate, f.CPH, ");
            strSql.Append(" f.CarType, f.CarPlace, f.CarWithdrawCardDate, f.CarWithdrawOptCard, ");
            // Only the first 64 characters of CarValidMachine are passed to dbo.VALIDNO together
            // with the card number. The same is done for MJValidMachine below.
            strSql.Append(" dbo.VALIDNO(LEFT(f.CarValidMachine, 64), f.CardNO) AS CarValidMachine, f.CarValidZone, ");
            strSql.Append(" f.CarMemo, f.MJIssueDate, f.MJIssueUserCard, f.MJEndDate, ");
            strSql.Append("f.MJValidStartTime,f.MJValidEndTime, dbo.VALIDNO(LEFT(f.MJValidMachine, 64), ");
            strSql.Append("f.CardNO) AS MJValidMachine, f.MJWithdrawCardDate, f.MJWithdrawOptCard, ");
            strSql.Append("f.MJMemo, f.IssueDate, f.WithdrawDate, f.IssueUserCard, ");
            strSql.Append("f.WithdrawUserCard, f.LossregDate, f.LossregUserCard, ISNULL(j.UserName, '') ");
            strSql.Append("AS UserName, ISNULL(j.HomeAddress, '') AS HomeAddress, ISNULL(j.DeptName, '') AS DeptName, ");
            strSql.Append("f.CardIDNO, f.DownloadSignal, f.CarPic, t.CardType AS CarCardType, ");
            strSql.Append("f.CarCardType AS CardType,j.MobNumber, ");
            // MJCardType codes 1, 2 and 3 get labels, and any other value is returned as stored
            // through the ELSE branch.
            strSql.Append("CASE f.MJCardType WHEN 1 THEN '管理卡' WHEN 2 THEN '用户卡' WHEN 3 THEN '临时卡' ELSE f.MJCardType END AS MJCardType");
            // The comma joins act as inner joins, so an issue row is dropped if its card type,
            // owner or issuing user has no match. Alias m adds no columns; it only requires
            // IssueUserCard to exist in MYJIBENZILIAO.
            strSql.Append(" FROM dbo.MYFAXINGSSUE f,MYJIBENZILIAO j,MYCardType t,MYJIBENZILIAO m  where f.CarCardType = t.Identifying  and f.UserNO = j.UserNO AND f.IssueUserCard = m.UserNO");
            // The caller's condition follows an "and", so it must be a non-empty, complete SQL
            // predicate that may use the aliases f, j, t and m.
            strSql.Append(" and f.CardState<>5 and " + where + " order by f.IssueDate desc ");
            DataSet ds = dbsql.GetDataSet(strSql.ToString());

            return ds;
        }


        /// <summary>
        /// 获取某黑名单信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetWhereCancel(string where)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the parameterless overload, this one sorts by CancelTime, and the caller's
            // condition is required because it follows "where".
            strSql.Append("select *   from  MYCarCancelTable");
            strSql.Append(" where " + where + " order by CancelTime desc");
            DataSet ds = dbsql.GetDataSet(strSql.ToString());

            return ds;
        }
        #endregion
        /// <summary>
        /// Runs two statements in one batch, so the returned DataSet normally holds two tables.
        /// Table 0 holds the detail rows. Table 1 holds the distinct values of one column, chosen
        /// by iType: 0 for CarSpecification, 1 for CarColor, 2 for CarTypeName. Any other iType
        /// adds no second statement, so only table 0 comes back.
        /// </summary>
        public DataSet GetCarTypeSum(string strwhere,int iType)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("SELECT CardType,SFJE,SFGate,YSJE,CarTypeName,CarSpecification,CarColor FROM vMycargooutrecord ");
            // The first statement gets a WHERE only when a filter is given. The second statement
            // always has a WHERE, so an empty filter is replaced by the always-true 1=1 further
            // down.
            if (!string.IsNullOrEmpty(strwhere))
            {
                strSql.Append(" where " + strwhere + "");
            }
            strSql.Append(";");
            strSql.AppendLine();
            // Example: strwhere "" and iType 1 give "SELECT ... FROM vMycargooutrecord ;" followed
            // by "SELECT DISTINCT ISNULL(CarColor, '') AS type1 FROM vMycargooutrecord WHERE 1=1
            // GROUP BY CarColor;".
            if (string.IsNullOrEmpty(strwhere)) strwhere = "1=1";
            switch (iType)
            {
                case 2:
                    // ISNULL maps NULL names to an empty string, so missing values are grouped as
                    // one '' entry.
                    strSql.Append("SELECT DISTINCT ISNULL(CarTypeName, '')  AS type1   FROM vMycargooutrecord WHERE " + strwhere + " GROUP BY CarTypeName;");
                    break;
                case 1:
                    strSql.Append("SELECT DISTINCT ISNULL(CarColor, '')  AS type1   FROM vMycargooutrecord WHERE " + strwhere + " GROUP BY CarColor;");
                    break;
                case 0:
                    strSql.Append("SELECT DISTINCT ISNULL(CarSpecification, '')  AS type1  FROM vMycargooutrecord WHERE " + strwhere + " GROUP BY CarSpecification;");
                    break;
            }
            return dbsql.GetDataSet(strSql.ToString());
        }

        #region 车辆金额
        /// <summary>
        /// 设置查询条件
        /// </summary>
        /// <param name="sWhere">查询条件</param>
        /// <returns>查询得的记录</returns>
        public DataSet GetWhereMoney(string sWhere = "", string startTime = "", string endTime = "")
        {
            // Lists money operations from MYICMONEY between startTime and endTime, joined to the
            // card's plate, type and owner. sWhere is an optional extra predicate.
            StringBuilder strSql = new StringBuilder();
            // Both time bounds are placed inside quoted literals, so apostrophes are doubled and
            // null becomes empty. Both bounds are inclusive (>= and <=).
            startTime = (startTime ?? "").Replace("'", "''");
            endTime = (endTime ?? "").Replace("'", "''");

            // The CASE turns OptType codes into labels; a code not listed gives NULL. The derived
            // table A adds the operator's name through a LEFT JOIN, so operations with no matching
            // operator are kept and shown as '管理员' (administrator). The outer WHERE keeps only
            // operations whose card exists in MYFAXINGSSUE.
            strSql.Append(@"
SELECT
	A.CardNO,
	MYFAXINGSSUE.CPH,
	T.CardType AS CarCardType,
	MYJIBENZILIAO.UserName,
  MYJIBENZILIAO.DeptName,
	A.OptDate,
	A.SFJE,
	CASE
	A.OptType 
		WHEN '1' THEN
	'车场区发行' 
	WHEN '3' THEN
	'车场区充值' 
	WHEN '5' THEN
	'车场区退卡' 
	WHEN '7' THEN
	'有卡退款' 
	WHEN '9' THEN
	'挂失退款' 
	WHEN 'D' THEN
	'押金退款' 
	WHEN 'E' THEN
	'发卡押金' 
	WHEN 'F' THEN
	'月卡延期金额' 
	WHEN 'G' THEN
	'临时收费' 
	WHEN 'H' THEN
	'线下现金' 
	WHEN 'J' THEN
	'平台现金' 
	WHEN 'K' THEN
	'用户微信' 
	END AS OptType,
	A.NewStartDate,
	A.NewEndDate,
	A.LastEndDate,
	MYJIBENZILIAO.HomeAddress,
	A.Remark,
    ISNULL(A.OperatorName, '管理员') AS OperatorName,
    A.OperatorCardNO
FROM
	(SELECT MYICMONEY.*,m.UserName AS OperatorName FROM MYICMONEY LEFT JOIN MYJIBENZILIAO M ON M.UserNO= OperatorCardNO WHERE OptDate >= 
'" + startTime + @"' 
	AND OptDate <= 
'" + endTime + @"') AS A,
	MYFAXINGSSUE
	LEFT JOIN MYCardType T ON MYFAXINGSSUE.CarCardType= T.Identifying
	LEFT JOIN MYJIBENZILIAO ON MYJIBENZILIAO.UserNO= MYFAXINGSSUE.UserNO
WHERE
	A.CardNO= MYFAXINGSSUE.CardNO 
");
            // Only an exact empty string skips the extra condition. Any other value is ANDed after
            // the card join and may use the aliases A and T or the table names MYFAXINGSSUE and
            // MYJIBENZILIAO.
            if (sWhere == "")
            {
                strSql.Append(" order by OptDate desc");
            }
            else
            {
                strSql.Append(" and " + sWhere + " order by OptDate desc");
            }
            DataSet ds = dbsql.GetDataSet(strSql.ToString());

            return ds;
        }
        #endregion

        #region 延期
        /// <summary>
        /// 通过条件获取延期
        /// </summary>
        /// <returns>延期</returns>
        public DataSet GetWherePostpone()
        {
            // Returns every row of JJCVICVALID, newest optdate first.
            string str = "select * from JJCVICVALID order by optdate desc";
            DataSet ds = dbsql.GetDataSet(str);

            return ds;
        }

        /// <summary>
        /// 通过条件获取延期
        /// </summary>
        /// <returns>延期</returns>
        public DataSet GetWherePostpone(string where)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select * from JJCVICVALID");
            // The caller's predicate is required here because it is placed directly after "where".
            strSql.Append(" where " + where + " order by optdate desc");
            DataSet ds = dbsql.GetDataSet(strSql.ToString());

            return ds;
        }
        #endregion

        #region 挂失
        /// <summary>
        /// 通过条件获取挂失
        /// </summary>
        /// <returns>挂失</returns>
        public DataSet GetWhereLoss()
        {
            // CardState 1, 2 and 3 are compared as text literals. In the CASE mappings used
            // elsewhere these are the two lost states and the unblock-not-yet-downloaded state.
            string str = "select * from MYFAXINGSSUE where CardState='2' or CardState='1' or CardState='3'";
            DataSet ds = dbsql.GetDataSet(str);

            return ds;
        }

        /// <summary>
        /// 通过条件获取挂失
        /// </summary>
        /// <returns>挂失</returns>
        public DataSet GetWhereLoss(string where)
        {
            StringBuilder strSql = new StringBuilder();
            // Comma join: only lost-state cards whose UserNO exists in MYJIBENZILIAO are returned.
            strSql.Append("select a.CardNO, b.UserName, b.DeptName, a.LossregDate,a.LossregDate,a.LossregUserCard,a.CardState,a.CarValidEndDate from MYFAXINGSSUE a , MYJIBENZILIAO b");
            // The caller's predicate comes first and is followed by "and", so it must be
            // non-empty. It can refer to the aliases a and b.
            strSql.Append(" where " + where + " and a.UserNO=b.UserNO and (a.CardState='2' or a.CardState='1' or a.CardState='3')");
            DataSet ds = dbsql.GetDataSet(strSql.ToString());

            return ds;
        }
        #endregion

        #region 有效期
        /// <summary>
        /// 通过条件获取有效期
        /// </summary>
        /// <returns>有效期</returns>
        public DataSet GetWhereDeadline()
        {
            // The catch only rethrows with the original stack trace, so errors reach the caller
            // unchanged.
            try
            {
                // EndDate is the number of whole day boundaries from now to CarValidEndDate. An
                // end date 10 days ahead gives 10, and one 3 days past gives -3. This overload
                // reads the RVMYFAXINGSSUE view without filtering by state or type.
                string str = "select CPH,CardNO,CarCardType,CarValidStartDate,CarValidEndDate,DATEDIFF(DAY,GETDATE(),CarValidEndDate) as EndDate,UserName,DeptName from RVMYFAXINGSSUE";
                DataSet ds = dbsql.GetDataSet(str);

                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>查询得的记录</returns>
        public DataSet GetWhereDeadline(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Both branches build the same query. Only a non-empty where is appended, after
                // "and".
                if (where == "")
                {
                    strSql.Append("select a.CPH,a.CardNO,c.CardType as CarCardType,a.CarValidStartDate,a.CarValidEndDate,DATEDIFF(DAY,GETDATE(),a.CarValidEndDate) as EndDate,a.CarIssueDate,b.UserNO,b.UserName,b.DeptName,b.MobNumber,b.HomeAddress,b.ZipCode from dbo.MYFAXINGSSUE a,dbo.MYJIBENZILIAO b,MYCardType c where a.UserNO=b.UserNO and c.Identifying=a.CarCardType");
                    // Only cards whose CarCardType starts with 'Mth' or 'Fre' and that are not
                    // cancelled are listed. Rows need a matching user and card type because of the
                    // comma joins.
                    strSql.Append(" and (left(a.CarCardType,3)='Mth' or left(a.CarCardType,3)='Fre') and CardState<>5");
                }
                else
                {
                    strSql.Append("select a.CPH,a.CardNO,c.CardType as CarCardType,a.CarValidStartDate,a.CarValidEndDate,DATEDIFF(DAY,GETDATE(),a.CarValidEndDate) as EndDate,a.CarIssueDate,b.UserNO,b.UserName,b.DeptName,b.MobNumber,b.HomeAddress,b.ZipCode from dbo.MYFAXINGSSUE a,dbo.MYJIBENZILIAO b,MYCardType c where a.UserNO=b.UserNO and c.Identifying=a.CarCardType");
                    strSql.Append(" and (left(a.CarCardType,3)='Mth' or left(a.CarCardType,3)='Fre') and CardState<>5  and  " + where);
                }
                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 车场收费统计查询
        /// <summary>
        /// 使用条件查询车场收费统计,临时收费为1，充值为3
        /// </summary>
        /// <param name="where">where查询条件</param>
        /// <param name="Date">时间</param>
        /// <returns>查询内容</returns>
        public DataSet GetWhereCarCharge(string where, DateTime Date)
        {
            StringBuilder strSql = new StringBuilder();
            // A Date strictly after Model.PubVal.dArchiveDate reads vMycargooutrecord. A Date
            // equal to or before it reads VStatistics. Both sources are filtered by the same
            // caller predicate and sorted by OutTime.
            if (Date > Model.PubVal.dArchiveDate)
            {
                strSql.Append("select * from vMycargooutrecord");
                strSql.Append(" where " + where + " order by OutTime desc");
            }
            else
            {
                strSql.Append("select * from VStatistics");
                strSql.Append(" where " + where + "  order by OutTime desc");
            }
            DataSet ds = dbsql.GetDataSet(strSql.ToString());

            return ds;
        }

        /// <summary>
        /// Returns nine decimals in a fixed order. Indexes 0 to 7 are the SFJE sums for card type
        /// groups ending in A, B, C, D, E, F, G and H. Index 8 is the YSJE sum. Callers read the
        /// values by position, so the order of the blocks below must not change.
        /// </summary>
        public List<decimal> GetCardTypeMoney(string strWhere, DateTime Date)
        {
            List<Decimal> lstCardTypeMoney = new List<decimal>();
            string strSql = "";

            //月卡
            if (Date > Model.PubVal.dArchiveDate)
            {
                // Each group query uses the same view choice as GetWhereCarCharge, and strWhere is
                // ANDed after the CardType list, so it must be a non-empty predicate.
                strSql = "select SUM(SFJE) from vMycargooutrecord where (CardType='TmpA' or CardType='StrA' or CardType='MtpA') and " + strWhere;
            }
            else
            {
                strSql = "select SUM(SFJE) from VStatistics where (CardType='TmpA' or CardType='StrA' or CardType='MtpA') and " + strWhere;
            }
            // SUM returns NULL when no rows match. In that case 0 is added. Otherwise the same
            // query is run again and its cell is converted. Example: no matching rows gives 0, and
            // two rows of 5 and 7.5 give 12.5.
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            //季卡
            if (Date > Model.PubVal.dArchiveDate)
            {
                strSql = "select SUM(SFJE) from vMycargooutrecord where (CardType='TmpB' or CardType='StrB' or CardType='MtpB') and " + strWhere;
            }
            else
            {
                strSql = "select SUM(SFJE) from VStatistics where (CardType='TmpB' or CardType='StrB' or CardType='MtpB') and " + strWhere;
            }
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            //半年卡
            if (Date > Model.PubVal.dArchiveDate)
            {
                strSql = "select SUM(SFJE) from vMycargooutrecord where (CardType='TmpC' or CardType='StrC' or CardType='MtpC') and " + strWhere;
            }
            else
            {
                strSql = "select SUM(SFJE) from VStatistics where (CardType='TmpC' or CardType='StrC' or CardType='MtpC') and " + strWhere;
            }
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            //年卡
            if (Date > Model.PubVal.dArchiveDate)
            {
                strSql = "select SUM(SFJE) from vMycargooutrecord where (CardType='TmpD' or CardType='StrD' or CardType='MtpD') and " + strWhere;
            }
            else
            {
                strSql = "select SUM(SFJE) from VStatistics where (CardType='TmpD' or CardType='StrD' or CardType='MtpD')  and " + strWhere;
            }
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            //周卡
            if (Date > Model.PubVal.dArchiveDate)
            {
                // From group E onward only the Tmp and Mtp variants are summed; there is no Str
                // variant.
                strSql = "select SUM(SFJE) from vMycargooutrecord where (CardType='TmpE' or CardType='MtpE') and " + strWhere;
            }
            else
            {
                strSql = "select SUM(SFJE) from VStatistics where (CardType='TmpE' or CardType='MtpE') and " + strWhere;
            }
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            //时段卡
            if (Date > Model.PubVal.dArchiveDate)
            {
                strSql = "select SUM(SFJE) from vMycargooutrecord where (CardType='TmpF' or CardType='MtpF') and " + strWhere;
            }
            else
            {
                strSql = "select SUM(SFJE) from VStatistics where (CardType='TmpF' or CardType='MtpF') and " + strWhere;
            }
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            //抵用卡
            if (Date > Model.PubVal.dArchiveDate)
            {
                strSql = "select SUM(SFJE) from vMycargooutrecord where (CardType='TmpG' or CardType='MtpG') and " + strWhere;
            }
            else
            {
                strSql = "select SUM(SFJE) from VStatistics where (CardType='TmpG' or CardType='MtpG') and " + strWhere;
            }
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            //免费卡
            if (Date > Model.PubVal.dArchiveDate)
            {
                strSql = "select SUM(SFJE) from vMycargooutrecord where (CardType='TmpH' or CardType='MtpH') and " + strWhere;
            }
            else
            {
                strSql = "select SUM(SFJE) from VStatistics where (CardType='TmpH' or CardType='MtpH') and " + strWhere;
            }
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            //车辆实收
            strSql = "select SUM(YSJE) from VStatistics where " + strWhere;
            // Unlike the group sums, the YSJE total always reads VStatistics, whatever Date is,
            // and uses strWhere as the whole predicate.
            lstCardTypeMoney.Add(Convert.ToDecimal(dbsql.GetDataSet(strSql).Tables[0].Rows[0][0] == DBNull.Value ? 0 : dbsql.GetDataSet(strSql).Tables[0].Rows[0][0]));

            return lstCardTypeMoney;
        }
        #endregion

        #region 车场入场查询
        /// <summary>
        /// 使用条件查询车场入场统计
        /// </summary>
        /// <param name="where">where查询条件</param>
        /// <returns>查询内容</returns>
        public DataSet GetWhereInCarCharge(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Reads entry records from vMycarcomerecord, newest InTime first. The predicate is
                // required because it follows "where".
                strSql.Append("select * from vMycarcomerecord");
                strSql.Append(" where " + where + " order by InTime desc");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 自定义查询方法

        public DataSet GetSavedQuery(string where, string sLang)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                // Only the exact string "Chinese" selects ShowField_CN. Any other value, null
                // included, selects ShowField_EN. Either column is returned as ShowField so
                // callers see the same schema.
                if (sLang == "Chinese")
                {
                    strSql.Append("select Window ,SaveName,ShowField_CN as ShowField,RealField,OP,SearchValue,DataType,Selected,CurrentShow from tblQuery");
                }
                else
                {
                    strSql.Append("select Window ,SaveName,ShowField_EN as ShowField,RealField,OP,SearchValue,DataType,Selected,CurrentShow from tblQuery");
                }

                strSql.Append(" where " + where);
                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds;
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetQueryValue(string sTable, string sField, string sWhere = "")
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                // sTable and sField are inserted as raw SQL identifiers. Grouping by the field
                // makes the values distinct. TOP 50 limits the result to the first 50 in sorted
                // order, in one column named fieldvalue.
                strSql.Append("select top 50 " + sField + " as fieldvalue from " + sTable);
                if (sWhere != "")
                {
                    strSql.Append(" where " + sWhere);
                }
                strSql.Append(" group by " + sField + " order by " + sField);
                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds;
            }
            catch
            {
                throw;
            }
        }
        public DataSet GetQueryValueMoney(string sTable, string sField, string sWhere = "")
        {
            try
            {
                // For the operator field the query ignores sTable and sWhere. It returns the names
                // of users found as CarIssueUserCard on issue records, not operator names from
                // MYICMONEY.
                if (sField == "A.OperatorCardNO")
                {
                    string sSql1 = "SELECT MYJIBENZILIAO.UserName as fieldvalue FROM MYFAXINGSSUE JOIN MYJIBENZILIAO ON" +
                     " MYFAXINGSSUE.CarIssueUserCard = MYJIBENZILIAO.UserNO group by MYJIBENZILIAO.UserName order by MYJIBENZILIAO.UserName";
                    return dbsql.GetDataSet(sSql1);
                }
                // The filter is applied inside the derived table, where the alias A is not yet
                // defined, so the A. prefix is removed from OptDate. An empty filter becomes 1=1
                // so the inner WHERE stays valid. sTable is not used by this query.
                sWhere = sWhere.Replace("A.OptDate", "OptDate");
                if (sWhere == "") sWhere = "1=1";
                StringBuilder strSql = new StringBuilder();
                // The FROM part repeats the joins of GetWhereMoney, so sField can name the same
                // columns (A.*, T.*, MYFAXINGSSUE.*, MYJIBENZILIAO.*). The result is at most 50
                // distinct values.
                strSql.Append("SELECT TOP	50 " + sField + " AS fieldvalue FROM(SELECT MYICMONEY.*,m.UserName AS OperatorName FROM MYICMONEY LEFT JOIN MYJIBENZILIAO M ON M.UserNO= OperatorCardNO WHERE " + sWhere + ") AS A,MYFAXINGSSUE LEFT JOIN MYCardType T ON MYFAXINGSSUE.CarCardType = T.Identifying LEFT JOIN MYJIBENZILIAO ON MYJIBENZILIAO.UserNO = MYFAXINGSSUE.UserNO WHERE A.CardNO = MYFAXINGSSUE.CardNO GROUP BY " + sField + " ORDER BY " + sField);

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds;
            }
            catch
            {
                throw;
            }

        }
        public DataSet GetQueryValueIssue(string sTable, string sField, string sWhere = "")
        {
            try
            {
                // For the issuer field the result has two columns: IssueUserCard and a display
                // name in fieldvalue, where user number '000000' is shown as '平台管理员' (platform
                // administrator). sTable and sWhere are ignored in this branch.
                if (sField == "f.IssueUserCard")                       //卡片发行查询
                {
                    string sSql1 = "SELECT TOP 50 IssueUserCard,case IssueUserCard WHEN '000000' THEN '平台管理员' ELSE J.USERNAME END  AS fieldvalue " + " FROM dbo.MYFAXINGSSUE f,MYJIBENZILIAO j,MYCardType t WHERE f.CarCardType = t.Identifying AND f.IssueUserCard = j.UserNO AND f.CardState<> 5 AND f.CarIssueDate >= '2019-01-16' GROUP BY IssueUserCard,J.USERNAME ORDER BY IssueUserCard,J.USERNAME";
                    return dbsql.GetDataSet(sSql1);
                }       
                    StringBuilder strSql = new StringBuilder();
                    // sTable is not used; the joined issue, user and card-type tables are always
                    // queried, so sField may use the aliases f, j and t.
                    strSql.Append("select top 50 " + sField + " as fieldvalue from dbo.MYFAXINGSSUE f,MYJIBENZILIAO j,MYCardType t ");
                    // Both branches keep the inner joins and leave out cancelled cards. A
                    // non-empty sWhere is ANDed after them.
                    if (sWhere != "")
                    {
                        strSql.Append("where f.CarCardType = t.Identifying  and f.UserNO = j.UserNO and f.CardState<>5 and " + sWhere);
                    }
                    else
                    {
                        strSql.Append("where f.CarCardType = t.Identifying  and f.UserNO = j.UserNO and f.CardState<>5");
                    }
                    strSql.Append(" group by " + sField + " order by " + sField);
                    DataSet ds = dbsql.GetDataSet(strSql.ToString());

                    return ds;


            }
            catch
            {
                throw;
            }
        }
        
        #endregion

        #region 编号查询
        /// <summary>
        /// 模糊查询车辆信息
        /// </summary>
        /// <param name="CarNo">查询条件</param>
        /// <returns>车辆信息</returns>
        public DataSet GetSelectFaXing(string CarNo)
        {
            try
            {
                string str = string.Empty;
                // Null becomes empty and apostrophes are doubled. % and _ in the input are still
                // treated by LIKE as wildcards, and an empty value matches every non-null card
                // number.
                CarNo = (CarNo ?? "").Replace("'", "''");

                // When iICCardDownLoad is 1, any card number containing the text matches.
                // Otherwise only card numbers whose trimmed length is exactly 8 are returned.
                if (Model.PubVal.iICCardDownLoad == 1)
                {
                    str = "Select CardNO, CASE CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState,CarCardType,CarValidStartDate, CarValidEndDate, DownloadSignal,CarValidMachine,CPH,CPHDownloadSignal from MYFAXINGSSUE where CardNO like '%" + CarNo + "%'";
                }
                else
                {
                    str = "Select CardNO,CASE CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState,CarCardType,CarValidStartDate, CarValidEndDate, DownloadSignal,CarValidMachine,CPH,CPHDownloadSignal from MYFAXINGSSUE where CardNO like '%" + CarNo + "%' and len(ltrim(rtrim(CardNO)))=8";
                }
                DataSet ds = dbsql.GetDataSet(str);

                return ds;
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetSelectFaXingToCardType(string CarNo)
        {
            try
            {
                string str = string.Empty;
                CarNo = (CarNo ?? "").Replace("'", "''");

                if (Model.PubVal.iICCardDownLoad == 1)
                {
                    // Joins MYCardType so that CarCardType holds the type name rather than the
                    // identifier. Cards without a matching type are dropped.
                    str = @"Select f.CardNO, CASE f.CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState,t.CardType CarCardType,f.CarValidStartDate, f.CarValidEndDate, f.DownloadSignal,f.CarValidMachine,f.CPH,f.CPHDownloadSignal from MYFAXINGSSUE f,MYCardType t where t.Identifying=f.CarCardType and f.CardNO like '%" + CarNo + "%'";
                }
                else
                {
                    str = @"Select f.CardNO,CASE f.CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState,t.CardType CarCardType,f.CarValidStartDate, f.CarValidEndDate, f.DownloadSignal,f.CarValidMachine,f.CPH,f.CPHDownloadSignal from MYFAXINGSSUE f,MYCardType t where t.Identifying=f.CarCardType and CardNO like '%" + CarNo + "%' and len(ltrim(rtrim(CardNO)))=8";
                }
                DataSet ds = dbsql.GetDataSet(str);

                return ds;
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetSelectFaXingToCPHToCardType(string strCPH)
        {
            try
            {
                string str = string.Empty;
                // Same as GetSelectFaXingToCardType, but it matches the plate number CPH by
                // substring instead of the card number. The 8-character card-number rule still
                // applies when iICCardDownLoad is not 1.
                strCPH = (strCPH ?? "").Replace("'", "''");

                if (Model.PubVal.iICCardDownLoad == 1)
                {
                    str = @"Select f.CardNO, CASE f.CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState,t.CardType CarCardType,f.CarValidStartDate, f.CarValidEndDate, f.DownloadSignal,f.CarValidMachine,f.CPH,f.CPHDownloadSignal from MYFAXINGSSUE f,MYCardType t where t.Identifying=f.CarCardType and f.CPH like '%" + strCPH + "%'";
                }
                else
                {
                    str = @"Select f.CardNO,CASE f.CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState,t.CardType CarCardType,f.CarValidStartDate, f.CarValidEndDate, f.DownloadSignal,f.CarValidMachine,f.CPH,f.CPHDownloadSignal from MYFAXINGSSUE f,MYCardType t where t.Identifying=f.CarCardType and CPH like '%" + strCPH + "%' and len(ltrim(rtrim(CardNO)))=8";
                }
                DataSet ds = dbsql.GetDataSet(str);

                return ds;
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetSelectFaXingToCPH(string strCPH)
        {
            try
            {
                string str = string.Empty;
                strCPH = (strCPH ?? "").Replace("'", "''");

                if (Model.PubVal.iICCardDownLoad == 1)
                {
                    // Reads the VMYFAXINGSSUEType view, so CardState is returned as stored, not as
                    // the text labels the other search methods produce.
                    str = @"Select CardNO,CardState,CarCardType,CarValidStartDate, CarValidEndDate, DownloadSignal,CarValidMachine,CPH,CPHDownloadSignal from VMYFAXINGSSUEType where CPH like '%" + strCPH + "%'";
                }
                else
                {
                    str = @"Select CardNO,CardState,CarCardType,CarValidStartDate, CarValidEndDate, DownloadSignal,CarValidMachine,CPH,CPHDownloadSignal from VMYFAXINGSSUEType where CPH like '%" + strCPH + "%' and len(ltrim(rtrim(CardNO)))=8";
                }
                DataSet ds = dbsql.GetDataSet(str);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 获取挂失黑名单

        public DataSet GetLoadH()
        {
            StringBuilder strSql = new StringBuilder();
            // Returns cards that have a row in myIclost, whose SubSystem starts with '1', and
            // whose state is 1 or 2. An inner join is used, so a card missing from either source
            // is left out.
            strSql.Append("Select vMyfaxingssue.CardNO,vMyfaxingssue.CarCardType,vMyfaxingssue.CPH,vMyfaxingssue.CarValidStartDate,vMyfaxingssue.CarValidEndDate,vMyfaxingssue.CarValidMachine from myIclost ,vMyfaxingssue where myIclost.CardNO=vMyfaxingssue.CardNO and " +
                           " left(vMyfaxingssue.SubSystem,1)='1'  and (vMyfaxingssue.CardState=2 or vMyfaxingssue.CardState=1)");
            DataSet ds = dbsql.GetDataSet(strSql.ToString());
            return ds;
        }
        #endregion

        #region 下载车牌
        /// <summary>
        /// 获取车牌需要下载
        /// </summary>
        /// <returns></returns>
        public DataSet GetBlacklistCPHDownLoad(int WorkstationNo)
        {
            try
            {
                string strSql = "";
                StringBuilder str = new StringBuilder();

               // DownloadSignal holds one character per workstation. SQL SUBSTRING is 1-based, so
               // WorkstationNo 3 checks the third character. A row is returned when that character
               // is '0' and AddDelete is '0'.
               str.Append("Select * from MYBlacklist where substring(DownloadSignal,");
               str.Append(WorkstationNo.ToString() + ",1)='0' and  AddDelete='0' ");
                 
                DataSet ds = dbsql.GetDataSet(str.ToString());

                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
