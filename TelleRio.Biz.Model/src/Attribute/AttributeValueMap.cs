/*
 * Keeps attribute values as a string-to-string dictionary keyed by attribute name, with helpers
 * that convert to and from AttributeValueEntry name/value pairs. Setting a name that already
 * exists overwrites its value instead of throwing, and looking up an absent name returns null
 * rather than raising KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Attribute
{
    public class AttributeValueMap : Dictionary<string, string>
    {
        public void SetAttributeValueEntry(AttributeValueEntry attrValueEntry)
        {
                // Goes through SetAttributeValue, so an entry whose name is already present
                // replaces the old value.
                SetAttributeValue(attrValueEntry.AttrName, attrValueEntry.AttrValue);
        }

        public void SetAttributeValue(string attrName, string attrValue)
        {
            if (this.ContainsKey(attrName))
            {
                this[attrName] = attrValue;
            }
            else
            {
                this.Add(attrName, attrValue);
            }
        }

        public AttributeValueEntry GetAttributeValueEntry(string attrName)
        {
            return (this.ContainsKey(attrName)) ? new AttributeValueEntry(attrName, this[attrName]) : null;
        }
        public string GetAttributeValue(string attrName)
        {
            return (this.ContainsKey(attrName)) ? this[attrName] : null;
        }

        public IEnumerable<AttributeValueEntry> EnumAttributeValueEntries()
        {
            // Builds a new list of new entries, so adding or removing map keys afterwards does not
            // change a list already returned.
            List<AttributeValueEntry> attrValueEntries = new List<AttributeValueEntry>();
            foreach(KeyValuePair<string, string> keyValuePair in this)
            {
                attrValueEntries.Add(new AttributeValueEntry(keyValuePair.Key, keyValuePair.Value));
            }
            return attrValueEntries;
        }
    }
}
