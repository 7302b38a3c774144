/*
 * Stores personnel data and, alongside it, queues a lane authorisation for the same user. Execute
 * converts an optional hex machineNo into an inverted 32-digit hex mask. It caches the mask with
 * parkNo and a timestamp in the static SetMachineNoValuePairs, keyed by userNo. A static
 * background thread drains that cache, retrying mthCarIssuePushBll.UpdateSetMachineNo every half
 * second and dropping entries that succeed or are older than 30 seconds. The reply comes from
 * personPush, called synchronously after the worker is started.
 */
using Newtonsoft.Json;
using ParkingBll;
using ParkingModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 人事信息推送
    /// </summary>
    public class PersonPushHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PersonPush";

        /// <summary>
        /// 服务端会提前设置授权机号
        /// </summary>
        public static ConcurrentDictionary<string, Tuple<string, string,DateTime>> SetMachineNoValuePairs = new ConcurrentDictionary<string, Tuple<string, string, DateTime>>();

        /// <summary>
        /// 授权车道处理线程
        /// </summary>
        public static Thread GetThreadSetMachineNo;

        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="clienting"></param>
        /// <param name="recvice"></param>
        /// <param name="strJson"></param>
        /// <param name="sendModel"></param>
        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            LogManagement.WriteToFile("处理人事信息", LogLevel.DEBUG, null);
            Newtonsoft.Json.Linq.JObject objRtn = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(strJson);
            string key = objRtn["key"].ToString();
            string userNo = objRtn["userNo"].ToString();
            string userName = objRtn["userName"].ToString();
            string sex = objRtn["sex"].ToString();
            string homeAddress = objRtn["homeAddress"].ToString();
            string mobNumber = objRtn["mobNumber"].ToString();
            string carSpalcesNum = objRtn["carSpalcesNum"].ToString();

            #region//授权机号处理
            string machineNo = string.Empty;

            // machineNo is optional; when it is absent the cached entry carries the empty string.
            if (objRtn["machineNo"] != null)
            {
                machineNo = objRtn["machineNo"].ToString();
                // The hex text is parsed into a 32-bit int and written as binary padded to 32
                // digits. Non-hex characters or more than eight digits throw. FFFFFFFF parses as
                // -1, which prints as 32 ones.
                machineNo = Convert.ToString(Convert.ToInt32(machineNo, 16), 2).PadLeft(32, '0');
                string invertedBits = "";
                char[] charP = machineNo.ToCharArray();
                //取反
                for (int i = 0; i < 128; i++)
                {
                    // The loop runs 128 times over a 32-digit input: digits that are present are
                    // flipped, and every position past the input becomes 1. For machineNo F, the
                    // binary is 28 zeros then 1111, which gives 28 ones, four zeros, then 96 ones.
                    if (i < charP.Length && charP[i] == '1')
                    {
                        invertedBits = invertedBits + "0";
                    }
                    else
                    {
                        invertedBits = invertedBits + "1";
                    }
                }

                string invertedHex = "";
                // Each group of four bits becomes one hex digit, so the result always has 32
                // digits. The example above yields FFFFFFF0 followed by 24 F.
                for (int i = 0; i < invertedBits.Length / 4; i++)
                {
                    invertedHex = invertedHex + string.Format("{0:X}", Convert.ToInt32(invertedBits.Substring(i * 4, 4), 2));
                }
                machineNo = invertedHex;
            }

            string parkNo = string.Empty;
            //授权停车场
            if(objRtn["parkNo"] != null)
            {
                parkNo = objRtn["parkNo"].ToString();
            }
            //成功设置授权机号
            Tuple<string, string, DateTime> setMachineNo = new Tuple<string, string, DateTime>(machineNo, parkNo, DateTime.Now);
            LogManagement.WriteToFile("添加缓存车道授权缓存实例:" + userNo + "&" + setMachineNo.Item1 + "&" + setMachineNo.Item2 + "&"+ setMachineNo.Item2, LogLevel.DEBUG, null);
            //通过创建或更新实例来拒绝重复
            SetMachineNoValuePairs.AddOrUpdate(userNo, setMachineNo, (string o, Tuple<string, string, DateTime> n) => setMachineNo);

            if (GetThreadSetMachineNo != null)
            {
                // The stored thread is discarded whenever its state is anything other than
                // Running. A new worker is started only when the field has ended up null.
                if (GetThreadSetMachineNo.ThreadState != ThreadState.Running)
                {
                    GetThreadSetMachineNo = null;
                }
            }
            // 队列线程
            if (GetThreadSetMachineNo == null)
            {
                GetThreadSetMachineNo = new Thread(new ThreadStart(() =>
                {
                    mthCarIssuePushBll mthBll = new ParkingBll.mthCarIssuePushBll();
                    // The worker exits once the cache is empty, and a later Execute call starts a
                    // fresh one. Removing entries while enumerating the ConcurrentDictionary does
                    // not throw.
                    while (SetMachineNoValuePairs.Count > 0)
                    {
                        System.Threading.Thread.Sleep(500);
                        foreach (KeyValuePair<string, Tuple<string, string, DateTime>> item in SetMachineNoValuePairs)
                        {
                            if (mthBll.UpdateSetMachineNo(item.Value.Item1, item.Key, item.Value.Item2))  //授权机号,发卡公司Id,授权停车场
                            {
                                LogManagement.WriteToFile(item.Key + "更新授权机号信息成功！", LogLevel.DEBUG, null);
                                if (SetMachineNoValuePairs.TryRemove(item.Key, out Tuple<string, string, DateTime> value))
                                {
                                    LogManagement.WriteToFile(item.Key + "移除授权机号缓存信息成功！", LogLevel.DEBUG, null);
                                }

                            }
                            //超过30秒，移除缓存
                            if (DateTime.Now.Subtract(item.Value.Item3).TotalSeconds > 30)
                            {
                                if (SetMachineNoValuePairs.TryRemove(item.Key, out Tuple<string, string, DateTime> value))
                                {
                                    LogManagement.WriteToFile(item.Key + "移除授权机号过期缓存信息成功！", LogLevel.DEBUG, null);
                                }
                            }
                        }
                    }
                }));
                GetThreadSetMachineNo.Start();
            }
            #endregion

            mthCarIssuePushBll mcip = new mthCarIssuePushBll();
            // personPush runs on the calling thread whatever happens to the queued machine number,
            // and its result is the reply.
            sendModel.sessionMsg = mcip.personPush(key, userNo, userName, sex, homeAddress, mobNumber, carSpalcesNum);
        }
    }
}
