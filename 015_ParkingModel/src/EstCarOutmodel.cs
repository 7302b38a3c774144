/*
 * Exit counterpart of EstCarEntermodel, with the same lot, order, plate, type, gate and base64
 * image fields, plus outTime and an integer ctlNo.
 */
namespace ParkingModel
{
    public class EstCarOutmodel
    {
        public string parkKey { get; set; }//HF车场编号 12位数字 *
        public string orderNo { get; set; }//停车场订单号 *
        public string carNo { get; set; }//入场车辆车牌号 * 
        public string carType { get; set; }//出入场车辆类型 *
        public string outTime { get; set; }//入场时间 *            
        public int ctlNo { get; set; }//出入场车辆类型 *
        public string gateName { get; set; }//出入场闸口名称 *
        public string imgStr { get; set; }//base64图片字符串
    }
}
