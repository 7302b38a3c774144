/*
 * Entry event payload carrying a car's plate, type, entry time, gate and an optional base64 image,
 * keyed by lot and order number.
 */
namespace ParkingModel
{
    public class EstCarEntermodel
    {
        public string parkKey { get; set; }//HF车场编号 12位数字 *
        public string orderNo { get; set; }//停车场订单号 *
        public string carNo { get; set; }//入场车辆车牌号 * 
        public string carType { get; set; }//出入场车辆类型 *
        public string enterTime { get; set; }//入场时间 *            
        public string gateName { get; set; }//出入场闸口名称 *
        public string imgStr { get;set;}//base64图片字符串
    }
}
