/*
 * Answers an exit-lane request to confirm which order the exit PC should charge, and returns the
 * result as a JSON-serialized EstCarOutModel. The request is checked in stages: the park key
 * against the global setting, the lane number, then the lane row from lockCarDal. That row
 * supplies the device address and channel used to drive the LED display through SedBll. With no
 * order number, the method looks up the lane's current exit record. With an order number, it may
 * first read the lane's vehicle detector and refuse the order while another car's unlocked payment
 * is pending.
 */
using System.Data;
using System.Text;
using System;
using System.Linq;

namespace ParkingBll
{
    /// <summary>
    /// 车辆出场-业务逻辑处理-出口PC
    /// </summary>
    public class EstCarOutBll
    {
        /// <summary>
        /// 出场确认收费查询订单
        /// </summary>
        /// <param name="parkKey"></param>
        /// <param name="ctrlNumber"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public string SelectEstCarOutOrder(string parkKey, string ctrlNumber, string orderNo)
        {
            // Single response object filled by whichever branch runs and serialized once at the
            // end, including when an exception is caught.
            ParkingModel.EstCarOutModel esModel = new ParkingModel.EstCarOutModel();
            try
            {
                // 车场parkKey正确
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    int ctrlNo;
                    // ctrlNo is reused as the numeric lane argument for every GetEstCarOut call
                    // below.
                    bool flagCrlNumber = int.TryParse(ctrlNumber, out ctrlNo);
                    // A null, empty or non-numeric lane number yields result 0 without touching
                    // the database or devices.
                    if (string.IsNullOrEmpty(ctrlNumber) || !flagCrlNumber)
                    {
                        esModel.result = 0;
                        esModel.msg = "机号格式不正确";
                    }
                    else
                    {
                        // result stays 1 on every later branch, including "no lane" and the
                        // LED-prompt branches; those are told apart by msg, and data is assigned
                        // only on the success paths.
                        esModel.result = 1;
                        #region  【获取车道信息】
                        ParkingData.lockCarDal daL = new ParkingData.lockCarDal();
                        // Only the first returned row is used, so the first matching lane wins if
                        // several share this number.
                        DataTable dtLock = daL.getOpenID1(ctrlNumber);
                        if (dtLock.Rows.Count > 0)
                        {
                            string IP = dtLock.Rows[0]["IP"].ToString();
                            // Convert.ToInt32 throws on an empty or non-numeric column, which
                            // lands in the catch and returns result 0.
                            int OpenID = Convert.ToInt32(dtLock.Rows[0]["OpenID"].ToString());
                            int XieYi = Convert.ToInt32(dtLock.Rows[0]["XieYi"].ToString());
                            int VideoCardID = Convert.ToInt32(dtLock.Rows[0]["VideoCardID"].ToString());
                            string PCName = dtLock.Rows[0]["PCName"].ToString();
                            int TempOut = Convert.ToInt32(dtLock.Rows[0]["TempOut"].ToString());
                            // 对象
                            ParkingSqlHelper.SedBll bll = new ParkingSqlHelper.SedBll(IP, ParkingSqlHelper.Parkpubvarable.devcLocalPort, ParkingSqlHelper.Parkpubvarable.devcServerPort);
                            #endregion
                            // 直接缴费查询
                            if (string.IsNullOrEmpty(orderNo))
                            {
                                ParkingData.EstCarOutDal dalQ = new ParkingData.EstCarOutDal();
                                // 出场数据未被锁定
                                System.Data.DataTable dtQ = dalQ.GetEstCarOut(orderNo, ctrlNo, 0);
                                // 未取消
                                if (dtQ != null && dtQ.Rows.Count > 0 && dtQ.Rows[0]["isCancel"].ToString() == "0" && dtQ.Rows[0]["OpenGateState"].ToString() != "1")
                                {
                                    // Anonymous object, so the JSON carries exactly these three
                                    // string fields under data.
                                    esModel.data = new
                                    {
                                        orderNo = dtQ.Rows[0]["orderNo"].ToString(),
                                        chargeMoney = dtQ.Rows[0]["chargeMoney"].ToString(),
                                        couponKey = dtQ.Rows[0]["couponKey"].ToString()
                                    };
                                }
                                // 已取消
                                else if (dtQ != null && dtQ.Rows.Count > 0 && dtQ.Rows[0]["isCancel"].ToString() == "1" && dtQ.Rows[0]["OpenGateState"].ToString() != "1")
                                {
                                    // 收费已取消
                                    bll.CtrlLedShowCPH("收费已取消，请重新识别出场", OpenID, XieYi);
                                    // Besides the LED text, the caller gets the same message
                                    // without data.
                                    esModel.msg = "收费已取消，请重新识别出场";
                                }
                                else
                                {
                                    // 提示重新识别
                                    bll.CtrlLedShowCPH("未检测到车辆出场，有牌车请重新识别，无牌车请手动输入车牌缴费或重新扫码出场", OpenID, XieYi);
                                    // Covers a missing record and any record whose OpenGateState
                                    // is "1", cancelled or not.
                                    esModel.msg = "未检测到车辆出场";
                                }
                            }
                            // 查询车牌号识别的订单
                            else
                            {
                                #region  【查询车牌号】
                                // Detector record read from the lane device; it is used only when
                                // TempOut is 1 below.
                                string cardNo=bll.ReadRecord(IP, OpenID, XieYi);
                                // When TempOut is not 1 the detector is ignored and the supplied
                                // order number is accepted as is.
                                if (TempOut == 1)
                                {
                                    // 车辆检测器有车
                                    if (cardNo != null && cardNo.Length == 8)
                                    {
                                        // Each of the eight characters is converted and
                                        // concatenated into one string.
                                        System.Text.StringBuilder strBuilder = new StringBuilder();
                                        foreach (char c in cardNo)
                                        {
                                            strBuilder.Append(ParkingSqlHelper.toolHelper.ConvertToBin(c));
                                        }
                                        string strBug = strBuilder.ToString();
                                        // Only the first character of that concatenated result is
                                        // inspected; any other value falls to the vehicle-present
                                        // branch.
                                        string strVaild = strBug.Substring(0, 1);
                                        // 是否已采集压脚线
                                        if (strVaild == "1")
                                        {
                                            bll.CtrlLedShowCPH("未检测到车辆出场，有牌车请重新识别，无牌车请手动输入车牌缴费或重新扫码出场", OpenID, XieYi);
                                            esModel.msg = "未检测到车辆出场";
                                        }
                                        // 有车
                                        else
                                        {
                                            // Here the lookup passes the caller's non-empty
                                            // orderNo, unlike the direct-payment branch, which
                                            // passes an empty one.
                                            ParkingData.EstCarOutDal dalQ = new ParkingData.EstCarOutDal();
                                            // 出场数据未被锁定
                                            System.Data.DataTable dtQ = dalQ.GetEstCarOut(orderNo, ctrlNo, 0);
                                            // Example: a row with isCancel "0", OpenGateState "0"
                                            // and orderNo "A" blocks a request for "B"; if the
                                            // row's orderNo is "B", or OpenGateState is "1" or
                                            // "2", or no row is found, the request's order is
                                            // returned.
                                            if (dtQ != null && dtQ.Rows.Count > 0 && dtQ.Rows[0]["isCancel"].ToString() == "0" && dtQ.Rows[0]["OpenGateState"].ToString() != "1"
                                                    && dtQ.Rows[0]["OpenGateState"].ToString() != "2" && dtQ.Rows[0]["orderNo"].ToString() != orderNo)
                                            {
                                                // No LED text is sent here; the message reaches only
                                                // the scanning caller.
                                                esModel.msg = "其它车辆正在缴费，请稍后扫码！";
                                            }
                                            else
                                            {
                                                // Echoes the caller's order number rather than data
                                                // from the lane record.
                                                esModel.data = new { orderNo = orderNo };
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the detector read returns null or a value
                                        // whose length is not eight.
                                        bll.CtrlLedShowCPH("未检测到车辆出场，有牌车请重新识别，无牌车请手动输入车牌缴费或重新扫码出场", OpenID, XieYi);
                                        esModel.msg = "未检测到车辆出场";
                                    }
                                }
                                else
                                {
                                    esModel.data = new { orderNo = orderNo };
                                }
                                #endregion
                            }
                        }
                        else
                        {
                            // Lane lookup found no row for this lane number.
                            esModel.msg = "未获取到车道";
                        }
                    }
                }
                else
                {
                    // A wrong park key stops processing before the lane number is parsed.
                    esModel.result = 0;
                    esModel.msg = "车场parkKey错误";
                }
            }
            catch (Exception ex)
            {
                esModel.result = 0;
                // The exception text and stack trace are returned to the caller in msg.
                esModel.msg = ex.Message + "\t" + ex.StackTrace;
            }
            // Set after the try/catch so that every response, including errors, carries the same
            // action name.
            esModel.actionName = "GetOutGateOrder";
            return Newtonsoft.Json.JsonConvert.SerializeObject(esModel);
        }

    }
}
