/*
 * Handles a coupon-issue request and answers with a JSON-serialized relustmode. The parkKey must
 * equal Parkpubvarable.parkKey; then orderNo is looked up for its carNo, and only then are the
 * coupon fields stored through couponPullDal together with that carNo. Each outcome sets result (1
 * on success, 0 otherwise), a message and actionName "couponPull".
 */
using ParkingData;
using ParkingModel;
using static ParkingModel.getCarPriceModel;
using ParkingSqlHelper;
using System;
using System.Data;

namespace ParkingBll
{
    public class couponPullBll
    {
        /// <summary>
        /// One instance per couponPullBll; both the order lookup and the coupon write go through
        /// it.
        /// </summary>
        couponPullDal dal = new couponPullDal();
        //优惠券下发接口
        public string couponPull(string parkKey,string orderNo, string couponType, string couponValue, string invalidTime, string couponId, string merchantId, string merchantName, string couponStatus)
        {
            ParkingModel.getCarPriceModel.relustmode relustmode = new ParkingModel.getCarPriceModel.relustmode();
            try
            {
                // This is an ordinal, case-sensitive comparison, and a mismatch returns result 0
                // without calling the data layer.
                if (parkKey == Parkpubvarable.parkKey)
                {
                    //订单号对应车牌号
                    DataTable datacar = dal.getcarEnterCarNo(orderNo);
                    if (datacar.Rows.Count > 0)
                    {
                        // If several rows match the order number, only the first one's carNo is
                        // used.
                        string strcarNo = datacar.Rows[0]["carNo"].ToString();
                        // When the data layer returns false, this becomes result 0 with the
                        // failure message rather than an exception.
                        if (dal.couponPull(parkKey,orderNo, strcarNo, couponType, couponValue, invalidTime, couponId, merchantId, merchantName, couponStatus))
                        {
                            relustmode.result = 1;
                            relustmode.msg = "优惠券下发成功!";
                            relustmode.actionName = "couponPull";
                            return Newtonsoft.Json.JsonConvert.SerializeObject(relustmode);
                        }
                        else
                        {
                            relustmode.result = 0;
                            relustmode.msg = "优惠券下发失败!";
                            relustmode.actionName = "couponPull";
                            return Newtonsoft.Json.JsonConvert.SerializeObject(relustmode);
                        }
                    }
                    else
                    {
                        relustmode.result = 0;
                        relustmode.msg = "订单号错误,订单不存在";
                        relustmode.actionName = "couponPull";
                        return Newtonsoft.Json.JsonConvert.SerializeObject(relustmode);
                    }
                }
                else
                {
                    relustmode.result = 0;
                    relustmode.msg = "车场parkKey错误！";
                    relustmode.actionName = "couponPull";
                    return Newtonsoft.Json.JsonConvert.SerializeObject(relustmode);
                }
            }
            catch (Exception err)
            {
                // Exceptions from the lookup or the store are logged and then reported as result 0
                // carrying the exception's message, instead of propagating.
                LogManagement.WriteToFile("优惠券下发异常", LogLevel.ERROR, err);
                relustmode.result = 0;
                relustmode.msg = err.Message;
                relustmode.actionName = "couponPull";
                return Newtonsoft.Json.JsonConvert.SerializeObject(relustmode);
            }
        }
    }
}
