// Stand-in for the Alipay open-platform SDK (AopSdk): the client imports its namespaces and calls
// nothing of them, so each namespace holds only an internal type that keeps it in the assembly.
namespace AopSdk { class Marker { } }
namespace Aop.Api.Util { class Marker { } }
namespace AopSdkDemo { class Marker { } }
