/*
 * Groups sub items under a code and a name, together with a template shell string. The constructor
 * starts the family with an empty HashSet of sub items.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 子项家族,子项的集合
    /// </summary>
    public class SubItemFamily
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 组成模板外壳
        /// </summary>
        public string TemplateShell { get; set; }
        /// <summary>
        /// 属于家族的子项的集合
        /// </summary>
        public virtual ICollection<SubItem> SubItems { get; set; }
        public SubItemFamily()
        {
            this.SubItems = new HashSet<SubItem>();
        }

        public SubItemFamily Clone()
        {          
            // Only the three strings are copied. The clone keeps the empty SubItems set from its
            // constructor, so the sub items are not carried over.
            var clone = new SubItemFamily()
            {
                Code = this.Code,
                Name = this.Name,
                TemplateShell = this.TemplateShell
            };
            return clone;
        }
    }
}
