/*
 * Sends pending offline payment orders upstream one at a time. PayOrder reads the pending rows
 * from dal.getPayOrder and builds a JSON payload for each one from the row and the park-wide
 * settings in Parkpubvarable. It posts that payload to the "PayOrder" endpoint. The reply's
 * resultcode then decides, through dal, whether the row's sent flag or its failed flag is set.
 */
using ParkingData;
using ParkingModel;
using ParkingSqlHelper;
using Newtonsoft.Json;
using System;
using System.Data;

namespace ParkingBll
{
    public partial class enterCarBll
    {
       public void  PayOrder()
        {
            // Each order has its own try, so an exception on one order is logged, that order is
            // marked failed, and the orders after it are still sent.
            try
            {
                // Pending orders come from the data layer; an empty table means nothing is sent.
                DataTable dt = dal.getPayOrder();
                if (dt.Rows.Count > 0)
                {
                    for (var i=0;i<dt.Rows.Count;i++)
                    {
                        var payOrderNo = dt.Rows[i]["payOrderNo"].ToString();
                        try
                        {
                        var orderNo = dt.Rows[i]["orderNo"].ToString();
                        var carNo = dt.Rows[i]["carNo"].ToString();
                        var carType = dt.Rows[i]["carType"].ToString();
                        var payTime = dt.Rows[i]["payTime"].ToString();
                        var enterTime = dt.Rows[i]["enterTime"].ToString();
                        var payType = dt.Rows[i]["payType"].ToString();
                        var couponId = (dt.Rows[i]["couponId"] ?? "0").ToString();
                        var couponMoney = (dt.Rows[i]["couponMoney"] ?? "0").ToString();
                        var payedMoney = Convert.ToString(dt.Rows[i]["payedMoney"]);
                        decimal discountMoney;
                        // TryParse leaves 0 when the text is empty or not a number, so a NULL
                        // payedMoney is sent as "0.00", while "12.5" becomes "12.50".
                        Decimal.TryParse(payedMoney, out discountMoney);
                        var payMoney = Convert.ToString(dt.Rows[i]["payMoney"]);
                        decimal discountMoney1;
                        Decimal.TryParse(payMoney, out discountMoney1);
                        dynamic parm = new System.Dynamic.ExpandoObject();
                        parm.version = Parkpubvarable.InterfaceVersion;
                        parm.key = Parkpubvarable.parkKey;
                        parm.payOrderNo = payOrderNo;
                        parm.orderNo = orderNo;
                        parm.carNo = carNo;
                        parm.carType = carType;
                        parm.payTime = payTime;
                        // The value is already a decimal, so Convert.ToDecimal changes nothing.
                        // payMoney is formatted the same way as payedMoney and is 0 when parsing
                        // fails.
                        parm.payMoney = (Convert.ToDecimal(discountMoney1).ToString("0.00"));
                        parm.enterTime = enterTime;
                        parm.payType = payType;
                        parm.couponKey = couponId;
                        parm.payedMoney = (discountMoney.ToString("0.00"));
                        // An empty couponMoney, which is what ToString gives for a database NULL,
                        // is sent as "". Otherwise it is formatted to two decimals, so "5" becomes
                        // "5.00", and text that isn't a number throws into the catch below.
                        parm.couponMoney = (string.IsNullOrEmpty(couponMoney) ? "" :(Convert.ToDecimal(couponMoney).ToString("0.00")));
                        string AccessToken = HttpApi.HttpPost(typeof(HttpApi),"PayOrder", JsonConvert.SerializeObject(parm), false, "PayOrder/");

                        // A reply that deserializes to null makes the resultcode read throw, which
                        // lands in the catch and marks the order failed.
                        resultEnterModel resultcode = JsonConvert.DeserializeObject<resultEnterModel>(AccessToken);
                        // Only resultcode 1 counts as accepted; any other code sets the fail flag.
                        if (resultcode.resultcode == 1)
                        {
                            dal.updatePayOrderflag(payOrderNo);
                        }
                        else
                        {
                            dal.updatePayOrderFailflag(payOrderNo);
                        }
                        // The pause spaces out successive posts; an order that throws skips it.
                        System.Threading.Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                        }
                        catch (Exception ex)
                        {
                            LogManagement.WriteToFile("线下支付订单上发错误", LogLevel.ALL, ex);
                            dal.updatePayOrderFailflag(payOrderNo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when reading the pending orders fails; no order flag is changed in that
                // case.
                LogManagement.WriteToFile("线下支付订单上发错误", LogLevel.ALL, ex);
            }

        }
    }
}
