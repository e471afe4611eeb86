/*
 * An abstract reader that turns ObjectDataReaderBase's untyped ReadObject into a typed read of a
 * candidate paper result. Subclasses implement ReadMarkingCandidatePaperResult, and ReadObject
 * simply forwards to it.
 */
using System.Data;

using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TelleRio.SubSystem.CBT.DAL.Util;

using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public abstract class NCRECBMMarkingCandidatePaperResultEntityDataReaderBase : ObjectDataReaderBase
    {
        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public abstract WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT ReadMarkingCandidatePaperResult();

        public override object ReadObject()
        {
            return ReadMarkingCandidatePaperResult();
        }
    }
}
