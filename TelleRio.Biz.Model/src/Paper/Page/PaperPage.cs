/*
 * Holds a paper's pages as an ordered set of page bundles and edits that set. A single page is
 * wrapped in a new one-page bundle, and every insertion goes through InsertPages with a bundle
 * index checked against the current bundle count. Deleting by page SID works only when the page's
 * bundle holds just that page; otherwise whole bundles are removed. Reads go through GetPageSet,
 * which exposes the same bundle set as a flat page sequence.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Common;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Page.Binding;
using TelleRio.Biz.Model.Paper.Page.Block;
using TelleRio.Biz.Model.Paper.Page.Template;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Page
{
	public class PaperPage
	{
		public PageBundleSet PageBundles
		{
			get;
			protected set;
		}

		public PaperPage()
		{
			this.PageBundles = new PageBundleSet();
		}

        public PaperPage(PageBundleSet pageBundles)
            : this()
        {
            // this() first creates an empty set, which is then replaced, so passing null leaves
            // PageBundles null.
            this.PageBundles = pageBundles;
        }

        public IPageSet GetPageSet()
        {
            return this.PageBundles;
        }

		public int GetPageBundleCount()
		{
			return this.PageBundles.Count;
		}

        /// <summary>
        /// 插入一页，内部转换为插入一个页包
        /// </summary>
        /// <param name="page"></param>
		public void AddPage(PageBase page)
        {
            PageBundle pageBundle = new PageBundle();
            pageBundle.AddPage(page);

            // An index equal to the bundle count appends the new bundle at the end.
            this.InsertPages(this.PageBundles.GetCount(), pageBundle);
		}

		public void AddPages(PageBundle pageBundle)
		{
			this.InsertPages(this.PageBundles.GetCount(), pageBundle);
		}

		public PageBundle AddPages(PageTemplateBundle pageTemplateBundle)
		{
			return this.InsertPages(this.PageBundles.GetCount(), pageTemplateBundle);
		}

		public void InsertPages(int index, PageBundle pageBundle)
		{
			// The check runs before the list is changed, so a bad index leaves the bundles
			// untouched.
			if (Index.OutOfInsertRange(index, this.PageBundles.GetCount()))
			{
				throw new IndexOutOfRangeException();
			}
			this.PageBundles.Insert(index, pageBundle);
		}

		public PageBundle InsertPages(int index, PageTemplateBundle pageTemplateBundle)
		{
			// The index is checked before the bundle is built from the template, so a bad index
			// creates nothing. The inner InsertPages checks it again.
			if (Index.OutOfInsertRange(index, this.PageBundles.GetCount()))
			{
				throw new IndexOutOfRangeException();
			}
			PageBundle result = PageBundle.MakeFromTemplateBundle(pageTemplateBundle);
			this.InsertPages(index, result);
			return result;
		}

        /// <summary>
        /// 删除页（本方法只可用于删除小题命题稿，否则会导致 Exception 异常）
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
		public PageBundle DeletePage(string pageSID)
		{
			PageBundle pageBundleByPage = this.GetPageBundleByPage(pageSID);
			// A plain Exception is thrown when no bundle contains the page.
			if (pageBundleByPage == null)
                throw new Exception();

			// A bundle holding more than one page cannot be removed through a single page, so this
			// also throws.
			if (pageBundleByPage.GetPageSet().GetPageCount() > 1)
                throw new Exception();

			return this.DeletePageBundle(pageBundleByPage.GetSID());
		}

        /// <summary>
        /// 删除一个页包
        /// </summary>
        /// <param name="pageBundleSID"></param>
        /// <returns></returns>
		public PageBundle DeletePageBundle(string pageBundleSID)
		{
			int index = this.PageBundles.GetIndexBySID(pageBundleSID);
			// An unknown bundle SID returns null instead of throwing.
			if (Index.IsEmpty(index))
			{
				return null;
			}
			PageBundle result = this.PageBundles[index];
			this.PageBundles.RemoveAt(index);
			return result;
		}

		public PageBundleList DeletePageBundles()
		{
			// The bundles are copied before Clear, because EnumPageBundles returns the live set.
			PageBundleList result = new PageBundleList(this.EnumPageBundles());
			this.PageBundles.Clear();
			return result;
		}

        /// <summary>
        /// 删除所有页
        /// </summary>
        /// <returns></returns>
		public PageList DeletePages()
		{
			// The pages are collected before Clear, so the caller still receives the removed
			// pages.
			PageList result = new PageList(this.GetPageSet().EnumPages());
			this.PageBundles.Clear();
			return result;
		}

		public PageBundle GetPageBundleByPage(string pageSID)
		{
			foreach (PageBundle current in this.PageBundles)
			{
				if (current.GetPageSet().ContainsPage(pageSID))
				{
					return current;
				}
			}
			return null;
		}

		public int GetSeqByPage(PageBase page)
		{
			// A null page throws NullReferenceException here, and the flat index is converted by
			// IntSequence.FromIndex.
			int indexByPageSID = this.GetPageSet().GetIndexByPageSID(page.GetSID());
			return IntSequence.FromIndex(indexByPageSID);
		}

		public IEnumerable<PageBundle> EnumPageBundles()
		{
			return this.PageBundles;
		}
	}
}
