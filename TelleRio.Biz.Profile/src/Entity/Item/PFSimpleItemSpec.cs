/*
 * Converts a SimpleItemSpec to and from its XML form, a PFItemSpecBase subtype whose only field of
 * its own is the Content text element, copied straight through in both directions.
 */
using System;
using System.Xml.Serialization;

using TelleRio.Biz.Model.Item.Spec;

namespace TelleRio.Biz.Profile.Entity.Item
{
	[XmlType(TypeName = "SimpleItemSpec")]
	public class PFSimpleItemSpec : PFItemSpecBase
	{
		/// <summary>
		/// Text
		/// </summary>
		[XmlElement]
		public String Content;

		#region To and From Real Object

		public static PFSimpleItemSpec FromSimpleItemSpec(SimpleItemSpec simpleItemSpec)
		{
			return new PFSimpleItemSpec(simpleItemSpec.Content);
		}

		public static SimpleItemSpec ToSimpleItemSpec(PFSimpleItemSpec pfSimpleItemSpec)
		{
			// Builds a new SimpleItemSpec from the stored text; a null Content is passed on as it
			// is.
			return new SimpleItemSpec(pfSimpleItemSpec.Content);
		}

		#endregion

		/// <summary>
		/// Serialization
		/// </summary>
		public PFSimpleItemSpec()
		{
		}
		/// <summary>
		/// Text
		/// </summary>
		/// <param name="content"></param>
		public PFSimpleItemSpec(String content)
			: this()
		{
			this.Content = content;
		}
	}
}
