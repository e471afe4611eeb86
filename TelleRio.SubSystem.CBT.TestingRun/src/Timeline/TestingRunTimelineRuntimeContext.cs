/*
 * Keeps a replaceable process-wide Current context that groups the providers timeline code uses at
 * runtime for audio playback, video playback and audio capture. The static constructor makes
 * Current a fresh instance before first use, so Current is not null unless a caller sets it to
 * null. Each provider is a plain settable property with no default, so it reads null until
 * assigned.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
    /// <summary>
    /// 考试时间线运行时上下文
    /// </summary>
    public class TestingRunTimelineRuntimeContext
    {
        private static TestingRunTimelineRuntimeContext current;
        static TestingRunTimelineRuntimeContext()
        {
            Current = new TestingRunTimelineRuntimeContext();
        }

        /// <summary>
        /// 当前上下文
        /// </summary>
        public static TestingRunTimelineRuntimeContext Current { get => current; set => current = value; }

        private IAudioResourcePlayProvider audioResourcePlayProvider;
        /// <summary>
        /// 音频资源播放功能提供者
        /// </summary>
        public IAudioResourcePlayProvider AudioResourcePlayProvider { get => audioResourcePlayProvider; set => audioResourcePlayProvider = value; }

        private IVideoResourcePlayProvider videoResourcePlayProvider;

        /// <summary>
        /// 视频资源播放功能提供者
        /// </summary>
        public IVideoResourcePlayProvider VideoResourcePlayProvider { get => videoResourcePlayProvider; set => videoResourcePlayProvider = value; }

        private IAudioResourceCaptureProvider audioResourceCaptureProvider;

        /// <summary>
        /// 音频资源采集功能提供者
        /// </summary>
        public IAudioResourceCaptureProvider AudioResourceCaptureProvider
        {
            get => audioResourceCaptureProvider;
            set => audioResourceCaptureProvider = value;
        }
    }
}
