/*
 * Handles the "PushAdvert" instruction. It checks the parking key, stores the advert through
 * AdvertBLL, and only if that insert succeeds updates the shared TimedTaskAdvert.AdvertModelCache
 * with one entry per lane controller number. It then resets TimedTaskAdvert.iCountdown. The
 * outcome goes back through sendModel.sessionMsg as an anonymous object with result 1 or 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingClient.Advert;
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Linq;

namespace ParkingClient.HandleDatas
{
    public class PushAdvertHandle: HandleBase
    {
        public override string InstructionName { get; set; } = "PushAdvert";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            // If the payload is not a JSON object, json is null. A missing "key" also makes
            // ToString throw before any reply is set.
            JObject json = JsonConvert.DeserializeObject(strJson) as JObject;

            var key = json["key"].ToString();
             // A key mismatch skips the database and cache entirely and replies with result 0.
             if (key == Parkpubvarable.parkKey)
            {
                AdvertBLL bll = new AdvertBLL();

                string ctrlNo = Convert.ToString(json["laneCtrlNo"]);
                // Only the exact string "1" enables the advert; "0", "-1", an empty value or a
                // missing value all give false.
                bool advertStatus = Convert.ToString(json["advertStatus"]) == "1" ? true : false;
                int advertType = Convert.ToInt32(json["advertType"]);//广告类型 （1：文本，2：音频，3：图片，4：视频）
                string content = Convert.ToString(json["content"]);
                string audio = Convert.ToString(json["audioUrl"]);
                string image = Convert.ToString(json["imageUrl"]);
                string video = Convert.ToString(json["videoUrl"]);
                string startTime = Convert.ToString(json["startTime"]);
                string endTime = Convert.ToString(json["endTime"]);

                // Missing times default to an open window from now until DateTime.MaxValue. They
                // are written in the same format that Convert.ToDateTime parses back further down.
                if (string.IsNullOrEmpty(startTime))
                {
                    startTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                if (string.IsNullOrEmpty(endTime))
                {
                    endTime = DateTime.MaxValue.ToString("yyyy-MM-dd HH:mm:ss");
                }
                // With no controller given, the advert goes to whatever GetAllCtrlNo returns. That
                // value goes through the same comma split below.
                if (string.IsNullOrEmpty(ctrlNo))
                {
                    ctrlNo = bll.GetAllCtrlNo();
                }

                // A positive row count counts as success. On zero, the in-memory cache is left
                // untouched and the reply reports failure.
                if (bll.InsertAdvert(ctrlNo,advertStatus,advertType,content,audio,image,video,startTime,endTime,false)>0)
                {
                    // For example, "1,2,x" updates controllers 1 and 2. The "x" entry fails
                    // TryParse and is silently skipped.
                    string[] ctrlNoArr = ctrlNo.Split(',');
                    foreach (var item in ctrlNoArr)
                    {
                        int ctrlno;
                        if (int.TryParse(item, out ctrlno))
                        {
                            // The first cached entry for this controller is reused and overwritten
                            // in place. A new entry is appended only when none exists.
                            AdvertModel advert = TimedTaskAdvert.AdvertModelCache.FirstOrDefault(m => m.CtrlNo == ctrlno);
                            bool isAdd = false;
                            if (advert == null)
                            {
                                advert = new AdvertModel();
                                isAdd = true;
                            }
                            if (advert != null)
                            {
                                advert.advertStatus = advertStatus;
                                advert.advertType = advertType;
                                // Paths are cleared and isLoaded is reset, so the media from the
                                // previous advert on this controller is not kept.
                                advert.audioPath = "";
                                advert.audioUrl = audio;
                                advert.CtrlNo = ctrlno;
                                advert.endTime = Convert.ToDateTime(endTime);
                                advert.startTime = Convert.ToDateTime(startTime);
                                advert.imagePath = "";
                                advert.imageUrl = image;
                                advert.isLoaded = false;
                                advert.stringContent = content;
                                advert.videoPath = "";
                                advert.videoUrl = video;
                            }
                            if (isAdd)
                            {
                                TimedTaskAdvert.AdvertModelCache.Add(advert);
                            }
                        }
                    }
                    // Runs once, after every controller in the list has been updated.
                    TimedTaskAdvert.iCountdown = 0;
                    sendModel.sessionMsg = new
                    {
                        actionName = "PushAdvert",
                        msg = "广告任务已经添加成功!",
                        result = 1
                    };
                }
                else
                {
                    sendModel.sessionMsg = new
                    {
                        actionName = "PushAdvert",
                        msg = "广告任务已经添加失败!",
                        result = 0
                    };
                }
            }
            else
            {
                sendModel.sessionMsg = new
                {
                    actionName = "PushAdvert",
                    msg = "停车场Key不存在",
                    result = 0
                };
            }

        }
    }
}
