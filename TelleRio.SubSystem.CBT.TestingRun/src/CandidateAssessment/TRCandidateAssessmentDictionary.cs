/*
 * Keeps candidate assessments keyed by a code built from the testing, candidate and assessment
 * SIDs, so each combination maps to at most one entry. Lookups build the key with
 * TRCandidateAssessment.GenerateKeyCode, while saving takes the key from the object's own
 * GetKeyCode, so a saved entry is found only when the two produce the same code.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Support.Functions;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.CandidateAssessment
{
    /// <summary>
    /// 测试运行中的候选人考试表。
    /// <para>不可以进行序列化。</para>
    /// </summary>
    public class TRCandidateAssessmentDictionary : Dictionary<String, TRCandidateAssessment>,
        ITRCandidateAssessmentCollection
    {
        #region Public Constructors

        public TRCandidateAssessmentDictionary()
            : base()
        {
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// 是否存在测试运行中的候选人考试？
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="candidateSID"></param>
        /// <param name="assessmentSID"></param>
        /// <returns></returns>
        public Boolean ContainsTRCandidateAssessment(String testingSID,
            String candidateSID, String assessmentSID)
        {
            return (ContainsKey(TRCandidateAssessment.GenerateKeyCode(testingSID, candidateSID, assessmentSID)));
        }

        /// <summary>
        /// 获取测试运行中的候选人考试。
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="candidateSID"></param>
        /// <param name="assessmentSID"></param>
        /// <returns>不存在返回 Null。</returns>
        public TRCandidateAssessment GetTRCandidateAssessment(String testingSID,
            String candidateSID, String assessmentSID)
        {
            String keyCode = TRCandidateAssessment.GenerateKeyCode(testingSID, candidateSID, assessmentSID);
            // Returns null for a missing key instead of throwing as the indexer would.
            return (ContainsKey(keyCode) ? this[keyCode] : null);
        }

        /// <summary>
        /// Saving acts as an upsert: a null object throws ArgumentNullException, an existing key
        /// has its entry replaced, and a new key is added.
        /// </summary>
        public void SaveTRCandidateAssessment(TRCandidateAssessment obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }
            String keyCode = obj.GetKeyCode();
            if (ContainsKey(keyCode))
            {
                this[keyCode] = obj;
            }
            else
            {
                Add(keyCode, obj);
            }
        }

        // HACK 为简化代码
        public new IEnumerator<TRCandidateAssessment> GetEnumerator()
        {
            // Hides the dictionary enumerator, so foreach over a variable typed as this class
            // yields assessments, while code that sees it as a Dictionary still gets key/value
            // pairs.
            return Values.GetEnumerator();
        }

        #endregion Public Methods
    }
}
