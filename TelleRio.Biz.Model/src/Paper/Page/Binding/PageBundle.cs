using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Page.Template;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Page.Binding
{
    /// <summary>
    /// 页包：一组作为整体插入、删除的页面。
    /// </summary>
    public class PageBundle
    {
        private PageList pages = new PageList();

        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        public PageBundle() : this(MakeSID()) { }

        public PageBundle(string sid)
        {
            this.SID = sid;
        }

        public string SID { get; protected set; }

        public string GetSID() { return this.SID; }

        /// <summary>
        /// 由页模板套装生成新页包，每个页模板生成一页。
        /// </summary>
        public static PageBundle MakeFromTemplateBundle(PageTemplateBundle pageTemplateBundle)
        {
            PageBundle pageBundle = new PageBundle();
            foreach (PageTemplate pageTemplate in pageTemplateBundle.EnumPageTemplates())
            {
                pageBundle.AddPage(pageTemplate.MakePage());
            }
            return pageBundle;
        }

        public void AddPage(PageBase page)
        {
            this.pages.Add(page);
        }

        public IPageSet GetPageSet()
        {
            return this.pages;
        }

        public IEnumerable<PageBase> EnumPages()
        {
            return this.pages;
        }

        /// <summary>
        /// 页包内各页的标识引用（按页顺序）
        /// </summary>
        public IPageReferCollection GetPageRefers()
        {
            PageReferList pageRefers = new PageReferList();
            foreach (PageBase page in this.pages)
            {
                pageRefers.Add(new PageIdentifierRefer(page.GetSID()));
            }
            return pageRefers;
        }
    }

    public class PageBundleList : List<PageBundle>
    {
        public PageBundleList() { }

        public PageBundleList(IEnumerable<PageBundle> collection) : base(collection) { }
    }
}
