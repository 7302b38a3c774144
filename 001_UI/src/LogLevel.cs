/// <summary>
/// Severity levels numbered 0 to 4; Warn (3) ranks above Error (2).
/// </summary>
public enum LogLevel
{
	Debug,
	Info,
	Error,
	Warn,
	Fatal
}
