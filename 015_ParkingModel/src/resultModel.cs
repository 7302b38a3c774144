/*
 * Three small reply shapes. relustModel and resultEnterModel call the status resultcode, while
 * resultModel calls it relustcode, so each maps to a different field name; resultEnterModel adds
 * lock status and wallet total.
 */
namespace ParkingModel
{
    public class relustModel
    {
        //状态码
        public int resultcode { get; set; }
        //错误描写
        public string msg { get; set; }
    }
    public class resultModel
    {
        //状态码
        public int relustcode { get; set; }
        //错误描写
        public string msg { get; set; }
    }
    public class resultEnterModel
    {
        //状态码
        public int resultcode { get; set; }
        public int lockstatus { get; set; }
        public decimal walletTotalMoney { get; set; }
        //错误描写
        public string msg { get; set; }
    }
}
