/*
 * Reply shape for a server-time query: the nested relustmode carries a string rcode, a message and
 * data holding serverTime as text.
 */
namespace ParkingModel
{
    public class serverTime
    {
        public class relustmode
        {
            //状态码
            public string rcode { get; set; }
            //错误描述
            public string msg { get; set; }
            public serverTimemode data { get; set; }
        }
        public class serverTimemode
        {
            public string serverTime { get; set; }
        }

    }
}
