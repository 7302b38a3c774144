/*
 * Uploads shift-handover records: it reads rows from WorkHandoverDal.GetWorkHandoverRecord, copies
 * each row's columns into a dynamic object, wraps that object with the interface version and park
 * key, and posts the JSON to the PutWorkHandover endpoint. The reply's resultcode decides whether
 * the row is marked through UpdateHandoverRecord or UpdateHandoverRecordFail, and the method
 * pauses between posts. Any exception ends the whole batch and is only logged.
 */
using System;
using ParkingModel;
using ParkingData;
using System.Threading;
using System.Data;
using ParkingSqlHelper;
using System.Globalization;//图片存储
using System.Drawing.Imaging;

using System.Data.SqlClient;
using System.Security.Cryptography;
using Newtonsoft.Json;

using System.Net.Sockets;

namespace ParkingBll
{
    /// <summary>
    /// 通行记录BLL
    /// </summary>
    public partial class enterCarBll
    {
        /// <summary>
        /// 换班登记记录
        /// </summary>
        public void SendWorkHandoverRecord()
        {
            try
            {
                // One DAL instance serves the read and every per-row status update.
                WorkHandoverDal dal = new WorkHandoverDal();
                DataTable dt = dal.GetWorkHandoverRecord();
                // A null or empty table skips the loop, so nothing is posted.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The ID is kept in a local because it is both sent as WorkHandover_ID and
                        // used to mark the row after the post.
                        int ID = Convert.ToInt32(dt.Rows[i]["ID"].ToString());
                        dynamic data = new System.Dynamic.ExpandoObject();
                        data.WorkHandover_ID = ID;
                        // Money columns are sent in their string form, while counts and times are
                        // parsed; a DBNull here becomes an empty string rather than failing.
                        data.ACarReceiptMoney = dt.Rows[i]["ACarReceiptMoney"].ToString();
                        data.BCarReceiptMoney = dt.Rows[i]["BCarReceiptMoney"].ToString();
                        data.CCarReceiptMoney = dt.Rows[i]["CCarReceiptMoney"].ToString();
                        data.DCarReceiptMoney = dt.Rows[i]["DCarReceiptMoney"].ToString();
                        // Convert.ToInt32 on a string throws for an empty or non-numeric value, so
                        // a NULL count jumps to the catch and leaves the later rows unsent in this
                        // call.
                        data.ChargeCarCount = Convert.ToInt32(dt.Rows[i]["ChargeCarCount"].ToString());
                        data.FreeCarCount = Convert.ToInt32(dt.Rows[i]["FreeCarCount"].ToString());
                        data.InAllCount = Convert.ToInt32(dt.Rows[i]["InAllCount"].ToString());
                        data.OutAllCount = Convert.ToInt32(dt.Rows[i]["OutAllCount"].ToString());
                        data.IntoFreeCarCount = Convert.ToInt32(dt.Rows[i]["IntoFreeCarCount"].ToString());
                        data.OutACarCount = Convert.ToInt32(dt.Rows[i]["OutACarCount"].ToString());
                        data.OutBCarCount = Convert.ToInt32(dt.Rows[i]["OutBCarCount"].ToString());
                        data.OutCCarCount = Convert.ToInt32(dt.Rows[i]["OutCCarCount"].ToString());
                        data.OutDCarCount = Convert.ToInt32(dt.Rows[i]["OutDCarCount"].ToString());
                        data.InTempCarCount = Convert.ToInt32(dt.Rows[i]["InTempCarCount"].ToString());
                        data.OutTempCarCount = Convert.ToInt32(dt.Rows[i]["OutTempCarCount"].ToString());
                        // Dates are parsed from their string form using the current culture.
                        data.PutDateTime = Convert.ToDateTime(dt.Rows[i]["PutDateTime"].ToString());
                        data.PayableMoney = dt.Rows[i]["PayableMoney"].ToString();
                        data.ReceivedMoney = dt.Rows[i]["ReceivedMoney"].ToString();
                        data.SoftOpenGateCount = Convert.ToInt32(dt.Rows[i]["SoftOpenGateCount"].ToString());
                        data.StoreCarDeductMoney = dt.Rows[i]["StoreCarDeductMoney"].ToString();
                        data.ToPersonName = dt.Rows[i]["ToPersonName"].ToString();
                        data.GoPersonName = dt.Rows[i]["GoPersonName"].ToString();
                        data.WorkStartTime = Convert.ToDateTime(dt.Rows[i]["WorkStartTime"].ToString());
                        data.WorkEndTime = Convert.ToDateTime(dt.Rows[i]["WorkEndTime"].ToString());
                        data.Parking_Key = Parkpubvarable.parkKey;

                        // The envelope carries the park key at the top level as well as inside the
                        // payload under data.
                        dynamic requestData = new System.Dynamic.ExpandoObject();
                        requestData.version = Parkpubvarable.InterfaceVersion;
                        requestData.key = Parkpubvarable.parkKey;
                        requestData.data = data;

                        string ss = HttpApi.HttpPost("PutWorkHandover", JsonConvert.SerializeObject(requestData), false, "Park/");
                        // The response text is deserialized into relustModel, and resultcode 1
                        // counts as success.
                        relustModel result = JsonConvert.DeserializeObject<relustModel>(ss);
                        if (result.resultcode == 1)
                        {
                            dal.UpdateHandoverRecord(ID);
                        }
                        else
                        {
                            // Any other result code marks the row as failed rather than leaving it
                            // untouched.
                            dal.UpdateHandoverRecordFail(ID);
                        }
                        // The sleep runs after every row, whatever the outcome, spacing the posts
                        // by HttpPostIntervalTime.
                        Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged at INFO level and the method returns normally, so
                // callers never see the failure.
                LogManagement.WriteToFile("发送换班登记记录失败", LogLevel.INFO, ex);
            }
        }
    }
}
