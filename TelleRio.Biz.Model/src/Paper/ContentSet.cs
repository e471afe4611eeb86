/*
 * A list of strings that can start empty, as a copy of another sequence, or with a single item,
 * and has helpers that copy the items into a new list or read the first item.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper {
    /// <summary>
    /// 表示内容集合类
    /// </summary>
    public class ContentSet : List<string> {

        static Converter<string, string> identityConverter = delegate(string item) {
            return item;
        };

        public ContentSet() { }

        public ContentSet(System.Collections.Generic.IEnumerable<string> collection)
            : base(collection) { }

        /// <summary>
        /// A null item still gives a one-element list that holds null, not an empty list.
        /// </summary>
        public ContentSet(string item)
            : base(new string[] { item }) { }

        /// <summary>
        /// 深层次内容拷贝
        /// </summary>
        /// <returns></returns>
        public ContentSet GetDeepItems() {
            // Adds each string reference to a new ContentSet. Strings are immutable, so the result
            // is an independent list with the same items in the same order.
            ContentSet rt = new ContentSet();
            foreach (string item in this) {
                rt.Add(item);
            }
            return rt;
        }

        public System.Collections.Generic.List<string> GetSIDs() {
            // The identity converter makes ConvertAll return a plain List<string> with the same
            // elements in order.
            return this.ConvertAll(identityConverter);
        }


        public string GetFirst() {
            // Returns null when the list is empty instead of throwing.
            return this.Count > 0 ? this[0] : null;
        }
    }
}
