/*
 * Reads and writes vehicle entry records through a data-access object and sends entry records that
 * have not yet been reported to the SuTong service. All calls go through the static Instance,
 * whose single DAL serves both the pass-through CRUD methods and UploadToSuTong. For each
 * unreported record, UploadToSuTong builds a parameter dictionary, signs it with the merchant
 * certificate, posts it and splits the reply. It then verifies the reply signature and checks the
 * response code. Only after all of these pass does it set SuTongUploaded and save the record, so
 * any record that fails is sent again by a later call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace ParkingBll
{
    public class zh_EnterCarBLL
    {
        /// <summary>
        /// Created once per instance. Because Instance is the only instance built here, every
        /// caller that goes through Instance shares this one DAL.
        /// </summary>
        private ParkingData.zh_EnterCarDAL dal = new ParkingData.zh_EnterCarDAL();

        /// <summary>
        /// Built once when the type is first used. UploadToSuTong reads and saves through Instance
        /// rather than this, so it always uses the singleton's DAL, whichever instance it is called
        /// on.
        /// </summary>
        private static readonly zh_EnterCarBLL _Instance = new zh_EnterCarBLL();
        public static zh_EnterCarBLL Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Add, Update and Delete hand back the DAL's int result unchanged; this layer adds no
        /// checks.
        /// </summary>
        public int Add(ParkingModel.zh_EnterCar model)
        {
            return dal.Add(model);
        }

        public int Update(ParkingModel.zh_EnterCar model)
        {
            return dal.Update(model);
        }

        public int Delete(ParkingModel.zh_EnterCar model)
        {
            return dal.Delete(model);
        }

        public ParkingModel.zh_EnterCar GetModelByID(int ID)
        {
            return dal.GetModelByID(ID);
        }

        /// <summary>
        /// The where text is passed straight to the DAL and may carry an ORDER BY, as
        /// UploadToSuTong's query does. lstParam supplies values for any @ placeholders in it.
        /// </summary>
        public List<ParkingModel.zh_EnterCar> GetModel(string where = null, List<System.Data.SqlClient.SqlParameter> lstParam = null)
        {
            return dal.GetModel(where, lstParam);
        }

        /// <summary>
        /// Reports every entry record with SuTongUploaded=0, newest entry first, one signed request
        /// per record. A record whose reply fails signature verification or carries an error code
        /// stays unflagged and is picked up by the next call; the run goes on.
        /// </summary>
        public void UploadToSuTong()
        {
            try
            {

                List<ParkingModel.zh_EnterCar> lstEnter = Instance.GetModel("SuTongUploaded=0 order by enterTime desc");
                // When there are no unreported entries, the method returns before it loads gates
                // or touches the network.
                if (lstEnter == null || lstEnter.Count < 1)
                {
                    return;
                }

                List<ParkingModel.MYWORKSTATIONSET> lstWork = MYWORKSTATIONSETBLL.Instance.GetModel("LEN(CompanyName) > 0");
                List<ParkingModel.MYGANGWEIKOUSET> lstGangWei;
                // Maps gate name (InOutName) to gate settings. If several gates share a name, the
                // first one wins; the ContainsKey check keeps Add from throwing on the later ones.
                // With no gates, the map stays empty and every entranceNo falls back to "000".
                Dictionary<string, ParkingModel.MYGANGWEIKOUSET> dicGangWei = new Dictionary<string, ParkingModel.MYGANGWEIKOUSET>();
                lstGangWei = MYGANGWEIKOUSETBLL.Instance.GetModel();
                if (lstGangWei != null && lstGangWei.Count > 0)
                {
                    foreach (ParkingModel.MYGANGWEIKOUSET gwk in lstGangWei)
                    {
                        if (!dicGangWei.ContainsKey(gwk.InOutName))
                            dicGangWei.Add(gwk.InOutName, gwk);
                    }
                }

                foreach (ParkingModel.zh_EnterCar ec in lstEnter)
                {
                    // entranceNo is the gate's CtrlNumber, with null treated as 0, left-padded to
                    // three digits: 7 gives "007" and 12 gives "012", while 1234 stays "1234". A
                    // gateName with no match gives "000". DateTime.Parse reads enterTime with the
                    // current culture. The result is written as 14 digits of year, month, day,
                    // hour, minute and second, and an unparseable value throws into the catch
                    // below.
                    Dictionary<string, string> dicParam = new Dictionary<string, string>()
                    {
                        { "charset","00" },
                        { "version","1.0" },
                        { "signType","RSA" },
                        { "service","MultiParkInOrder" },
                        { "merchantId",ParkingModel.SuTongConfig.Config.merchantId },
                        { "subMerchantId",ParkingModel.SuTongConfig.Config.subMerchantId },
                        { "integrationId","" },
                        { "transSerialSn",ec.orderNo },
                        { "cardSn",ec.carNo },
                        { "entranceNo",(dicGangWei.ContainsKey(ec.gateName) ? dicGangWei[ec.gateName].CtrlNumber.GetValueOrDefault() : 0).ToString().PadLeft(3,'0') },
                        { "entranceTime",DateTime.Parse(ec.enterTime).ToString("yyyyMMddHHmmss") },
                        { "vehplateNo",ec.carNo },
                        { "vehplateColorCode","0"},
                        { "balance","0" },
                        { "vehTypeCode","0" },
                        { "passMethod","2" },
                        { "parkingTypeCode","11" },
                        { "collectorNam",ec.operatorName },
                        { "collectorOrder","00" }
                    };

                    string reqStr = String.Empty;
                    // The key is the .p12 file named after merchantId under merchantCertPath. On
                    // success, the signed request text is written into reqStr through ref. On
                    // failure, nothing is sent and the record stays unflagged.
                    if (VerifySignTool.VerifySign.GetCertSign(Path.Combine(ParkingModel.SuTongConfig.merchantCertPath, ParkingModel.SuTongConfig.Config.merchantId + ".p12"),
                       ParkingModel.SuTongConfig.Config.merchantCertPass,
                        dicParam
                        , ref reqStr))
                    {
                        Console.WriteLine("完整请求报文：" + reqStr);

                        string serverSignature = String.Empty;
                        // The request is posted to the configured URL using GBK encoding.
                        string rep = EtcTransactionBLL.Post(ParkingModel.SuTongConfig.Config.requestUrl, reqStr, "GBK");

                        Console.WriteLine("响应报文：" + rep);

                        Dictionary<string, string> dicServerSign = new Dictionary<string, string>();
                        string dataStr = "";
                        string certSn = "";
                        string retErr = "";
                        // The out argument replaces dicServerSign, so the fields read below come
                        // from the split reply, not from the empty dictionary created above.
                        EtcTransactionBLL.ServerSignSplit(rep, out dicServerSign, out dataStr, out certSn);


                        // Only these seven names go into the field set handed to signature
                        // verification, together with dataStr and certSn.
                        Dictionary<string, string> dicResponseSign = EtcTransactionBLL.GetResponseSign(dicServerSign, new string[] { "charset", "version", "signType", "service", "respCode", "respMsg", "stlDat" });

                        if (!VerifySignTool.VerifySign.verifyServerSignCertDic(dicResponseSign, dataStr, certSn))
                        {
                            Console.WriteLine("返回验签报文：" + rep);
                            Console.WriteLine("错误信息：验签错误");
                            continue;
                        }

                        string respCode = dicServerSign["respCode"];

                        // "000000" is the only code treated as success here. Any other code logs
                        // the error and moves on to the next record, leaving this one to be
                        // retried.
                        if (!respCode.Equals("000000"))//返回错误信息
                        {
                            Console.WriteLine("错误码：[" + respCode + "]");
                            if (dicServerSign.ContainsKey("respMsg"))
                            {
                                Console.WriteLine("错误信息：[" + dicServerSign["respMsg"] + "]");
                            }
                            continue;
                        }

                        // The flag is set and saved only after both verification and the response
                        // code succeed. Update's return value is not checked, so if the save does
                        // not take effect, the record is sent again on the next run.
                        ec.SuTongUploaded = true;
                        Instance.Update(ec);
                        //交易成功，打印出交易信息
                        Console.WriteLine("================");
                        Console.WriteLine("交易成功");
                        Console.WriteLine("================");

                        // Each reply field is printed only if it is present, so missing optional
                        // fields do not throw.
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
                // An exception on any record ends the whole run. Records already flagged earlier
                // in the loop stay flagged, and the exception is passed on to the caller.
                System.Diagnostics.Trace.WriteLine("上传速通Etc交易异常: " + ex.Message + "\r\n" + ex.StackTrace);
                throw ex;
            }
        }
    }
}
