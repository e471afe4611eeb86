/*
 * Holds one project, plus a static Selecting context that GetValidSelectingProject reads the
 * project from.
 */
using TelleRio.SubSystem.CBT.Model.Project;

namespace TelleRio.SubSystem.CBT.TestingRun.Project
{
    public class TRProjectContext
    {
        private static TRProjectContext __Selecting = null;

        private CBTProject __Project = null;

        public TRProjectContext()
        { }

        public TRProjectContext(CBTProject project)
            : this()
        {
            this.Project = project;
        }

        public static TRProjectContext Selecting
        {
            get { return __Selecting; }
            set { __Selecting = value; }
        }

        public static CBTProject GetValidSelectingProject()
        {
            // The assert runs only in debug builds; in release, a null Selecting throws
            // NullReferenceException on the next line.
            System.Diagnostics.Debug.Assert(Selecting != null);

            return Selecting.Project;
        }

        public CBTProject Project
        {
            get { return __Project; }
            set { __Project = value; }
        }
    }
}
