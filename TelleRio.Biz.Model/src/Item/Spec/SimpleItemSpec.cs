/*
 * Holds a text spec whose IsSatisfy returns false for every item and which has no child specs.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Item.Spec
{
    public class SimpleItemSpec : IItemSpec
    {
        public string Content { get; set; }

        public SimpleItemSpec(string content)
        {
            this.Content = content;
        }
        public bool IsSatisfy(Item item)
        {
            return false;
        }

        /// <summary>
        /// Builds a new empty list on each call, so a change made by one caller never reaches
        /// another.
        /// </summary>
        public List<IItemSpec> GetItemSpecs()
        {
            return new List<IItemSpec>();
        }
    }
}
