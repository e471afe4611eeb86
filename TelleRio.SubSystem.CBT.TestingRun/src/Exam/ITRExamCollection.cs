/*
 * Declares an enumerable TRExam set with count, index and first access, emptiness checks, and
 * sorting by name or code that returns nothing.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Exam
{
	public interface ITRExamCollection : IEnumerable<TRExam>
	{
		int GetCount();
		void SortByName();
		void SortByCode();
		TRExam GetByIndex(int index);
		TRExam GetFirst();
		bool IsEmpty();
		bool IsOnlyOne();
	}
}
