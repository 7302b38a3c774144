/*
 * Sends each personnel row from mthCarDal.getPerson to the remote personSend HTTP endpoint, one
 * GET request per row. The request carries the park key and the row's escaped fields. The JSON
 * reply is parsed into relustModel, and updatePersonflag is called for that userNo only when
 * resultcode is 1.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using Newtonsoft.Json;
using ParkingModel;
using ParkingSqlHelper;
using ParkingData;

namespace ParkingBll
{
   public partial class enterCarBll
    {
       /// <summary>
       /// 人事部门发送信息
       /// </summary>
        public void personSend()
        {
            
            // One exception anywhere in the loop abandons the remaining rows, though rows flagged
            // before it stay flagged.
            try
            {
                // The same instance reads the rows and updates each flag.
                mthCarDal myMthDal = new mthCarDal();
                System.Data.DataTable dt = myMthDal.getPerson();
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        //发送信息
                        string userNo = dt.Rows[i]["userNo"].ToString();
                        string userName = dt.Rows[i]["userName"].ToString();
                        string sex = dt.Rows[i]["sex"].ToString();
                        string homeAddress = dt.Rows[i]["homeAddress"].ToString();
                        string mobNumber = dt.Rows[i]["mobNumber"].ToString();
                        string carSpalcesNum = dt.Rows[i]["carSpalcesNum"].ToString();
                        StringBuilder strSend = new StringBuilder();
                        strSend.Append("personSend?parkKey=" + Parkpubvarable.parkKey);
                        // Uri.EscapeDataString keeps characters such as & or spaces in values from
                        // splitting the query string; parkKey is appended unescaped.
                        strSend.Append("&userNo=" + Uri.EscapeDataString(userNo));
                        strSend.Append("&userName=" + Uri.EscapeDataString(userName));
                        strSend.Append("&sex=" + Uri.EscapeDataString(sex));
                        strSend.Append("&homeAddress=" + Uri.EscapeDataString(homeAddress));
                        strSend.Append("&mobNumber=" + Uri.EscapeDataString(mobNumber));
                        strSend.Append("&carSpalcesNum=" + Uri.EscapeDataString(carSpalcesNum));
                        string ResultData = HttpApi.HttpGet(strSend.ToString());   
                        relustModel myModel = JsonConvert.DeserializeObject<relustModel>(ResultData);
                        // Rows with any other result code are left unflagged, and nothing is
                        // logged for them.
                        if (myModel.resultcode == 1)
                        {
                            myMthDal.updatePersonflag(userNo);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // The exception is logged at Info level and not rethrown, so the caller cannot
                // tell that the send failed.
                LogManagement.WriteToFile("人事信息发送错误", LogLevel.Info, ex);
            }
         
        }
    }
}
