/*
 * Represents a failed assessment lookup and carries the SID that was asked for. A static Family
 * descriptor is shared by every instance. Raise only builds the exception, so callers must throw
 * what it returns.
 */
using TelleRio.Exception;
using TelleRio.Support.Functions;

using TelleRio.SubSystem.CBT.TestingRun.Exception;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
    public class TRAssessmentNotFoundException : TRExceptionBase
    {
        private static ExceptionFamily _Family;

        static TRAssessmentNotFoundException()
        {
            // The static constructor runs once, before the type is first used, so Family is built
            // a single time from this type's full name (passed twice) and its assembly name.
            Family = new ExceptionFamily(ReflectHelper.GetTypeFullName<TRAssessmentNotFoundException>(),
                                         string.Empty,
                                         string.Empty,
                                         ReflectHelper.GetTypeFullName<TRAssessmentNotFoundException>(),
                                         ReflectHelper.GetTypeAssemblyName<TRAssessmentNotFoundException>());

        }

        private string _AssessmentSID;

        /// <summary>
        /// Leaves AssessmentSID null.
        /// </summary>
        public TRAssessmentNotFoundException()
        {
        }

        public TRAssessmentNotFoundException(string assessmentSID)
        {
            this.AssessmentSID = assessmentSID;
        }

        public static ExceptionFamily Family
        {
            get
            {
                return _Family;
            }
            private set
            {
                _Family = value;
            }
        }

        /// <summary>
        /// Raise does not throw; use it as "throw TRAssessmentNotFoundException.Raise(sid)".
        /// </summary>
        public static TRAssessmentNotFoundException Raise(string assessmentSID)
        {
            return new TRAssessmentNotFoundException(assessmentSID);
        }

        public string AssessmentSID
        {
            get
            {
                return this._AssessmentSID;
            }
            protected set
            {
                this._AssessmentSID = value;
            }
        }
    }
}
