/*
 * Tags keyed by their own Name, where SetTag inserts a new tag or replaces the one with the same
 * name.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Tag
{
    public class AspectTagDictionary : Dictionary<string, AspectTag>, IAspectTagCollection
    {
        public AspectTagDictionary()
        { }

        public void SetTag(AspectTag tag)
        {
            if (this.ContainsKey(tag.Name))
            {
                this[tag.Name] = tag;
            }
            else
            {
                this.Add(tag.Name, tag);
            }
        }

        /// <summary>
        /// Because this hides the dictionary's enumerator, foreach over a variable typed
        /// AspectTagDictionary yields tags, while foreach through a Dictionary-typed reference
        /// yields key/value pairs.
        /// </summary>
        public new IEnumerator<AspectTag> GetEnumerator()
        {
            return this.Values.GetEnumerator();
        }
    }
}
