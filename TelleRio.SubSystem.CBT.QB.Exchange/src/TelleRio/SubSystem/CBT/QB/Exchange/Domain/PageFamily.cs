using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 页面族
    /// </summary>
    public class PageFamily
    {
        /// <summary>
        /// 代码,主键
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 模版路径
        /// </summary>
        public string Template { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 该页面族包含的页面
        /// </summary>
        public virtual ICollection<Page> ContainPages { get; set; }

        public PageFamily()
        {
            // Starts as an empty set so callers can add pages without a null check. A page equal
            // to one already held, by Page's own equality, is kept only once.
            this.ContainPages = new HashSet<Page>();
        }
    }
}
