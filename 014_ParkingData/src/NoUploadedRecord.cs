/*
 * Copies local parking records into zh_ staging tables: active monthly passes go to zh_MthCar and
 * entry records go to zh_EnterCar. Both methods take the same path. They read the source rows with
 * DbHelper.GetTable, reshape each row, query the target for an earlier copy, and insert only when
 * none is found, adding the ExecuteNonQuery results into the return value. Nothing is kept between
 * calls, so either method can be run again and again, and the duplicate checks keep a record from
 * being inserted twice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ParkingModel;
using ParkingSqlHelper;

namespace ParkingData
{
    /// <summary>
    /// Has no state, and its two public methods do not depend on each other.
    /// </summary>
    public class NoUploadedRecord
    {
        /// <summary>
        /// 同步月租车信息
        /// </summary>
        public int SyncMonthRecord()
        {
            // A pass already copied (same plate, valid, same issue time) is skipped, so each call
            // inserts only the active passes not yet in zh_MthCar.
            string sql = "select F.CPH,F.CarCardType,F.CarValidStartDate,F.CarValidEndDate,F.CarIssueDate,F.UserNO,J.UserName,J.HomeAddress,J.MobNumber,J.ZipCode from MYFAXINGSSUE F " +
                         " left join MYJIBENZILIAO J on F.UserNO=J.UserNO where F.CardState=0";

            // The join runs without parameters. A null or empty result returns 0 without touching
            // zh_MthCar.
            DataTable dt = DbHelper.GetTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                // iCnt adds up only the insert results, so passes skipped as already synced add
                // nothing.
                int iCnt = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    #region 按卡类前缀转换为对应编号（3字打头）
                    // A DBNull column becomes an empty string through ToString, so a pass without
                    // a plate is still copied with an empty carNo.
                    string carno = dt.Rows[i]["CPH"].ToString();
                    string cartype = dt.Rows[i]["CarCardType"].ToString();
                    // Card types shorter than 4 characters, and any unlisted prefix, fall back
                    // to 3651. The prefix test ignores case, so "mtha..." gives 3652.
                    if (cartype.Length >= 4)
                    {
                        // Only the first four characters decide the code. For example, "MTHC-01"
                        // gives 3654, "freb" gives 3657, and "TEMP" gives 3651, while "MTHA1" and
                        // "MTHAZ" both give 3652.
                        if (cartype.Substring(0, 4).ToUpper() == "MTHA")
                        { cartype = "3652"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "MTHB")
                        { cartype = "3653"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "MTHC")
                        { cartype = "3654"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "MTHD")
                        { cartype = "3655"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "FREA")
                        { cartype = "3656"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "FREB")
                        { cartype = "3657"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "MTHE")
                        { cartype = "3661"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "MTHF")
                        { cartype = "3662"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "MTHG")
                        { cartype = "3663"; }
                        else if (cartype.Substring(0, 4).ToUpper() == "MTHH")
                        { cartype = "3664"; }
                        else
                        { cartype = "3651"; }
                    }
                    else
                    { cartype = "3651"; }
                    #endregion

                    // A DBNull date turns into an empty string, which Convert.ToDateTime rejects
                    // with a FormatException that ends the loop and the whole call. Parsing uses
                    // the current culture.
                    DateTime beginTime = System.Convert.ToDateTime(dt.Rows[i]["CarValidStartDate"].ToString());    //有效开始时间(年月日)
                    DateTime endTime = System.Convert.ToDateTime(dt.Rows[i]["CarValidEndDate"].ToString());       //有效结束时间(年月日)
                    DateTime issueTime = System.Convert.ToDateTime(dt.Rows[i]["CarIssueDate"].ToString());        //发行时间(年月日时分秒)
                    // The owner fields come from the left join, so a pass whose UserNO has no
                    // MYJIBENZILIAO row gets empty strings for name, address, phone and space
                    // name.
                    string userNo = dt.Rows[i]["UserNO"].ToString();                                              //客户编号
                    string userName = dt.Rows[i]["UserName"].ToString();                                          //客户名称
                    string homeAddress = dt.Rows[i]["HomeAddress"].ToString();                                    //家庭住址
                    string mobNumber = dt.Rows[i]["MobNumber"].ToString();                                        //联系电话
                    string carSpaceName = dt.Rows[i]["ZipCode"].ToString();                                       //车位名称
                    string carSpalcesNum = "1";                                                                   //车位个数
                    string stuat = "0";

                    //判断数据是否已同步，防止重复上传
                    sql = "select * from zh_MthCar where carNo=@carNo and stuat=1 and iusseTime=@iusseTime";
                    // The issue time is compared as a yyyy-MM-dd HH:mm:ss string, so any fraction
                    // of a second in CarIssueDate is dropped before the match.
                    DataTable dtSyn = DbHelper.GetTable(sql, new List<SqlParameter>() { new SqlParameter("@carNo", carno), new SqlParameter("@iusseTime", issueTime.ToString("yyyy-MM-dd HH:mm:ss")) });
                    if (dtSyn != null && dtSyn.Rows.Count > 0)
                    {
                        continue;
                    }

                    sql = "insert into zh_MthCar (carNo,carType,beginTime,endTime,iusseTime,userNo,userName,homeAddress,"
                        + "mobNumber,carSpalcesNum,stuat,synflag) values (@carNo,@carType,@beginTime,"
                        + "@endTime,@iusseTime,@userNo,@userName,@homeAddress,@mobNumber,"
                        + "@carSpalcesNum,@stuat,@synflag)";
                    // Every value, dates included, is sent as a string parameter, so SqlClient
                    // infers NVarChar and the database converts each value to its column type.
                    List<SqlParameter> lstParam = new List<SqlParameter>()
                    {
                        new SqlParameter("@carNo", carno),
                        new SqlParameter("@carType", cartype),
                        new SqlParameter("@beginTime", beginTime.ToString("yyyy-MM-dd HH:mm:ss")),
                        new SqlParameter("@endTime", endTime.ToString("yyyy-MM-dd HH:mm:ss")),
                        new SqlParameter("@iusseTime", issueTime.ToString("yyyy-MM-dd HH:mm:ss")),
                        new SqlParameter("@userNo", userNo),
                        new SqlParameter("@userName", userName),
                        new SqlParameter("@homeAddress", homeAddress),
                        new SqlParameter("@mobNumber", mobNumber),
                        new SqlParameter("@carSpalcesNum", carSpaceName),
                        new SqlParameter("@stuat", carSpalcesNum),
                        new SqlParameter("@synflag", stuat),
                    };

                    // An exception thrown here propagates out, and the count reached so far is not
                    // returned.
                    iCnt += DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParam.ToArray());
                }
                return iCnt;
            }
            else
            {
                return 0;
            }
        }        

        /// <summary>
        /// 同步入口记录到第三方
        /// </summary>
        public int SyncCarInRecord()
        {
            // The cut-off is the current local time written into the SQL text, so this returns
            // every entry record up to now, not only the ones still to copy. The duplicate check
            // below filters out the rest.
            string sql = "select * from MYCARCOMERECORD where InTime <= '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            DataTable dt = DbHelper.GetTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                int iCnt = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string carno = dt.Rows[i]["CPH"].ToString();
                    string cardNo = dt.Rows[i]["CardNO"].ToString();
                    string cardType = dt.Rows[i]["CardType"].ToString();
                    // As in SyncMonthRecord, an empty or unparsable InTime throws and ends the
                    // call.
                    DateTime inTime = System.Convert.ToDateTime(dt.Rows[i]["InTime"].ToString());
                    string inGateName = dt.Rows[i]["InGateName"].ToString();
                    string inOperator = dt.Rows[i]["InOperator"].ToString();
                    string InPicStr = dt.Rows[i]["InPic"].ToString();
                    // reserveOrderNo and the three zero counters are the same for every row and
                    // are later sent as the strings "", "0", "0" and "0".
                    string reserveOrderNo = "";
                    int walletTotalMoney = 0;
                    int lockstuat = 0;
                    int imgflag = 0;

                    #region 生成车辆的进场流水号OrderNo
                    string OrderNo = "";
                    // Example: the plate "XA12345" gives Substring(1, Math.Min(6, 6)), which is
                    // "A12345", so the order number is 17 timestamp digits, then "-", then A12345.
                    // A one-character plate leaves nothing after the dash.
                    if (!string.IsNullOrEmpty(carno))
                    {
                        // Skips the first plate character and takes at most the next six.
                        OrderNo = System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + carno.Substring(1, Math.Min(6, carno.Length - 1));
                    }
                    else
                    {
                        // Without a plate, the whole CardNO follows the dash, so the duplicate
                        // check then keys on the card number.
                        OrderNo = System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + cardNo;
                    }
                    #endregion

                    //判断数据是否已同步，防止重复上传
                    // The time part of the order number differs on each run, so an earlier copy is
                    // found by the identifier after the dash and the entry time.
                    sql = "select top 1 * from zh_EnterCar where orderNo like @orderNo and enterTime=@enterTime";
                    // Substring(IndexOf('-')) keeps the dash, giving for example "-A12345", and
                    // the leading % lets LIKE match any earlier timestamp in front of it. The
                    // timestamp digits contain no dash, so IndexOf finds the separator. enterTime
                    // is matched as a string to the second.
                    List<SqlParameter> lstCheck = new List<SqlParameter>()
                    {
                        new SqlParameter("@orderNo", "%" + OrderNo.Substring(OrderNo.IndexOf('-'))),
                        new SqlParameter("@enterTime", inTime.ToString("yyyy-MM-dd HH:mm:ss")),
                    };
                    // Any matching row, fetched with top 1, is enough to skip this entry record.
                    DataTable dtSyn = DbHelper.GetTable(sql, lstCheck);
                    if (dtSyn != null && dtSyn.Rows.Count > 0)
                    {
                        continue;
                    }
                    else
                    {
                        // synflag is written as the literal '0' in the SQL text rather than sent
                        // as a parameter.
                        sql = "insert into zh_EnterCar(orderNo,carNo,carType,enterTime,gateName,operatorName,"
                           + "imgpath,reserveOrderNo,walletTotalMoney,lockstuat,imgflag,synflag)values (@orderNo,"
                        + "@carNo,@carType,@enterTime,@gateName,@operatorName,"
                        + "@imgpath,@reserveOrderNo,@walletTotalMoney,"
                      + "@lockstuat,@imgflag,'0')";
                        // The insert binds enterTime from inTime.ToString(), the current culture's
                        // default format, while the check above uses the yyyy-MM-dd HH:mm:ss
                        // string.
                        List<SqlParameter> lstParam = new List<SqlParameter>()
                        {
                            new SqlParameter("@orderNo", OrderNo),
                            new SqlParameter("@carNo", carno),
                            new SqlParameter("@carType", cardType),
                            new SqlParameter("@enterTime", inTime.ToString()),
                            new SqlParameter("@gateName", inGateName),
                            new SqlParameter("@operatorName", inOperator),
                            new SqlParameter("@imgpath", InPicStr),
                            new SqlParameter("@reserveOrderNo", reserveOrderNo),
                            new SqlParameter("@walletTotalMoney", walletTotalMoney.ToString()),
                            new SqlParameter("@lockstuat", lockstuat.ToString()),
                            new SqlParameter("@imgflag", imgflag.ToString()),
                        };

                        iCnt += DbHelper.ExecuteNonQuery(CommandType.Text, sql, lstParam.ToArray());
                    }
                }
                // Returns the summed insert results, to which rows skipped as duplicates add
                // nothing. An empty or null source table returns 0 below.
                return iCnt;
            }
            else
            {
                return 0;
            }
        }
    }
}
