/*
 * Holds a paper's display view: its display settings plus mappings from item families and page
 * families to the display view families used to show them. Each kind of mapping is kept in a
 * DisplayViewMappingCollection keyed by the family's Code. That collection refuses a second
 * mapping for a code already present and finds entries by linear search in registration order. The
 * lookup methods turn a family into its registered view family, giving an empty sequence or null
 * when nothing is registered. DisplayViewLinkResourceList is the list type that display settings
 * return for their link resources.
 */
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Resource;

namespace TelleRio.Biz.Model.Paper.DisplayView
{
    /// <summary>
    /// 试卷显示视图：显示设置、题族与页族各自使用的视图族。
    /// </summary>
    public class PaperDisplayView
    {
        /// <summary>
        /// Stores the three parts as given, with no null checks.
        /// </summary>
        public PaperDisplayView(DisplayViewSettingBase displayViewSetting, PaperItemDisplayView itemDisplayView, PaperPageDisplayView pageDisplayView)
        {
            this.DisplayViewSetting = displayViewSetting;
            this.ItemDisplayView = itemDisplayView;
            this.PageDisplayView = pageDisplayView;
        }

        public DisplayViewSettingBase DisplayViewSetting { get; set; }
        public PaperItemDisplayView ItemDisplayView { get; set; }
        public PaperPageDisplayView PageDisplayView { get; set; }
    }

    /// <summary>
    /// 题族到题显示视图族的对应
    /// </summary>
    public class ItemDisplayViewMapping
    {
        public ItemDisplayViewMapping(ItemFamily itemFamily, ItemDisplayViewFamily itemDisplayViewFamily)
        {
            this.ItemFamily = itemFamily;
            this.ItemDisplayViewFamily = itemDisplayViewFamily;
        }

        public ItemFamily ItemFamily { get; set; }
        public ItemDisplayViewFamily ItemDisplayViewFamily { get; set; }
    }

    /// <summary>
    /// 页族到页显示视图族的对应
    /// </summary>
    public class PageDisplayViewMapping
    {
        public PageDisplayViewMapping(PageFamily pageFamily, PageDisplayViewFamily pageDisplayViewFamily)
        {
            this.PageFamily = pageFamily;
            this.PageDisplayViewFamily = pageDisplayViewFamily;
        }

        public PageFamily PageFamily { get; set; }
        public PageDisplayViewFamily PageDisplayViewFamily { get; set; }
    }

    /// <summary>
    /// 以题族编码登记的题显示视图对应（同一题族只能登记一次）
    /// </summary>
    public class PaperItemDisplayView
    {
        public PaperItemDisplayView()
        {
            // The key selector reads ItemFamily.Code, so registering or searching with a mapping
            // whose ItemFamily is null throws NullReferenceException.
            this.ItemDisplayViewMappings = new DisplayViewMappingCollection<ItemDisplayViewMapping>(mapping => mapping.ItemFamily.Code);
        }

        public DisplayViewMappingCollection<ItemDisplayViewMapping> ItemDisplayViewMappings { get; protected set; }

        /// <summary>
        /// 题族登记的显示视图族（未登记时为空）
        /// </summary>
        public IEnumerable<ItemDisplayViewFamily> LookupItemDisplayViewFamiliesByItemFamily(ItemFamily itemFamily)
        {
            ItemDisplayViewMapping mapping = this.ItemDisplayViewMappings.GetByCode(itemFamily.Code);
            // Yields zero or one family, since Regist keeps family codes unique.
            return mapping == null ? new ItemDisplayViewFamily[0] : new[] { mapping.ItemDisplayViewFamily };
        }

        /// <summary>
        /// 题族的显示视图族：各视图序号共用题族登记的视图族，未登记时为 null
        /// </summary>
        public ItemDisplayViewFamily LookupItemDisplayViewFamilyByItemFamily(ItemFamily itemFamily, int viewSeq)
        {
            // FirstOrDefault over that zero-or-one sequence gives the family or null.
            return this.LookupItemDisplayViewFamiliesByItemFamily(itemFamily).FirstOrDefault();
        }
    }

    /// <summary>
    /// 以页族编码登记的页显示视图对应（同一页族只能登记一次）
    /// </summary>
    public class PaperPageDisplayView
    {
        public PaperPageDisplayView()
        {
            // The key is PageFamily.Code, so a mapping with a null PageFamily throws when its code
            // is read.
            this.PageDisplayViewMappings = new DisplayViewMappingCollection<PageDisplayViewMapping>(mapping => mapping.PageFamily.Code);
        }

        public DisplayViewMappingCollection<PageDisplayViewMapping> PageDisplayViewMappings { get; protected set; }

        /// <summary>
        /// 页族登记的显示视图族，未登记时为 null
        /// </summary>
        public PageDisplayViewFamily LookupPageDisplayViewFamilyByPageFamily(PageFamily pageFamily)
        {
            PageDisplayViewMapping mapping = this.PageDisplayViewMappings.GetByCode(pageFamily.Code);
            return mapping == null ? null : mapping.PageDisplayViewFamily;
        }
    }

    /// <summary>
    /// 按族编码登记的视图对应，按登记顺序枚举。
    /// </summary>
    public class DisplayViewMappingCollection<T> : IEnumerable<T>
    {
        /// <summary>
        /// Extracts the family code from a mapping; it is used both for the uniqueness check and
        /// for lookups.
        /// </summary>
        private readonly System.Func<T, string> codeOf;
        private readonly List<T> mappings = new List<T>();

        public DisplayViewMappingCollection(System.Func<T, string> codeOf)
        {
            this.codeOf = codeOf;
        }

        public void Regist(T mapping)
        {
            // A second mapping with a code already in use throws ArgumentException and leaves the
            // collection unchanged. Codes are compared with string ==, which is ordinal and
            // case-sensitive, so "A" and "a" count as different codes.
            if (this.ContainsByCode(this.codeOf(mapping))) { throw new System.ArgumentException(); }
            this.mappings.Add(mapping);
        }

        public bool ContainsByCode(string familyCode)
        {
            // Linear scan over all mappings, calling codeOf on each one.
            return this.mappings.Any(mapping => this.codeOf(mapping) == familyCode);
        }

        /// <summary>
        /// 族编码对应的视图；未登记时返回默认值（null）。
        /// </summary>
        public T GetByCode(string familyCode)
        {
            // Returns the first match, and Regist's check means there is at most one.
            return this.mappings.FirstOrDefault(mapping => this.codeOf(mapping) == familyCode);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.mappings.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// 显示设置引用的链接资源列表
    /// </summary>
    public class DisplayViewLinkResourceList : List<LinkResourceBase>, ILinkResourceCollection
    {
        public DisplayViewLinkResourceList() { }

        /// <summary>
        /// Copies the given sequence into the new list; the display setting uses this to wrap
        /// concatenated or filtered resources.
        /// </summary>
        public DisplayViewLinkResourceList(IEnumerable<LinkResourceBase> collection) : base(collection) { }

        public List<string> GetNames()
        {
            // One name per resource, in list order.
            return this.ConvertAll(linkResource => linkResource.GetName());
        }
    }
}
