/*
 * Accepts payment notices from a remote service and passes them to onlinePayMentDal after the
 * parkKey check, answering with a JSON relustmode. Fee calculation, in-lot checks and plate
 * searches are exposed as direct pass-throughs with no key check.
 */
using System;
using System.Collections.Generic;
using ParkingSqlHelper;
using System.Data.SqlClient;
using System.Data;
using ParkingModel;
using ParkingData;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace ParkingBll
{
    public class onlinePaymentBll
    {
        onlinePayMentDal dal = new onlinePayMentDal();
        /// <summary>
        /// strActionName comes from the caller and is echoed on every reply, including key
        /// mismatches and exceptions. payOrderNo, payScene and ctlNo are forwarded unchanged.
        /// </summary>
        public string onlinePayment(string parkKey, string orderNo, string paidAmount, string receAmount, string payTime
            , string payType, string couponKey, string payOrderNo,string payScene ,string ctlNo, string strActionName)
        {
            onlinePayMentModel.relustmode jsonModel = new onlinePayMentModel.relustmode();
            try { 
                if (parkKey == Parkpubvarable.parkKey)
                {
                    string msg = "";
                    
                    // msg starts empty and is filled by reference by the data layer; it becomes
                    // the reply message only when the call returns false.
                    if (dal.onlinePayMent(orderNo, paidAmount, receAmount, payTime, payType, couponKey, ref msg, payOrderNo, payScene, ctlNo))
                    {                        
                        jsonModel.result = 1;
                        jsonModel.msg = "缴费通知下发成功!";
                        jsonModel.actionName = strActionName;
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                    else
                    {
                        jsonModel.result = 0;
                        jsonModel.msg = msg;
                        jsonModel.actionName = strActionName;
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                }
                else
                {
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = strActionName;
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other JSON handlers in this document, this one logs the exception
                // object along with the text.
                LogManagement.WriteToFile("onlinePayment 方法执行错误 ", LogLevel.Error, ex);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = strActionName;
                return JsonConvert.SerializeObject(jsonModel);
            }
        }

        /// <summary>
        /// CardType is passed by reference, so a value set by the data layer reaches the caller;
        /// the overload further down takes only the plate.
        /// </summary>
        public KeyValuePair<string, decimal> CaclMoney(string plateNo, ref string CardType)
        {
            return dal.CaclMoney(plateNo, ref CardType);
        }

        public DataTable GetSystemParameter()
        {
            return dal.GetSystemParameter();
        }

        /// <summary>
        /// This overload differs from the plate-only one by bigSmall, which is forwarded as given.
        /// </summary>
        public bool ExistCarInRecord(string plateNo, int bigSmall)
        {
            return dal.ExistCarInRecord(plateNo, bigSmall);
        }

        /// <summary>
        /// JingDu and the card-type arguments are forwarded unchanged; how the plate is matched is
        /// left to the data layer.
        /// </summary>
        public DataSet SelectComeCPHLike(string CPH, int JingDu,string CardType1,string CardType2, int iBigSmall)
        {
            return dal.SelectComeCPHLike( CPH,  JingDu, CardType1, CardType2, iBigSmall);
        }

        public DataSet SelectFxCPH(string CPH, int JingDu, string CardType1, string CardType2, string CardType3)
        {
            return dal.SelectFxCPH( CPH,  JingDu,  CardType1,  CardType2,  CardType3);
        }

        public KeyValuePair<string, decimal> CaclMoney(string plateNo)
        {
            return dal.CaclMoney(plateNo);
        }
        public bool ExistCarInRecord(string plateNo)
        {
            return dal.ExistCarInRecord(plateNo);
        }
    }
}
