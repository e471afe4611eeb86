/*
 * Factory contract that resolves a single candidate unit result from its SID.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// 返回NCREMKCandidateUnitResult考生得分的工厂接口
    /// </summary>
    public interface INCREMKCandidateUnitResultSource
    {
        NCREMKCandidateUnitResult GetMKCandidateUnitResultBySID(string mkCandidateUnitResultSID);
    }
}
