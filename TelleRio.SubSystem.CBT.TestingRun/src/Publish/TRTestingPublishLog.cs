/*
 * Pairs a CBTTestingBase with a list of TestingRunTestingPublishLogEntry items. The constructor
 * stores the testing without a null check and always starts with a new empty list. The protected
 * setters let only subclasses replace either reference, but code that reads Entries can still add
 * items to the list or clear it.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.Model.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Publish
{
    public class TRTestingPublishLog
    {
        //-----------------------------------------------------------------------
        private CBTTestingBase testing;
        private List<TestingRunTestingPublishLogEntry> entries;
        //-----------------------------------------------------------------------

        public TRTestingPublishLog(CBTTestingBase testing)
        {
            this.Testing = testing;
            this.Entries = new List<TestingRunTestingPublishLogEntry>();
        }

        //-----------------------------------------------------------------------

        public CBTTestingBase Testing
        {
            get { return testing; }
            protected set { testing = value; }
        }

        public List<TestingRunTestingPublishLogEntry> Entries
        {
            get { return entries; }
            protected set { entries = value; }
        }

    }
}
