/*
 * Dispatches section-structure references by runtime type to their subtype's converter, both when
 * saving and when loading, and converts whole sequences the same way. The XmlInclude attribute
 * lets the serializer write and read the identifier subtype wherever this abstract type is
 * declared. PFSectionStructIdentifierRefer is the only subtype these methods handle.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TelleRio.Biz.Model.Paper.Struct.Section.Refer;

namespace TelleRio.Biz.Profile.Entity.Paper.Struct
{
	[XmlType(TypeName = "SectionStructRefer")]
	[XmlInclude(typeof(PFSectionStructIdentifierRefer))]
	public abstract class PFSectionStructReferBase
	{
		#region To and From Real Object

		/// <summary>
		/// Any other subtype ends in an ArgumentException, and so does null, because the is test
		/// fails for it.
		/// </summary>
		public static PFSectionStructReferBase FromSectionStructRefer(SectionStructReferBase sectionStructRefer)
		{
			if (sectionStructRefer is SectionStructIdentifierRefer)
			{
				return PFSectionStructIdentifierRefer.FromSectionStructIdentifierRefer(sectionStructRefer as SectionStructIdentifierRefer);
			}
			else
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Converts items in sequence order; the first unsupported item throws, and no partial list
		/// is returned.
		/// </summary>
		public static List<PFSectionStructReferBase> FromSectionStructRefers(IEnumerable<SectionStructReferBase> sectionStructRefers)
		{
			List<PFSectionStructReferBase> pfSectionStructRefers = new List<PFSectionStructReferBase>();

			foreach (SectionStructReferBase sectionStructRefer in sectionStructRefers)
			{
				pfSectionStructRefers.Add(FromSectionStructRefer(sectionStructRefer));
			}

			return pfSectionStructRefers;
		}

		public static SectionStructReferBase ToSectionStructRefer(PFSectionStructReferBase pfSectionStructRefer)
		{
			if (pfSectionStructRefer is PFSectionStructIdentifierRefer)
			{
				return PFSectionStructIdentifierRefer.ToSectionStructIdentifierRefer(pfSectionStructRefer as PFSectionStructIdentifierRefer);
			}
			else
			{
				throw new ArgumentException();
			}
		}

		#endregion
	}
}
