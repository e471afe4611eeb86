/*
 * A plain list of candidate objects that also fulfils ICBTTestCandidateCollection; the second
 * constructor copies an existing sequence.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.Model.Candidate
{
    /// <summary>
/// 考试考生对象列表
/// </summary>
public class CBTTestCandidateList
    : List<CBTTestCandidateBase>, ICBTTestCandidateCollection
{
    public CBTTestCandidateList() : base() { }
    public CBTTestCandidateList(IEnumerable<CBTTestCandidateBase> collection)
        : base(collection) { }
}
}
