using TelleRio.Biz.Model.Exam;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Center.Exam
{
    /// <summary>
    /// Exam Center (director of Exam)
    /// </summary>
    public abstract class BaseExamCenter
    {
        /// <summary>
        /// Get Exam Center SID
        /// </summary>
        /// <returns></returns>
        public abstract string GetSID();

        /// <summary>
        /// Get Exam Center Name
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();

        /// <summary>
        /// Get Exam Center Code
        /// </summary>
        /// <returns></returns>
        public abstract string GetCode();

        /// <summary>
        /// Get Exam Center Part Collection
        /// </summary>
        /// <returns></returns>
        public abstract List<BaseExamCenterPart> GetCenterParts();

        /// <summary>
        /// Get Center Reference
        /// </summary>
        /// <returns></returns>
        public abstract BaseCenter GetCenterRef();

        /// <summary>
        /// Get Exam Reference
        /// </summary>
        /// <returns></returns>
        public abstract BaseExam GetExamRef();
    }
}
