/*
 * Implements a testing source over one in-memory testing object, which can be replaced through the
 * Testing property.
 */
namespace TelleRio.SubSystem.CBT.Model.Testing
{
    public class ObjectCBTTestingSource : ICBTTestingSource
    {
        private CBTTestingBase db;

        public ObjectCBTTestingSource(CBTTestingBase testing) : base()
        {
            this.Testing = testing;
        }

        public CBTTestingBase Testing
        {
            get { return this.db; }
            set { this.db = value; }
        }

        public CBTTestingBase GetCBTTestingBySID(string testingSID)
        {
            // Null when no testing is held or EqualsSID rejects the requested SID; otherwise the
            // held object itself.
            if (this.Testing == null || !(this.Testing.EqualsSID(testingSID)))
            {
                return null;
            }
            else
            {
                return this.Testing;
            }
        }
    }
}
