/*
 * The outer type only scopes the nested relustmode reply, which holds an integer result, a
 * message, an action name and an untyped data object.
 */
namespace ParkingModel
{
    public class reserveParkSpaceModel
    {
        public class relustmode
        { 
              //执行结果
            public int result { get; set; }
            //异常信息描述
            public string msg { get; set; }
            //接口名称
            public string actionName { get; set; }
            //返回的数据
            public object data { get; set; }
        }
    }
}
