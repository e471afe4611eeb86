/*
 * Carries the chosen assessment's name, which RVContext places in the identifiers it builds.
 */
using TelleRio.Biz.Model;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TelleRio.SubSystem.CBT.Review.Model
{
    public class RVAssessment
    {
        public string Name;

        public RVAssessment(string name)
        {
            Name = name;
        }
    }
}
