/*
 * Stores a section-structure reference that names its target by SID, held as an XML attribute, and
 * converts it to and from SectionStructIdentifierRefer. PFSectionStructReferBase calls these
 * methods when it meets this subtype.
 */
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using System;
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity.Paper.Struct
{
	/// <summary>
	/// PFSectionStructIdentifierRefer
	/// </summary>
	[XmlType(TypeName = "SectionStructIdentifierRefer")]
	public class PFSectionStructIdentifierRefer : PFSectionStructReferBase
	{
		[XmlAttribute]
		public String SectionStructSID;

		#region To and From Real Object

		public static PFSectionStructIdentifierRefer FromSectionStructIdentifierRefer(SectionStructIdentifierRefer sectionStructIdentifierRefer)
		{
			return new PFSectionStructIdentifierRefer(sectionStructIdentifierRefer.SectionStructSID);
		}

		public static SectionStructIdentifierRefer ToSectionStructIdentifierRefer(PFSectionStructIdentifierRefer pfSectionStructIdentifierRefer)
		{
			return new SectionStructIdentifierRefer(pfSectionStructIdentifierRefer.SectionStructSID);
		}
		#endregion

		/// <summary>
		/// Serialization
		/// </summary>
		public PFSectionStructIdentifierRefer()
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor and keeps the SID as given, so
		/// FromSectionStructIdentifierRefer copies it with no check or change.
		/// </summary>
		public PFSectionStructIdentifierRefer(String sectionStructSID)
			: this()
		{
			this.SectionStructSID = sectionStructSID;
		}
	}
}
