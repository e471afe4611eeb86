/*
 * Describes a failure in which a requested apply-assessment, identified by its SID string, cannot
 * be found. An instance carries that SID, and one shared ExceptionFamily describes the whole type.
 * The static constructor builds that family before any code can read it.
 */
using TelleRio.Exception;
using TelleRio.Support.Functions;
using TelleRio.SubSystem.CBT.TestingRun.Exception;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    /// <summary>
    /// 测评邀请不存在。
    /// </summary>
    public class TRApplyAssessmentNotFoundException : TRExceptionBase
    {

        #region 构造函数（2个）

        /// <summary>
        /// Leaves ApplyAssessmentSID null, so handlers should not assume a SID is present.
        /// </summary>
        public TRApplyAssessmentNotFoundException()
        {
        }

        public TRApplyAssessmentNotFoundException(string applyAssessmentSID)
        {
            ApplyAssessmentSID = applyAssessmentSID;
        }

        #endregion 构造函数（2个）

        #region 静态成员（2个）

        private static ExceptionFamily _Family;
        /// <summary>
        /// The runtime runs this once, before the type is first used, so Family is never read
        /// unset. The type's full name is passed twice and its assembly name last.
        /// </summary>
        static TRApplyAssessmentNotFoundException()
        {
            Family = new ExceptionFamily(
                ReflectHelper.GetTypeFullName<TRApplyAssessmentNotFoundException>(), 
                string.Empty, 
                string.Empty,
                ReflectHelper.GetTypeFullName<TRApplyAssessmentNotFoundException>(), 
                ReflectHelper.GetTypeAssemblyName<TRApplyAssessmentNotFoundException>()
                );
        }
        public static ExceptionFamily Family
        {
            get { return _Family; }
            private set { _Family = value; }
        }

        /// <summary>
        /// Only builds the exception and does not throw it, so callers must write throw Raise(sid).
        /// </summary>
        public static TRApplyAssessmentNotFoundException Raise(
            string applyAssessmentSID)
        {
            return new TRApplyAssessmentNotFoundException(
                applyAssessmentSID);
        }
        #endregion 静态成员

        #region 属性（1个）

        private string _ApplyAssessmentSID;
        public string ApplyAssessmentSID
        {
            get
            {
                return _ApplyAssessmentSID;
            }
            // Protected, so only this class or a subclass can change the SID after construction.
            protected set
            {
                _ApplyAssessmentSID = value;
            }
        }

        #endregion 属性
    }
}
