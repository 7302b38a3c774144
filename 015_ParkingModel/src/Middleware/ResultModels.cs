namespace ParkingModel
{
    /// <summary>
    /// 接口应答：result 执行结果，msg 描述，actionName 接口名称，data 返回数据
    /// </summary>
    public class RelustBase
    {
        public int result { get; set; }
        public string msg { get; set; }
        public string actionName { get; set; }
        /// <summary>
        /// data is object, so its runtime type depends on how the response was built or
        /// deserialized. Cast or convert it before use.
        /// </summary>
        public object data { get; set; }
    }

    /// <summary>
    /// Adds no members to RelustBase, so any code taking RelustBase accepts it.
    /// </summary>
    public class EstCarOutModel : RelustBase { }

    public class mthCarIssuePushModel
    {
        /// <summary>
        /// Each nested relustmode is a separate type with the same RelustBase members. They can
        /// stand in for one another only through RelustBase.
        /// </summary>
        public class relustmode : RelustBase { }
    }

    public class onlinePayMentModel
    {
        public class relustmode : RelustBase { }
    }

    public class getParkSpaceModel
    {
        public class relustmode : RelustBase { }

        public class parkSpace
        {
            public int total_spaces { get; set; }
            public int remai_spaces { get; set; }
        }
    }

    public class getCarPriceModel
    {
        public class relustmode : RelustBase { }

        public class carPrice
        {
            public string orderNo { get; set; }
            public string enter_Time { get; set; }
            public int parking_Time { get; set; }
            public string total_value { get; set; }
        }
    }

    public class lockCarModel
    {
        public class relustmode : RelustBase
        {
            /// <summary>
            /// Only this relustmode adds relustcode, on top of the inherited result field.
            /// </summary>
            public int relustcode { get; set; }
        }

        public class relustGatemode : RelustBase { }

        /// <summary>
        /// 道闸状态：gateState 闸杆 groundState 地感
        /// </summary>
        public class gateStatemode
        {
            public int gateState { get; set; }
            public int groundState { get; set; }
        }

        public class getCameraPhotomodel
        {
            public string method { get; set; }
            public string pointA { get; set; }
            public string pointB { get; set; }
            public string pointC { get; set; }
            public string pointD { get; set; }
        }

        /// <summary>
        /// Same fields as getCameraPhotomodel, and it passes wherever getCameraPhotomodel is
        /// expected.
        /// </summary>
        public class SetPointmodel : getCameraPhotomodel { }

        public class relustPhotoImgmodel
        {
            public int relustcode { get; set; }
            public string pointA { get; set; }
            public string pointB { get; set; }
            public string pointC { get; set; }
            public string pointD { get; set; }
            public string imgbase64 { get; set; }
        }
    }

    /// <summary>
    /// 24小时收费标准：免费分钟、封顶、每小时累计金额
    /// </summary>
    public class Standard24hoursModel
    {
        /// <summary>
        /// Every field is a string, including the amounts and hour values, so parse them before
        /// doing arithmetic. A blank string will not parse as a number.
        /// </summary>
        public string freeMinute { get; set; }
        public string maxCost { get; set; }
        public string calFree { get; set; }
        public string h1 { get; set; } public string h2 { get; set; } public string h3 { get; set; } public string h4 { get; set; }
        public string h5 { get; set; } public string h6 { get; set; } public string h7 { get; set; } public string h8 { get; set; }
        public string h9 { get; set; } public string h10 { get; set; } public string h11 { get; set; } public string h12 { get; set; }
        public string h13 { get; set; } public string h14 { get; set; } public string h15 { get; set; } public string h16 { get; set; }
        public string h17 { get; set; } public string h18 { get; set; } public string h19 { get; set; } public string h20 { get; set; }
        public string h21 { get; set; } public string h22 { get; set; } public string h23 { get; set; } public string h24 { get; set; }
    }

    /// <summary>
    /// 扫码支付订单查询参数
    /// </summary>
    public class OrderCheck
    {
        public string DeviceIP { get; set; }
        public string orderNo { get; set; }
        public int payType { get; set; }
        public string CPH { get; set; }
        public decimal chargeMoney { get; set; }
        public string plateColor { get; set; }
        public System.DateTime dtNow { get; set; }
        public int CtrlNumber { get; set; }
        public string gateName { get; set; }
        public string CardType { get; set; }
    }

    //招行无感支付
    public class InData
    {
        public long park_code { get; set; }
        public int in_code { get; set; }
        public string vpl_number { get; set; }
        public string record_id { get; set; }
        /// <summary>
        /// in_time is int, unlike the DateTime fields elsewhere, so convert explicitly when copying
        /// times in or out.
        /// </summary>
        public int in_time { get; set; }
        public int car_type { get; set; }
        public int power_type { get; set; }
        public int return_auto_state { get; set; }
        public string appid { get; set; }
        public string sign { get; set; }
    }

    public class Outdata
    {
        public long park_code { get; set; }
        public int in_code { get; set; }
        public int out_code { get; set; }
        public string vpl_number { get; set; }
        public string record_id { get; set; }
        public int in_time { get; set; }
        public int out_time { get; set; }
        public int car_type { get; set; }
        public int power_type { get; set; }
        /// <summary>
        /// This is a single string, not the charge_items class below, so item data must be turned
        /// into text first.
        /// </summary>
        public string charge_items { get; set; }
        public string appid { get; set; }
        public string sign { get; set; }
    }

    public class charge_items
    {
        public string seq_num { get; set; }
        /// <summary>
        /// should_pay and actual_pay are int, not decimal, so amounts here cannot carry fractions.
        /// </summary>
        public int should_pay { get; set; }
        public int actual_pay { get; set; }
        public int pay_type { get; set; }
        public int time { get; set; }
        public string toll_colletor { get; set; }
    }

    public class SpaceInfo
    {
        public long park_code { get; set; }
        public int total_empty { get; set; }
        public int vip_empty { get; set; }
        public int tmp_empty { get; set; }
        public string appid { get; set; }
        public string sign { get; set; }
    }
}
