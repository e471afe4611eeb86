// 书卷的文件引用了以下命名空间，但未使用其中的类型；各放一个内部标记类，使命名空间存在于程序集中。
namespace TelleRio.Biz.Model.Paper.SectionPart { internal static class PaperNamespaceMarker { } }
namespace TelleRio.Biz.Model.Paper.Struct.Item.Set { internal static class PaperNamespaceMarker { } }
namespace TelleRio.Biz.Model.Paper.Timing.ItemTiming { internal static class PaperNamespaceMarker { } }
namespace TelleRio.Biz.Model.Paper.Timing.PageTiming { internal static class PaperNamespaceMarker { } }
