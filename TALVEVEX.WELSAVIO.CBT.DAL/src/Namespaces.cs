// 本程序集的文件引用了以下命名空间，但未使用其中的类型；各放一个内部标记类，使命名空间存在。
namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Common { internal static class NamespaceMarker { } }
namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Base { internal static class NamespaceMarker { } }
namespace TelleRio.SubSystem.CBT.DAL.Interface { internal static class WelsavioNamespaceMarker { } }
namespace TelleRio.SubSystem.CBT.DAL.DAO.Exceptions { internal static class WelsavioNamespaceMarker { } }
namespace TelleRio.SubSystem.CBT.DAL.DAO.Util.EntLib { internal static class WelsavioNamespaceMarker { } }
namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.SQLServer { internal static class WelsavioNamespaceMarker { } }
namespace TelleRio.SubSystem.CBT.TestingRun.Common.States { internal static class WelsavioNamespaceMarker { } }
namespace TelleRio.SubSystem.CBT.TestingRun.Constant { internal static class WelsavioNamespaceMarker { } }
namespace TelleRio.SubSystem.CBT.TestingRun.ProcessModel { internal static class WelsavioNamespaceMarker { } }
namespace TelleRio.Biz.Model.Paper.Content { internal static class WelsavioNamespaceMarker { } }
