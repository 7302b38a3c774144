using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using ParkingBll;

namespace ParkingClient.Advert
{
    /// <summary>
    /// 广告定时任务：缓存各车道广告，按倒计时下载素材、下架过期广告
    /// </summary>
    public static class TimedTaskAdvert
    {
        /// <summary>
        /// Each AdvertModel object is changed in place by Tick; InitAdvert swaps in a new list
        /// rather than editing this one.
        /// </summary>
        public static List<AdvertModel> AdvertModelCache = new List<AdvertModel>();
        /// <summary>距下次处理的秒数，置 0 立即处理</summary>
        public static int iCountdown = 0;
        private static System.Threading.Timer timer;
        private static readonly object locker = new object();

        public static void InitAdvert()
        {
            try
            {
                List<AdvertModel> list = new List<AdvertModel>();
                DataTable dt = new AdvertBLL().GetAdvertDatas();
                if (dt != null)
                    foreach (DataRow r in dt.Rows)
                        list.Add(new AdvertModel
                        {
                            CtrlNo = Convert.ToInt32(r["CtrlNo"]), advertStatus = Convert.ToBoolean(r["advertStatus"]), advertType = Convert.ToInt32(r["advertType"]),
                            stringContent = Convert.ToString(r["stringContent"]), audioUrl = Convert.ToString(r["audioUrl"]), imageUrl = Convert.ToString(r["imageUrl"]),
                            videoUrl = Convert.ToString(r["videoUrl"]), startTime = Convert.ToDateTime(r["startTime"]), endTime = Convert.ToDateTime(r["endTime"]),
                            audioPath = Convert.ToString(r["audioPath"]), imagePath = Convert.ToString(r["imagePath"]), videoPath = Convert.ToString(r["videoPath"]),
                            isLoaded = Convert.ToBoolean(r["isLoaded"])
                        });
                // The list is built outside the lock and swapped in whole, so Tick never copies a
                // half-filled list. If loading throws, the previous cache stays.
                lock (locker) AdvertModelCache = list;
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("加载广告异常", LogLevel.ERROR, ex);
            }
            // Zero makes the next tick process the cache at once.
            iCountdown = 0;
            // Created only once, so calling InitAdvert again does not start a second timer. It
            // fires every 1000 ms.
            if (timer == null) timer = new System.Threading.Timer(o => Tick(), null, 1000, 1000);
        }

        public static void EndAdvert()
        {
            if (timer != null) { timer.Dispose(); timer = null; }
        }

        private static void Tick()
        {
            // Post-decrement: after it is set to 60, the next 60 ticks return early and the 61st
            // does the work, about once a minute.
            if (iCountdown-- > 0) return;
            iCountdown = 60;
            AdvertBLL bll = new AdvertBLL();
            AdvertModel[] items;
            // Copied under the lock so downloads run outside it while InitAdvert may replace the
            // list.
            lock (locker) items = AdvertModelCache.ToArray();
            foreach (AdvertModel m in items)
            {
                try
                {
                    // Expiry is checked first, so an expired advert that was never loaded is taken
                    // down without downloading anything.
                    if (m.advertStatus && m.endTime < DateTime.Now)
                    {
                        m.advertStatus = false;
                        bll.UpdateStauts(m.CtrlNo);
                    }
                    else if (m.advertStatus && !m.isLoaded)
                    {
                        m.imagePath = Download(m.imageUrl);
                        m.videoPath = Download(m.videoUrl);
                        m.audioPath = Download(m.audioUrl);
                        // Set only after all three downloads succeed. An exception leaves it
                        // false, so the next run downloads all three again.
                        m.isLoaded = true;
                        bll.UpdateAdvert(m.imagePath, m.videoPath, m.audioPath, true, m.CtrlNo);
                    }
                }
                catch (Exception ex)
                {
                    LogManagement.WriteToFile("广告处理异常", LogLevel.ERROR, ex);
                }
            }
        }

        private static string Download(string url)
        {
            // An empty URL gives an empty path instead of a request.
            if (string.IsNullOrEmpty(url)) return "";
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Advert");
            Directory.CreateDirectory(dir);
            // The file is named after the last segment of the URL path, so two URLs ending in the
            // same name write to the same file.
            string path = Path.Combine(dir, Path.GetFileName(new Uri(url).LocalPath));
            using (WebClient wc = new WebClient()) wc.DownloadFile(url, path);
            return path;
        }
    }
}
