/*
 * Pushes locally queued records to the remote parking platform one row at a time: lane camera data
 * for each sentry box, and cancellations of reserved parking spaces. Each method reads its pending
 * rows from a data-access class and posts each row as JSON, with the interface version and park
 * key, to a "Park/" endpoint. It then flags the row by the reply's resultcode: 1 sets the sent
 * flag, and any other value sets the fail flag. The thread sleeps for the configured interval
 * after each post, so a batch of n rows blocks the caller for at least n intervals.
 */
using Aliyun.OSS;
using Aliyun.OSS.Common;
using Newtonsoft.Json;
using ParkingData;
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Data;

namespace ParkingBll
{
    public partial class enterCarBll
    {

        #region 定时发送岗亭车道摄像头数据
        public void SentryBoxSend()
        {
            try
            {
                mthCarDal mthCarDal = new mthCarDal();
                DataTable dt = mthCarDal.getsentryBox();//获取未上传的车道摄像头信息
                // An empty table skips the loop, so nothing is posted and nothing is flagged.
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string id = dt.Rows[i]["id"].ToString();
                        string sentrybox_No = dt.Rows[i]["sentrybox_No"].ToString();
                        string vehichlejson = dt.Rows[i]["vehichlejson"].ToString();
                        string eidtTime = dt.Rows[i]["eidtTime"].ToString();
                        // The property names, including the spellings eidtTime and vehichlejson,
                        // become the JSON keys as written; vehichlejson is a string, so it is sent
                        // as escaped text, not as a nested object.
                        dynamic data = new
                        {
                            version = Parkpubvarable.InterfaceVersion,
                            key = Parkpubvarable.parkKey,//车场编码
                            sentrybox_No = sentrybox_No,
                            vehichlejson = vehichlejson,
                            eidtTime = eidtTime,
                        };
                        string postData = HttpApi.HttpPost("SentryBoxSend", JsonConvert.SerializeObject(data), false, "Park/");

                        relustModel relust = JsonConvert.DeserializeObject<relustModel>(postData);
                        if (relust.resultcode == 1)
                        {
                            // Each row is flagged right after its own post, so rows already sent
                            // keep their flags even if a later row throws.
                            mthCarDal.updateSentryBoxflag(id);
                        }
                        else
                        {
                            mthCarDal.updateSentryBoxFailflag(id);
                        }
                        //根据配置的时间间隔进行线程等待
                        System.Threading.Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch wraps the whole loop, so one throwing row skips every row after it
                // until the next call.
                LogManagement.WriteToFile("岗亭车道信息发送错误", LogLevel.Error, ex);
            }
        }

        #endregion

        #region 删除预约车辆
        public void DelReserveCarInfoSend()
        {
            try
            {
                reserveParkSpaceDal dal = new reserveParkSpaceDal();
                DataTable dt = dal.GetDelReserveCar();
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Convert.ToInt32 throws on a non-numeric id, which ends the batch through
                        // the catch.
                        int id = Convert.ToInt32(dt.Rows[i]["id"].ToString());
                        string orderNo = dt.Rows[i]["orderNo"].ToString();

                        dynamic delData = new
                        {
                            version = Parkpubvarable.InterfaceVersion,
                            key = Parkpubvarable.parkKey,//车场
                            orderNo = orderNo
                        };
                        // Only the order number is sent to name the reservation; the local id is
                        // kept just for flagging the row.
                        string postData = HttpApi.HttpPost("CancelReserveParkSpace", JsonConvert.SerializeObject(delData), false, "Park/");

                        relustModel relust = JsonConvert.DeserializeObject<relustModel>(postData);

                        if (relust.resultcode == 1)
                        {
                            dal.UpdateReserveCar(id);
                        }
                        else
                        {
                            dal.UpdateReserveCarFail(id);
                        }
                        //根据配置的时间间隔进行线程等待
                        System.Threading.Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }
                }
            }
            catch (Exception ex)
            {
                // 记录删除预约车辆的错误信息
                LogManagement.WriteToFile("删除预约车辆错误", LogLevel.Error, ex);
            }
        }
        #endregion
    }
}
