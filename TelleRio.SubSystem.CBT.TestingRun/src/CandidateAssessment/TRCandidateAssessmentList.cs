/*
 * Ordered, keyless form of the candidate-assessment collection that, unlike the keyed form, allows
 * duplicates; the second constructor copies any sequence of assessments, for example a
 * dictionary's Values.
 */
#region Using Directives

using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.CandidateAssessment
{
    /// <summary>
    /// 测试运行中的候选人考试列表。
    /// <para>可以进行序列化。</para>
    /// </summary>
    public class TRCandidateAssessmentList : List<TRCandidateAssessment>, ITRCandidateAssessmentCollection
    {
        #region Public Constructors

        public TRCandidateAssessmentList()
            : base()
        {
        }

        public TRCandidateAssessmentList(IEnumerable<TRCandidateAssessment> collection)
            : base(collection)
        {
        }

        #endregion Public Constructors
    }
}
