/*
 * Handles a car leaving while the lot works offline. CarCharge reads the payment settings, then
 * either writes the exit record at once or, when external scan payment is configured and a payment
 * QR code comes back, starts a background watcher that polls that order. The watcher is held in
 * the shared Parkpubvarable.bwCheckPayOrder field. Once the order reports Success it writes the
 * exit record and signals the device at DeviceIP; after cancellation or a timeout it revokes the
 * order instead. Only one watcher is kept, because a new charge cancels the previous one first.
 */
using System;
using System.Data;
using ParkingData;
using ParkingModel;
using ParkingSqlHelper;

namespace ParkingBll
{
    public class OfflineVehicleBll
    {
        /// <summary>
        /// 离场出车
        /// </summary>
        public ResponseVehicleOut CarCharge(string plateNo, string plateColor, int ctrlNumber, string gateName, decimal chargeMoney, string stayTime, string DeviceIP,string CardType)
        {
            try
            {
                // Code is 201 on every path that does not fail to write a record. A failed write
                // puts the row count, zero or less, into Code along with an error Msg. ChargeMoney
                // and StayTime are echoed in Data on every path.
                ResponseVehicleOut responseVehicleOut = new ResponseVehicleOut();
                responseVehicleOut.Data = new CarOut();
                enterCarBll bll = new enterCarBll();
                // This default reply stays in place only on the paths that never try scan payment.
                responseVehicleOut.Data = new CarOut
                {
                    ChargeMoney = chargeMoney,
                    StayTime = stayTime,
                    PayType = 2
                };
                // The first row of the pay parameters decides the path; if there is no row at all,
                // the exit is recorded immediately.
                DataTable dt = bll.GetPayParameter();
                if (dt != null && dt.Rows.Count > 0)
                {                    
                    // An empty SMPayment value means false.
                    bool SMPayment = Convert.ToBoolean(string.IsNullOrEmpty(dt.Rows[0]["SMPayment"].ToString()) ? "False" : dt.Rows[0]["SMPayment"].ToString());
                    // StrTemp2 serves as the external-scan flag and StrTemp3 as the payment
                    // channel code; empty values mean False and 0. Convert.ToBoolean accepts only
                    // True/False text and Convert.ToInt32 only integer text, so any other value
                    // throws and leaves through the catch.
                    bool SMisExternal = Convert.ToBoolean(dt.Rows[0]["StrTemp2"].ToString() == "" ? "False" : dt.Rows[0]["StrTemp2"].ToString());
                    int PaymentIn = Convert.ToInt32(dt.Rows[0]["StrTemp3"].ToString() == "" ? "0" : dt.Rows[0]["StrTemp3"].ToString());
                    // Scan payment is attempted only when both flags are true and both Alipay
                    // identifiers are non-empty; the WeChat values are loaded but not checked
                    // here.
                    if (SMPayment && SMisExternal && dt.Rows[0]["ZFBAppID"].ToString() != "" && dt.Rows[0]["ZFBPID"].ToString() != "")
                    {
                        string ZFBAppID = dt.Rows[0]["ZFBAppID"].ToString();
                        string ZFBPID = dt.Rows[0]["ZFBPID"].ToString();
                        string WXAppID = dt.Rows[0]["WXAppID"].ToString();
                        string WXMCHID = dt.Rows[0]["WXMCHID"].ToString();
                        string WXKEY = dt.Rows[0]["WXKEY"].ToString();
                        String orderNo = "";
                        // The WeChat and Alipay settings are loaded into toolHelper before the QR
                        // request. The Alipay keys are loaded only when a key row exists.
                        toolHelper.LoadWxParamer(WXAppID, WXMCHID, WXKEY);
                        DataTable ZFBKeydt = bll.GetZFBKeySet();
                        if (ZFBKeydt != null && ZFBKeydt.Rows.Count > 0)
                        {
                            toolHelper.LoadZFBParamer(ZFBAppID, ZFBPID, ZFBKeydt.Rows[0]["alipay_rsa_public_key"].ToString(), ZFBKeydt.Rows[0]["rsa_private_key"].ToString());
                        }
                        // The amount is sent with two decimals, so 12.5 becomes "12.50". orderNo
                        // is filled by reference and later identifies the order for polling and
                        // revocation.
                        string strqrcode = toolHelper.SMUrl(PaymentIn, chargeMoney.ToString("0.00"), ref orderNo);
                        if (strqrcode != null && strqrcode.Length>0)
                        {
                            responseVehicleOut.Data = new CarOut
                            {
                                ChargeMoney = chargeMoney,
                                PayQRcode = strqrcode,                                
                                PayType =PaymentIn,
                                StayTime = stayTime
                            };

                        }
                        else
                        {
                            responseVehicleOut.Data = new CarOut
                            {
                                ChargeMoney = chargeMoney,
                                StayTime = stayTime
                            };
                        }
                        // Set before the record branch so that a QR reply is still 201; the no-QR
                        // branch below overwrites it only if its write fails.
                        responseVehicleOut.Code = 201;
                        // With a QR code no exit record is written here; it is written only by the
                        // watcher once the payment succeeds.
                        if (responseVehicleOut.Data.PayQRcode != null && responseVehicleOut.Data.PayQRcode.Length>0)
                        {
                            // DoWork checks cancellation through this shared field, not through
                            // its own sender. The old watcher is therefore cancelled and given
                            // about a second to see the flag before the field points at a new
                            // worker; after that it would stop only on timeout or payment.
                            if (Parkpubvarable.bwCheckPayOrder != null)
                            { 
                                Parkpubvarable.bwCheckPayOrder.CancelAsync();
                                System.Threading.Thread.Sleep(1000);
                            }
                            // Everything the watcher needs is copied into the OrderCheck argument,
                            // including dtNow, which starts the timeout window.
                            OrderCheck orderCheck = new OrderCheck();
                            orderCheck.DeviceIP = DeviceIP;
                            orderCheck.orderNo = orderNo;
                            orderCheck.payType = PaymentIn;
                            orderCheck.CPH = plateNo;
                            orderCheck.chargeMoney = chargeMoney;
                            orderCheck.plateColor = plateColor;
                            orderCheck.dtNow =System.DateTime.Now;
                            orderCheck.CtrlNumber = ctrlNumber;
                            orderCheck.gateName = gateName;
                            orderCheck.CardType = CardType;
                            Parkpubvarable.bwCheckPayOrder = new System.ComponentModel.BackgroundWorker();
                            Parkpubvarable.bwCheckPayOrder.DoWork += new System.ComponentModel.DoWorkEventHandler(bwCheckPayOrder_DoWork);
                            Parkpubvarable.bwCheckPayOrder.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwCheckPayOrder_RunWorkerCompleted);
                            // CancelAsync throws InvalidOperationException unless this is true, so
                            // it must be set before a later charge tries to cancel this worker.
                            Parkpubvarable.bwCheckPayOrder.WorkerSupportsCancellation = true;
                            Parkpubvarable.bwCheckPayOrder.RunWorkerAsync(orderCheck);
                        }
                        else
                        {
                            // Without a QR code the exit is recorded right away as unpaid, as when
                            // scan payment is not set.
                            int rows = bll.AddOutRecord(plateNo, plateColor, chargeMoney, gateName, Convert.ToInt32(ctrlNumber),0,0,CardType);
                            // Here Code already holds 201 and is replaced only when the insert
                            // affects no rows.
                            if (rows <= 0)
                            {
                                responseVehicleOut.Code = rows;
                                responseVehicleOut.Msg = "新增数据失败！";
                            }
                        }
                    }
                    else
                    { 
                        // Payment settings exist but scan payment is off or incomplete, so the
                        // exit is written at once and Code reflects that write.
                        int rows = bll.AddOutRecord(plateNo, plateColor, chargeMoney, gateName, Convert.ToInt32(ctrlNumber),0,0,CardType);
                        if (rows > 0)
                        {
                            responseVehicleOut.Code = 201;
                        }
                        else
                        {
                            responseVehicleOut.Code = rows;
                            responseVehicleOut.Msg = "新增数据失败！";
                        }
                    }

                }
                else
                { 
                    int rows = bll.AddOutRecord(plateNo, plateColor, chargeMoney, gateName, Convert.ToInt32(ctrlNumber),0,0,CardType);
                    if (rows > 0)
                    {
                        responseVehicleOut.Code = 201;
                    }
                    else
                    {
                        responseVehicleOut.Code = rows;
                        responseVehicleOut.Msg = "新增数据失败！";
                    }
                }              
                
                return responseVehicleOut;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// DoWork catches and logs its own exceptions, so this handler sees an error only if one
        /// escapes that catch.
        /// </summary>
        public void bwCheckPayOrder_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                LogManagement.WriteToFile("bwCheckPayOrder_RunWorkerCompleted  ", LogLevel.Error, e.Error);
            }
        }


