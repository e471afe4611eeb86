/*
 * Picks how a marking context's candidate folder paths are resolved: the context's candidate, and
 * when IsShenYMode is true also its paper, is wrapped in marking proxies and handed to a
 * TRCandidateFolder internal path provider.
 */
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.CandidateFolder;
using static TelleRio.SubSystem.CBT.TestingRun.CandidateFolder.TRCandidateFolder;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    public class NCREMKCandidateFolderContext
    {
        /// <summary>
        /// Each call builds a new provider and new proxies from the context; nothing is cached
        /// between calls.
        /// </summary>
        public static TRCandidateFolder.IInternalPathProvider GetTRCFIPProvider(NCREMKCandidatePaperEvalMarkContext context)
        {

            // Shen Y mode resolves candidate paths with both candidate and paper; otherwise only
            // the candidate is used.
            if (context.IsShenYMode())
            {
                return new TRCandidateFolder.InternalPathProviderImp_TC_PC(
                    new Model.Marking.NCRETRMKCandidateProxy(context.MKCandidate),
                    new Model.Marking.NCRETRMKPaperProxy(context.MKPaper));
            }
            else
                return new TRCandidateFolder.InternalPathProviderImp_TC(
                    new Model.Marking.NCRETRMKCandidateProxy(context.MKCandidate));
        }
    }
}
