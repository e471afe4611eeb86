/*
 * Reads marking candidate unit result entities from an ADO.NET data reader, passing the reader to
 * the base class and handing the entity mapping to the entity type.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader : NCRECBMMarkingCandidateUnitResultEntityDataReaderBase
    {
        public EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public override WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT ReadMarkingCandidateUnitResult()
        {
            // Reads from the reader the base class stores, and returns the entity built from its
            // current record.
            return WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.ReadFromDataReader(dataReader);
        }
    }
}
