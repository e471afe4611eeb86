using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Page.Block
{
	/// <summary>
	/// Named collection type for lead blocks; it adds nothing to the list.
	/// </summary>
	public class PageDisplayLeadBlockCollection : List<PageDisplayLeadBlock>
	{
		public PageDisplayLeadBlockCollection()
		{
		}

		public PageDisplayLeadBlockCollection(IEnumerable<PageDisplayLeadBlock> collection) : base(collection)
		{
		}
	}
}
