namespace TelleRio.Biz.Model.TestArrange
{
    /// <summary>
    /// 考场开放时间
    /// </summary>
    public abstract class BaseTestRoomOpenTime
    {
    }

    /// <summary>
    /// 考场开放的编排分配信息（考生分到某次考场开放）
    /// </summary>
    public abstract class BaseTestRoomOpenAssignInfo
    {
    }

    /// <summary>
    /// 编排分配的结果
    /// </summary>
    public abstract class BaseTestArrangeAssignResult
    {
    }
}
