/*
 * Converts a TransferPaper to and from an XML record that keeps only its SID, written as an
 * attribute, so FromPaper and ToPaper carry nothing else across.
 */
using System;
using System.Xml.Serialization;

using TelleRio.Biz.Model.Paper;

namespace TelleRio.Biz.Profile.Entity.Assessment
{
	[XmlType(TypeName = "AssessmentPaper")]
	public class PFAssessmentPaper
	{
		/// <summary>
		/// SID-guid
		/// </summary>
		[XmlAttribute]
		public String SID;

		public static PFAssessmentPaper FromPaper(TransferPaper paper)
		{
			return new PFAssessmentPaper(paper.SID);
		}

		public static TransferPaper ToPaper(PFAssessmentPaper pfAssessmentPaper)
		{
			// The stored SID is the only input MakeWithSID receives when the paper is rebuilt.
			return TransferPaper.MakeWithSID(pfAssessmentPaper.SID);
		}

		/// <summary>
		/// Serialization
		/// </summary>
		public PFAssessmentPaper()
		{
		}

		public PFAssessmentPaper(String sid)
			: this()
		{
			this.SID = sid;
		}
	}
}
