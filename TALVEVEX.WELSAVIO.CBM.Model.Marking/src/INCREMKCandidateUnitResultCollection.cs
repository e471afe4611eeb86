/*
 * Enumerable collection of candidate unit results that also supports looking up a single result by
 * its SID.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// NCRE评卷系统的考生-评估试卷-评估单元评阅的数据集合
    /// </summary>
    public interface INCREMKCandidateUnitResultCollection : IEnumerable<NCREMKCandidateUnitResult>
    {
        NCREMKCandidateUnitResult GetMKCandidateUnitResultBySID(string mkCandidateUnitResultSID);
    }
}
