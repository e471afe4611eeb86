/*
 * Maps an AttributeValueEntry name and value pair to an XML record, with both strings as child
 * elements, and back again. Both static methods pass the same two strings, in the same order,
 * through the two constructors.
 */
using System;
using System.Xml.Serialization;

using TelleRio.Biz.Model.Attribute;

namespace TelleRio.Biz.Profile.Entity.Attribute
{
	[XmlType(TypeName = "AttrValueEntry")]
	public class PFAttributeValueEntry
	{
		#region Fields

		[XmlElement]
		public String AttrName;

		[XmlElement]
		public String AttrValue;

		#endregion

		#region To and From Real Object

		public static PFAttributeValueEntry FromAttributeValueEntry(AttributeValueEntry attributeValueEntry)
		{
			return new PFAttributeValueEntry(attributeValueEntry.AttrName, attributeValueEntry.AttrValue);
		}

		public static AttributeValueEntry ToAttributeValueEntry(PFAttributeValueEntry pfAttributeValueEntry)
		{
			return new AttributeValueEntry(pfAttributeValueEntry.AttrName, pfAttributeValueEntry.AttrValue);
		}

		#endregion

		#region Construction

		/// <summary>
		/// Serialization
		/// </summary>
		public PFAttributeValueEntry()
		{
		}

		/// <summary>
		/// Stores both arguments as given, null included; the parameterless constructor leaves both
		/// fields null for XmlSerializer to fill.
		/// </summary>
		public PFAttributeValueEntry(String attrName, String attrValue)
		{
			AttrName = attrName;
			AttrValue = attrValue;
		}

		#endregion
	}
}
