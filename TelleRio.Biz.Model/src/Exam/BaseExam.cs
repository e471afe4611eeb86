/*
 * Abstract serializable exam type that adds no members to BaseProject.
 */
using System;

namespace TelleRio.Biz.Model.Exam
{
    /// <summary>
    /// 考试基类
    /// </summary>
    [Serializable]
    public abstract class BaseExam : BaseProject
    {
        public BaseExam()
        { }
    }
}
