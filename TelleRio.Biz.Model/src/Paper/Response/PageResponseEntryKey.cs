/*
 * Three-part key for a page response entry that converts to and from an underscore-joined string.
 */
using System;
using System.Linq.Expressions;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Response
{
    public class PageResponseEntryKey
    {
        public string Item;

        public string SubItem;

        public string Interaction;

        public PageResponseEntryKey()
        {
        }

        public PageResponseEntryKey(string item, string subItem, string interaction)
        {
            this.Item = item;
            this.SubItem = subItem;
            this.Interaction = interaction;
        }

        /// <summary>
        /// Empty parts are kept, so "A__C" gives an empty SubItem, while a part that itself holds
        /// an underscore changes the count and the string is rejected; a null s throws on Split.
        /// </summary>
        public static PageResponseEntryKey MakeFromString(string s)
        {
            string[] arr = s.Split(new string[] { "_" }, StringSplitOptions.None);
            if (arr.Length != 3)
            {
                throw new ArgumentException("s");
            }
            return new PageResponseEntryKey(arr[0], arr[1], arr[2]);
        }

        public override string ToString()
        {
            // Null parts format as empty text, so new PageResponseEntryKey(null, "B", "C") becomes
            // "_B_C" and parses back with an empty Item, not null.
            return string.Format("{0}_{1}_{2}", this.Item, this.SubItem, this.Interaction);
        }
    }
}
