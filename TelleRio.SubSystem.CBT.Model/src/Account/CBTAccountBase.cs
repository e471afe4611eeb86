using TelleRio.Biz.Model.Account;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Account
{
    /// <summary>
/// 考试的用户账户
/// </summary>
public abstract class CBTAccountBase : BaseAccount
{
    /// <summary>
    /// 默认构造函数
    /// </summary>
    public CBTAccountBase()
        : base()
    {
    }
}
}
