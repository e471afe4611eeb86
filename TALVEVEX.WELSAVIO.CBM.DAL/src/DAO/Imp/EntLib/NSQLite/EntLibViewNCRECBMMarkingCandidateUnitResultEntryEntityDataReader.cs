/*
 * Wraps an IDataReader over the marking candidate unit result entry view and turns one row at a
 * time into a view entity, using the dataReader field the base class keeps from the constructor.
 */
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Reader;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 视图 VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY 自定义数据读取器 [EntLib模式]
    /// </summary>
    public class EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader : ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
    {
        //构造器：通过EntLib数据访问块的DataReader进行构造
        public EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(IDataReader dataReader)
            : base(dataReader)
        {
        }

        //方法：获取下一个记录（返回：业务逻辑实体对象，若已无可获取的记录，则返回null）
        public override VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY ReadViewMarkingCandidateUnitResultEntry()
        {
            // Reading the row and the null at end of data come from the entity's
            // ReadFromDataReader; this override only supplies the reader.
            return VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY.ReadFromDataReader(this.dataReader);
        }
    }
}
