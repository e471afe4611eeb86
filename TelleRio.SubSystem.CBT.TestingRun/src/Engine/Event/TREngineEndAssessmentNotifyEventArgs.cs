/*
 * Event argument that carries no data. The static constructor stores one shared instance in Empty,
 * so raisers can pass it instead of allocating.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    public class TREngineEndAssessmentNotifyEventArgs : EventArgs
    {
        private static TREngineEndAssessmentNotifyEventArgs _Empty;

        public TREngineEndAssessmentNotifyEventArgs()
        {
        }

        /// <summary>
        /// This Empty is typed as this class and hides the inherited EventArgs.Empty, so callers
        /// must name this class to get the shared instance.
        /// </summary>
        public static TREngineEndAssessmentNotifyEventArgs Empty
        {
            get
            {
                return _Empty;
            }
            private set
            {
                _Empty = value;
            }
        }

        static TREngineEndAssessmentNotifyEventArgs()
        {
            Empty = new TREngineEndAssessmentNotifyEventArgs();
        }
    }
}
