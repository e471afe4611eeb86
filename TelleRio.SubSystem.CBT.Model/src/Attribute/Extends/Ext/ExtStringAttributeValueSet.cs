/*
 * Keeps one ExtStringAttributeValue per attribute name in a dictionary keyed by that name, and
 * offers it through IAttributeValueSet. The untyped accessors check the argument's type and then
 * hand off to the typed accessors. SaveToString writes every value as an ExtStringAttributeValue
 * element holding AttributeName and ValueObject text under one ExtStringAttributeValueSet root.
 * LoadFromString reads that format back. Enumeration yields a copied list of the values typed as
 * IAttributeValue.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;

using TelleRio.SubSystem.CBT.Model.Attribute.Value;

namespace TelleRio.SubSystem.CBT.Model.Attribute.Extends.Ext
{
    public class ExtStringAttributeValueSet : Dictionary<string, ExtStringAttributeValue>, IAttributeValueSet
    {
        public ExtStringAttributeValueSet()
            :
            base()
        {
            //nop
        }

        public ExtStringAttributeValue GetExtStringAttributeValue(string attrbuteName)
        {
            // A missing name gives null rather than the indexer's KeyNotFoundException; a null
            // name still throws from ContainsKey.
            return (ContainsKey(attrbuteName) == true) ? this[attrbuteName] : null;
        }

        public ExtStringAttributeValue GetExtStringAttributeValue(ExtStringAttribute attrbute)
        {
            if (attrbute == null)
            {
                throw new ArgumentNullException();
            }

            return GetExtStringAttributeValue(attrbuteName: attrbute.Name);
        }

        public IEnumerable<ExtStringAttributeValue> EnumExtStringAttributeValues()
        {
            return Values;
        }

        public void SetExtStringAttributeValue(ExtStringAttributeValue attributeValue)
        {
            if (attributeValue == null)
            {
                throw new ArgumentNullException();
            }

            // The key always comes from the value itself, so storing a second value with the same
            // name replaces the first instead of adding a duplicate.
            string key = attributeValue.AttributeName;

            if (ContainsKey(key))
            {
                this[key] = attributeValue;
            }
            else
            {
                Add(key, attributeValue);
            }
        }

        public int GetAttributeValueCount()
        {
            return Count;
        }

        public IAttributeValue GetAttributeValue(AttributeBase attribute)
        {
            if (attribute == null)
            {
                throw new ArgumentNullException();
            }

            // Any other AttributeBase subclass is rejected here, because this set holds only
            // extended string values.
            if ((attribute is ExtStringAttribute) == false)
            {
                throw new ArgumentException();
            }

            return GetExtStringAttributeValue(attrbute: attribute as ExtStringAttribute);
        }

        public void SetAttributeValue(IAttributeValue attributeValue)
        {
            if (attributeValue == null)
            {
                throw new ArgumentNullException();
            }

            // The type check lets a mismatched value fail with ArgumentException instead of being
            // stored as null by the as cast.
            if ((attributeValue is ExtStringAttributeValue) == false)
            {
                throw new ArgumentException();
            }

            SetExtStringAttributeValue(attributeValue: attributeValue as ExtStringAttributeValue);
        }

        public string SaveToString()
        {
            var document = new XmlDocument();

            XmlNode nodeExtStringAttributeValueSet = document.CreateElement("ExtStringAttributeValueSet");
            document.AppendChild(nodeExtStringAttributeValueSet);

            foreach (var attribtueValue in Values)
            {
                // Attribtue Value Node
                XmlNode nodeExtStringAttributeValue = document.CreateElement("ExtStringAttributeValue");
                nodeExtStringAttributeValueSet.AppendChild(nodeExtStringAttributeValue);

                // AttributeName
                XmlNode nodeAttributeName = document.CreateElement("AttributeName");
                nodeAttributeName.InnerText = attribtueValue.AttributeName;
                nodeExtStringAttributeValue.AppendChild(nodeAttributeName);

                // ValueObject
                XmlNode nodeValueObject = document.CreateElement("ValueObject");
                nodeValueObject.InnerText = attribtueValue.SaveValueObjectToString();
                nodeExtStringAttributeValue.AppendChild(nodeValueObject);
            }

            // No XML declaration is appended, so the result is just the root element; an empty set
            // still yields an empty root element that LoadFromString accepts.
            return document.InnerXml;
        }

        public void LoadFromString(string s)
        {
            // Null or empty input returns early, leaving the current entries in place rather than
            // clearing them.
            if (string.IsNullOrEmpty(s) == true)
            {
                return;
            }

            var attributeValueList = new List<ExtStringAttributeValue>();

            var document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml: s);

            XmlNode nodeExtStringAttributeValueSet = document.SelectSingleNode("ExtStringAttributeValueSet");

            // The assert only runs in debug builds; in release a document with another root fails
            // with NullReferenceException on the next loop, before any entry is cleared.
            Debug.Assert(nodeExtStringAttributeValueSet != null);

            foreach (XmlNode nodeExtStringAttributeValue in nodeExtStringAttributeValueSet.SelectNodes("ExtStringAttributeValue"))
            {
                XmlNode nodeAttributeName = nodeExtStringAttributeValue.SelectSingleNode("AttributeName");
                XmlNode nodeValueObject = nodeExtStringAttributeValue.SelectSingleNode("ValueObject");

                // Each entry needs both AttributeName and ValueObject children, or reading
                // InnerText throws.
                var attributeValue = new ExtStringAttributeValue(attributeName: nodeAttributeName.InnerText);
                attributeValue.LoadValueObjectFromString(s: nodeValueObject.InnerText);

                attributeValueList.Add(item: attributeValue);
            }

            // Clearing happens only after every entry has parsed, so a parse exception above
            // leaves the previous contents untouched.
            Clear();

            foreach (var attributeValue in attributeValueList)
            {
                // Duplicate names in the XML collapse to one entry: two "A" entries leave only the
                // second value.
                SetAttributeValue(attributeValue: attributeValue);
            }
        }

        #region IEnumerable Members

        /// <summary>
        /// This hides the dictionary's pair enumerator only when the static type is this class. The
        /// copy lets callers change the set while iterating without invalidating the enumerator.
        /// </summary>
        public new IEnumerator<IAttributeValue> GetEnumerator()
        {
            var attributValueList = new List<IAttributeValue>();

            foreach (var stringAttributeValue in Values)
            {
                attributValueList.Add(item: stringAttributeValue);
            }

            return attributValueList.GetEnumerator();
        }

        /// <summary>
        /// The non-generic path is routed to the copied IAttributeValue enumerator rather than the
        /// dictionary's key/value pairs.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
