/*
 * Describes a question family by code, name, XSL template shell and view count, and keeps a
 * registry of families keyed by code. Regist, ContainsByCode, the indexer and GetByCode all share
 * one dictionary, so a family is found only under the Code it had when it was registered.
 */
using System.Collections;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 题型（题目家族）：编码、名称、模板外壳和视图数
    /// </summary>
    public class ItemFamily
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 题目模板外壳(xsl)
        /// </summary>
        public string TemplateShell { get; set; }
        /// <summary>
        /// 视图数
        /// </summary>
        public int ViewCount { get; set; }

        /// <summary>
        /// 题型集合，按编码注册
        /// </summary>
        public class ItemFamilyCollection : IEnumerable<ItemFamily>
        {
            private readonly Dictionary<string, ItemFamily> code_family_map = new Dictionary<string, ItemFamily>();

            public ItemFamily this[string code]
            {
                get { return GetByCode(code); }
            }

            public void Regist(ItemFamily family)
            {
                // Dictionary.Add throws on a duplicate or null Code, so each code can be
                // registered only once.
                code_family_map.Add(family.Code, family);
            }

            public bool ContainsByCode(string code)
            {
                return code_family_map.ContainsKey(code);
            }

            public ItemFamily GetByCode(string code)
            {
                // An unregistered code throws KeyNotFoundException, so check ContainsByCode first.
                return code_family_map[code];
            }

            public IEnumerator<ItemFamily> GetEnumerator()
            {
                // Order follows the dictionary and is not guaranteed to match registration order.
                return code_family_map.Values.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
