// Stand-in for the LY remote-assistance libraries (LY.Remote.Core and the LY* assemblies)
// for this project. The client names these namespaces but uses none of their members, so
// each holds only an empty placeholder.
namespace LY.Remote.Core { internal static class Placeholder { } }
namespace LY.Remote.Core.Process { internal static class Placeholder { } }
namespace LY.Remote.CoreDLL { internal static class Placeholder { } }
namespace LYUI { internal static class Placeholder { } }
namespace LYRemoteCoreLib { internal static class Placeholder { } }
namespace LYMoveDetectCoreLib { internal static class Placeholder { } }
