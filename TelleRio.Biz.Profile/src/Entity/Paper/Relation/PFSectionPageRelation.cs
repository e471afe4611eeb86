/*
 * Converts a SectionPageRelation to and from an XML list of section-to-page mappings. Each mapping
 * goes through PFSectionPageMapping in the order EnumMappings gives, and on load is added back
 * with AddMapping in list order.
 */
using TelleRio.Biz.Model.Paper.Relation;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity.Paper.Relation
{
	/// <summary>
	/// 卷内结构对象与卷内页面对象的关系
	/// </summary>
	[XmlType(TypeName = "SectionPageRelation")]
	public class PFSectionPageRelation
	{
		/// <summary>
		/// Initialised at declaration, so the class needs no constructor and
		/// FromSectionPageRelation can add to it at once; an empty list loads as a relation with no
		/// mappings.
		/// </summary>
		[XmlArray]
		public List<PFSectionPageMapping> Mappings = new List<PFSectionPageMapping>();

		public static PFSectionPageRelation FromSectionPageRelation(SectionPageRelation sectionPageRelation)
		{
			PFSectionPageRelation pfSectionPageRelation = new PFSectionPageRelation();

			foreach (SectionPageMapping mapping in sectionPageRelation.EnumMappings())
			{
				pfSectionPageRelation.Mappings.Add(PFSectionPageMapping.FromSectionPageMapping(mapping));
			}

			return pfSectionPageRelation;
		}

		public static SectionPageRelation ToSectionPageRelation(PFSectionPageRelation pfSectionPageRelation)
		{
			SectionPageRelation sectionPageRelation = new SectionPageRelation();

			foreach (PFSectionPageMapping pfMapping in pfSectionPageRelation.Mappings)
			{
				sectionPageRelation.AddMapping(PFSectionPageMapping.ToSectionPageMapping(pfMapping));
			}

			return sectionPageRelation;
		}

	}
}
