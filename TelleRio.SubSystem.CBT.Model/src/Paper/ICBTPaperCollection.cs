/*
 * An enumerable set of CBT papers that can be looked up by SID, listed as SIDs, or turned into
 * base papers.
 */
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper;

namespace TelleRio.SubSystem.CBT.Model.Paper
{
    /// <summary>
/// 试卷集合
/// </summary>
public interface ICBTPaperCollection : IEnumerable<CBTPaperBase>
{
    CBTPaperBase GetBySID(string cbtPaperSID);
    IdentifierList GetSIDs();
    IPaperCollection ToBasePapers();
}
}
