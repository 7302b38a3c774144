/*
 * Authorises a vehicle. Execute reads the plate, type code, user number and validity times from
 * the request JSON and translates the numeric type code into a mode name. It passes the lot to
 * mthCarIssuePushBll.mthCarIssuePush, whose result is the reply.
 */
using ParkingModel;
using Newtonsoft.Json;
using ParkingBll;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 车辆授权
    /// </summary>
    public class MthCarIssuePushHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "MthCarIssuePush";

        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="clienting"></param>
        /// <param name="recvice"></param>
        /// <param name="strJson"></param>
        /// <param name="sendModel"></param>
        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            Newtonsoft.Json.Linq.JObject objRtn = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(strJson);
            string key = objRtn["key"].ToString();
            string carNo = objRtn["carNo"].ToString();
            string carType = objRtn["carType"].ToString();
            string userNo = objRtn["userNo"].ToString();
            string beginTime = objRtn["beginTime"].ToString();
            string endTime = objRtn["endTime"].ToString();
            // The issue time is read from the property spelled iusseTime. A payload that carries
            // only issueTime makes this line throw.
            string issueTime = objRtn["iusseTime"].ToString();//前面翻译错误

            //车辆模式类型A B C D  TmpA MthA MthB MthC MthD FreA FreB
            string cartype = "TmpA";
            // Numeric codes map to mode names: 3653 becomes MthB and 3661 becomes MthE. Any
            // unlisted code, such as 3658, keeps the initial TmpA, which 3651 also sets
            // explicitly. Matching is exact string comparison, so 3653 with surrounding spaces
            // also stays TmpA.
            switch (carType)
            {
                //临时车类型
                case "3651":
                    cartype = "TmpA";
                    break;
                //模式车类型
                case "3652":
                    cartype = "MthA";
                    break;
                case "3653":
                    cartype = "MthB";
                    break;
                case "3654":
                    cartype = "MthC";
                    break;
                case "3655":
                    cartype = "MthD";
                    break;

                case "3656":
                    cartype = "FreA";
                    break;

                //特殊车类型A
                case "3657":
                    cartype = "StrA";
                    break;
                case "3661":
                    cartype = "MthE";
                    break;
                case "3662":
                    cartype = "MthF";
                    break;
                case "3663":
                    cartype = "MthG";
                    break;
                case "3664":
                    cartype = "MthH";
                    break;

            }
            mthCarIssuePushBll mcip = new mthCarIssuePushBll();
            // The mapped name, not the raw code, is sent on, and the last argument is always the
            // empty string.
            var modle = mcip.mthCarIssuePush(key, carNo, cartype, userNo, beginTime, endTime, issueTime,"");
            sendModel.sessionMsg = modle;
        }
    }
}
