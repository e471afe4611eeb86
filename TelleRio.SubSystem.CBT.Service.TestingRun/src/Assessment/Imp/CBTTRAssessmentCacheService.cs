/*
 * Keeps assessments in memory as a two-level map, from testing SID to a per-testing assessment
 * dictionary and from there to individual assessments. SaveAssessment creates the inner dictionary
 * the first time a testing is seen. The lookups return null when either level is missing. The
 * remove methods report how much they dropped, as an entry count or a bool.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    public class CBTTRAssessmentCacheService : ITRAssessmentCacheService
    {
        /// <summary>
        /// Outer map keyed by testing SID. An inner dictionary exists only after a SaveAssessment
        /// for that testing, and RemoveAssessmentBySID can leave an empty inner dictionary behind.
        /// </summary>
        private Dictionary<string, TRAssessmentDictionary> testing_assessments_coll;

        public CBTTRAssessmentCacheService()
        {
            this.testing_assessments_coll = new Dictionary<string, TRAssessmentDictionary>();
        }

        public TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID)
        {
            // Both levels are checked before indexing, and the outer check short-circuits first,
            // so a missing key gives null instead of a KeyNotFoundException.
            if (!this.testing_assessments_coll.ContainsKey(testingSID) || !this.testing_assessments_coll[testingSID].ContainsKey(assessmentSID))
            {
                return null;
            }
            return this.testing_assessments_coll[testingSID][assessmentSID];
        }

        public ITRAssessmentCollection GetAssessmentsByTesting(string testingSID)
        {
            if (!this.testing_assessments_coll.ContainsKey(testingSID))
            {
                return null;
            }
            // Returns the stored inner dictionary itself, so later saves or removals for this
            // testing show through the returned collection.
            return this.testing_assessments_coll[testingSID];
        }

        public void SaveAssessment(string testingSID, TRAssessment assessment)
        {
            if (!this.testing_assessments_coll.ContainsKey(testingSID))
            {
                this.testing_assessments_coll.Add(testingSID, new TRAssessmentDictionary());
            }
            this.testing_assessments_coll[testingSID].SaveTRAssessment(assessment);
        }

        public int RemoveAssessments()
        {
            int sum = 0;
            // Entries are counted before Clear so the total removed can still be returned; for
            // example, testings holding 3 and 2 assessments give 5.
            foreach (TRAssessmentDictionary link in this.testing_assessments_coll.Values)
            {
                sum += link.Count;
            }
            this.testing_assessments_coll.Clear();
            return sum;
        }

        public int RemoveAssessmentsByTesting(string testingSID)
        {
            if (this.testing_assessments_coll.ContainsKey(testingSID))
            {
                // The count is read before the entry is removed; an unknown testing returns 0.
                int result = this.testing_assessments_coll[testingSID].Count;
                this.testing_assessments_coll.Remove(testingSID);
                return result;
            }
            return 0;
        }

        public bool RemoveAssessmentBySID(string testingSID, string assessmentSID)
        {
            if (!this.testing_assessments_coll.ContainsKey(testingSID))
            {
                return false;
            }
            // False when either the testing or the assessment is absent; otherwise the inner
            // dictionary's own Remove result.
            return this.testing_assessments_coll[testingSID].Remove(assessmentSID);
        }
    }
}
