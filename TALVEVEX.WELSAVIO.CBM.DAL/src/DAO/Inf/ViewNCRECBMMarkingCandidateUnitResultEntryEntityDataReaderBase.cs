/*
 * Abstract reader base that connects the untyped ReadObject contract of ObjectDataReaderBase to a
 * typed method. Subclasses then only implement ReadViewMarkingCandidateUnitResultEntry to map one
 * row.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public abstract class ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase : ObjectDataReaderBase
    {
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase(IDataReader dataReader) : base(dataReader) { }

        /// <summary>
        /// Returns the typed entry as object, with no further conversion.
        /// </summary>
        public override object ReadObject()
        {
            return ReadViewMarkingCandidateUnitResultEntry();
        }

        public abstract VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY ReadViewMarkingCandidateUnitResultEntry();
    }
}
