/*
 * Converts a FileOperationsInteraction to and from an XML string whose root element carries that
 * name. Serialize writes the identity fields as root attributes, the app info as an AppInfo
 * payload and the useful and marking material lists as CDATA-wrapped name and file pairs, then
 * appends an Attributes block through InteractionSerializerHelper. DeSerialize reads the root
 * attributes back, restores AppInfo and rebuilds the attribute list and attribute values through
 * the same helper, so element and attribute names must match on both sides.
 */
namespace TelleRio.Biz.Model.Item.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using TelleRio.Biz.Model.Attribute;
    using TelleRio.Biz.Model.External.Application;
    using System.Linq;

    /// <summary>
    /// public变量以及显式声明的public方法对外保持稳定
    /// </summary>
    public class FileOperationsInteractionSerializer : IInteractionSerializer<FileOperationsInteraction>
    {
        #region Implement of IInteractionSerializer

        /// <summary>
        /// XDocument.Parse throws XmlException on malformed text; well-formed text whose root has a
        /// different name yields null instead.
        /// </summary>
        public FileOperationsInteraction DeSerialize(string text)
        {
            XDocument document = XDocument.Parse(text);
            XElement root = document.Element("FileOperationsInteraction");
            if (root == null)
            {
                return null;
            }

            FileOperationsInteraction interaction = new FileOperationsInteraction();
            // Missing or empty attributes are skipped, so the matching property keeps whatever the
            // FileOperationsInteraction constructor gave it.
            XAttribute tmp = root.Attribute("SID");
            if (tmp != null && !string.IsNullOrEmpty(tmp.Value))
            {
                interaction.SID = tmp.Value;
            }
            tmp = root.Attribute("SubItemSID");
            if (tmp != null && !string.IsNullOrEmpty(tmp.Value))
            {
                interaction.SubItemSID = tmp.Value;
            }
            tmp = root.Attribute("Seq");
            int iTmp = 0;
            // Seq is set only when the text parses as an int; "12" gives 12, while "12a" or a
            // missing attribute leaves Seq unchanged.
            if (tmp != null && int.TryParse(tmp.Value, out iTmp))
            {
                interaction.Seq = iTmp;
            }
            tmp = root.Attribute("Code");
            if (tmp != null && !string.IsNullOrEmpty(tmp.Value))
            {
                interaction.Code = tmp.Value;
            }
            tmp = root.Attribute("PackageResourceSID");
            if (tmp != null && !string.IsNullOrEmpty(tmp.Value))
            {
                interaction.PackageResourceSID = tmp.Value;
            }

            // Reads the AppInfo child element by name; when it is absent, AppInfo stays null.
            XElement info = root.Element("AppInfo");
            if (info != null)
            {
                interaction.AppInfo = ExternalInteractionAPPInfo.LoadObjFromXMLWithBASE64(info.Value);
            }

            // Runs last and clears the interaction's attribute lists before refilling them from
            // the Attributes element.
            InteractionSerializerHelper.AddInteractionAttributes(interaction, root);
            return interaction; // for FileOperationsInteraction
        }

        /// <summary>
        /// interactionAttributeNameSidRefers maps an attribute name to a SID that is written as
        /// that attribute's SIDRefer; null means no SIDRefer is written.
        /// </summary>
        public string Serialize(FileOperationsInteraction interaction, IDictionary<string, string> interactionAttributeNameSidRefers = null)
        {
            // A null interaction yields an empty root element,
            // "<FileOperationsInteraction></FileOperationsInteraction>", rather than throwing.
            if (interaction == null)
            {
                return "<" + "FileOperationsInteraction" + "></" + "FileOperationsInteraction" + ">";
            }

            // XAttribute throws ArgumentNullException for a null value, so SID, SubItemSID, Code
            // and PackageResourceSID must all be non-null here.
            XElement root = new XElement("FileOperationsInteraction",
                new XAttribute("SID", interaction.SID),
                new XAttribute("SubItemSID", interaction.SubItemSID),
                new XAttribute("Seq", interaction.Seq),
                new XAttribute("Lock", interaction.Lock),
                new XAttribute("Code", interaction.Code),
                new XAttribute("PackageResourceSID", interaction.PackageResourceSID));

            ExternalInteractionAPPInfo info = interaction.AppInfo;
            if (info != null)
            {
                // The returned string is spliced in as raw markup and parsed with XElement.Parse,
                // so it must form valid element content or the call throws.
                root.Add(XElement.Parse("<" + "AppInfo" + ">" + ExternalInteractionAPPInfo.SaveXMLFromObjWithBASE64(info) + "</" + "AppInfo" + ">"));
            }

            ExternalMaterialAPPInfoList usefulEMAInfos = interaction.GetUsefulEMAInfos();
            if (usefulEMAInfos.Count > 0)
            {
                // Name and FileName are wrapped in CDATA so markup characters survive the parse,
                // e.g. Name "a<b" becomes <Name><![CDATA[a<b]]></Name>; a null value becomes an
                // empty element.
                root.Add(XElement.Parse("<" + "UsefulEMAInfos" + ">" + string.Join(string.Empty, usefulEMAInfos.Select(x => string.Format("<{0}><Name>{1}</Name><FileName>{2}</FileName></{0}>", "UsefulEMAInfo", x.Name == null ? string.Empty : new XCData(x.Name).ToString(), x.FileName == null ? string.Empty : new XCData(x.FileName).ToString()))) + "</" + "UsefulEMAInfos" + ">"));
            }

            ExternalMaterialAPPInfoList markingEMAInfos = interaction.GetMarkingEMAInfos();
            if (markingEMAInfos.Count > 0)
            {
                root.Add(XElement.Parse("<" + "MarkingEMAInfos" + ">" + string.Join(string.Empty, markingEMAInfos.Select(x => string.Format("<{0}><Name>{1}</Name><FileName>{2}</FileName></{0}>", "MarkingEMAInfo", x.Name == null ? string.Empty : new XCData(x.Name).ToString(), x.FileName == null ? string.Empty : new XCData(x.FileName).ToString()))) + "</" + "MarkingEMAInfos" + ">"));
            }

            InteractionSerializerHelper.AddAttributesElements(root, interaction.Attributes, interactionAttributeNameSidRefers);
            return root.ToString();
        }

        #endregion

    }

    static class InteractionSerializerHelper
    {
        #region For Serialize

        /// <summary>
        /// A null or empty list adds nothing, so no empty Attributes element appears in the output.
        /// </summary>
        public static void AddAttributesElements(XElement root, AttributeList sttributes, IDictionary<string, string> interactionAttributeNameSidRefers = null)
        {
            if (sttributes == null || sttributes.Count <= 0)
            {
                return;
            }
            XElement attributes = new XElement("Attributes");
            root.Add(attributes);
            foreach (IAttribute attribute in sttributes)
            {
                XElement attributeTmp = new XElement("Attribute", new XAttribute("Name", attribute.Name));
                attributes.Add(attributeTmp);

                // SIDRefer is written only when the map has a non-empty entry for this attribute's
                // name.
                if (interactionAttributeNameSidRefers != null && interactionAttributeNameSidRefers.ContainsKey(attribute.Name) && !string.IsNullOrEmpty(interactionAttributeNameSidRefers[attribute.Name]))
                {
                    attributeTmp.Add(new XAttribute("SIDRefer", interactionAttributeNameSidRefers[attribute.Name]));
                }

                // The definition is always written, the value only when HasValue; the element
                // names "Defination" and "Value" are the ones AddInteractionAttributes looks up.
                attributeTmp.Add(new XElement("Defination", new XCData(AttributeDefSerializer.Serialize(attribute.ObtainDefination()))));
                if (attribute.HasValue)
                {
                    attributeTmp.Add(new XElement("Value", new XCData(attribute.CompressValueToSingleString())));
                }
            }
        }

        #endregion

        #region For DeSerialize

        /// <summary>
        /// Clearing both lists first means a repeated call replaces earlier results instead of
        /// appending to them.
        /// </summary>
        public static void AddInteractionAttributes(Interaction interaction, XElement root)
        {
            interaction.Attributes.Clear();
            interaction.AttributeVals.Clear();
            XElement attributes = root.Element("Attributes");
            if (attributes == null)
            {
                return;
            }
            // Descendants also matches Attribute elements nested at any depth below Attributes,
            // not only its direct children.
            foreach (XElement attributeEle in attributes.Descendants("Attribute"))
            {
                IAttributeDefination def = null;
                // Each Attribute element needs a Defination child and a Name attribute; an entry
                // whose definition comes back null is skipped entirely.
                AttributeDefSerializer.Deserialize(attributeEle.Element("Defination").Value, out def);
                if (def == null)
                {
                    continue;
                }
                IAttribute attribute = AttributeFactory.Create(def, attributeEle.Attribute("Name").Value);
                if (attributeEle.Element("Value") != null)
                {
                    attribute.InitValueFromSingleString(attributeEle.Element("Value").Value);
                }
                // An AttributeVal is built only when the attribute has a value and a SIDRefer; its
                // typed field follows the definition's element type, and other element types leave
                // only AttributeSID set. Convert.ToDecimal and Convert.ToDateTime parse with the
                // current culture, so "3.5" gives 3.5m only where '.' is the decimal separator.
                if (attribute.HasValue && attributeEle.Attribute("SIDRefer") != null)
                {
                    AttributeVal attributeVal = new AttributeVal { AttributeSID = attributeEle.Attribute("SIDRefer").Value };
                    switch (def.AllowedValueElementType)
                    {
                        case AttributeValueElementType.String:
                            attributeVal.StringVal = attribute.CompressValueToSingleString();
                            break;
                        case AttributeValueElementType.Num:
                            attributeVal.NumeralVal = Convert.ToDecimal(attribute.CompressValueToSingleString());
                            break;
                        case AttributeValueElementType.DateTime:
                            attributeVal.DateTimeVal = Convert.ToDateTime(attribute.CompressValueToSingleString());
                            break;
                    }
                    interaction.AttributeVals.Add(attributeVal);
                }
                // The attribute itself is added whether or not an AttributeVal was produced.
                interaction.Attributes.Add(attribute);
            }
        }

        #endregion

    }
}
