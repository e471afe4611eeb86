/*
 * Declares how page flags are read and saved for one assessment paper, keyed by
 * applyAssessmentPaperSID: as the paper-level PaperFlag, as all page flag entries, or as the
 * entries for a chosen set of page SIDs.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Apply
{
    using TelleRio.Infrastructure.DataType;
    using TelleRio.Biz.Model.Paper.Flag;

    public interface ITRAAPPageFlagService
    {
        PaperFlag GetPaperFlag(string applyAssessmentPaperSID);

        PageFlagEntryList GetPageFlagEntries(string applyAssessmentPaperSID);
        PageFlagEntryList GetPageFlagEntriesByPages(string applyAssessmentPaperSID, IdentifierList pageSIDs);

        void SavePageFlagEntries(string applyAssessmentPaperSID, PageFlagEntryList pageFlagEntries);
    }
}
