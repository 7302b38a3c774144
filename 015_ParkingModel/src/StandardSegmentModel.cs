namespace ParkingModel
{
    /// <summary>
    /// A segmented fee rule. Every numeric setting, including the 1/0 flags, is held as a string.
    /// Callers have to parse these values and decide what null or "" means.
    /// </summary>
    public class StandardSegmentModel
    {///计费规则段设置

        /// <summary>
        /// 计费规则起始分钟
        /// </summary>
        public string freeMinute { get; set; }
        /// <summary>
        /// 封顶金额
        /// </summary>
        public string maxCost { get; set; }
        /// <summary>
        /// 是否计免费时间 1是 0否
        /// </summary>
        public string calFree { get; set; }
        /// <summary>
        /// 时间拆分方式 0不拆分 1拆分
        /// </summary>
        public string split { get; set; }
        /// <summary>
        /// 第一时间段规则
        /// </summary>
        public sectionMode section1 { get; set; }
        /// <summary>
        /// 第二时间段规则
        /// </summary>
        public sectionMode section2 { get; set; }

        


    }

    /// <summary>
    /// One time band within a segmented rule. beginTime and endTime are strings, so their format is
    /// fixed by the code that writes them. The costs and minutes also need parsing before use.
    /// </summary>
    public class sectionMode
    {
        /// <summary>
        /// 封顶金额
        /// </summary>
        public string maxCost { get; set; }

        /// <summary>
        /// 计费起始分钟
        /// </summary>
        public string startMinute { get; set; }

        /// <summary>
        /// 起步价
        /// </summary>
        public string startCost { get; set; }

        /// <summary>
        /// 收费金额
        /// </summary>
        public string charge { get; set; }

        /// <summary>
        /// 分钟段
        /// </summary>
        public string minute { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string beginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endTime { get; set; }
    }
}
