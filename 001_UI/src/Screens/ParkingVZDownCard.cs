namespace UI.Parking
{
    /// <summary>离线识别车牌下发：列出本工作站尚未下发到识别相机的车牌，可令全部重新下发（由在线监控下发）。</summary>
    public class ParkingVZDownCard : UI.Card.CardNODown
    {
        /// <summary>
        /// Only the title and the flag passed to CardNODown differ; everything else is inherited.
        /// </summary>
        public ParkingVZDownCard() : base("离线识别车牌下发", true) { }
    }
}
