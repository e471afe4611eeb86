using TelleRio.Biz.Model.Item.Usage;
using TelleRio.Biz.Model.Paper.Page.Block;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Page
{
    /// <summary>
    /// 表示卷里的一个页面抽象基类。
    /// </summary>
    public abstract class PageBase : IPage
    {
        private string sid = null;
        private string name = null;
        private PageFamily family = null;

        /// <summary>
        /// 获取页面题引号集合。
        /// </summary>
        /// <returns></returns>
        public abstract PageLeadBlockCollection GetLeadBlocks();
        /// <summary>
        /// 获取页面题引用集合。
        /// </summary>
        /// <returns></returns>
        public abstract PageItemBlockCollection GetItemBlocks();

        /// <summary>
        /// 使当前产生一个 SID（系统唯一标识）。
        /// </summary>
        /// <returns></returns>
        public static string MakeSID() { return SIDObject.NewSID(); }

        /// <summary>
        /// 构造一个新的页面实例。
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="name"></param>
        /// <param name="family"></param>
        public PageBase(string sid, string name, PageFamily family)
        {
            this.SID = sid;
            this.Name = name;
            this.Family = family;
        }
        /// <summary>
        /// 构造一个新的页面实例（不指定其族）。
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="name"></param>
        public PageBase(string sid, string name) 
        {
            this.SID = sid;
            this.Name = name;
            this.Family = PageFamily.Familys.GetByTypeFullName(this.GetType().FullName);
        }
        /// <summary>
        /// 构造一个新的页面实例（不指定其标识和族类型）。
        /// </summary>
        public PageBase()
        {
            this.SID = PageBase.MakeSID();
            this.Name = string.Empty;
            this.Family = PageFamily.Familys.GetByTypeFullName(this.GetType().FullName);
        }

        /// <summary>
        /// 返回当前页面标识。
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public static string ReturnSID(PageBase page)
        {
            return page == null ? null : page.GetSID();
        }
        /// <summary>
        /// 获取 page1 与 page2 是否相同。
        /// </summary>
        /// <param name="page1"></param>
        /// <param name="page2"></param>
        /// <returns></returns>
        public static bool EqualPage(PageBase page1, PageBase page2)
        {
            return Identifier.EqualSID(ReturnSID(page1), ReturnSID(page2));
        }

        /// <summary>
        /// 获取或设置 SID（系统唯一标识）。
        /// </summary>
        public string SID
        {
            get
            {
                return this.sid;
            }
            set
            {
                this.sid = value;
            }
        }
        /// <summary>
        /// 获取或设置名称。
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// 获取或设置页族类型。
        /// </summary>
        public PageFamily Family
        {
            get
            {
                return this.family;
            }
            set
            {
                this.family = value;
            }
        }
        
        /// <summary>
        /// 获取当前标识是否与特定的 SID（系统唯一标识）相等。
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public bool EqualsSID(string pageSID)
        {
            return Identifier.EqualSID(this.GetSID(), pageSID);
        }
        /// <summary>
        /// 获取当前页标识。
        /// </summary>
        /// <returns></returns>
        public virtual string GetSID() { return this.SID; }
        /// <summary>
        /// 获取页名称。
        /// </summary>
        /// <returns></returns>
        public virtual string GetName() { return this.Name; }
        /// <summary>
        /// 获取页面族类型。
        /// </summary>
        /// <returns></returns>
        public virtual PageFamily GetFamily() { return this.Family; }
        /// <summary>
        /// 获取页面题应用块个数。
        /// </summary>
        /// <returns></returns>
        public virtual int GetItemBlockCount() { return this.GetItemBlocks().Count; }
        /// <summary>
        /// 获取页面题引号块个数。
        /// </summary>
        /// <returns></returns>
        public virtual int GetLeadBlockCount() { return this.GetLeadBlocks().Count; }
    }
}
