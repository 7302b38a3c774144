namespace UI.Card
{
    /// <summary>解挂下载：列出已解挂未下载（状态 3）的卡，把卡重新下载到本机各车道的控制器后恢复正常（JJCTICLOST，1）。</summary>
    public class ICJDownload : ICGDownload
    {
        /// <summary>
        /// Passes the title, the status to list ("3") and the status set after the download (1).
        /// </summary>
        public ICJDownload() : base("解挂下载", "3", 1) { }
    }
}
