// Stand-in for the WeChat Pay SDK (WxPayAPI): the client imports its namespace and calls nothing
// of it, so the namespace holds only an internal type that keeps it in the assembly.
namespace WxPayAPI { class Marker { } }
