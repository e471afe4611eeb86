using TelleRio.Biz.Model.Subject.Exam;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Subject.Test
{
  /// <summary>
  /// 测试科目类别
  /// </summary>
  public abstract class BaseTestSubjectCategory
  {
    /// <summary>
    /// 得到SID
    /// </summary>
    /// <returns>SID</returns>
    public abstract string GetSID();

    /// <summary>
    /// 得到名字
    /// </summary>
    /// <returns>名字</returns>
    public abstract string GetName();

    /// <summary>
    /// 得到测试科目阶段Bundle
    /// </summary>
    /// <returns>测试科目阶段Bundle</returns>
    public abstract List<BaseTestSubjectStageBundle> GetTestSubjectStageBundles();

    #region Reference

    /// <summary>
    /// 得到考试科目类别
    /// </summary>
    /// <returns>考试科目类别</returns>
    public abstract BaseExamSubjectCategory GetExamSubjectCategoryRef();

    /// <summary>
    /// 得到测试科目管理容器
    /// </summary>
    /// <returns>测试科目管理容器</returns>
    public abstract BaseTestSubjectManager GetTestSubjectMngRef();

    #endregion
  }
}
