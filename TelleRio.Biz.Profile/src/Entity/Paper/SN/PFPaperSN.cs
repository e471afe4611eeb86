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
			PFPaperSN pfPaperSN = new PFPaperSN(PFPaperSNPattern.FromPaperSNPattern(paperSN.SNPattern));

			return pfPaperSN;
		}

		public static PaperSN ToPaperSN(PFPaperSN pfPaperSN)
		{
			PaperSN paperSN = new PaperSN(PFPaperSNPattern.ToPaperSNPattern(pfPaperSN.SNPattern));

			return paperSN;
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

		public PFPaperSN(PFPaperSNPattern snPattern)
		{
			this.SNPattern = snPattern;
		}
	}
}
