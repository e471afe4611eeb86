using System.Diagnostics;
using TelleRio.SubSystem.CBT.Model;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Exception;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Testing;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.Biz.Model.SubjectResource;
using TelleRio.Biz.Model.Workflow;

namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
    /// <summary>
    /// Provides a Model source context for TRTesting.
    /// </summary>
    public class TRTestingContext : ITRTestingSource
    {
        #region Selecting statics

        /// <summary>
        /// The shared selecting context.
        /// Is a static property.
        /// </summary>
        /// <value>The selecting.</value>
        public static TRTestingContext Selecting
        {
            // The selection is process-wide static state. The static constructor makes it non-null
            // at first, but the setter also accepts null.
            get { return TRTestingContext._selecting; }
            set { TRTestingContext._selecting = value; }
        }

        /// <summary>
        /// 判断是否存在选择上下文。
        /// </summary>
        /// <returns></returns>
        public static bool ExistsSelecting()
        {
            return Selecting != null;
        }

        /// <summary>
        /// 获取在上下文中选择有效的默认考试。
        /// </summary>
        /// <returns></returns>
        public static TRTesting GetValidSelectingTesting()
        {
            // The assert covers only Debug builds. In Release a null Selecting throws
            // NullReferenceException, and a null Testing is returned as it is.
            Debug.Assert(TRTestingContext.Selecting != null);
            return TRTestingContext.Selecting.Testing;
        }

        /// <summary>
        /// 获取在上下文中选择有效的默认考试SID。
        /// </summary>
        /// <returns></returns>
        public static string GetValidSelectingTestingSID()
        {
            // This throws when no testing has been selected, because Testing is null.
            return GetValidSelectingTesting().SID;
        }

        /// <summary>
        /// 设置在上下文中选择的考试。
        /// </summary>
        /// <param name="testing"></param>
        public static void SetSelectingTesting(TRTesting testing)
        {
            // This is silently ignored when Selecting has been set to null, so the selection is
            // lost without any error.
            if (ExistsSelecting())
            {
                Selecting.Testing = testing;
            }
        }

        /// <summary>
        /// Defines a testing run context object of selecting.
        /// </summary>
        private static TRTestingContext _selecting;

        /// <summary>
        /// Initializes the <see cref="TRTestingContext"/> class.
        /// Testing run context static constructor.
        /// </summary>
        static TRTestingContext()
        {
            Selecting = new TRTestingContext();
        }


        #endregion


        /// <summary>
        /// Provides a entry of the testing.
        /// </summary>
        private TRTesting testing;

        /// <summary>
        /// Gets or sets the testing.
        /// </summary>
        /// <value>The testing.</value>
        public TRTesting Testing
        {
            get { return this.testing; }
            set { this.testing = value; }
        }
        
        /// <summary>
        /// Gets the testing SID.
        /// </summary>
        /// <value>The testing SID.</value>
        public string TestingSID
        {
            // This returns null instead of throwing when no testing is set.
            get { return this.Testing == null ? null : this.Testing.SID; }
        }



        #region Construct a TRTesting instance.

        /// <summary>
        /// Initializes a new instance of the <see cref="TRTestingContext"/> class.
        /// Construct a TRTesting instance.
        /// </summary>
        public TRTestingContext()
        {
        }

        #endregion

        #region TRTestingBaseInfo、TRTestingAssessmentApply

        /// <summary>
        /// Clears the context's status. For example, sets entry to null.
        /// </summary>
        public void Clear()
        {
            this.Testing = null;
        }

        /// <summary>
        /// Determines whether exists testing.
        /// </summary>
        /// <returns>
        /// <c>true</c> if [is exists of testing]; otherwise, <c>false</c>.
        /// </returns>
        public bool ExistsTesting()
        {
            bool isExists = false;

            if (this.Testing != null)
            {
                isExists = true;
            }

            return isExists;
        }
        #endregion



        #region GetXyzBySID

        /// <summary>
        /// Gets the TR testing by the SID.
        /// </summary>
        /// <param name="testingSID">A SID of a testing.</param>
        /// <returns>Return the TR testing.</returns>
        public TRTesting GetTRTestingBySID(string testingSID)
        {
            // The method returns the currently held testing when its SID matches, or null otherwise.
            if (this.testing != null && this.testing.EqualsSID(testingSID))
            {
                return this.testing;
            }

            return null;
        }
        #endregion
    }
}
