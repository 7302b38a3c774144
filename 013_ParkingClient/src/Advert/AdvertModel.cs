/*
 * Holds one advert for one lane controller: its type, text, media URLs and local paths, active
 * time window, and a loaded flag that PushAdvertHandle resets on every push.
 */
using System;

namespace ParkingClient.Advert
{
    public class AdvertModel
    {
        public int CtrlNo { get; set; }
        public bool advertStatus { get; set; }
        public int advertType { get; set; }
        public string stringContent { get; set; }
        public string audioUrl { get; set; }
        public string imageUrl { get; set; }
        public string videoUrl { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
        public string audioPath { get; set; }
        public string imagePath { get; set; }
        public string videoPath { get; set; }
        /// <summary>
        /// PushAdvertHandle sets this to false and clears the three path fields whenever a new
        /// advert replaces a cached one.
        /// </summary>
        public bool isLoaded { get; set; }
    }
}