        /// <summary>
        /// Polls once per second. Each pass either revokes the order, when the watcher is cancelled
        /// or more than CancelTime seconds have passed since dtNow, or queries the order and, on
        /// Success, writes the exit record and returns. For example, with dtNow at 10:00:00 and
        /// CancelTime 120, the first pass after 10:02:00 revokes the order.
        /// </summary>
        public void bwCheckPayOrder_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                while (true)
                {
                    OrderCheck orderCheck = e.Argument as ParkingModel.OrderCheck;
                    if (orderCheck != null)
                    {
                        // Rebuilt on each pass from the order's device IP and the shared local and
                        // server ports.
                        SedBll IntBll = new SedBll(orderCheck.DeviceIP, Parkpubvarable.devcLocalPort, Parkpubvarable.devcServerPort);
                        if (Parkpubvarable.bwCheckPayOrder.CancellationPending || (System.DateTime.Now - orderCheck.dtNow).TotalSeconds > Parkpubvarable.CancelTime)
                        {
                            // Shows the plate with a cancelled-charge message on the controller's
                            // LED before asking the payment service to revoke. The watcher returns
                            // whatever the revocation status is, and logs only a success.
                            IntBll.CtrlLedShowCPH(orderCheck.CPH + "收费已取消", orderCheck.CtrlNumber, 1);
                            string stats= toolHelper.Revocation(orderCheck.payType, orderCheck.orderNo);
                            if (stats == "Success")
                            {
                                Log.WorkLog("撤销订单成功!" + orderCheck.orderNo, "Work_");
                            }
                            return;
                        }
                        else
                        {
                            // Any status other than Success falls through to the one-second sleep
                            // and another pass.
                            string stats = toolHelper.SelectOrder(orderCheck.payType, orderCheck.orderNo);
                            if (stats == "Success")
                            {
                                
                                enterCarBll bll = new enterCarBll();
                                // The exit record stores the channel code plus one as its pay
                                // type, so channel 1 is stored as 2.
                                int rows = bll.AddOutRecord(orderCheck.CPH, orderCheck.plateColor, orderCheck.chargeMoney, orderCheck.gateName, orderCheck.CtrlNumber, orderCheck.payType + 1, 0, orderCheck.CardType);
                                if (rows > 0)
                                {
                                    // The device is signalled only after the insert succeeds. A
                                    // failed insert is logged, and the watcher still returns.
                                    string str = IntBll.SendCommand(orderCheck.CtrlNumber, 0x0C, 5);
                                    System.Threading.Thread.Sleep(50);
                                    IntBll.ShowLed55(orderCheck.CtrlNumber, "FFFF", 1);                                    
                                    Log.WorkLog("新增出场记录成功!" + orderCheck.CPH, "Work_");
                                }
                                else
                                {
                                    Log.WorkLog("新增出场记录失败!", "Work_");
                                }
                                return;
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception Exp)
            {
                LogManagement.WriteToFile("bwCheckPayOrder_DoWork 方法执行错误 ", LogLevel.Error, Exp);
            }
        }
    }
}
