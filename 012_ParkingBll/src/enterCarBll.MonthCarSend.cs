/*
 * Sends each pending monthly-rental car record from the data layer to the remote HTTP API, one row
 * at a time. A row whose stuat is "1" is posted to MthCarIssueSend with its owner and period
 * fields, and a row whose stuat is "0" is posted to MthCarFailSend with its cancel user and time.
 * After either post, the plate is marked through updatemthCarflag when resultcode is 1, or through
 * updatemthCarFailflag otherwise. A single try block covers the whole batch, so any exception
 * stops the remaining rows and is logged.
 */
using System;
using ParkingModel;
using ParkingData;
using System.Data;
using ParkingSqlHelper;
using System.Threading;
using Newtonsoft.Json;

namespace ParkingBll
{
    /// <summary>
    /// 临时进场业务
    /// </summary>
    public partial class enterCarBll
    {
        #region 月租车信息发送
        public void MonthCarSend() {
            try
            {
                mthCarDal mthDal = new mthCarDal();
                DataTable dt = mthDal.getmthCar();
                if (dt.Rows.Count > 0)
                {
                    // Rows are handled one after another, each waiting for its HTTP reply before
                    // the next starts.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        #region 取数据
                        // A DBNull column gives an empty string here rather than throwing.
                        string carNo = dt.Rows[i]["carNo"].ToString();
                        string carType = dt.Rows[i]["carType"].ToString();
                        string userNo = dt.Rows[i]["userNo"].ToString();
                        string beginTime = dt.Rows[i]["beginTime"].ToString();
                        string endTime = dt.Rows[i]["endTime"].ToString();
                        string iusseTime = dt.Rows[i]["iusseTime"].ToString();
                        string carSpalcesNum = dt.Rows[i]["carSpalcesNum"].ToString();
                        string userName = dt.Rows[i]["userName"].ToString();
                        string mobNumber = dt.Rows[i]["mobNumber"].ToString();
                        string homeAddress = dt.Rows[i]["homeAddress"].ToString();
                        string MachineNo = Convert.ToString(dt.Rows[i]["MachineNo"]);
                        string ParkNo = Convert.ToString(dt.Rows[i]["ParkNo"]);
                        string stuat = dt.Rows[i]["stuat"].ToString();
                        // An empty or DBNull slot count is sent as "1"; for example, a row with no
                        // carSpalcesNum value posts carSpalcesNum = "1".
                        if (string.IsNullOrEmpty(carSpalcesNum))
                        {
                            carSpalcesNum = "1";
                        }
                        #endregion
                        // Rows with any stuat other than "1" or "0" are not posted and not
                        // flagged, but they still wait through the Sleep below.
                        if (stuat == "1")
                        {
                            // The carSpaceNo field sent to the API takes its value from the userNo
                            // column.
                            var postData = new
                            {
                                version = Parkpubvarable.InterfaceVersion,
                                key = Parkpubvarable.parkKey,
                                carNo = carNo,  //车牌号码  
                                carType = carType,   //车辆类型
                                carSpaceNo = userNo,  //车位编号
                                beginTime = beginTime, //开始时间
                                endTime = endTime,   //结束时间  
                                iusseTime = iusseTime,  //发卡时间 
                                carSpalcesNum = carSpalcesNum,   //车位数
                                userName = userName,   //车主姓名    
                                mobNumber = mobNumber,       //车主手机号
                                homeAddress = homeAddress,    //车主家庭住址
                                machineNo = MachineNo,
                                parkNo = ParkNo
                            };
                            string httpData = HttpApi.HttpPost("MthCarIssueSend", JsonConvert.SerializeObject(postData));
                            relustModel model = JsonConvert.DeserializeObject<relustModel>(httpData);
                            // Only resultcode 1 counts as success; any other code marks the plate
                            // through the fail flag. A reply that does not deserialize into a
                            // model throws instead, and that ends the batch.
                            if (model.resultcode == 1)
                            {
                                mthDal.updatemthCarflag(carNo);
                            }
                            else
                            {
                                mthDal.updatemthCarFailflag(carNo);
                            }
                        }
                        else if(stuat=="0")
                        {
                            // If no cancel record is found, the current local time and an empty
                            // user name are sent.
                            string cancelTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            string cancelUser = "";
                            // The cancel record of this plate with the latest issue date supplies
                            // the cancel time and user for this car.
                            DataTable mthDatatable = mthDal.GetWhereCancel(carNo);
                            if (mthDatatable != null && mthDatatable.Rows.Count > 0)
                            {
                                // The stored value is parsed and reformatted so the API always
                                // gets "yyyy-MM-dd HH:mm:ss". An empty CancelTime makes
                                // Convert.ToDateTime throw, which ends the batch through the outer
                                // catch.
                                cancelTime = Convert.ToDateTime(mthDatatable.Rows[0]["CancelTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                cancelUser = mthDatatable.Rows[0]["CancelUserName"].ToString();
                            }
                            var postData = new
                            {
                                version = Parkpubvarable.InterfaceVersion,
                                key = Parkpubvarable.parkKey,
                                carNo = carNo,  //车牌号码  
                                cancelUser=cancelUser,
                                cancelTime=cancelTime
                            };
                            string httpData = HttpApi.HttpPost("MthCarFailSend", JsonConvert.SerializeObject(postData));
                            relustModel model = JsonConvert.DeserializeObject<relustModel>(httpData);
                            if (model.resultcode == 1)
                            {
                                mthDal.updatemthCarflag(carNo);
                            }
                            else
                            {
                                mthDal.updatemthCarFailflag(carNo);
                            }
                        }
                       
                        // Throttles the posts with a pause after every row. The pause follows the
                        // last row as well.
                        Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller sees a normal return
                // even when part of the batch was never sent.
                LogManagement.WriteToFile("月租车信息发送错误", LogLevel.ERROR, ex);
            }
         }
        #endregion
    }
}
