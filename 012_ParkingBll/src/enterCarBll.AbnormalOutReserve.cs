/*
 * Pushes locally stored records to a remote HTTP API in two batch passes on enterCarBll.
 * OutAbnorCar reads abnormal exit rows from the class's dal, posts each row as JSON to the
 * "AboutCar" endpoint, and marks the row as sent or failed according to the reply's resultcode,
 * pausing between posts. reserveSend reads reserve rows through its own mthCarDal, sends each row
 * by GET with escaped query values, and flags only the rows the server accepts. In both methods an
 * exception ends the whole pass at the current row and is logged.
 */
using ParkingData;
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;

namespace ParkingBll
{
    public partial class enterCarBll
    {
        /// <summary>
        /// 车辆异常出场记录
        /// </summary>
        public void OutAbnorCar()
        {
            try
            {

                DataTable dtou = dal.getOutCaryc();
             
                if (dtou.Rows.Count > 0)
                {
                    for (int i = 0; i < dtou.Rows.Count; i++)
                    {
                        string orderNo = dtou.Rows[i]["orderNo"].ToString();
                        string carNo = dtou.Rows[i]["carNo"].ToString();
                        string outTime = dtou.Rows[i]["outTime"].ToString();
                        string carType = dtou.Rows[i]["carType"].ToString();
                        string gateName = dtou.Rows[i]["gateName"].ToString();
                        string operatorName = dtou.Rows[i]["operatorName"].ToString();
                        string totalAmount = dtou.Rows[i]["totalAmount"].ToString();
                        string ImgPath = dtou.Rows[i]["imgpath"].ToString();

                        // imgUrl stays an empty string, and that empty value goes both to the API
                        // and to whichever flag update runs.
                        string imgUrl = "";

                        #region 发送车辆信息

                        var informationObj = new
                        {
                            version = Parkpubvarable.InterfaceVersion,
                            key= Parkpubvarable.parkKey,
                            carNo= carNo,
                            orderNo= orderNo,
                            outTime= outTime,
                            carType= carType,
                            gateName= gateName,
                            operatorName= operatorName,
                            totalAmount= totalAmount,
                            imgUrl= imgUrl,
                        };
                        string parameterData = Newtonsoft.Json.JsonConvert.SerializeObject(informationObj);
                        string information = ParkingSqlHelper.HttpApi.HttpPost("AboutCar", parameterData);
                        relustModel resp = Newtonsoft.Json.JsonConvert.DeserializeObject<relustModel>(information);
                        // Only a resultcode of 1 counts as success. Any other code still gets
                        // recorded, through UpdateOutCarFailFlag.
                        if(resp.resultcode==1)
                        {
                            dal.UpdateOutCarFlag(orderNo, imgUrl);
                        }
                        else
                        {
                            dal.UpdateOutCarFailFlag(orderNo, imgUrl);
                        }
                        #endregion
                        // The pause runs after every row, including the last one, so a batch of 5
                        // rows waits 5 times HttpPostIntervalTime in total.
                        Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure on any row, whether in the HTTP call, the JSON parsing or a flag
                // update, skips all the rows after it in this pass.
                LogManagement.WriteToFile("车辆异常出场记录错误", LogLevel.LogToDbAndFile, e);
            }
        }
        /// <summary>
        /// 人事信息发送
        /// </summary>
        public void reserveSend()
        {
            try
            {
                // This local dal hides the class field, so reserve reads and updates go through
                // mthCarDal rather than the dal used by OutAbnorCar.
                mthCarDal dal = new mthCarDal();
                System.Data.DataTable reserve = dal.getReserve();
                if (reserve.Rows.Count > 0)
                {
                    for (int r = 0; r < reserve.Rows.Count; r++)
                    {
                        string orderNo = reserve.Rows[r]["orderNo"].ToString();
                        string carNo = reserve.Rows[r]["carNo"].ToString();
                        StringBuilder s = new StringBuilder();
                        s.Append("reserveSend?parkKey=" + Parkpubvarable.parkKey);
                        // Escaping keeps characters such as '&' or non-ASCII plate text from
                        // breaking the query string. parkKey is appended without escaping.
                        s.Append("&orderNo=" + Uri.EscapeDataString(orderNo));
                        s.Append("&carNo=" + Uri.EscapeDataString(carNo));
                        string json = ParkingSqlHelper.HttpApi.HttpGet(s.ToString());
                        relustModel resp = Newtonsoft.Json.JsonConvert.DeserializeObject<relustModel>(json);
                        // Unlike OutAbnorCar, a rejected row gets no flag update at all.
                        if (resp.resultcode == 1)
                        {
                            dal.updateReserveflag(orderNo);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                LogManagement.WriteToFile("人事信息发送错误", LogLevel.LogToDbAndFile, e);
            }
        }
    }
}
