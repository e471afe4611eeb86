/*
 * Turns the current data of an IDataReader into a candidate unit result entry view entity. The
 * reader is handed to the base class at construction. The read method then passes that inherited
 * dataReader to the entity's static ReadFromDataReader, so the column mapping lives in the entity
 * type and not here.
 */
using System.Transactions;
using System.Data;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model;
using TelleRio.Biz.Profile;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TelleRio.SubSystem.CBT.DAL.Entity;

using TALVEVEX.WELSAVIO.CBM.DAL;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.Model;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader : ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
    {
        /// <summary>
        /// Only forwards the reader to the base class. Nothing here opens, advances or disposes it.
        /// </summary>
        public EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(IDataReader dataReader)
            : base(dataReader)
        { }
        public override VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY ReadViewMarkingCandidateUnitResultEntry()
        {
            // This method does not call Read itself, so advancing the reader between entities is
            // left to whatever drives this object.
            return VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY.ReadFromDataReader(dataReader);
        }
    }
}
