/*
 * For each page, picks the latest-submitted response out of the stored responses. All three
 * lookups share one rule: the first response seen for a page is kept until a later one has a
 * strictly greater SubmitTime, so ties go to the earlier entry in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Common;

namespace TelleRio.Biz.Model.Paper.Response
{
	public class PaperResponseFinal
	{
		private PageResponseList pageResponses;

		public PageResponseList PageResponses
		{
			get { return this.pageResponses; }
			protected set { this.pageResponses = value; }
		}

		public PaperResponseFinal(IEnumerable<PageResponse> pageResponses)
		{
            // The responses are copied into a new list owned by this object.
            this.PageResponses = new PageResponseList();
            this.PageResponses.AddRange(pageResponses);
		}

        public PaperResponseFinal(PaperResponse paperResponse)
            : this(paperResponse.EnumPageResponses())
        {
        }

		public PageResponse GetFinalResponseByPage(string pageSID)
		{
			PageResponse result = null;
			foreach (PageResponse current in this.PageResponses)
			{
				if (current.Page != pageSID)
				{
					continue;
				}
				// For example, three responses to the same page at times 10, 30 and 30 keep the
				// second one, because the third is not strictly later.
				if (result == null || result.SubmitTime < current.SubmitTime)
				{
					result = current;
				}
			}
			return result;
		}

		public PageResponseList GetFinalResponses()
		{
            Dictionary<string, PageResponse> dictionary = new Dictionary<string, PageResponse>();
            foreach (PageResponse current in this.PageResponses)
            {
                if (!dictionary.ContainsKey(current.Page))
                {
                    dictionary.Add(current.Page, current);
                }
                else
                {
                    if (dictionary[current.Page].SubmitTime < current.SubmitTime)
                    {
                        dictionary[current.Page] = current;
                    }
                }
            }
            // The result holds one response per page that has any responses.
            return new PageResponseList(dictionary.Values);
		}

		public PageResponseList GetFinalResponsesByPages(IdentifierList pageSIDs)
		{
            Dictionary<string, PageResponse> dictionary = new Dictionary<string, PageResponse>();
            foreach (PageResponse current in this.PageResponses)
            {
                // Responses to pages not in pageSIDs are skipped, and a listed page with no
                // responses is absent from the result.
                if (!pageSIDs.Contains(current.Page))
                {
                    continue;
                }
                if (!dictionary.ContainsKey(current.Page))
                {
                    dictionary.Add(current.Page, current);
                }
                else
                {
                    if (dictionary[current.Page].SubmitTime < current.SubmitTime)
                    {
                        dictionary[current.Page] = current;
                    }
                }
            }
			return new PageResponseList(dictionary.Values);
		}
	}
}
