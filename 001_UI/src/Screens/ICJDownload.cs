namespace UI.Card
{
    /// <summary>解挂下载：列出已解挂未下载（状态 3）的卡，下载后恢复正常（JJCTICLOST，1）。</summary>
    public class ICJDownload : ICGDownload
    {
        public ICJDownload() : base("解挂下载", "3", 1) { }
    }
}
