/*
 * Turns rows of an IDataReader into marking candidate paper result entities. The reader is kept by
 * the base class. Each read call hands it to the entity's static ReadFromDataReader.
 */
using TelleRio.SubSystem.CBT.DAL.Reader;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;


namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 基于Entlib NSQLite的NCRE_CBM_MARKING_CANDIDATE_PAPER_RESULT记录读取器
    /// </summary>
    public class EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader : NCRECBMMarkingCandidatePaperResultEntityDataReaderBase
    {
        public EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(IDataReader dataReader)
            :base(dataReader)
        {
        }

        /// <summary>
        /// Uses the dataReader field that the base constructor stored from the constructor
        /// argument.
        /// </summary>
        public override WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT ReadMarkingCandidatePaperResult()
        {
            return WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.ReadFromDataReader(dataReader);
        }
    }
}
