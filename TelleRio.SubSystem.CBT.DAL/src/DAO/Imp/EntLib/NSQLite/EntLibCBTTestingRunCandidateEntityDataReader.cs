/*
 * Turns rows of a wrapped IDataReader into CBT_TR_CANDIDATE entities. The base class keeps the
 * reader, and ReadCandidate hands it to the entity's own reader method for each candidate.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using System.Data.SQLite;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// CBT_TR_CANDIDATE的数据读取实现
    /// </summary>
    public class EntLibCBTTestingRunCandidateEntityDataReader
        : CBTTestingRunCandidateEntityDataReaderBase
    {
        public EntLibCBTTestingRunCandidateEntityDataReader(IDataReader dataReader)
            :base(dataReader)
        {
        }

        /// <summary>
        /// Mapping and reader position are left entirely to CBT_TR_CANDIDATE.ReadFromDataReader.
        /// </summary>
        public override CBT_TR_CANDIDATE ReadCandidate()
        {
            return CBT_TR_CANDIDATE.ReadFromDataReader(dataReader);
        }
    }
}
