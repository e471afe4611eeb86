/*
 * A list of CBT testing arrangements that finds the arrangement for a given candidate SID and
 * assessment SID. A generic overload casts the result to a derived arrangement type.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Contract.Subject;

using TelleRio.Infrastructure.DataType;
using TelleRio.Infrastructure.DataType.Character;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// 表示考试安排列表的类，此类是一个集合类。
    /// </summary>
    public class CBTTestingArrangeList : List<CBTTestingArrangeBase>, ICBTTestingArrangeCollection
    {
        public CBTTestingArrangeList() : base() { }

        public CBTTestingArrangeList(IEnumerable<CBTTestingArrangeBase> collection) : base(collection) { }


        /// <summary>
        /// 根据考生SID和考核SID, 监测是否包含指定的对象
        /// </summary>
        /// <param name="candidate">考生SID</param>
        /// <param name="assessment">考核SID</param>
        /// <returns>测试考生{ETE#考核}对象</returns>
        public CBTTestingArrangeBase GetCBTTestingArrangeByCandidateAndAssessment(String candidate, String assessment)
        {
            foreach (CBTTestingArrangeBase iterator in this)
            {
                // Both SIDs must match by ordinal, case-sensitive String.Equals. Two nulls count
                // as equal, so a null argument matches an arrangement whose SID is also null.
                if (String.Equals(iterator.GetTestingCandidateSID(), candidate) && 
                    String.Equals(iterator.GetTestingAssessmentSID(), assessment))
                {
                    // The first match wins, so later arrangements with the same pair are never
                    // returned.
                    return iterator;
                }
            }

            // Returns null when no pair matches, including on an empty list.
            return null;
        }
        
        /// <summary>
        /// 根据考生SID和考核SID, 监测是否包含指定的对象
        /// </summary>
        /// <param name="candidate">考生SID</param>
        /// <param name="assessment">考核SID</param>
        /// <returns>考试{考生, 考核}对象</returns>
        public T GetCBTTestingArrangeByCandidateAndAssessment<T>(String candidate, String assessment)
            where T : CBTTestingArrangeBase
        {
            // The as cast yields null both when nothing matches and when the match is not a T, so
            // a null result does not tell these cases apart.
            return this.GetCBTTestingArrangeByCandidateAndAssessment(candidate, assessment) as T;
        }
    }
}
