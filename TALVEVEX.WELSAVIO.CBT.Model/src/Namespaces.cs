// 以下命名空间被依赖本程序集的文件引用（032），但其中的类型未被使用；各放一个内部标记类，使命名空间存在。
namespace TALVEVEX.WELSAVIO.CBT.Model.Physical { internal static class NamespaceMarker { } }
