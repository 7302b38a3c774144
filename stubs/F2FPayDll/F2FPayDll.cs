// Stand-in for F2FPayDll (Alipay face-to-face payment): the client imports its namespace and calls
// nothing of it, so the namespace holds only an internal type that keeps it in the assembly.
namespace F2FPayDll { class Marker { } }
