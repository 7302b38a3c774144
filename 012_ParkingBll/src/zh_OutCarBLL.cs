/*
 * Reads and writes vehicle exit records through a data-access object and sends exit records that
 * have not yet been reported to the SuTong service. For each record, UploadToSuTong fills in a
 * missing entry time from the newest entry record with the same orderNo. It then looks for a card
 * transaction whose ID starts with that orderNo. The match decides the card number, plate colour,
 * lane numbers, payment method and amount sent. Signing, posting, verifying and the response-code
 * check work as they do for entries. Only a verified success code sets SuTongUploaded and saves
 * the record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ParkingBll
{
    public class zh_OutCarBLL
    {
        /// <summary>
        /// One DAL per instance. Through the static Instance, it is shared by every caller and by
        /// UploadToSuTong.
        /// </summary>
        private ParkingData.zh_OutCarDAL dal = new ParkingData.zh_OutCarDAL();

        /// <summary>
        /// Built once when the type is first used. UploadToSuTong always queries and saves through
        /// this singleton.
        /// </summary>
        private static readonly zh_OutCarBLL _Instance = new zh_OutCarBLL();
        public static zh_OutCarBLL Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Add, Update and Delete return the DAL's int result unchanged.
        /// </summary>
        public int Add(ParkingModel.zh_OutCar model)
        {
            return dal.Add(model);
        }

        public int Update(ParkingModel.zh_OutCar model)
        {
            return dal.Update(model);
        }

        public int Delete(ParkingModel.zh_OutCar model)
        {
            return dal.Delete(model);
        }

        public ParkingModel.zh_OutCar GetModelByID(int ID)
        {
            return dal.GetModelByID(ID);
        }

        /// <summary>
        /// The where text goes straight to the DAL and may include ORDER BY. lstParam fills its @
        /// placeholders.
        /// </summary>
        public List<ParkingModel.zh_OutCar> GetModel(string where = null, List<System.Data.SqlClient.SqlParameter> lstParam = null)
        {
            return dal.GetModel(where, lstParam);
        }

        /// <summary>
        /// Reports every exit record with SuTongUploaded=0, newest exit first. A reply that fails
        /// verification or carries an error code leaves that record unflagged, and the run goes on.
        /// </summary>
        public void UploadToSuTong()//支付宝金额需要将元转化成单位为分，否则速通无法判断为支付宝支付，需要人卡或抵扣卡支付
        {
            try
            {
                TimeSpan ts;
                List<ParkingModel.zh_EnterCar> lstEnter;
                List<ParkingModel.zh_OutCar> lstOut = Instance.GetModel("SuTongUploaded=0 order by outTime desc");
                // When nothing is waiting, the method returns before it loads gates or queries
                // transactions.
                if (lstOut == null || lstOut.Count < 1)
                {
                    return;
                }

                List<ParkingModel.MYWORKSTATIONSET> lstWork = MYWORKSTATIONSETBLL.Instance.GetModel("LEN(CompanyName) > 0");

                // Gate name mapped to gate settings. The first gate with a given InOutName wins.
                // If no gates are loaded, the map stays empty and a non-card exitNo becomes "000".
                Dictionary<string, ParkingModel.MYGANGWEIKOUSET> dicGangWei = new Dictionary<string, ParkingModel.MYGANGWEIKOUSET>();
                List<ParkingModel.MYGANGWEIKOUSET> lstGangWei;
                lstGangWei = MYGANGWEIKOUSETBLL.Instance.GetModel();
                if (lstGangWei != null && lstGangWei.Count > 0)
                {
                    foreach (ParkingModel.MYGANGWEIKOUSET gwk in lstGangWei)
                    {
                        if (!dicGangWei.ContainsKey(gwk.InOutName))
                            dicGangWei.Add(gwk.InOutName, gwk);
                    }
                }

                foreach (ParkingModel.zh_OutCar oc in lstOut)
                {
                    // A blank enterTime is filled from the newest entry record with the same
                    // orderNo. A null orderNo is queried as an empty string.
                    if (string.IsNullOrWhiteSpace(oc.enterTime))
                    {
                        lstEnter = ParkingBll.zh_EnterCarBLL.Instance.GetModel("orderNo=@orderNo order by enterTime desc",
                            new List<System.Data.SqlClient.SqlParameter>() { new System.Data.SqlClient.SqlParameter("@orderNo", oc.orderNo ?? "") });
                        if (lstEnter == null || lstEnter.Count < 1)
                        {
                            // With no matching entry, the exit time stands in for the entry time,
                            // so the span is zero and parkRecordTime is "0秒". The filled value
                            // stays on oc, which is the object Update saves on success.
                            oc.enterTime = oc.outTime;
                        }
                        else
                        {
                            oc.enterTime = lstEnter[0].enterTime;
                        }
                    }

                    // Both times are parsed with the current culture. An unparseable value throws
                    // and ends the whole run through the catch.
                    ts = DateTime.Parse(oc.outTime) - DateTime.Parse(oc.enterTime);
                    // A card payment is recognised by an EtcType=3 transaction whose EtcTransID
                    // starts with this orderNo. Only the first match is used. A record without an
                    // orderNo is not looked up.
                    List<ParkingModel.EtcTransaction> lstEtc = string.IsNullOrEmpty(oc.orderNo) ? null : EtcTransactionBLL.Instance.GetModel("EtcType=3 and EtcTransID like @etcTransID",
                        new List<System.Data.SqlClient.SqlParameter>() { new System.Data.SqlClient.SqlParameter("@etcTransID", (oc.orderNo ?? "") + "%") });
                    ParkingModel.ETC.SuTong.SuTongDeductionAck suTongAck = null;
                    ParkingModel.ETC.SuTong.SuTongDeduction suTongCardData = null;
                    if (lstEtc != null && lstEtc.Count > 0)
                    {
                        // OriginalData and OriginalCardData are read as UTF-8 JSON. Only the first
                        // matched transaction supplies the reply and card data.
                        suTongAck = Newtonsoft.Json.JsonConvert.DeserializeObject<ParkingModel.ETC.SuTong.SuTongDeductionAck>(Encoding.UTF8.GetString(lstEtc[0].OriginalData));
                        suTongCardData = Newtonsoft.Json.JsonConvert.DeserializeObject<ParkingModel.ETC.SuTong.SuTongDeduction>(Encoding.UTF8.GetString(lstEtc[0].OriginalCardData));
                    }

                    // parkRecordTime joins only the non-zero day, hour, minute and second parts. A
                    // span of 1 day, 2 hours, 0 minutes and 5 seconds gives "1天2小时5秒", and exactly
                    // 3600 seconds gives "1小时". A zero or negative span gives "0秒". When there is
                    // a card match, cardSn is the chip number, the plate colour comes from the
                    // card data, and the lane IDs come from the transaction. Otherwise cardSn is
                    // the plate, the colour is "0", entranceNo is "000", and exitNo comes from the
                    // exit gate's CtrlNumber. specialInf carries the record id.
                    Dictionary<string, string> dicParam = new Dictionary<string, string>()
                    {
                        { "charset","00" },
                        { "version","1.0" },
                        { "signType","RSA" },
                        { "service","MultiParkOutPay" },
                        { "merchantId",ParkingModel.SuTongConfig.Config.merchantId },
                        { "subMerchantId",ParkingModel.SuTongConfig.Config.subMerchantId },
                        { "integrationId","" },
                        { "transSerialSn",oc.orderNo??"" },
                        { "parkRecordTime",ts.TotalSeconds<=0?"0秒":((ts.Days>0?ts.Days.ToString()+"天":"")+(ts.Hours>0?ts.Hours.ToString()+"小时":"")+(ts.Minutes>0?ts.Minutes.ToString()+"分":"")+(ts.Seconds>0?ts.Seconds.ToString()+"秒":"")) },
                        { "cardSn",suTongAck==null?oc.carNo:suTongAck.cardChipNo },
                        { "vehplateNo",oc.carNo },
                        { "vehplateColorCode",suTongCardData==null?"0":suTongCardData.vehplateColor },
                        { "entranceTime",DateTime.Parse(oc.enterTime).ToString("yyyyMMddHHmmss") },
                        { "entranceNo",((lstEtc != null && lstEtc.Count > 0) ? lstEtc[0].InLaneId : 0).ToString().PadLeft(3,'0') },
                        { "exitTime",DateTime.Parse(oc.outTime).ToString("yyyyMMddHHmmss") },
                        { "exitNo",((lstEtc != null && lstEtc.Count > 0)?lstEtc[0].OutLaneId : (dicGangWei.ContainsKey(oc.gateName)?dicGangWei[oc.gateName].CtrlNumber.GetValueOrDefault():0)).ToString().PadLeft(3,'0') },
                        { "discountNum","0" },
                        { "discountAmount","0" },
                        { "list1","[]" },
                        { "vehTypeCode","0" },
                        { "passMethod","1" },
                        { "parkingTypeCode","11" },
                        { "collectorNam",oc.operatorName },
                        { "collectorOrder","00" },
                        { "specialInf",oc.id.ToString()},
                        { "deviceNo","" }
                    };
                    // With no card match, the record's totalAmount is sent with payMethodCode "1"
                    // and orderNo as the payment serial. Otherwise TransAmount is sent with
                    // payMethodCode "2" and EtcTransID as the serial. Amounts are multiplied by
                    // 100 and cast to int, which drops any fraction: 12.5 gives "1250" and 12.345
                    // gives "1234". The same figure is used for actual income, receivable total
                    // and the single list2 entry.
                    if (lstEtc == null || lstEtc.Count < 1)
                    {
                        dicParam.Add("payNum", "1");
                        dicParam.Add("payMethodCode", "1");
                        dicParam.Add("actualIncomeAmount", ((int)(oc.totalAmount * 100)).ToString());
                        dicParam.Add("receivableTotalAmount", ((int)(oc.totalAmount * 100)).ToString());
                        dicParam.Add("list2", Newtonsoft.Json.JsonConvert.SerializeObject(new List<object>()
                            {
                                new
                                {
                                    payAmount = ((int)(oc.totalAmount*100)).ToString(),
                                    paySerialSn = oc.orderNo,
                                    payMethodCode = "1"
                                }
                            }));
                    }
                    else
                    {
                        dicParam.Add("payNum", "1");
                        dicParam.Add("payMethodCode", "2");
                        dicParam.Add("actualIncomeAmount", ((int)(lstEtc[0].TransAmount * 100)).ToString());
                        dicParam.Add("receivableTotalAmount", ((int)(lstEtc[0].TransAmount * 100)).ToString());
                        dicParam.Add("list2", Newtonsoft.Json.JsonConvert.SerializeObject(new List<object>()
                            {
                                new
                                {
                                    payAmount = ((int)(lstEtc[0].TransAmount*100)).ToString(),
                                    paySerialSn = lstEtc[0].EtcTransID,
                                    payMethodCode = "2"
                                }
                            }));
                    }

                    string reqStr = String.Empty;
                    // The key is the merchantId-named .p12 file. If signing fails, nothing is
                    // posted and the record stays unflagged.
                    if (VerifySignTool.VerifySign.GetCertSign(Path.Combine(ParkingModel.SuTongConfig.merchantCertPath, ParkingModel.SuTongConfig.Config.merchantId + ".p12"),
                       ParkingModel.SuTongConfig.Config.merchantCertPass,
                        dicParam
                        , ref reqStr))
                    {
                        Console.WriteLine("完整请求报文：" + reqStr);

                        string serverSignature = String.Empty;
                        string rep = EtcTransactionBLL.Post(ParkingModel.SuTongConfig.Config.requestUrl, reqStr, "GBK");

                        Console.WriteLine("响应报文：" + rep);

                        Dictionary<string, string> dicServerSign = new Dictionary<string, string>();
                        string dataStr = "";
                        string certSn = "";
                        string retErr = "";
                        // The out argument replaces dicServerSign, so the fields checked below are
                        // the ones split from the reply.
                        EtcTransactionBLL.ServerSignSplit(rep, out dicServerSign, out dataStr, out certSn);


                        // These seven names make up the field set passed to verification along
                        // with dataStr and certSn.
                        Dictionary<string, string> dicResponseSign = EtcTransactionBLL.GetResponseSign(dicServerSign, new string[] { "charset", "version", "signType", "service", "respCode", "respMsg", "stlDat" });

                        if (!VerifySignTool.VerifySign.verifyServerSignCertDic(dicResponseSign, dataStr, certSn))
                        {
                            Console.WriteLine("返回验签报文：" + rep);
                            Console.WriteLine("错误信息：验签错误");
                            continue;
                        }

                        string respCode = dicServerSign["respCode"];

                        // Any code other than "000000" logs the error and skips to the next record
                        // without setting the flag.
                        if (!respCode.Equals("000000"))//返回错误信息
                        {
                            Console.WriteLine("错误码：[" + respCode + "]");
                            if (dicServerSign.ContainsKey("respMsg"))
                            {
                                Console.WriteLine("错误信息：[" + dicServerSign["respMsg"] + "]");
                            }
                            continue;
                        }

                        // Set only after verification and a success code. Update's return is not
                        // checked, so if the save does not take effect, the record is sent again
                        // later.
                        oc.SuTongUploaded = true;
                        Instance.Update(oc);
                        //交易成功，打印出交易信息
                        Console.WriteLine("================");
                        Console.WriteLine("交易成功");
                        Console.WriteLine("================");

                        // Each reply field is printed only when present.
                        if (dicServerSign.ContainsKey("version"))
                        {
                            Console.WriteLine("版本号：" + dicServerSign["version"]);
                        }

                        if (dicServerSign.ContainsKey("service"))
                        {
                            Console.WriteLine("接口类型：" + dicServerSign["service"]);
                        }

                        if (dicServerSign.ContainsKey("status"))
                        {
                            Console.WriteLine("支付结果：" + dicServerSign["status"]);
                        }

                        if (dicServerSign.ContainsKey("respCode"))
                        {
                            Console.WriteLine("返回码：" + dicServerSign["respCode"]);
                        }

                        if (dicServerSign.ContainsKey("respMsg"))
                        {
                            Console.WriteLine("返回码描述信息：" + dicServerSign["respMsg"]);
                        }

                        if (dicServerSign.ContainsKey("stlDat"))
                        {
                            Console.WriteLine("结算日期：" + dicServerSign["stlDat"]);
                        }
                    }
                    else
                    {
                        Console.WriteLine("请求参数签名失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop. Records flagged before it stay flagged, and the
                // exception is passed on to the caller.
                System.Diagnostics.Trace.WriteLine("上传速通Etc交易异常: " + ex.Message + "\r\n" + ex.StackTrace);
                throw ex;
            }
        }
    }
}
