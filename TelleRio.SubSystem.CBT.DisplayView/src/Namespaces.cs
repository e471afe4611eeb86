// 以下命名空间被依赖本程序集的文件引用（006），但其中的类型未被使用；放一个内部标记类，使命名空间存在。
namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Composite { internal static class NamespaceMarker { } }
