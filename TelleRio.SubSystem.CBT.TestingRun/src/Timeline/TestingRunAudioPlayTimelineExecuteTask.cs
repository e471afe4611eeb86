/*
 * Extends the timeline task base with an audio player that is passed to the constructor and held
 * in a private field. Subclasses reach the player only through the protected getter and can
 * replace it through the protected setter.
 */
using System.Diagnostics;

using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
    public class TestingRunAudioPlayTimelineExecuteTask: TestingRunTimelineExecuteTaskBase
    {
        //-----------------------------------------------------------------------
        // 数据成员:

        private IAudioResourcePlay audioResourcePlayer;

        //-----------------------------------------------------------------------
        public TestingRunAudioPlayTimelineExecuteTask(TimelineExecuteBase timelineExecute,
            IAudioResourcePlay audioResourcePlayer)
            : base(timelineExecute)
        {
            this.SetAudioResourcePlayer(audioResourcePlayer);
        }

        //-----------------------------------------------------------------------
        // Get、Set函数
        protected void SetAudioResourcePlayer(IAudioResourcePlay audioResourcePlayer)
        {
            // Debug.Assert is compiled out of release builds, so a release build stores a null
            // player without complaint.
            Debug.Assert(null != audioResourcePlayer);
            this.audioResourcePlayer = audioResourcePlayer;
        }
        protected IAudioResourcePlay GetAudioResourcePlayer()
        {
            return this.audioResourcePlayer;
        }

        //-----------------------------------------------------------------------
    }
}
