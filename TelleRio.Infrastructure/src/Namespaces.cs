// 调用方引用了以下命名空间，但未使用其中的类型；各放一个内部标记类，使命名空间存在于程序集中。
namespace TelleRio.Infrastructure { internal static class NamespaceMarker { } }
namespace TelleRio.Infrastructure.DataType.Character { internal static class NamespaceMarker { } }
namespace TelleRio.Infrastructure.DataType.INFO { internal static class NamespaceMarker { } }
namespace TelleRio.Infrastructure.DataType.Implements { internal static class NamespaceMarker { } }
namespace TelleRio.Infrastructure.DataType.Key { internal static class NamespaceMarker { } }
namespace TelleRio.Infrastructure.Function { internal static class NamespaceMarker { } }
namespace TelleRio.Infrastructure.Helper { internal static class NamespaceMarker { } }
namespace TelleRio.Infrastructure.Runtime.Exp { internal static class NamespaceMarker { } }
