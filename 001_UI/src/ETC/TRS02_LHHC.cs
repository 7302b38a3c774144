namespace UI.ETC
{
    /// <summary>
    /// ETC控制器 TRS02：与 RSU_LHHC 同一协议（登录、心跳、读车牌）。
    /// </summary>
    public class TRS02_LHHC : RSU_LHHC
    {
        public TRS02_LHHC(string host, int port, bool isOut, int laneId)
            : base(host, port, isOut, laneId)
        {
        }
    }
}
