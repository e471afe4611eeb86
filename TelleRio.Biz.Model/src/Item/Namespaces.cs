// 调用方引用了以下命名空间，但未使用其中的类型；各放一个内部标记类，使命名空间存在于程序集中。
namespace TelleRio.Biz.Model.Item.Body { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Item.HTML { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Item.Resource { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Item.SimpleChoiceSequence { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Item.Standard { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Item.SubItemAssets { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Item.SubItemFamilys.ChoiceSubItems { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Item.Usage { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.Answer.ProcessAnswer { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.Error { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.ExpressionRule { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.Grading.Extends { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.Marking.Handler.Set { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.Result { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.Rule.Score { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.Standard.Extends.MarkCoefficientEvaluator { internal static class NamespaceMarker { } }
namespace TelleRio.Biz.Model.Mark.Standard.Extends.StringEvaluator { internal static class NamespaceMarker { } }
