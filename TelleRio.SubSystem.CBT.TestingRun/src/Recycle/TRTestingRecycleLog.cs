/*
 * Pairs a testing with a list of recycle log entries. The constructor creates the list empty, and
 * because its setter is protected, outside code can change its contents but cannot replace it.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Recycle
{
    public class TRTestingRecycleLog
    {
        private CBTTestingBase __Testing = null;

        private List<TestingRunTestingRecycleLogEntry> __Entries = null;

        public TRTestingRecycleLog(CBTTestingBase testing)
        {
            this.Testing = testing;
            Entries = new List<TestingRunTestingRecycleLogEntry>();
        }

        public CBTTestingBase Testing
        {
            get { return __Testing; }
            protected set { __Testing = value; }
        }

        public List<TestingRunTestingRecycleLogEntry> Entries
        {
            get { return __Entries; }
            protected set { __Entries = value; }
        }
    }
}
