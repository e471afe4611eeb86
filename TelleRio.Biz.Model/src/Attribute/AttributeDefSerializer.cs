/*
 * Converts an attribute definition to and from XML text and handles only the list-of-chars kind.
 * Serialize writes a ListOfCharAttributeDef root with optional DefaultValue, Domain and Constraint
 * children, and Deserialize reads the same shape back into a new ListOfCharAttributeDef. The
 * default value travels as the single string from CompressDefaultValueToSingleString and is
 * rebuilt with TryGenerateValueFromSingleString, so the two halves rely on that definition's join
 * and split agreeing.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using TelleRio.Biz.Model.Attribute.Def;

namespace TelleRio.Biz.Model.Attribute
{
    /// <summary>
    /// 属性定义与XML互转：默认值、定义域和字符约束
    /// </summary>
    public static class AttributeDefSerializer
    {
        public static string Serialize(IAttributeDefination defination)
        {
            ListOfCharAttributeDef def = defination as ListOfCharAttributeDef;
            // Any other definition type, or null, is refused, and the exception message carries
            // the type's full name or the word null.
            if (def == null)
            {
                throw new NotSupportedException(defination == null ? "null" : defination.GetType().FullName);
            }
            XElement root = new XElement("ListOfCharAttributeDef");
            // A null default writes no element, so Deserialize leaves DefaultValue null. A
            // non-null but empty default is still written.
            if (def.DefaultValue != null)
            {
                root.Add(new XElement("DefaultValue", def.CompressDefaultValueToSingleString()));
            }
            if (def.HasDomain)
            {
                // Each domain element becomes one Value child, in list order. For example, a
                // domain of A and B gives <Domain><Value>A</Value><Value>B</Value></Domain>.
                root.Add(new XElement("Domain", def.Domain.Elements.Select(x => new XElement("Value", x.Value))));
            }
            // Only a CharsAttributeElementConstraint is written; a constraint of any other type
            // leaves no Constraint element. A constraint with no limits still writes an empty
            // Constraint element.
            CharsAttributeElementConstraint constraint = def.ElementConstraint as CharsAttributeElementConstraint;
            if (constraint != null)
            {
                XElement c = new XElement("Constraint");
                if (constraint.MinLength.HasValue) c.Add(new XAttribute("MinLength", constraint.MinLength.Value));
                if (constraint.MaxLength.HasValue) c.Add(new XAttribute("MaxLength", constraint.MaxLength.Value));
                if (constraint.RegxPattern != null) c.Add(new XAttribute("RegxPattern", constraint.RegxPattern));
                root.Add(c);
            }
            return root.ToString();
        }

        /// <summary>
        /// 不认识的定义给出null
        /// </summary>
        public static void Deserialize(string text, out IAttributeDefination defination)
        {
            defination = null;
            // XElement.Parse throws on malformed XML, while a well-formed root with another name
            // gives a null definition instead.
            XElement root = XElement.Parse(text);
            if (root.Name.LocalName != "ListOfCharAttributeDef")
            {
                return;
            }
            ListOfCharAttributeDef def = new ListOfCharAttributeDef();
            XElement defaultValue = root.Element("DefaultValue");
            if (defaultValue != null)
            {
                AttributeValue<CharsValueElement> value;
                def.TryGenerateValueFromSingleString(defaultValue.Value, out value);
                def.DefaultValue = value;
            }
            XElement domain = root.Element("Domain");
            if (domain != null)
            {
                ListAttributeValueDomain<CharsValueElement> listDomain = new ListAttributeValueDomain<CharsValueElement>();
                foreach (XElement value in domain.Elements("Value"))
                {
                    listDomain.Elements.Add(new CharsValueElement { Value = value.Value });
                }
                def.Domain = listDomain;
            }
            XElement c = root.Element("Constraint");
            if (c != null)
            {
                // Missing attributes stay null. A MinLength or MaxLength that is present but not
                // an integer makes the int cast throw.
                def.ElementConstraint = new CharsAttributeElementConstraint
                {
                    MinLength = c.Attribute("MinLength") == null ? (int?)null : (int)c.Attribute("MinLength"),
                    MaxLength = c.Attribute("MaxLength") == null ? (int?)null : (int)c.Attribute("MaxLength"),
                    RegxPattern = c.Attribute("RegxPattern") == null ? null : c.Attribute("RegxPattern").Value
                };
            }
            defination = def;
        }
    }
}
