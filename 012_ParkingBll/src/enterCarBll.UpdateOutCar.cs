/*
 * Pushes locally stored parking records to a remote HTTP API: UpdateCar sends pending entry
 * updates and OutCar sends pending exit records. Each method reads a DataTable from dal and builds
 * a JSON body per row that carries the park key. It posts that body through HttpApi.HttpPost and
 * then flags the row through dal as sent or failed, depending on whether the reply's resultcode is
 * 1. The two methods share no state beyond dal and the Parkpubvarable settings, and neither
 * depends on the other having run first.
 */
using Newtonsoft.Json;
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Data;

namespace ParkingBll
{
    public partial class enterCarBll
    {

        /// <summary>
        /// 更新车辆入场信息
        /// </summary>
        public void UpdateCar()
        {
            // Any exception, such as a failed post or a reply that does not parse into
            // relustModel, jumps straight to the catch, so the rows after it are neither posted
            // nor flagged in this call.
            try
            {
                DataTable dt = dal.getUpdateCar();
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Id is used only to flag this row afterwards; only orderNo and carNo go
                        // into the request body.
                        string Id = dt.Rows[i]["id"].ToString();
                        string orderNo = dt.Rows[i]["orderNo"].ToString();
                        string carNo = dt.Rows[i]["carNo"].ToString();
                        dynamic parameters = new System.Dynamic.ExpandoObject();
                        parameters.key = Parkpubvarable.parkKey;
                        parameters.orderNo = orderNo;
                        parameters.carNo = carNo;                      
                        string httpResult = HttpApi.HttpPost("UpdateCar", JsonConvert.SerializeObject(parameters));
                        relustModel relust = JsonConvert.DeserializeObject<relustModel>(httpResult);  //接收返回数据
                        // Only resultcode 1 counts as success; any other code, for example 0 or
                        // -1, sets the fail flag instead, so every parsed reply leads to exactly
                        // one of the two flags.
                        if (relust.resultcode == 1)
                        {//成功上报                            
                            dal.updateUpdateCarflag(Id);//返回数据正常
                        }
                        else
                        {//失败
                            dal.updateUpdateCarFailflag(Id);                           
                        }                        
                        // Fixed half-second pause between posts, so a batch of 10 rows takes at
                        // least 5 seconds.
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile(String.Format("车辆入场记录错误"), LogLevel.Fatal, ex);
            }
        }

        /// <summary>
        /// 更新车辆出场信息
        /// </summary>
        public void OutCar()
        {
            try
            {
                // RecordSort is passed through unchanged to the query that selects the exit rows.
                DataTable dt = dal.getOutCar(Parkpubvarable.RecordSort);  //读取数据
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string orderNo = dt.Rows[i]["orderNo"].ToString();
                        string carNo = dt.Rows[i]["carNo"].ToString();
                        string outTime = dt.Rows[i]["outTime"].ToString();//出场时间
                        string carType = dt.Rows[i]["carType"].ToString();//车辆类型
                        string gateName = dt.Rows[i]["gateName"].ToString(); //出口通道名称
                        string operatorName = dt.Rows[i]["operatorName"].ToString();//操作员
                        string totalAmount = dt.Rows[i]["totalAmount"].ToString();  //应收                            
                        string couponId = dt.Rows[i]["couponId"].ToString(); //优惠券
                        string couponMoney = dt.Rows[i]["couponMoney"].ToString(); //优惠券金额  
                        string walletPayMoney = dt.Rows[i]["walletPayMoney"].ToString(); //钱包支付金额 
                        string freeReason = dt.Rows[i]["freeReason"].ToString(); //免费原因
                       
                        // imgpath is read but not sent; only imgUrl goes into the body and the
                        // flag calls.
                        string imgpath = dt.Rows[i]["imgpath"].ToString();
                        string imgUrl = dt.Rows[i]["imgUrl"].ToString();
                        dynamic parameters = new System.Dynamic.ExpandoObject();
                        parameters.version = Parkpubvarable.InterfaceVersion;
                        parameters.key =Parkpubvarable.parkKey;
                        parameters.carNo = carNo;
                        parameters.orderNo = orderNo;
                        parameters.outTime = outTime;
                        parameters.carType = carType;
                        parameters.gateName = gateName;
                        parameters.operatorName = operatorName;
                        parameters.totalAmount = totalAmount;
                        // The row's couponId column is sent under the name couponKey.
                        parameters.couponKey = couponId;
                        parameters.couponMoney = couponMoney;
                        parameters.walletPayMoney = walletPayMoney;
                        parameters.freeReason = freeReason;
                        parameters.imgUrl = imgUrl;
                        string httpResult = HttpApi.HttpPost("OutCar", JsonConvert.SerializeObject(parameters));
                        relustModel relust = JsonConvert.DeserializeObject<relustModel>(httpResult);  //接收返回数据
                        if (relust.resultcode == 1)//返回数据正常
                        {
                            // Exit rows are flagged by orderNo together with imgUrl rather than by
                            // a row id.
                            dal.UpdateOutCarFlag(orderNo, imgUrl);
                        }
                        else
                        {
                            dal.UpdateOutCarFailFlag(orderNo, imgUrl);
                        }                        
                        // Unlike the fixed 500 ms in UpdateCar, this pause comes from the
                        // configurable HttpPostIntervalTime.
                        System.Threading.Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile(String.Format("车辆出场记录错误"), LogLevel.Fatal, ex);
            }
        }
    }



}
