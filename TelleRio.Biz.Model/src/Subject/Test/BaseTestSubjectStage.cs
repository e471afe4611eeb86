namespace TelleRio.Biz.Model.Subject.Test
{
    /// <summary>
    /// 测试科目的场次（阶段）
    /// </summary>
    public abstract class BaseTestSubjectStage
    {
    }

    /// <summary>
    /// 测试科目场次的组合
    /// </summary>
    public abstract class BaseTestSubjectStageBundle
    {
    }

    /// <summary>
    /// 测试科目管理者
    /// </summary>
    public abstract class BaseTestSubjectManager
    {
    }
}
