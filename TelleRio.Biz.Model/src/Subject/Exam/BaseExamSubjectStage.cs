namespace TelleRio.Biz.Model.Subject.Exam
{
    /// <summary>
    /// 考试科目的场次（阶段）
    /// </summary>
    public abstract class BaseExamSubjectStage
    {
    }

    /// <summary>
    /// 考试科目场次的组合
    /// </summary>
    public abstract class BaseExamSubjectStageBundle
    {
    }

    /// <summary>
    /// 考试科目管理者
    /// </summary>
    public abstract class BaseExamSubjectManager
    {
    }
}
