/*
 * Reads pending monthly-car charge rows and posts each one as JSON to the "MthCarChargeSend"
 * endpoint. Each charge row is then marked as sent or failed according to the reply's resultcode.
 * A reply of -2 leads to a second post: the car's monthly-card record goes to "MthCarIssueSend",
 * and the car row is flagged by that reply instead. Rows are processed one at a time, with a pause
 * after each. Any exception stops the remaining rows and is logged as a warning.
 */
namespace ParkingBll
{
    using Microsoft.CSharp.RuntimeBinder;
    using Newtonsoft.Json;
    using ParkingData;
    using ParkingModel;
    using ParkingSqlHelper;
    using System;
    using System.Data;
    using System.Dynamic;
    using System.Threading;

    public partial class enterCarBll
    {
        /// <summary>
        /// 月租车充值信息发送
        /// </summary>
        public void MonthCarChargeSend()
        {
            // A single try wraps the whole loop. A bad amount, a non-hex machine character or an
            // unparsable reply therefore abandons every later row in this run, not just the
            // current one.
            try
            {
                mthCarDal dal = new mthCarDal();
                DataTable dtit = dal.getMthCharge();

                // An empty table skips the loop and sends nothing.
                if (dtit.Rows.Count > 0)
                {

                    for (int i = 0; i < dtit.Rows.Count; i++)
                    {
                        string id = dtit.Rows[i]["id"].ToString();
                        string carNo = dtit.Rows[i]["carNo"].ToString();
                        string beginTime = dtit.Rows[i]["beginTime"].ToString();
                        string endTime = dtit.Rows[i]["endTime"].ToString();
                        string chargeTime = dtit.Rows[i]["chargeTime"].ToString();
                        // The amount is normalised to two decimals, so 100 becomes "100.00" and
                        // 12.5 becomes "12.50". A value that is not numeric throws here.
                        string chargeMoney = Convert.ToDecimal(dtit.Rows[i]["chargeMoney"].ToString()).ToString("0.00"); ;
                        string operatorName = dtit.Rows[i]["operatorName"].ToString();
                        string carType = dtit.Rows[i]["carType"].ToString();

                        dynamic jsonObject = new ExpandoObject();
                        jsonObject.version = Parkpubvarable.InterfaceVersion;
                        jsonObject.key = Parkpubvarable.parkKey;
                        jsonObject.carNo = carNo;
                        jsonObject.beginTime = beginTime;
                        jsonObject.endTime = endTime;
                        jsonObject.chargeTime = chargeTime;
                        jsonObject.chargeMoney = chargeMoney;
                        jsonObject.operatorName = operatorName;
                        jsonObject.carType = carType;
                        string data = HttpApi.HttpPost("MthCarChargeSend", JsonConvert.SerializeObject(jsonObject));

                        // Only 1 and -2 get special handling. Every other resultcode falls through
                        // to the failure flag on the charge row.
                        relustModel model = JsonConvert.DeserializeObject<relustModel>(data); //反序列化  

                        if (model.resultcode == 1)
                        {
                            // The success flag is keyed by the charge row id, not by the plate, so
                            // each charge is acknowledged separately.
                            dal.updateMthChargeflag(id);

                        }

                        //月卡没有添加成功时，需要重新调用添加月卡信息的接口
                        else if (model.resultcode == -2)
                        {
                            // This branch leaves the charge row's own flag unchanged. It only
                            // re-sends the car's card data, and does so only when a matching
                            // monthly-car row is found.
                            DataTable dtvo = dal.getDanmthCar(carNo);
                            if (dtvo.Rows.Count > 0)
                            {
                                string carSpaceNo = dtvo.Rows[0]["carSpaceNo"].ToString();
                                // beginTime and endTime are overwritten with the card record's
                                // values. The issue payload therefore carries the card's validity
                                // period, not the charge row's period.
                                beginTime = dtvo.Rows[0]["beginTime"].ToString();
                                endTime = dtvo.Rows[0]["endTime"].ToString();
                                string iusseTime = dtvo.Rows[0]["iusseTime"].ToString();
                                string carSpalcesNum = dtvo.Rows[0]["carSpalcesNum"].ToString();
                                string userName = dtvo.Rows[0]["userName"].ToString();
                                string mobNumber = dtvo.Rows[0]["mobNumber"].ToString();
                                string homeAddress = dtvo.Rows[0]["homeAddress"].ToString();

                                //获取月租卡出入口读写器地址
                                string machineNo = Convert.ToString(dtvo.Rows[0]["MJValidMachine"]);

                                string CarPlace = Convert.ToString(dtvo.Rows[0]["CarPlace"]);

                                string entranceRwsAddress = string.Empty;

                                // Each of the first eight hex digits is inverted with XOR 15 and
                                // written as four binary bits. For "0F", '0' becomes "1111" and
                                // 'F' becomes "0000". Characters past the eighth are ignored.
                                for (int iIndex = 0; iIndex < machineNo.Length; iIndex++)
                                {
                                    if (iIndex == 8)
                                        break;

                                    entranceRwsAddress += Convert.ToString(Convert.ToInt32(machineNo.Substring(iIndex, 1), 16) ^ 15, 2).PadLeft(4, '0');
                                }

                                // The bit string is read back as a number and written as lowercase
                                // hex, padded to eight digits. "11110000" is 240, which becomes
                                // "000000f0". Because each digit was inverted, every hex digit d
                                // becomes 15 - d.
                                entranceRwsAddress = string.Format("{0:X}", Convert.ToInt64(entranceRwsAddress, 2)).ToLower().PadLeft(8, '0');


                                jsonObject = new ExpandoObject();
                                jsonObject.version = Parkpubvarable.InterfaceVersion;
                                jsonObject.key = Parkpubvarable.parkKey;
                                jsonObject.carNo = carNo;
                                jsonObject.carType = carType;
                                jsonObject.carSpaceNo = carSpaceNo;
                                jsonObject.beginTime = beginTime;
                                jsonObject.endTime = endTime;
                                jsonObject.iusseTime = iusseTime;
                                jsonObject.carSpalcesNum = carSpalcesNum;
                                jsonObject.userName = userName;
                                jsonObject.mobNumber = mobNumber;
                                jsonObject.homeAddress = homeAddress;
                                jsonObject.machineNo = entranceRwsAddress;
                                jsonObject.parkNo = CarPlace;


                                // The reply to the issue post replaces the earlier charge reply in
                                // data and model.
                                data = HttpApi.HttpPost("MthCarIssueSend", JsonConvert.SerializeObject(jsonObject));

                                model = JsonConvert.DeserializeObject<relustModel>(data); //反序列化  

                                if (model.resultcode == 1)
                                {
                                    // The card-level flags are keyed by plate number, whereas the
                                    // charge-level flags are keyed by row id.
                                    dal.updatemthCarflag(carNo);

                                }
                                else
                                {
                                    dal.updatemthCarFailflag(carNo);
                                }
                            }
                        }
                        else
                        {
                            dal.updateMthChargeFailflag(id);

                        }

                        // The pause runs after every row, whatever the outcome, to space out the
                        // posts.
                        Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. Rows that were not reached keep their previous
                // flags.
                LogManagement.WriteToFile("月租车充值信息发送错误", LogLevel.Warn, ex);

            }
        }
    }
}
