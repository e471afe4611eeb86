/*
 * Wraps an open IDataReader over candidate rows so callers can pull one CBT_TR_CANDIDATE at a time
 * through ReadCandidate. The DAO's assessment and filter loaders hand this wrapper back over a
 * reader they leave open.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>  
    /// 考生实体数据读取类 
    /// </summary>  
    public class EntLibCBTTestingRunCandidateEntityDataReader : CBTTestingRunCandidateEntityDataReaderBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        public EntLibCBTTestingRunCandidateEntityDataReader(IDataReader dataReader) : base(dataReader) { }
        /// <summary>
        /// 读取考生实体
        /// </summary>
        /// <returns>考生实体</returns>
        public override CBT_TR_CANDIDATE ReadCandidate()
        {
            return CBT_TR_CANDIDATE.ReadFromDataReader(dataReader);
        }
    }
}
