using System.Collections.Generic;
using TelleRio.Support.Functions;
using TelleRio.Support.Specification;
using TelleRio.Biz.Model.External.Extend;

namespace TelleRio.Biz.Model.TestArrange
{
  /// <summary>
  /// 测试时间段部署
  /// </summary>
  public abstract class BaseTestRoomOpenAssignInfoManager : ITestRoomOpenAssignInfoContainer
  {
    /// <summary>
    /// 得到当前类型所有arrangeInfo的集合
    /// </summary>
    public abstract List<BaseTestRoomOpenAssignInfo> GetTestRoomOpenAssignInfos();

    /// <summary>
    /// 测试安排信息集撤销
    /// </summary>
    public abstract List<BaseTestRoomOpenAssignInfo> RevokeAssignInfos(ITestArrangeRevoke testLayoutRevoke);

    /// <summary>
    /// 得到当前类型所有arrangeInfo的集合
    /// </summary>
    public abstract List<BaseTestRoomOpenAssignInfo> EnumTestRoomOpenAssignInfos();

    /// <summary>
    /// 增加测试安排
    /// </summary>
    public abstract void AddTestRoomOpenAssignInfo(BaseTestRoomOpenAssignInfo testRoomOpenAssignInfo);

    /// <summary>
    /// 移除测试安排
    /// </summary>
    public abstract bool RemoveTestRoomOpenAssignInfo(BaseTestRoomOpenAssignInfo testRoomOpenAssignInfo);
  }
}
