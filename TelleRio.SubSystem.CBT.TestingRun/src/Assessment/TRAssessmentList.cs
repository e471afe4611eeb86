/*
 * Keeps TRAssessment objects in insertion order in a List and implements ITRAssessmentCollection
 * directly over the list's Count and indexer. Unlike TRAssessmentDictionary, it accepts duplicate
 * assessments and null entries.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Assessment;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
	public class TRAssessmentList : List<TRAssessment>, ITRAssessmentCollection
	{
		public TRAssessmentList() : base()
		{
		}

		public TRAssessmentList(IEnumerable<TRAssessment> collection) : base(collection)
		{
		}

		/// <summary>
		/// The params overload lets callers pass assessments inline; called with no arguments, it
		/// produces an empty list.
		/// </summary>
		public TRAssessmentList(params TRAssessment[] collection) : base(collection)
		{
		}

		#region ITRAssessmentCollection Members

		public bool IsEmpty()
		{
			return (this.Count == 0);
		}

		public void AddTRAssessment(TRAssessment assessment)
		{
			this.Add(assessment);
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
			// Returns null instead of throwing when the list is empty, so callers must check the
			// result before using it.
			return (this.Count > 0) ? this[0] : null;
		}

		#endregion
	}
}
