/*
 * Gathers host network details and reports parking data to a remote API through HttpApi.
 * GetConfigInfo checks the park key, picks a local IPv4 address whose third octet matches the
 * gateway that GetGateway finds by pinging with IsPingIP, posts both to
 * OfflineMiddlwareSystemConfig and turns the reply into a string code. sendParkSpace works out the
 * remaining spaces from the total, the getcnCout count, reserved spaces and a configured offset,
 * and posts them to SendParkSpace. When Parkpubvarable.CMBPayNoPwd is 1 it also posts a signed
 * copy to CMBApiUrl on a thread-pool worker. Exceptions are logged or turned into return values,
 * never rethrown.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using ParkingData;
using ParkingModel;
using Newtonsoft.Json.Linq;
using ParkingSqlHelper;
using Newtonsoft.Json;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;

namespace ParkingBll
{
    public partial class enterCarBll
    {
        /// <summary>
        /// 获取主机网关IP地址
        /// </summary>
        /// <returns></returns>
        private string GetGateway()
        {
            // An exception while listing adapters gives an empty string, the same result as
            // finding no reachable gateway.
            try
            {
                string strNetGateway = "";

                NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                // Takes the first gateway that answers a ping, in the order the adapters are
                // returned. Each ping can block for up to 1000 ms, so every unreachable gateway
                // adds about a second.
                foreach (NetworkInterface adapter in adapters)
                {
                    IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
                    GatewayIPAddressInformationCollection addresses = adapterProperties.GatewayAddresses;
                    foreach (GatewayIPAddressInformation address in addresses)
                    {
                        if (IsPingIP(address.Address.ToString()))
                        {
                            strNetGateway = address.Address.ToString();
                            break;
                        }
                    }

                    // The inner break only leaves the address loop, so this check is what stops
                    // the adapter loop once a gateway is found.
                    if (strNetGateway.Length > 0)
                    {
                        break;
                    }
                }

                return strNetGateway;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>   
        /// 判断IP地址格式是否正确   
        /// </summary>   
        /// <param name="strIPadd">IP地址</param>   
        /// <returns></returns>   
        public bool IsRightIP(string strIPadd)
        {
            // The pattern is not anchored, so it only shows that a dotted quad appears somewhere
            // in the text. The split and the range check below decide the result.
            if (Regex.IsMatch(strIPadd, @"[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}"))
            {
                string[] ips = strIPadd.Split('.');
                if (ips.Length == 4 || ips.Length == 6)
                {
                    if (int.Parse(ips[0]) < 256 && int.Parse(ips[1]) < 256 & int.Parse(ips[2]) < 256 & int.Parse(ips[3]) < 256) return true; else return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// ping检测IP是否可用
        /// </summary>
        /// <param name="strIP"></param>
        /// <returns></returns>
        public bool IsPingIP(string strIP)
        {
            try
            {
                Ping ping = new Ping();
                // Waits at most 1000 ms. Any exception from Send, for example on a bad host name,
                // is caught and reported as unreachable.
                PingReply reply = ping.Send(strIP, 1000);
                return reply != null && reply.Status == IPStatus.Success;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 读取停车场配置参数
        /// </summary>
        public string GetConfigInfo()
        {
            try
            {
                // The key must be exactly eight letters or digits. Otherwise "-2" comes back
                // without any DNS or HTTP call.
                if (!string.IsNullOrEmpty(Parkpubvarable.parkKey) && Parkpubvarable.parkKey.Length == 8 && Regex.IsMatch(Parkpubvarable.parkKey, @"[A-Za-z0-9]{8}"))
                {
                    dynamic data = new ExpandoObject();
                    data.version = Parkpubvarable.InterfaceVersion;
                    data.key = Parkpubvarable.parkKey;

                    // 获取主机名
                    string strHostName = Dns.GetHostName();
                    data.computerName = strHostName;

                    // Stays empty when no IPv4 address matches the gateway, and the empty value is
                    // still sent as LANIP.
                    string localAddress = "";

                    // 获取网关信息
                    string gateway = GetGateway();

                    // 从主机名取得IP地址
                    IPAddress[] addressList = Dns.GetHostAddresses(strHostName);
                    foreach (IPAddress ip in addressList)
                    {
                        // 检查是否为ipv4的IP地址
                        if (ip.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // ping网关或网关路由有反应的IP地址为本机局域网IP
                            if (!string.IsNullOrEmpty(ip.ToString()))
                            {
                                string[] localIpParts = ip.ToString().Split('.');
                                // If GetGateway returned an empty string, the split gives one
                                // element, so the length check fails and no address is chosen.
                                string[] gatewayParts = gateway.Split('.');
                                if (localIpParts.Length >= 3 && gatewayParts.Length >= 3 && localIpParts[2] == gatewayParts[2])
                                {
                                    localAddress = ip.ToString();
                                    break;
                                }
                            }
                        }
                    }

                    data.LANIP = localAddress;

                    // The body holds version, key, computerName and LANIP.
                    string result = HttpApi.HttpPost("OfflineMiddlwareSystemConfig", JsonConvert.SerializeObject(data), false, "Park/");
                    LogManagement.WriteToFile(LoggerEnum.WebApi, "请求获取云平台配置参数返回结果：" + result, LogLevel.Info, null);

                    // resultcode 1 returns data as a string and 0 returns "-1". Any other code
                    // saves parkKey into parkKeyCopy and returns null, as does a null response.
                    var responseData = JsonConvert.DeserializeObject<ResponseModel>(result);
                    if (responseData != null)
                    {
                        if (responseData.resultcode == 1)
                        {
                            return Convert.ToString(responseData.data);
                        }
                        else if (responseData.resultcode == 0)
                        {
                            return "-1";
                        }
                        else
                        {
                            // 保存下接口的停车场编码
                            Parkpubvarable.parkKeyCopy = Parkpubvarable.parkKey;
                        }
                    }

                    return null;
                }
                else
                {
                    return "-2";
                }
            }
            catch (Exception ex)
            {
                // Network and deserialization failures also return null, so callers see the same
                // value as for an unrecognised result code.
                LogManagement.WriteToFile("获取配置信息失败", LogLevel.Error, ex);
                return null;
            }
        }

        /// <summary>
        /// 上传车位
        /// </summary>
        public void sendParkSpace()
        {
            try
            {
                int sizeCar = 0;
                lockCarDal lkdal = new lockCarDal();
                // Reserved spaces are subtracted only when this system-mode flag is true.
                // Otherwise sizeCar stays 0.
                bool isMyinis = lkdal.GetMYCHECHANGXITONGSETParameter();//获取系统模式
                if (isMyinis == true)
                {
                    reserveParkSpaceDal dal = new reserveParkSpaceDal();
                    sizeCar = dal.GetReserveCarCount();//获取预约车位数
                }

                int sizeCnCar = dal.getcnCout();
                // 获取实时车位信息
                readConfigBll readConfig = new readConfigBll();
                int totalCar = readConfig.getTotalCarSpace();

                // 上报系统的停车位数=总泊位数-在场车数-锁定车数+系统设置的固定上报车位数
                var sysParameterDal = new SystemParameterDal();
                var sysParams = sysParameterDal.GetSystemParameter();
                // A missing parameter dictionary or key counts as "0". A non-numeric value makes
                // Convert.ToInt32 throw, and the outer catch logs it, so no upload happens.
                var ParkingSpaceIncreaseOrDecrease = Convert.ToInt32((sysParams != null ? sysParams.ContainsKey("ParkingSpaceIncreaseOrDecrease") ? sysParams["ParkingSpaceIncreaseOrDecrease"] : "0" : "0"));

                dynamic data = new
                {
                    version = Parkpubvarable.InterfaceVersion,
                    key = Parkpubvarable.parkKey,
                    total_spaces = totalCar.ToString(),
                    remainder_spaces = (totalCar - sizeCnCar - sizeCar + ParkingSpaceIncreaseOrDecrease).ToString()
                };
                string result = HttpApi.HttpPost("SendParkSpace", JsonConvert.SerializeObject(data), false, "Park/");
                relustModel mredata = JsonConvert.DeserializeObject<relustModel>(result);
                // A failing result code is only logged. The sync to the second system below still
                // runs.
                if (mredata.resultcode != 1)
                {
                    Log.SendReviceLog("上传车位失败:" + mredata.msg, "SendReice_");
                }

                #region 同步车位到招行综付系统

                if (Parkpubvarable.CMBPayNoPwd == 1)
                {
                    // The work runs on a pool thread, so sendParkSpace returns without waiting.
                    // The SpaceInfo built below is passed in as the state object and cast back
                    // here.
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        try
                        {
                            SpaceInfo model = o as SpaceInfo;

                            model.appid = Parkpubvarable.CMBAppId;

                            string json = JsonConvert.SerializeObject(model);
                            // The MD5 sign is computed over the model's serialized fields,
                            // including appid, which must be set first. sign is filled in only
                            // afterwards.
                            Dictionary<string, object> dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);

                            model.sign = toolHelper.CreateMd5Sign(dict, Parkpubvarable.CMBAppSecret, "UTF-8");

                            string jsonModel = toolHelper.GetProperties<SpaceInfo>(model);
                            if (!String.IsNullOrEmpty(jsonModel))
                            {
                                // Drops the last character of the GetProperties output before it
                                // is posted as the request body.
                                jsonModel = jsonModel.Substring(0, jsonModel.Length - 1);
                            }

                            string PostResult = HttpApi.PostData(Parkpubvarable.CMBApiUrl.TrimEnd('/') + "/SpaceInfo", jsonModel);
                            if (!String.IsNullOrEmpty(PostResult))
                            {
                                JObject objResult = (JObject)JsonConvert.DeserializeObject(PostResult);

                                // Only status "0" is logged, as success. Other statuses and an
                                // empty reply leave no log entry.
                                if (objResult["status"].ToString() == "0")
                                {
                                    Log.SendReviceLog("上传车位至招行系统成功", "CMB_");
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Exceptions on the worker thread never reach the outer catch, so they
                            // are logged here under the CMB_ prefix.
                            Log.SendReviceLog("上传车位至招行系统失败:" + ex.Message + "\r\n" + ex.StackTrace, "CMB_");
                        }
                    }, new SpaceInfo
                    {
                        park_code = Convert.ToInt64(Parkpubvarable.CMBParkCode),
                        total_empty = totalCar,
                        vip_empty = 0,
                        tmp_empty = (totalCar - sizeCnCar - sizeCar + ParkingSpaceIncreaseOrDecrease)
                    });
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Covers DAL, configuration and HTTP failures on the calling thread. Nothing is
                // retried.
                LogManagement.WriteToFile("上传车位失败错误", LogLevel.Error, ex);
            }
        }
    }
}
