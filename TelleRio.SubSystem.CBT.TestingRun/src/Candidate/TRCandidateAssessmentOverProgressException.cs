/*
 * Defines an exception type whose ExceptionFamily is built once from the class's full type name
 * and assembly name, and is exposed through a read-only static property. Raise only constructs and
 * returns a new instance, so the caller must throw it.
 */
using TelleRio.SubSystem.CBT.TestingRun.Exception;

using TelleRio.Exception;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Candidate
{
    public class TRCandidateAssessmentOverProgressException : TRExceptionBase
    {

        private static ExceptionFamily family;

        public TRCandidateAssessmentOverProgressException() { }
        static TRCandidateAssessmentOverProgressException()
        {
            // A static constructor runs before the type's first use, so Family is already set
            // before any caller can read it.
            TRCandidateAssessmentOverProgressException.Family = new ExceptionFamily(
                ReflectHelper.GetTypeFullName<TRCandidateAssessmentOverProgressException>(),
                string.Empty, string.Empty,
                ReflectHelper.GetTypeFullName<TRCandidateAssessmentOverProgressException>(),
                ReflectHelper.GetTypeAssemblyName<TRCandidateAssessmentOverProgressException>()
                );
        }

        /// <summary>
        /// 异常的家族说明。
        /// 该属性仅允许通过只读方式访问。
        /// </summary>
        public static ExceptionFamily Family
        {
            get { return family; }
            private set { family = value; }
        }

        public static TRCandidateAssessmentOverProgressException Raise()
        {
            return (new TRCandidateAssessmentOverProgressException());
        }
    }
}
