/*
 * Stores or deletes an announcement. Execute maps the request JSON onto a zh_Announcement, filling
 * defaults for missing fields, and calls zh_AnnouncementBll.SetAnnouncement once. It builds a
 * relustmode reply whose result is 1 when that call returns a positive count and 0 otherwise.
 */
using ParkingModel;
using ParkingBll;
using System;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 公告推送
    /// </summary>
    public class PushAnnouncementHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PushAnnouncement";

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
            // Unlike most handlers here, every field is optional. A missing id or state becomes 0,
            // missing times become default(DateTime), text fields become null, and delete becomes
            // 0. A present but malformed id, state or time still throws from Convert.
            zh_Announcement model = new zh_Announcement()
            {
                Announcement_ID = objRtn["id"] != null ? Convert.ToInt64(objRtn["id"].ToString()):0,//公告Id
                StartTime = objRtn["startTime"] != null ? Convert.ToDateTime(objRtn["startTime"].ToString()):default(DateTime),//开始时间
                EndTime = objRtn["endTime"] != null ? Convert.ToDateTime(objRtn["endTime"].ToString()) : default(DateTime),//结束时间
                RollingWords = objRtn["rollingWords"] != null ? Convert.ToString(objRtn["rollingWords"].ToString()) : null, //滚动文字内容
                RollingWays = objRtn["rollingWays"] != null ? Convert.ToString(objRtn["rollingWays"].ToString()) : null,  //滚动方式
                RollingWordsFontColor = objRtn["rollingWordsFontColor"] != null ? Convert.ToString(objRtn["rollingWordsFontColor"].ToString()) : null,  //滚动文字的字体颜色
                RollingWordsFontSize = objRtn["rollingWordsFontSize"] != null ? Convert.ToString(objRtn["rollingWordsFontSize"].ToString()) : null,   //滚动文字的字体大小
                RollingWordsFontStyle = objRtn["rollingWordsFontStyle"] != null ? Convert.ToString(objRtn["rollingWordsFontStyle"].ToString()) : null, //滚动文字的字体样式
                RollingWordsFontBold = objRtn["rollingWordsFontBold"] != null ? Convert.ToString(objRtn["rollingWordsFontBold"].ToString()) : null,  //滚动文字的字体是否加粗
                RollingSpeed = objRtn["rollingSpeed"] != null ? Convert.ToString(objRtn["rollingSpeed"].ToString()) : null,             //滚动速度
                State = objRtn["state"] != null ? Convert.ToInt32(objRtn["state"].ToString()) : 0,      //是否启用1启用0未启用
                delete = objRtn["delete"] != null ? Convert.ToString(objRtn["delete"].ToString()) : "0"  //是否删除
            };
            
                // Both branches below make the identical SetAnnouncement call with the same model.
                // The delete value travels inside the model, and the branch only chooses which
                // reply message is sent.
                zh_AnnouncementBll zhAnnOunBll = new zh_AnnouncementBll();
                // Only a delete value of exactly 1 takes this branch. A value of 0, any other
                // text, or a JSON null (which prints as the empty string) falls through to the add
                // branch.
                if (!string.IsNullOrEmpty(model.delete) && model.delete=="1")
                {
                    //删除
                    if (zhAnnOunBll.SetAnnouncement(model) > 0)
                    {
                        // actionName carries the instruction name and result 1 marks success; the
                        // failure reply below carries 0.
                        sendModel.sessionMsg = new lockCarModel.relustmode() { actionName = "PushAnnouncement", msg = "删除公告记录成功！", result = 1 };
                    }
                    else
                    {
                        sendModel.sessionMsg = new lockCarModel.relustmode() { actionName = "PushAnnouncement", msg = "删除公告记录失败！", result = 0 };
                    }
                }
                else
                {
                    if (zhAnnOunBll.SetAnnouncement(model) > 0)
                    {
                        //更新成功
                        sendModel.sessionMsg = new lockCarModel.relustmode() { actionName = "PushAnnouncement", msg = "新增公告记录成功！", result = 1 };
                    }
                    else
                    {
                        sendModel.sessionMsg = new lockCarModel.relustmode() { actionName = "PushAnnouncement", msg = "新增公告记录失败！", result = 0 };
                    }
                }

        }
    }
}
