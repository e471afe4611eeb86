/*
 * Converts a PageBundle to and from XML. The bundle SID becomes an attribute, and each page is
 * converted through PFPageBase into the Pages array in the order EnumPages yields them. On load
 * the pages are added back in list order.
 */
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Binding;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity.Paper.Page
{
	/// <summary>
	/// PageBundle
	/// </summary>
	[XmlType(TypeName = "PageBundle")]
	public class PFPageBundle
	{
		[XmlAttribute]
		public string SID;

		[XmlArray]
		public List<PFPageBase> Pages;

		public static PFPageBundle FromPageBundle(PageBundle pageBundle)
		{
			PFPageBundle pfPageBundle = new PFPageBundle(pageBundle.SID);

			foreach (PageBase page in pageBundle.EnumPages())
			{
				pfPageBundle.Pages.Add(PFPageBase.FromPage(page));
			}

			return pfPageBundle;
		}


		public static PageBundle ToPageBundle(PFPageBundle pfPageBundle)
		{
			PageBundle pageBundle = new PageBundle(pfPageBundle.SID);

			foreach (PFPageBase pfPage in pfPageBundle.Pages)
			{
				pageBundle.AddPage(PFPageBase.ToPage(pfPage));
			}

			return pageBundle;
		}

		/// <summary>
		/// Creating the empty list here lets FromPageBundle add pages straight away; the SID
		/// constructor gets it through this().
		/// </summary>
		public PFPageBundle()
		{
			this.Pages = new List<PFPageBase>();
		}

		public PFPageBundle(string sid)
			: this()
		{
			this.SID = sid;
		}
	}
}
