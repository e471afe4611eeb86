/*
 * Converts candidate-paper bindings both ways between the persistence entity and the testing-run
 * object, returning null for null input so a missing row passes straight through.
 */
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.CandidatePaper;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    public static class CBTTRCandidatePaperBindingFactory
    {
        public static TRCandidatePaperBinding MakeCandidatePaperBindingFromEntity(CBT_TR_CANDIDATE_PAPER_BINDING entity_CandidatePaperBinding)
        {
            if (entity_CandidatePaperBinding == null)
                return null;

            // Arguments go in the order paper, assessment, candidate, testing, which is not the
            // order used by the reverse conversion below.
            TRCandidatePaperBinding candidatePaperBinding = new TRCandidatePaperBinding(
                entity_CandidatePaperBinding.PAPER,
                entity_CandidatePaperBinding.ASSESSMENT,
                entity_CandidatePaperBinding.CANDIDATE,
                entity_CandidatePaperBinding.TESTING
                );
            return candidatePaperBinding;
        }

        public static CBT_TR_CANDIDATE_PAPER_BINDING MakeEntityFromCandidatePaperBinding(TRCandidatePaperBinding candidatePaperBinding)
        {
            if (candidatePaperBinding == null)
                return null;

            // This constructor takes the SIDs as candidate, paper, assessment, testing, so each
            // getter must stay in its slot or the SIDs end up swapped.
            CBT_TR_CANDIDATE_PAPER_BINDING candidatePaperBindingEntity=new CBT_TR_CANDIDATE_PAPER_BINDING(
                candidatePaperBinding.GetCandidateSID(),
                candidatePaperBinding.GetPaperSID(),
                candidatePaperBinding.GetAssessmentSID(),
                candidatePaperBinding.GetTestingSID()
                );

            return candidatePaperBindingEntity;
        }
    }
}
