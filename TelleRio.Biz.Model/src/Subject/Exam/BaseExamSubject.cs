using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Subject.Exam
{
  /// <summary>
  /// 考试科目
  /// </summary>
  [Serializable]
  public abstract class BaseExamSubject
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
    /// 得到代码
    /// </summary>
    /// <returns>代码</returns>
    public abstract string GetCode();

    /// <summary>
    /// 得到阶段集
    /// </summary>
    /// <returns>阶段集</returns>
    public abstract List<BaseExamSubjectStage> GetExamSubjectStages();
  }
}
