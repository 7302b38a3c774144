namespace SYBEVAN
{
    /// <summary>
    /// 通讯设置：HeadIndex 为控制器协议（帧头）编号，随 PubVal.iXieYi
    /// </summary>
    public class Config
    {
        public static int HeadIndex;
    }
}
