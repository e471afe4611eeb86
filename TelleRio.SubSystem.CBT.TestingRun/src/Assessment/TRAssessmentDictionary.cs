/*
 * Keeps TRAssessment objects in a dictionary keyed by each assessment's SID, so one SID maps to at
 * most one assessment. AddTRAssessment rejects a duplicate SID, while SaveTRAssessment replaces
 * the existing entry instead. Enumerating the collection yields the assessments themselves rather
 * than key-value pairs.
 */
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Assessment;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
	public class TRAssessmentDictionary : Dictionary<string, TRAssessment>, ITRAssessmentCollection
	{
		public TRAssessmentDictionary() : base()
		{
		}

		#region ITRAssessmentCollection Members

		public bool IsEmpty()
		{
			return (this.Count == 0);
		}

		public void AddTRAssessment(TRAssessment assessment)
		{
			// Dictionary.Add throws ArgumentException when the SID is already present and
			// ArgumentNullException when the SID is null.
			this.Add(assessment.SID, assessment);
		}

		public bool ExistsTRAssessments()
		{
			return (this.Count > 0);
		}

		public bool ExistsOneTRAssessmentOnly()
		{
			return (this.Count == 1);
		}

		public int GetTRAssessmentCount()
		{
			return this.Count;
		}

		public TRAssessment GetFirstTRAssessment()
		{
			// ElementAt(0) on Values returns whichever entry the dictionary enumerates first, and
			// once entries have been removed that need not be the first one added.
			return (this.Count > 0) ? this.Values.ElementAt(0) : null;
		}

		#endregion

		#region Custom Methods

		public void SaveTRAssessment(TRAssessment assessment)
		{
			// Acts as an upsert: an existing SID is overwritten in place, and a new SID goes
			// through AddTRAssessment.
			if (this.ContainsKey(assessment.SID))
			{
				this[assessment.SID] = assessment;
			}
			else
			{
				this.AddTRAssessment(assessment);
			}
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>A System.Collections.Generic.Dictionary`TRAssessment`.ValueCollection.Enumerator for the System.Collections.Generic.Dictionary`TRAssessment`.ValueCollection.</returns>
		public new IEnumerator<TRAssessment> GetEnumerator()
		{
			// The new modifier hides the base pair enumerator, so foreach over this type or over
			// ITRAssessmentCollection yields TRAssessment values. Code that holds the object as a
			// plain Dictionary still gets key-value pairs.
			return this.Values.GetEnumerator();
		}

		#endregion
	}
}
