/*
 * Converts the four interaction kinds to and from XML strings. To write, each serializer builds
 * its root through InteractionXml.MakeRoot, which writes the shared SID, SubItemSID, Seq and Lock
 * attributes; the serializer then adds its own attributes and CDATA children and hands custom
 * attributes to InteractionSerializerHelper.AddAttributesElements. To read, ReadRoot parses the
 * text, checks that the root is named after the interaction class and fills the shared fields; the
 * serializer then reads its own attributes, with defaults for absent ones, before
 * AddInteractionAttributes reads the custom attributes back. A null interaction serializes to an
 * empty root element.
 */
namespace TelleRio.Biz.Model.Item.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public interface IInteractionSerializer<T> where T : Interaction
    {
        T DeSerialize(string text);
        string Serialize(T interaction, IDictionary<string, string> interactionAttributeNameSidRefers = null);
    }

    /// <summary>
    /// 交互的公共部分：SID、SubItemSID、Seq、Lock 属性
    /// </summary>
    static class InteractionXml
    {
        public static XElement MakeRoot(string name, Interaction interaction, params object[] content)
        {
            // Attr drops a null SID or SubItemSID, while Seq and Lock are value types and are
            // always written. XElement flattens the params content array and skips null entries in
            // it, so optional children that came back null simply vanish.
            return new XElement(name, Attr("SID", interaction.SID), Attr("SubItemSID", interaction.SubItemSID),
                new XAttribute("Seq", interaction.Seq), new XAttribute("Lock", interaction.Lock), content);
        }

        /// <summary>null 值不写</summary>
        public static XAttribute Attr(string name, object value)
        {
            return value == null ? null : new XAttribute(name, value);
        }

        /// <summary>根元素名不符时返回 null</summary>
        public static XElement ReadRoot<T>(string text, T interaction) where T : Interaction
        {
            // The expected root name is the CLR class name, so ChoiceInteraction text must have a
            // ChoiceInteraction root, or the result is null. XDocument.Parse throws XmlException
            // on malformed text rather than returning null.
            XElement root = XDocument.Parse(text).Element(typeof(T).Name);
            if (root == null)
            {
                return null;
            }
            // An absent SID keeps whatever the fresh interaction already holds. An absent
            // SubItemSID becomes null, and an absent Seq or Lock resets to 0 or false.
            interaction.SID = (string)root.Attribute("SID") ?? interaction.SID;
            interaction.SubItemSID = (string)root.Attribute("SubItemSID");
            // The explicit nullable casts give null for a missing attribute, but throw
            // FormatException for a value that is not a number or boolean.
            interaction.Seq = (int?)root.Attribute("Seq") ?? 0;
            interaction.Lock = (bool?)root.Attribute("Lock") ?? false;
            return root;
        }

        public static string Text(XElement root, string name)
        {
            XElement element = root.Element(name);
            // Value returns the element's text, so a CDATA section written by CData comes back as
            // its raw content, with markup intact.
            return element == null ? null : element.Value;
        }

        public static XElement CData(string name, string value)
        {
            // CDATA keeps HTML inside the value from being escaped. A null value omits the element
            // entirely, which Text reads back as null.
            return value == null ? null : new XElement(name, new XCData(value));
        }
    }

    public class ChoiceInteractionSerializer : IInteractionSerializer<ChoiceInteraction>
    {
        public ChoiceInteraction DeSerialize(string text)
        {
            ChoiceInteraction interaction = new ChoiceInteraction();
            XElement root = InteractionXml.ReadRoot(text, interaction);
            if (root == null)
            {
                return null;
            }
            // Absent attributes fall back to these defaults: one allowed choice, random sorting
            // on, column count 0, and the layout direction built from value 0.
            interaction.MaxChoices = (int?)root.Attribute("MaxChoices") ?? 1;
            interaction.AllowRandomSort = (bool?)root.Attribute("AllowRandomSort") ?? true;
            interaction.ColumnCount = (int?)root.Attribute("ColumnCount") ?? 0;
            interaction.ChoiceLayoutDirection = LayoutDirectionWrapper.MakeFromIntValue((int?)root.Attribute("ChoiceLayoutDirection") ?? 0);
            interaction.Prompt = InteractionXml.Text(root, "Prompt");
            // Body is rebuilt by joining the outer XML of each SimpleChoice element, so each
            // choice keeps its SID and Fixed attributes and CDATA content in that string. Other
            // child elements are not part of it.
            interaction.Body = string.Concat(root.Elements("SimpleChoice").Select(x => x.ToString()));
            InteractionSerializerHelper.AddInteractionAttributes(interaction, root);
            return interaction;
        }

        public string Serialize(ChoiceInteraction interaction, IDictionary<string, string> interactionAttributeNameSidRefers = null)
        {
            if (interaction == null)
            {
                // This empty root carries no shared attributes; reading it back yields a null
                // SubItemSID, Seq 0 and Lock false.
                return "<ChoiceInteraction></ChoiceInteraction>";
            }
            XElement root = InteractionXml.MakeRoot("ChoiceInteraction", interaction,
                new XAttribute("MaxChoices", interaction.MaxChoices),
                new XAttribute("AllowRandomSort", interaction.AllowRandomSort),
                new XAttribute("ColumnCount", interaction.ColumnCount),
                new XAttribute("ChoiceLayoutDirection", (int)(LayoutDirection)interaction.ChoiceLayoutDirection),
                InteractionXml.CData("Prompt", interaction.Prompt),
                interaction.GetSimpleChoices().Select(x => new XElement("SimpleChoice", new XAttribute("SID", x.SID), new XAttribute("Fixed", x.Fixed), new XCData(x.Body ?? string.Empty))));
            // Custom attribute elements are appended last, after every fixed attribute and child
            // is in place.
            InteractionSerializerHelper.AddAttributesElements(root, interaction.Attributes, interactionAttributeNameSidRefers);
            return root.ToString();
        }
    }

    public class TextEntryInteractionSerializer : IInteractionSerializer<TextEntryInteraction>
    {
        public TextEntryInteraction DeSerialize(string text)
        {
            TextEntryInteraction interaction = new TextEntryInteraction();
            XElement root = InteractionXml.ReadRoot(text, interaction);
            if (root == null)
            {
                return null;
            }
            // EditMask reads as null when absent, matching Serialize, which omits it when it is
            // null. The size fields default to 0 and IsMultiRow to false.
            interaction.EditMask = (string)root.Attribute("EditMask");
            interaction.EntryType = TextEntryTypeWrapper.MakeFromIntValue((int?)root.Attribute("EntryType") ?? 0);
            interaction.ExpectedCols = (int?)root.Attribute("ExpectedCols") ?? 0;
            interaction.ExpectedLength = (int?)root.Attribute("ExpectedLength") ?? 0;
            interaction.ExpectedRows = (int?)root.Attribute("ExpectedRows") ?? 0;
            interaction.IsMultiRow = (bool?)root.Attribute("IsMultiRow") ?? false;
            InteractionSerializerHelper.AddInteractionAttributes(interaction, root);
            return interaction;
        }

        public string Serialize(TextEntryInteraction interaction, IDictionary<string, string> interactionAttributeNameSidRefers = null)
        {
            if (interaction == null)
            {
                return "<TextEntryInteraction></TextEntryInteraction>";
            }
            XElement root = InteractionXml.MakeRoot("TextEntryInteraction", interaction,
                InteractionXml.Attr("EditMask", interaction.EditMask),
                new XAttribute("EntryType", (int)(TextEntryType)interaction.EntryType),
                new XAttribute("ExpectedCols", interaction.ExpectedCols),
                new XAttribute("ExpectedLength", interaction.ExpectedLength),
                new XAttribute("ExpectedRows", interaction.ExpectedRows),
                new XAttribute("IsMultiRow", interaction.IsMultiRow));
            InteractionSerializerHelper.AddAttributesElements(root, interaction.Attributes, interactionAttributeNameSidRefers);
            return root.ToString();
        }
    }

    public class GapMatchInteractionSerializer : IInteractionSerializer<GapMatchInteraction>
    {
        public GapMatchInteraction DeSerialize(string text)
        {
            GapMatchInteraction interaction = new GapMatchInteraction();
            XElement root = InteractionXml.ReadRoot(text, interaction);
            if (root == null)
            {
                return null;
            }
            interaction.Prompt = InteractionXml.Text(root, "Prompt");
            interaction.Blockquote = InteractionXml.Text(root, "Blockquote");
            // GapTextXml keeps the joined outer XML of each GapText element, the same way
            // ChoiceInteraction keeps its choices in Body.
            interaction.GapTextXml = string.Concat(root.Elements("GapText").Select(x => x.ToString()));
            InteractionSerializerHelper.AddInteractionAttributes(interaction, root);
            return interaction;
        }

        public string Serialize(GapMatchInteraction interaction, IDictionary<string, string> interactionAttributeNameSidRefers = null)
        {
            if (interaction == null)
            {
                return "<GapMatchInteraction></GapMatchInteraction>";
            }
            XElement root = InteractionXml.MakeRoot("GapMatchInteraction", interaction,
                InteractionXml.CData("Prompt", interaction.Prompt),
                InteractionXml.CData("Blockquote", interaction.Blockquote),
                interaction.GetGapTexts().Select(x => new XElement("GapText", InteractionXml.Attr("SID", x.SID), new XCData(x.Body ?? string.Empty))));
            InteractionSerializerHelper.AddAttributesElements(root, interaction.Attributes, interactionAttributeNameSidRefers);
            return root.ToString();
        }
    }

    public class DocEditInteractionSerializer : IInteractionSerializer<DocEditInteraction>
    {
        public DocEditInteraction DeSerialize(string text)
        {
            DocEditInteraction interaction = new DocEditInteraction();
            XElement root = InteractionXml.ReadRoot(text, interaction);
            if (root == null)
            {
                return null;
            }
            // DocType falls back to value 0 when absent. SettingXml is read as raw text from its
            // CDATA child, so any XML it holds stays a string.
            interaction.DocType = CyraVanDocTypeWrapper.MakeFromIntValue((int?)root.Attribute("DocType") ?? 0);
            interaction.SettingXml = InteractionXml.Text(root, "SettingXml");
            InteractionSerializerHelper.AddInteractionAttributes(interaction, root);
            return interaction;
        }

        public string Serialize(DocEditInteraction interaction, IDictionary<string, string> interactionAttributeNameSidRefers = null)
        {
            if (interaction == null)
            {
                return "<DocEditInteraction></DocEditInteraction>";
            }
            XElement root = InteractionXml.MakeRoot("DocEditInteraction", interaction,
                new XAttribute("DocType", (int)(CyraVanDocType)interaction.DocType),
                InteractionXml.CData("SettingXml", interaction.SettingXml));
            InteractionSerializerHelper.AddAttributesElements(root, interaction.Attributes, interactionAttributeNameSidRefers);
            return root.ToString();
        }
    }
}
