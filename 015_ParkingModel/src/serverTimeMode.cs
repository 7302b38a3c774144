/*
 * Server-time reply using relustcode and a dateTime string. Inside this type, its nested
 * serverTime hides ParkingModel.serverTime, so data refers to the nested class.
 */
namespace ParkingModel
{
    public class serverTimeMode
    {
        public class relustmode
        {
            //状态码
            public string relustcode { get; set; }
            //错误描述
            public string msg { get; set; }
            public serverTime data { get; set; }
        }
        public class serverTime
        {
            public string dateTime { get; set; }
        }

    }
}
