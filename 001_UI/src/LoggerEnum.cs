/// <summary>
/// 日志生成对象枚举
/// </summary>
public enum LoggerEnum {
	/// <summary>
	/// Values 0 to 4 are numbered differently from LogLevel (Info is 0 here and 1 there), so
	/// casting an int between the two enums changes its meaning.
	/// </summary>
	MainInfoLog = 0,
	MainErrorLog = 1,
	MainDebugLog = 2,
	MainWarnLog = 3,
	MainFatalLog = 4,
	/// <summary>
	/// Values from 5 upward pick separate per-channel logs, not severities.
	/// </summary>
	AlipayLog = 5,
	WeChatLog = 6,
	PaymentMachineLog = 7,
	CCBLog = 8,
	CMBLog = 9,
	ChannelMachineLog = 10,
	ChannelMachineDebugLog = 11,
	UnionLog = 12,
	MonitoringCenter = 13,
	RobotLog = 14,
	ChargeFormLog = 15,
	NO1TalkLog = 16,
	ICBCLog = 17,
	ABCLog = 18
}
