/*
 * Groups page templates under one SID and name into a bundle that can be stacked. The template
 * list starts null and stays null until PageTemplates is set. EnumPageTemplates hands back that
 * same list reference, so callers see, and can change, the bundle's own list.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Page.Template
{
    /// <summary>
    /// 给出 页模板（PageTemplate）的一种套装组织方式（可用叠加方式组织若干页模板）。
    /// </summary>
    public class PageTemplateBundle
    {
        private string sid = null;
        private string name = null;

        private List<PageTemplate> pageTemplates = null;

        /// <summary>
        /// 使当前产生一个 SID（系统唯一标识）。
        /// </summary>
        /// <returns></returns>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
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
            // The setter is protected, so outside code can fix the SID only through the
            // constructor.
            protected set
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
        /// 获取或设置页模板集合。
        /// </summary>
        public List<PageTemplate> PageTemplates
        {
            get
            {
                return this.pageTemplates;
            }
            set
            {
                this.pageTemplates = value;
            }
        }

        /// <summary>
        /// 构造一个新的实例。
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="name"></param>
        public PageTemplateBundle(string sid, string name)
        {
            this.SID = sid;
            this.Name = name;
        }
        /// <summary>
        /// 获取 SID（系统唯一标识）。
        /// </summary>
        /// <returns></returns>
        public string GetSID()
        {
            return this.SID;
        }
        /// <summary>
        /// 枚举页模板。
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PageTemplate> EnumPageTemplates()
        {
            // Returns null while PageTemplates is unset. Any change made to the list through this
            // result also changes the bundle.
            return this.PageTemplates;
        }
    }
}
