/*
 * Records a coupon pushed for a parking order. Execute reads nine fields from the request JSON and
 * normalises the expiry time. It then passes everything to couponPullBll.couponPull and returns
 * its result through sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;
using System;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 优惠券推送及领取（实时金额）
    /// </summary>
    public class CouponPullHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "CouponPull";

        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="clienting"></param>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            Newtonsoft.Json.Linq.JObject objRtn = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(strJson);
            // Every field read here is required; a missing one makes ToString throw before
            // anything is stored. The merchant name is stored with the fixed prefix 平台优惠 in front
            // of whatever name arrives.
            string key = objRtn["key"].ToString();
            //停车订单号
            string orderNo = objRtn["orderNo"].ToString();
            //优惠券类型
            string couponType = objRtn["couponType"].ToString();
            //元/小时
            string couponValue = objRtn["couponValue"].ToString();
            //过期时间
            string invalidTime = objRtn["invalidTime"].ToString();
            //优惠券序列valueKey
            string couponKey = objRtn["couponKey"].ToString();
            //商户Id
            string merchantId = objRtn["merchantId"].ToString();
            //商户名
            string merchantName = "平台优惠" + objRtn["merchantName"].ToString();
            //优惠券状态
            string couponStatus = objRtn["couponStatus"].ToString();
            couponPullBll picp = new couponPullBll();

            // invalidTime is parsed by Convert.ToDateTime under the current culture and rewritten
            // as yyyy-MM-dd HH:mm:ss. An unparseable value therefore throws FormatException here.
            var modle = picp.couponPull(key, orderNo, couponType, couponValue, Convert.ToDateTime(invalidTime).ToString("yyyy-MM-dd HH:mm:ss"), couponKey, merchantId, merchantName, couponStatus);
            sendModel.sessionMsg = modle;
        }
    }
}
