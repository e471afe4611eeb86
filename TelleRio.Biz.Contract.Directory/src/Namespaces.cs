// 以下命名空间被本程序集的文件引用，但其中的类型未被使用；放一个内部标记类，使命名空间存在。
namespace TelleRio.Biz.Model.Paper.Struct.Position { internal static class NamespaceMarker { } }
