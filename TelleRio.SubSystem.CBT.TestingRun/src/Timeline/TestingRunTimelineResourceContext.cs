/*
 * Keeps a replaceable process-wide Current context that carries the provider used to resolve
 * timeline resource paths. The static constructor makes Current an empty instance before first
 * use, but its provider stays null until some caller assigns one, and the public Current setter
 * lets a caller swap in another instance.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
    /// <summary>
    /// 考试时间线资源上下文
    /// </summary>
    public class TestingRunTimelineResourceContext
    {
        private static TestingRunTimelineResourceContext current;
        static TestingRunTimelineResourceContext()
        {
            Current = new TestingRunTimelineResourceContext();
        }

        /// <summary>
        /// C'tor
        /// </summary>
        public TestingRunTimelineResourceContext()
        {

        }

        /// <summary>
        /// 当前上下文
        /// </summary>
        public static TestingRunTimelineResourceContext Current { get => current; set => current = value; }

        private ITimelineResourcePathProvider timelineResourcePathProvider;
        /// <summary>
        /// 提供时间线资源路径的对象
        /// </summary>
        public ITimelineResourcePathProvider TimelineResourcePathProvider { get => timelineResourcePathProvider; set => timelineResourcePathProvider = value; }
    }
}
