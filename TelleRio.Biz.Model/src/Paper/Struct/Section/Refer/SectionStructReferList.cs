/*
 * A list of section structure references with helpers to add one, test for emptiness and read the
 * first.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Struct.Section.Refer
{
	public class SectionStructReferList : List<ISectionStructRefer>, ISectionStructReferCollection, IEnumerable<ISectionStructRefer>, System.Collections.IEnumerable
	{
		public SectionStructReferList()
		{
		}

		public bool IsEmpty()
		{
			return this.Count == 0;
		}

		public void AddSectionStructRefer(ISectionStructRefer sectionStructRefer)
		{
			this.Add(sectionStructRefer);
		}

		public ISectionStructRefer GetFirstSectionStructRefer()
		{
			// Returns null on an empty list instead of throwing.
			return this.IsEmpty() ? null : this[0];
		}
	}
}
