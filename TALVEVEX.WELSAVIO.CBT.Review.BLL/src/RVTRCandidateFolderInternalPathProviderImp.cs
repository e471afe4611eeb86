/*
 * Builds the candidate-folder internal directory name from the current review context as the
 * reviewer's username, an underscore and the paper name, for example "alice_PaperA".
 */
using TelleRio.SubSystem.CBT.Review.BLL;
using static TelleRio.SubSystem.CBT.TestingRun.CandidateFolder.TRCandidateFolder;
namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    public class RVTRCandidateFolderInternalPathProviderImp : IInternalPathProvider
    {
        #region IInternalPathProvider 成员

        public string GetTRCFInternalDirPath()
        {
            var rvUser = RVContext.GetValidCurrent().GetValidRVUser();
            var rvPaper = RVContext.GetValidCurrent().GetValidRVPaper();
            return rvUser.GetUsername() + "_" + rvPaper.GetName();
        }

        #endregion
    }
}
