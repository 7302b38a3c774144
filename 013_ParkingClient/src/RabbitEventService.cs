/*
 * Consumes one RabbitMQ queue and passes each message body, decoded as UTF-8, to a function the
 * caller supplies, acknowledging each message by hand according to whether that call threw.
 * Receive declares the queue and an optional exchange binding, records the connection as up in
 * system parameters and in ParkingClienting.Instance.mqStatus, then blocks its thread until
 * Dispose sets the shared exit flag. When the consumer shuts down, the static handler marks the
 * link down and calls StartService again unless exit was requested.
 */
using System;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using ParkingSqlHelper;
using ParkingModel;
using ParkingBll;

namespace ParkingClient
{
    /// <summary>
    /// 消息事件订阅
    /// </summary>
    public class RabbitEventService : BaseService
    {
        /// <summary>
        /// Static, so it is shared by every instance. Nothing here resets it, so once Dispose runs,
        /// later shutdowns no longer trigger a reconnect.
        /// </summary>
        private static bool IsExit = false;   // 是否启用执行关闭方法rabbit服务

        public RabbitEventService(RabbitMqConfigModel config) : base(config)
        {

        }

        /// <summary>
        /// Does not close anything directly: it lets the wait loop in Receive end, after which the
        /// using block disposes the channel.
        /// </summary>
        public void Dispose()
        {
            IsExit = true;
        }

        /// <summary>
        /// 接收消息服务订阅
        /// </summary>
        /// <param name="method">订阅信息，有消息队列订阅方调用</param>
        public void Receive(Func<string, bool> method)
        {
            try
            {
                // The channel belongs to this call and is disposed when the wait loop ends or when
                // an exception escapes.
                using (IModel channel = _connection.CreateModel())
                {
                    //创建队列
                    channel.QueueDeclare(RabbitConfig.QueueName, RabbitConfig.DurableQueue, false, false, null);
                    //如果交换器名字为空，则自动创建
                    if (!string.IsNullOrEmpty(RabbitConfig.ExchangeName))
                    {
                        //创建交换器
                        channel.ExchangeDeclare(RabbitConfig.ExchangeName, RabbitConfig.ExchangeType.ToString(), RabbitConfig.DurableQueue);
                        //队列和交换机绑定
                        channel.QueueBind(RabbitConfig.QueueName, RabbitConfig.ExchangeName, RabbitConfig.RoutingKey);
                    }
                    var consumer = new EventingBasicConsumer(channel);

                    Log.WorkLog("启动MQ接收服务成功！", "Work_");

                    //修改mq连接状态
                    Dictionary<string, string> modifyDataDic = new Dictionary<string, string>();
                    modifyDataDic.Add("MQConn", "正常");
                    SystemParameterBll sysPara = new SystemParameterBll();
                    // The MQConn status is written as soon as consuming is set up, before any
                    // message arrives.
                    sysPara.SetSystemParameter(modifyDataDic);
                    ParkingClienting.Instance.mqStatus = true;

                    // Runs once per delivery. The bool returned by method is not used: any normal
                    // return acks the message and any exception rejects it.
                    consumer.Received += (model, ea) =>
                    {
                        //获取队列消息结果集
                        var result = ProcessingResultsEnum.Retry;
                        try
                        {
                            try
                            {
                                string message = Encoding.UTF8.GetString(ea.Body.ToArray());
                                method(message);
                                result = ProcessingResultsEnum.Accept;
                            }
                            catch (Exception)
                            {
                                result = ProcessingResultsEnum.Reject;
                            }
                        }
                        finally
                        {
                            //消费者处理消息后就将消息从队列中移除
                            switch (result)
                            {
                                case ProcessingResultsEnum.Accept:
                                    channel.BasicAck(ea.DeliveryTag, false);
                                    break;
                                case ProcessingResultsEnum.Retry:
                                    // Requeue true puts the message back on the queue for
                                    // redelivery.
                                    channel.BasicNack(ea.DeliveryTag, false, true);
                                    break;
                                case ProcessingResultsEnum.Reject:
                                    // Requeue false removes the message from the queue, or
                                    // dead-letters it if the broker's queue is set up to do so.
                                    channel.BasicNack(ea.DeliveryTag, false, false);
                                    break;
                            }
                        }
                    };

                    //如果与rabbit链接断开 需要重写开启一个新道连接
                    consumer.Shutdown += _senderConnection_ConnectionShutdown;
                    // autoAck false leaves each delivery unacknowledged until one of the calls in
                    // the handler above runs.
                    channel.BasicConsume(RabbitConfig.QueueName, false, consumer);

                    //服务停止之后，关闭信道
                    while (!IsExit)
                    {
                        // Keeps the channel and consumer alive; Receive returns only after IsExit
                        // becomes true.
                        Thread.Sleep(1);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //与rabbitMq断开连接后执行
        private static void _senderConnection_ConnectionShutdown(object sender, ShutdownEventArgs e)
        {
            try
            {
                ParkingClienting.Instance.mqStatus = false;
                Log.WorkLog("MQ异常---   与服务器断开连接，请检查网络环境或者联系管理员!" + e.ReplyText, "Work_");
                //服务释放关闭后 不开启重连机制
                if (IsExit)
                {
                    Log.WorkLog("停止MQ连接" + e.ReplyText, "Work_");
                }
                else
                {
                    // Reconnection is left to the service's StartService; this handler keeps no
                    // retry count or delay.
                    ParkingClienting.Instance.StartService();
                }
            }
            catch (Exception ee)
            {
                Log.WorkLog("MQ异常---   与服务器断开连接，请检查网络环境或者联系管理员!" + ee, "Work_");
            }
        }
    }
}
