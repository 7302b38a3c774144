namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 业务处理基类
    /// </summary>
    public abstract class HandleBase
    {
        /// <summary>
        /// 业务处理指令，可以指定多个业务命令，例如：OpenGate 或 OpenGate，CloseGate
        /// </summary>
        public abstract string InstructionName { get; set; }

        /// <summary>
        /// 执行业务
        /// 使用说明：集成此方法增加业务处理，在AssemblyData中装配类型，实现业务扩展处理
        /// </summary>
        public abstract void Execute(ParkingClienting clienting, ParkingModel.RecviceModel recvice, string strJson, ref ParkingModel.Sendsession sendModel);
    }
}
