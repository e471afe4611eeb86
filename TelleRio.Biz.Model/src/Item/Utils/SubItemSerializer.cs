/*
 * Converts a SubItem to and from an XML string with a SubItem root element. The root holds the
 * identity attributes, then an optional Body, then an optional Attributes element. Each
 * interaction in the Body is handed as its own XML string to a per-type interaction serializer.
 * Serialize chooses which interactions to write from FamilyCode. DeSerialize reads back any of the
 * five known interaction element names, whatever the family. Attribute values that carry a
 * SIDRefer are also copied into typed AttributeVal entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Attribute;
using System.Xml.Linq;

namespace TelleRio.Biz.Model.Item.Utils
{    
    public class SubItemSerializer
    {
        public SubItem DeSerialize(string text)
        {
            // Malformed text makes XDocument.Parse throw XmlException, and DeSerialize does not
            // catch it.
            XDocument xdoc = XDocument.Parse(text);
            // Only a root element named exactly SubItem is accepted; any other root gives null.
            XElement xel = xdoc.Element("SubItem");
            if (xel == null) { return null; }
            SubItem subitem = new SubItem();
            XAttribute attr = xel.Attribute("SID");
            // Missing or empty attributes leave the SubItem's defaults in place rather than
            // setting an empty string.
            if (attr != null && !string.IsNullOrEmpty(attr.Value))
            { subitem.SID = attr.Value; }
            attr = xel.Attribute("ItemSID");
            if (attr != null && !string.IsNullOrEmpty(attr.Value))
            { subitem.ItemSID = attr.Value; }
            attr = xel.Attribute("FamilyCode");
            if (attr != null && !string.IsNullOrEmpty(attr.Value))
            { subitem.FamilyCode = attr.Value; }
            attr = xel.Attribute("Seq");
            int seq = 0;
            // A missing or non-numeric Seq leaves the default value; TryParse zeroes seq on
            // failure, but the assignment is skipped.
            if (attr != null && int.TryParse(attr.Value, out seq))
            { subitem.Seq = seq; }
            
            #region 读序列化值
            attr = xel.Attribute("ItemViewSeq");
            int itemseq = 0;
            if (attr != null && int.TryParse(attr.Value, out itemseq))
            { subitem.ItemViewSeq = itemseq; }
            #endregion

            #region 读序列化值
            XElement body = xel.Element("Body");
            // The body is read only when FamilyCode is present and a Body element exists.
            if (subitem.FamilyCode != null && body != null)
            {
                XElement head = body.Element("Head");
                if (head != null)
                {
                    subitem.Body = head.Value;
                }
                // Each serializer is created on first use and reused for later elements of the
                // same kind within this call.
                ChoiceInteractionSerializer choiceser = null;
                TextEntryInteractionSerializer textentryser = null;
                DocEditInteractionSerializer doceditser = null;
                GapMatchInteractionSerializer gapmatchser = null;
                FileOperationsInteractionSerializer fileoperationsser = null;
                foreach (XElement item in body.Elements())
                {
                    // Element names are matched case-insensitively. Head and any unknown element
                    // fall through every branch and add no interaction.
                    if (item.Name.LocalName.ToLower() == "choiceinteraction")
                    {
                        if (choiceser == null) choiceser = new ChoiceInteractionSerializer();
                        // The element is passed back as its own XML string, the same form
                        // Serialize produces when it parses the nested serializer output.
                        subitem.Interactions.Add(choiceser.DeSerialize(item.ToString()));
                        continue;
                    }
                    if (item.Name.LocalName.ToLower() == "textentryinteraction")
                    {
                        if (textentryser == null) textentryser = new TextEntryInteractionSerializer();
                        subitem.Interactions.Add(textentryser.DeSerialize(item.ToString()));
                        continue;
                    }
                    if (item.Name.LocalName.ToLower() == "gapmatchinteraction")
                    {
                        if (gapmatchser == null) gapmatchser = new GapMatchInteractionSerializer();
                        subitem.Interactions.Add(gapmatchser.DeSerialize(item.ToString()));
                        continue;
                    }
                    if (item.Name.LocalName.ToLower() == "doceditinteraction")
                    {
                        if (doceditser == null) doceditser = new DocEditInteractionSerializer();
                        subitem.Interactions.Add(doceditser.DeSerialize(item.ToString()));
                        continue;
                    }
                    if (item.Name.LocalName.ToLower() == "fileoperationsinteraction")
                    {
                        if (fileoperationsser == null) fileoperationsser = new FileOperationsInteractionSerializer();
                        subitem.Interactions.Add(fileoperationsser.DeSerialize(item.ToString()));
                        continue;
                    }
                }
            }
            
            #endregion

            #region 读Attribute、AttributeVal

            // Clearing makes the Attributes element the only source of the SubItem's attributes
            // and values.
            subitem.Attributes.Clear();
            subitem.AttributeVals.Clear();
            XElement attribs = xel.Element("Attributes");
            if (attribs != null)
            {
                foreach (XElement itematt in attribs.Descendants("Attribute"))
                {
                    IAttributeDefination attdef = null;
                    // An Attribute whose Defination cannot be turned into a definition is skipped
                    // entirely, including any value it carries.
                    AttributeDefSerializer.Deserialize(itematt.Element("Defination").Value, out attdef);
                    if (attdef == null)
                    { continue; }
                    // The Name attribute is read without a null check, so each Attribute element
                    // is expected to carry one.
                    IAttribute att = AttributeFactory.Create(attdef, itematt.Attribute("Name").Value);
                    if (itematt.Element("Value") != null)
                    {
                        att.InitValueFromSingleString(itematt.Element("Value").Value);
                    }
                    // A typed AttributeVal is produced only when the attribute has a value and the
                    // element carries SIDRefer, the same marker Serialize writes from the
                    // name-to-SIDRefer map.
                    if (att.HasValue && itematt.Attribute("SIDRefer") != null)
                    {
                        AttributeVal attval = new AttributeVal();
                        attval.AttributeSID = itematt.Attribute("SIDRefer").Value;
                        // The typed field is chosen by the definition's element type. For Num and
                        // DateTime, the compressed string is converted using the current culture;
                        // any other type adds the AttributeVal with only AttributeSID set.
                        switch (attdef.AllowedValueElementType)
                        { 
                            case AttributeValueElementType.String:
                                attval.StringVal = att.CompressValueToSingleString();
                                break;
                            case AttributeValueElementType.Num:
                                attval.NumeralVal = Convert.ToDecimal(att.CompressValueToSingleString());
                                break;
                            case AttributeValueElementType.DateTime:
                                attval.DateTimeVal = Convert.ToDateTime(att.CompressValueToSingleString());
                                break;
                        }
                        subitem.AttributeVals.Add(attval);
                    }
                    subitem.Attributes.Add(att);
                }
            }
            #endregion

            return subitem;
        }

        /// <summary>
        /// The two optional maps go from attribute name to SIDRefer. The first covers the SubItem's
        /// own attributes and the second is handed to each interaction serializer.
        /// </summary>
        public string Serialize(SubItem subItem,
            IDictionary<string, string> subItemAttributeNameSidRefers = null,
            IDictionary<string, string> interactionAttributeNameSidRefers = null)
        {
            // A null SubItem gives an empty SubItem element, which DeSerialize reads back as a
            // SubItem with defaults and no interactions.
            if (subItem == null)
            { return "<SubItem></SubItem>"; }

            // XAttribute rejects null values, so SID, ItemSID and FamilyCode must be non-null
            // here.
            XElement el = new XElement("SubItem",
                   new XAttribute("SID", subItem.SID),
                   new XAttribute("ItemSID", subItem.ItemSID),
                   new XAttribute("FamilyCode", subItem.FamilyCode),
                   new XAttribute("Seq", subItem.Seq),
                   new XAttribute("ItemViewSeq", subItem.ItemViewSeq)
               );

            #region 序列化值
            // The family code decides which interaction types are written; an unlisted code
            // produces no Body at all, which DeSerialize then skips.
            if (subItem.FamilyCode == "01")
            {
                XElement body = new XElement("Body");
                if (!string.IsNullOrEmpty(subItem.Body))
                {
                    XElement xhead = new XElement("Head", new XCData(subItem.Body));
                    body.Add(xhead);
                }
                // Family 01 writes only the first choice interaction; any further interactions are
                // not written.
                ChoiceInteraction choice = subItem.Interactions.OfType<ChoiceInteraction>().FirstOrDefault();
                if (choice != null)
                { 
                    ChoiceInteractionSerializer ser = new ChoiceInteractionSerializer();
                    // The nested serializer returns a string, so it is parsed into an XElement to
                    // be nested as markup rather than added as escaped text.
                    body.Add(XElement.Parse(ser.Serialize(choice, interactionAttributeNameSidRefers)));
                }
                el.Add(body);
            }
            else if (subItem.FamilyCode == "02")
            {
                XElement body = new XElement("Body");
                if (!string.IsNullOrEmpty(subItem.Body))
                {
                    XElement xhead = new XElement("Head", new XCData(subItem.Body));
                    body.Add(xhead);
                }
                // Family 02 writes interactions in Seq order. Text-entry interactions use their
                // own serializer, and every other interaction goes through the choice serializer.
                foreach (Interaction next in subItem.Interactions.OrderBy(x => x.Seq))
                { 
                    if (next is TextEntryInteraction)
                    { 
                        TextEntryInteractionSerializer ser = new TextEntryInteractionSerializer();
                        body.Add(XElement.Parse(ser.Serialize(next as TextEntryInteraction, interactionAttributeNameSidRefers)));
                    }
                    else
                    {
                        ChoiceInteractionSerializer ser = new ChoiceInteractionSerializer();
                        body.Add(XElement.Parse(ser.Serialize(next as ChoiceInteraction, interactionAttributeNameSidRefers)));
                    }
                }
                el.Add(body);
            }
            else if (subItem.FamilyCode == "03")
            {
                XElement body = new XElement("Body");
                if (!string.IsNullOrEmpty(subItem.Body))
                {
                    if (!string.IsNullOrEmpty(subItem.Body))
                    {
                        XElement xhead = new XElement("Head", new XCData(subItem.Body));
                        body.Add(xhead);
                    }
                }
                // Family 03 writes only text-entry interactions, in Seq order.
                foreach (TextEntryInteraction next in subItem.Interactions.OfType<TextEntryInteraction>().OrderBy(x => x.Seq))
                {
                    TextEntryInteractionSerializer ser = new TextEntryInteractionSerializer();
                    body.Add(XElement.Parse(ser.Serialize(next, interactionAttributeNameSidRefers)));
                }
                el.Add(body);
            }
            else if (subItem.FamilyCode == "04")
            {
                XElement body = new XElement("Body");
                if (!string.IsNullOrEmpty(subItem.Body))
                {
                    if (!string.IsNullOrEmpty(subItem.Body))
                    {
                        XElement xhead = new XElement("Head", new XCData(subItem.Body));
                        body.Add(xhead);
                    }
                }
                // Family 04 writes only DocEdit interactions whose DocType casts to Diagram; other
                // DocEdit interactions are left out.
                foreach (DocEditInteraction next in subItem.Interactions.OfType<DocEditInteraction>().Where(x => (CyraVanDocType)x.DocType == CyraVanDocType.Diagram).OrderBy(x => x.Seq))
                {
                    DocEditInteractionSerializer ser = new DocEditInteractionSerializer();
                    body.Add(XElement.Parse(ser.Serialize(next, interactionAttributeNameSidRefers)));
                }
                el.Add(body);
            }
            else if (subItem.FamilyCode == "06")
            {
                XElement body = new XElement("Body");
                if (!string.IsNullOrEmpty(subItem.Body))
                {
                    if (!string.IsNullOrEmpty(subItem.Body))
                    {
                        XElement xhead = new XElement("Head", new XCData(subItem.Body));
                        body.Add(xhead);
                    }
                }
                // Family 06 writes only gap-match interactions, in Seq order.
                foreach (GapMatchInteraction next in subItem.Interactions.OfType<GapMatchInteraction>().OrderBy(x => x.Seq))
                {
                    GapMatchInteractionSerializer ser = new GapMatchInteractionSerializer();
                    body.Add(XElement.Parse(ser.Serialize(next, interactionAttributeNameSidRefers)));
                }
                el.Add(body);
            }
            else if (subItem.FamilyCode == "05")
            {
                XElement body = new XElement("Body");
                if (!string.IsNullOrEmpty(subItem.Body))
                {
                    if (!string.IsNullOrEmpty(subItem.Body))
                    {
                        XElement xhead = new XElement("Head", new XCData(subItem.Body));
                        body.Add(xhead);
                    }
                }
                // Family 05 writes only file-operations interactions, in Seq order.
                foreach (FileOperationsInteraction next in subItem.Interactions.OfType<FileOperationsInteraction>().OrderBy(x => x.Seq))
                {
                    FileOperationsInteractionSerializer ser = new FileOperationsInteractionSerializer();
                    body.Add(XElement.Parse(ser.Serialize(next, interactionAttributeNameSidRefers)));
                }
                el.Add(body);
            }
            #endregion

            #region 序列化属性
            // The Attributes element is written only when there is at least one attribute, and
            // DeSerialize treats its absence as an empty list.
            if (subItem.Attributes != null && subItem.Attributes.Count > 0)
            {
                XElement xattribs = new XElement("Attributes");
                el.Add(xattribs);
                foreach (IAttribute att in subItem.Attributes)
                {
                    XElement xmatt = new XElement("Attribute", new XAttribute("Name", att.Name));
                    xattribs.Add(xmatt);
                    // SIDRefer is written only for names mapped to a non-empty SID. Example: a map
                    // entry from Difficulty to A1 yields SIDRefer A1, which makes DeSerialize also
                    // build an AttributeVal with AttributeSID A1.
                    if (subItemAttributeNameSidRefers != null && subItemAttributeNameSidRefers.ContainsKey(att.Name) && !string.IsNullOrEmpty(subItemAttributeNameSidRefers[att.Name]))
                    {
                        xmatt.Add(new XAttribute("SIDRefer", subItemAttributeNameSidRefers[att.Name]));
                    }
                    // The definition is stored as CDATA so that DeSerialize can rebuild the
                    // attribute type before reading its value.
                    xmatt.Add(new XElement("Defination", new XCData(AttributeDefSerializer.Serialize( att.ObtainDefination()))));
                    if (att.HasValue)
                    {
                        // Value is written only when the attribute has one, so DeSerialize leaves
                        // value-less attributes uninitialised.
                        xmatt.Add(new XElement("Value", new XCData(att.CompressValueToSingleString())));
                    }
                }
            }
            #endregion
            return el.ToString();
        }
    }
}
