using RabbitMQ.Client;

namespace ParkingClient
{
    /// <summary>
    /// RabbitMQ 服务基类：按配置打开连接
    /// </summary>
    public class BaseService
    {
        protected RabbitMqConfigModel RabbitConfig;
        protected IConnection _connection;

        public BaseService(RabbitMqConfigModel config)
        {
            RabbitConfig = config;
            var factory = new ConnectionFactory
            {
                HostName = config.IP,
                UserName = config.UserName,
                Password = config.Password,
                VirtualHost = config.VirtualHost,
                AutomaticRecoveryEnabled = config.AutomaticRecoveryEnabled
            };
            // A port of 0 or less leaves the client library's default port.
            if (config.Port > 0) factory.Port = config.Port;
            // The connection opens in the constructor, so an unreachable broker makes construction
            // throw.
            _connection = factory.CreateConnection();
        }
    }

    public static class ConfigHelper
    {
        public static RabbitEventService CreateDefaultInstance(RabbitMqConfigModel config)
        {
            // Every call opens a new connection.
            return new RabbitEventService(config);
        }
    }
}
