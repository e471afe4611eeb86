namespace TelleRio.SubSystem.CBT.Model.Manager
{
    /// <summary>
/// 考试管理员对象的使用状态
/// </summary>
public enum CBTManagerUsingState
{
    /// <summary>
    /// 管理员对象不可用，Int：0
    /// </summary>
    Disable = 0,
    /// <summary>
    /// 管理员对象可用，Int：1
    /// </summary>
    Enable = 1
}
}
