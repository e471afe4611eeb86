/*
 * Adds SID equality and code or name comparison to the base exam type.
 */
using System;

using TelleRio.Biz.Model.Exam;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Exam
{
    /// <summary>
    /// 考试的考试基类。
    /// </summary>
    public abstract class CBTExamBase : BaseExam
    {
        public CBTExamBase() : base() { }

        public Boolean EqualsSID(String examSID)
        {
            // Delegates the SID match to Identifier.EqualSID.
            return Identifier.EqualSID(this.GetSID(), examSID);
        }

        /// <summary>
        /// 按代码比较（序数比较），用于排序。
        /// </summary>
        public int CompareToCode(String code)
        {
            // Ordinal comparison orders by character code and gives the same result in every
            // culture: "B" sorts before "a".
            return String.CompareOrdinal(this.GetCode(), code);
        }

        /// <summary>
        /// 按名称比较（当前区域的文化比较），用于排序。
        /// </summary>
        public int CompareToName(String name)
        {
            // Uses the current culture, so name order can change with the machine's culture
            // settings.
            return String.Compare(this.GetName(), name);
        }
    }
}
