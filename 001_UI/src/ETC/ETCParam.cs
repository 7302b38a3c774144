/*
 * Holds the parameters for the blacklist closed-loop service. A shared static `ETCSetting` can
 * carry one instance, and each new instance fills its `Black` block with default values.
 */
namespace UI.ETC
{
    /// <summary>
    /// 黑名单闭环参数
    /// </summary>
    public class ETCParam
    {
        /// <summary>
        /// Static, so every caller sees the same instance. The constructor never assigns it, so it
        /// stays null until some code sets it.
        /// </summary>
        public static ETCParam ETCSetting { get; set; }

        public Black BlackParam { get; set; }

        /// <summary>
        /// A new `ETCParam` already has a fully populated `BlackParam`, so callers only override
        /// the fields they need.
        /// </summary>
        public ETCParam()
        {
            //默认参数
            this.BlackParam = new Black
            {
                appId = "YOUR_APP_ID",
                agentId = "YOUR_AGENT_ID",
                staffId = "YOUR_STAFF_ID",
                channelId = "YOUR_CHANNEL_ID",
                terminalId = "999999999999",
                channelType = "2",
                token = "123",
                sign = "123",
                zip = "0",
                key = "0",
                keyType="0"
            };
        }
    }

    /// <summary>
    /// Every field is a string, including ones that hold numeric text such as `channelType`, `zip`
    /// and `keyType`.
    /// </summary>
    public class Black
    {
        public string appId { get; set; }
        public string agentId { get; set; }
        public string staffId { get; set; }
        public string channelId { get; set; }
        public string terminalId { get; set; }
        public string channelType { get; set; }
        public string token { get; set; }
        public string sign { get; set; }
        public string zip { get; set; }
        public string key { get; set; }
        public string keyType { get; set; }
    }
}
