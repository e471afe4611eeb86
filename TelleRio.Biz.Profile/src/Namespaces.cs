// 以下命名空间被本程序集的文件引用，但其中的类型未被使用；各放一个内部标记类，使命名空间存在。
namespace TelleRio.Biz.Profile.Entity.Paper.Chapter.Complex.Group { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Profile.Entity.Paper.Chapter.SeqGenerate { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Profile.Entity.Paper.Node.Complex { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Profile.Entity.Paper.Node.Item { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Profile.Entity.Paper.Struct.Section { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Profile.Entity.Timing.Item { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Profile.Entity.Timing.Page { internal static class NamespaceMarker { } }
namespace TelleRio.Support.Functions.TransformContent { internal static class NamespaceMarker { } }
