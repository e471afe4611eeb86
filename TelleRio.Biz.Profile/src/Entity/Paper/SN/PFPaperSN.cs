/*
 * Converts between the PaperSN model and an XML element that holds one serial-number pattern, and
 * turns that element into text and back through ProfileSerializer. The pattern field starts as a
 * new instance, so an object built by the parameterless constructor has a non-null pattern.
 */
using System.Xml.Serialization;

using TelleRio.Biz.Model.Paper.SN;

namespace TelleRio.Biz.Profile.Entity.Paper.SN
{
	[XmlType(TypeName = "PaperSN")]
	public class PFPaperSN
	{
		/// <summary>
		/// Text
		/// </summary>
		[XmlElement]
		public PFPaperSNPattern SNPattern = new PFPaperSNPattern();

		public static PFPaperSN FromPaperSN(PaperSN paperSN)
		{
			return new PFPaperSN(PFPaperSNPattern.FromPaperSNPattern(paperSN.SNPattern));
		}

		public static PaperSN ToPaperSN(PFPaperSN pfPaperSN)
		{
			return new PaperSN(PFPaperSNPattern.ToPaperSNPattern(pfPaperSN.SNPattern));
		}

		/// <summary>
		/// Wraps the shared XML serializer for this type.
		/// </summary>
		public static string Serialize(PFPaperSN obj)
		{
			return ProfileSerializer.SerializeXml<PFPaperSN>(obj);
		}

		public static PFPaperSN Deserialize(string text)
		{
			return ProfileSerializer.DeserializeXml<PFPaperSN>(text);
		}


		/// <summary>
		/// Serialization
		/// </summary>
		public PFPaperSN()
		{
		}

		/// <summary>
		/// Stores the given pattern as is, so passing null here replaces the default instance with
		/// null.
		/// </summary>
		public PFPaperSN(PFPaperSNPattern snPattern)
		{
			this.SNPattern = snPattern;
		}
	}
}
