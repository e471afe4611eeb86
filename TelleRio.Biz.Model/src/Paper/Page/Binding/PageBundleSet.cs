/*
 * An ordered list of page bundles presented as one flat page sequence. Page lookups walk the
 * bundles in order and add each bundle's page count as an offset, so a flat index maps to one
 * bundle and a local index inside it. Next, prior, first and last are built on GetIndexByPageSID
 * and GetPageByIndex, so each call rescans the bundles. Overloads that take a page turn a null
 * page into a null SID before the lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Common;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Page.Binding;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Page.Binding
{
	public class PageBundleSet : List<PageBundle>, IPageSet
	{
		public PageBundleSet()
		{
		}

		public PageBundleSet(IEnumerable<PageBundle> collection) : base(collection)
		{
		}

		protected List<PageBundle> GetPageBundlesRef()
		{
			return this;
		}

		public int GetCount()
		{
			return base.Count;
		}

		public PageBundle GetBySID(string pageBundleSID)
		{
			// Returns the first bundle whose SID matches, or null if none does.
			return base.Find((PageBundle item) => item.GetSID() == pageBundleSID);
		}

		public int GetIndexBySID(string pageBundleSID)
		{
			// FindIndex returns -1 when no bundle matches.
			return base.FindIndex((PageBundle item) => item.GetSID() == pageBundleSID);
		}

		public int GetPageCount()
		{
			return GetPageBundlesRef().Sum((PageBundle pageBundle) =>
            {
				return pageBundle.GetPageSet().GetPageCount();
			});
		}

		public IdentifierList GetPageSIDs()
		{
			IdentifierList identifierList = new IdentifierList();
			foreach (PageBundle current in GetPageBundlesRef())
			{
				identifierList.Appends(current.GetPageSet().GetPageSIDs());
			}
			return identifierList;
		}

		public int GetIndexByPageSID(string pageSID)
		{
			// num counts the pages in earlier bundles. For example, with bundles of 3 and 2 pages,
			// the second page of the second bundle is at flat index 3 + 1 = 4.
			int num = 0;
			foreach (PageBundle current in GetPageBundlesRef())
			{
				int indexByPageSID = current.GetPageSet().GetIndexByPageSID(pageSID);
				if (indexByPageSID >= 0)
				{
					return num + indexByPageSID;
				}
				num += current.GetPageSet().GetPageCount();
			}
			// This is reached when no bundle contains the page.
			return Index.Empty;
		}

		public PageBase GetPageBySID(string pageSID)
		{
			foreach (PageBundle current in GetPageBundlesRef())
			{
				PageBase pageBySID = current.GetPageSet().GetPageBySID(pageSID);
				if (pageBySID != null)
				{
					return pageBySID;
				}
			}
			return null;
		}

		public PageBase GetPageByIndex(int index)
		{
			int num = 0;
			foreach (PageBundle current in GetPageBundlesRef())
			{
				int pageCount = current.GetPageSet().GetPageCount();
				// For example, with bundle sizes 3 and 2 and index 4: 0 + 3 > 4 is false, so num
				// becomes 3; then 3 + 2 > 4 is true, so local index 1 of the second bundle is
				// used. An index past the end returns null.
				if (num + pageCount > index)
				{
					return current.GetPageSet().GetPageByIndex(index - num);
				}
				num += pageCount;
			}
			return null;
		}

		public PageBase GetNextPage(PageBase page)
		{
			return this.GetNextPage((page == null) ? null : page.GetSID());
		}

		public PageBase GetNextPage(string pageSID)
		{
			PageBase result;
			if (Identifier.IsEmpty(pageSID))
			{
				// An empty SID means starting from the beginning, which gives the first page, or
				// null when there are no pages.
				result = ((this.GetPageCount() > 0) ? this.GetPageByIndex(0) : null);
			}
			else
			{
				int index = this.GetIndexByPageSID(pageSID);
				// After a valid index is found, the page one position later is returned. For the
				// last page, the incremented index is past the end, so GetPageByIndex yields null.
				result = (Index.OutOfRangeWithCount(index, this.GetPageCount()) ? null : this.GetPageByIndex(++index));
			}
			return result;
		}

		public PageBase GetPriorPage(PageBase page)
		{
			return this.GetPriorPage((page == null) ? null : page.GetSID());
		}

		public PageBase GetPriorPage(string pageSID)
		{
			int index = this.GetIndexByPageSID(pageSID);
			// Otherwise the page one position earlier in the flat order is returned.
			return Index.IsMinOrEmpty(index) ? null : this.GetPageByIndex(--index);
		}

        public bool IsFirstPage(PageBase page)
        {
            return this.IsFirstPage((page == null) ? null : page.GetSID());
        }

        public bool IsFirstPage(string pageSID)
        {
            return this.GetPageCount() > 0 && this.GetPageByIndex(0).GetSID() == pageSID;
        }

        public bool IsLastPage(PageBase page)
        {
            return this.IsLastPage((page == null) ? null : page.GetSID());
        }

        public bool IsLastPage(string pageSID)
        {
            return this.GetPageCount() > 0 && this.GetPageByIndex(this.GetPageCount() - 1).GetSID() == pageSID;
        }

		public IEnumerable<PageBase> EnumPages()
		{
			// The pages are copied into a new list, so later changes to the bundles do not affect
			// the sequence already returned.
			List<PageBase> list = new List<PageBase>();
			foreach (PageBundle current in this.GetPageBundlesRef())
			{
				list.AddRange(current.GetPageSet().EnumPages());
			}
			return list;
		}

		public bool ContainsPage(PageBase page)
		{
			return this.ContainsPage((page == null) ? null : page.GetSID());
		}

		/// <summary>
		/// This searches every bundle in order.
		/// </summary>
		public bool ContainsPage(string pageSID)
		{
			return this.GetPageBySID(pageSID) != null;
		}
	}
}
