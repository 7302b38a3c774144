namespace ParkingClient
{
    /// <summary>
    /// RabbitMQ 连接与队列配置
    /// </summary>
    public class RabbitMqConfigModel
    {
        public string IP { get; set; }
        /// <summary>
        /// 0 or negative means the library default port (see BaseService).
        /// </summary>
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string VirtualHost { get; set; }
        public bool DurableQueue { get; set; }
        public string QueueName { get; set; }
        public string ExchangeName { get; set; }
        public ExchangeTypeEnum ExchangeType { get; set; }
        public bool DurableMessage { get; set; }
        public string RoutingKey { get; set; }
        /// <summary>
        /// Passed straight to ConnectionFactory.AutomaticRecoveryEnabled.
        /// </summary>
        public bool AutomaticRecoveryEnabled { get; set; }
    }

    /// <summary>
    /// Lower-case names match RabbitMQ's exchange type strings.
    /// </summary>
    public enum ExchangeTypeEnum { direct, fanout, topic, headers }

    /// <summary>
    /// 消息处理结果
    /// </summary>
    public enum ProcessingResultsEnum { Accept, Retry, Reject }
}
