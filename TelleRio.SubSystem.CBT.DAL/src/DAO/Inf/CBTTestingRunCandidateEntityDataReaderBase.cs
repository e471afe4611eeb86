/*
 * Fits a reader of candidate records to the generic ObjectDataReaderBase contract. ReadObject
 * simply returns the entity that the subclass's ReadCandidate builds from the current record.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Reader;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// 考生（CBT_TR_CANDIDATE）数据读取器基类，子类决定如何将当前记录读为考生实体。
    /// </summary>
    public abstract class CBTTestingRunCandidateEntityDataReaderBase : ObjectDataReaderBase
    {
        public CBTTestingRunCandidateEntityDataReaderBase(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public abstract CBT_TR_CANDIDATE ReadCandidate();

        public override object ReadObject()
        {
            return ReadCandidate();
        }
    }
}
