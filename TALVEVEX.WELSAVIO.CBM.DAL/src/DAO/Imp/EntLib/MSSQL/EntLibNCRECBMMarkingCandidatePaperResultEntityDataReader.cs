/*
 * Concrete reader for candidate paper result rows. It fills the base class's abstract hook by
 * passing the inherited dataReader to the entity's column mapper.
 */
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using System.Data.Common;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader: NCRECBMMarkingCandidatePaperResultEntityDataReaderBase
    {
        public EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(IDataReader dataReader) : base(dataReader) { }

        public override WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT ReadMarkingCandidatePaperResult()
        {
            // Maps only the current row. The caller must already have advanced dataReader with
            // Read, because ReadFromDataReader does not call it.
            return WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.ReadFromDataReader(dataReader);
        }
    }
}
