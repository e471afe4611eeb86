/*
 * A plain XML record holding one string key and one string value as child elements, with no
 * conversion methods of its own.
 */
using System;
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity
{
	/// <summary>
	/// PFKeyValuePair
	/// </summary>
	[XmlType(TypeName = "PFKeyValuePair")]
	public class PFKeyValuePair
	{
		[XmlElement]
		public String Key;

		[XmlElement]
		public String Value;

		public PFKeyValuePair()
		{
		}

		public PFKeyValuePair(String key, String value)
		{
			this.Key = key;
			this.Value = value;
		}
	}
}
