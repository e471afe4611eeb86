/*
 * Indexed, enumerable collection of candidate unit result entries; GetAllByItem returns another
 * collection of the same interface for a given item SID.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// NCRE评卷系统的考生-评估试卷-评估单元评阅的数据集合
    /// </summary>
    public interface INCREMKCandidateUnitResultEntryCollection : IEnumerable<NCREMKCandidateUnitResultEntry>
    {
        int GetCount();

        NCREMKCandidateUnitResultEntry GetByIndex(int index);

        INCREMKCandidateUnitResultEntryCollection GetAllByItem(string itemSID);
    }
}
