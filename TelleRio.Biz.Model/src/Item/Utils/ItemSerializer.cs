/*
 * Converts an Item to and from an XML string whose root is an Item element. Scalar fields travel
 * as attributes, Head and Help text as CDATA under Body, and each sub-item as the XML produced by
 * SubItemSerializer. Template settings go under TemplateConfig, and each attribute is stored as
 * its serialized definition plus an optional compressed value. Serialize takes optional
 * name-to-SID maps that add SIDRefer links, and DeSerialize turns those links back into
 * AttributeVal records on the item.
 */
namespace TelleRio.Biz.Model.Item.Utils
{
	using TelleRio.Biz.Model.Attribute;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Globalization;

	public class ItemSerializer
	{
		/// <summary>
		/// 小题反序列化
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public Item DeSerialize(string text)
		{
			// XDocument.Parse throws XmlException on malformed text. Well-formed text whose root
			// is not Item yields null.
			var item = System.Xml.Linq.XDocument.Parse(text).Element("Item");
			if (item != null)
			{
				// Fields are set only when their attribute is present and non-empty, so anything
				// missing keeps the value a new Item starts with.
				var newItem = new Item();
				var attr = item.Attribute("SID");
				if (attr != null && !String.IsNullOrEmpty(attr.Value))
				{
					newItem.SID = attr.Value;
				}
				attr = item.Attribute("FamilyCode");
				if (attr != null && !String.IsNullOrEmpty(attr.Value))
				{
					newItem.FamilyCode = attr.Value;
				}
				attr = item.Attribute("Code");
				if (attr != null && !String.IsNullOrEmpty(attr.Value))
				{
					newItem.Code = attr.Value;
				}
				attr = item.Attribute("SubCount");
				int intValue = 0; decimal decimalValue = 0;
				// Values that fail to parse are skipped and do not throw; the count follows the
				// current culture and the full marks the invariant culture.
				if (attr != null && int.TryParse(attr.Value, out intValue))
				{
					newItem.SubCount = intValue;
				}
				attr = item.Attribute("FullMarks");
				if (attr != null && decimal.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimalValue))
				{
					newItem.FullMarks = decimalValue;
				}
				attr = item.Attribute("AttributeSetSID");
				if (attr != null && !String.IsNullOrEmpty(attr.Value))
				{
					newItem.AttributeSet = new AttributeSetInfo() { SID = attr.Value };
				}
				attr = item.Attribute("LibSID");
				if (attr != null && !String.IsNullOrEmpty(attr.Value))
				{
					newItem.Lib = new LibInfo() { SID = attr.Value };
				}
				attr = item.Attribute("Memo");
				if (attr != null && !String.IsNullOrEmpty(attr.Value))
				{
					newItem.Memo = attr.Value;
				}

				var body = item.Element("Body");
				if (body != null)
				{
					var head = body.Element("Head");
					if (head != null)
					{
						newItem.Body = head.Value;
					}
					var help = body.Element("Help");
					if (help != null)
					{
						newItem.Help = help.Value;
					}
				}

				var subItemSerializer = new SubItemSerializer();
				// Descendants finds SubItem elements at any depth below Item, not just direct
				// children. Each one is handed to SubItemSerializer as its own XML string.
				foreach (var x in item.Descendants("SubItem"))
				{
					newItem.SubItems.Add(subItemSerializer.DeSerialize(x.ToString()));
				}

				var templateConfigElement = item.Element("TemplateConfig");
				if (templateConfigElement != null)
				{
					// The child elements are rejoined inside an ItemTemplateConfig root with the
					// xsi and xsd namespace declarations. This is the reverse of Serialize, which
					// copies the children of TemplateConfigXml's root under TemplateConfig.
					string paraXml = string.Join("", templateConfigElement.Elements().Select(x => x.ToString()));
					newItem.SetTemplateConfig(
						ItemTemplateConfig.Deserialize("<?xml version=\"1.0\"?>" + "<ItemTemplateConfig xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" + paraXml + "</ItemTemplateConfig>")
					  );
				}

				// Both lists are emptied first, so the result holds only attributes read from this
				// XML.
				newItem.Attributes.Clear();
				newItem.AttributeVals.Clear();
				var attributesRoot = item.Element("Attributes");
				if (attributesRoot != null)
				{
					foreach (var i in attributesRoot.Descendants("Attribute"))
					{
						IAttributeDefination def = null;
						// An entry whose definition does not deserialize is skipped along with its
						// value. An Attribute without a Name attribute or a Defination element
						// makes the loop throw NullReferenceException.
						AttributeDefSerializer.Deserialize(i.Element("Defination").Value, out def);
						if (def == null) continue;

						IAttribute attr2 = AttributeFactory.Create(def, i.Attribute("Name").Value);
						if (i.Element("Value") != null)
						{
							attr2.InitValueFromSingleString(i.Element("Value").Value);
						}
						// An AttributeVal is made only for a valued attribute that carries
						// SIDRefer. Num values go through Convert.ToDecimal with the current
						// culture and DateTime values through Convert.ToDateTime, and both throw
						// FormatException on text they cannot read. Other element types add a
						// record holding just the SID.
						if (attr2.HasValue && i.Attribute("SIDRefer") != null)
						{
							var sv = new AttributeVal() { AttributeSID = i.Attribute("SIDRefer").Value };
							switch (def.AllowedValueElementType)
							{
								case AttributeValueElementType.String:
									sv.StringVal = attr2.CompressValueToSingleString();
									break;
								case AttributeValueElementType.Num:
									sv.NumeralVal = Convert.ToDecimal(attr2.CompressValueToSingleString());
									break;
								case AttributeValueElementType.DateTime:
									sv.DateTimeVal = Convert.ToDateTime(attr2.CompressValueToSingleString());
									break;
								default:
									break;
							}
							newItem.AttributeVals.Add(sv);
						}
						newItem.Attributes.Add(attr2);
					}
				}

				return newItem;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 小题序列化
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public string Serialize(Item item,
			IDictionary<string, string> itemAttributeNameSidRefers = null,
			IDictionary<string, string> subItemAttributeNameSidRefers = null,
			IDictionary<string, string> interactionAttributeNameSidRefers = null)
		{
			// A null item yields an empty Item element, which DeSerialize reads back as a default
			// Item.
			if (item == null) return "<Item></Item>";

			var subItemSerializer = new SubItemSerializer();

			// XAttribute throws ArgumentNullException on a null value, so SID, FamilyCode and Code
			// must be set. FullMarks is written in invariant format, matching the
			// invariant-culture parse in DeSerialize.
			var itemEle = new System.Xml.Linq.XElement("Item", new System.Xml.Linq.XAttribute("SID", item.SID),
				new System.Xml.Linq.XAttribute("FamilyCode", item.FamilyCode),
				new System.Xml.Linq.XAttribute("Code", item.Code),
				new System.Xml.Linq.XAttribute("SubCount", item.SubCount),
				new System.Xml.Linq.XAttribute("FullMarks", item.FullMarks));
			if (item.AttributeSet != null && item.AttributeSet.SID != null)
			{
				itemEle.Add(new System.Xml.Linq.XAttribute("AttributeSetSID", item.AttributeSet.SID));
			}
			if (item.Lib != null && item.Lib.SID != null)
			{
				itemEle.Add(new System.Xml.Linq.XAttribute("LibSID", item.Lib.SID));
			}
			if (item.Memo != null)
			{
				itemEle.Add(new System.Xml.Linq.XAttribute("Memo", item.Memo));
			}

			// Body is always written, even when Head and Help are both empty.
			var body = new System.Xml.Linq.XElement("Body");
			itemEle.Add(body);
			if (!string.IsNullOrEmpty(item.Body))
			{
				body.Add(new System.Xml.Linq.XElement("Head", new System.Xml.Linq.XCData(item.Body)));
			}

			if (!string.IsNullOrEmpty(item.Help))
			{
				body.Add(new System.Xml.Linq.XElement("Help", new System.Xml.Linq.XCData(item.Help)));
			}
			// Sub-items are written in Seq order, whatever order the list holds.
			foreach (var subItem in item.SubItems.OrderBy(x => x.Seq))
			{
				itemEle.Add(System.Xml.Linq.XElement.Parse(subItemSerializer.Serialize(subItem,
					subItemAttributeNameSidRefers, interactionAttributeNameSidRefers)));
			}

			if (item.TemplateConfigXml != null)
			{
				var templateConfigEle = new System.Xml.Linq.XElement("TemplateConfig");
				templateConfigEle.Add(System.Xml.Linq.XElement.Parse(item.TemplateConfigXml).Elements());
				itemEle.Add(templateConfigEle);
			}

			if (item.Attributes != null && item.Attributes.Count > 0)
			{
				var attrsEle = new System.Xml.Linq.XElement("Attributes");
				itemEle.Add(attrsEle);
				foreach (var attr in item.Attributes)
				{
					var attEle = new System.Xml.Linq.XElement("Attribute", new System.Xml.Linq.XAttribute("Name", attr.Name));
					attrsEle.Add(attEle);

					// SIDRefer is written only for a name mapped to a non-empty SID. DeSerialize
					// needs it, together with a value, to rebuild the AttributeVal.
					if (
						itemAttributeNameSidRefers != null
						&& itemAttributeNameSidRefers.ContainsKey(attr.Name)
						&& !string.IsNullOrEmpty(itemAttributeNameSidRefers[attr.Name])
						)
					{
						attEle.Add(
							new System.Xml.Linq.XAttribute("SIDRefer", itemAttributeNameSidRefers[attr.Name])
							);
					}
					attEle.Add(new System.Xml.Linq.XElement("Defination", new System.Xml.Linq.XCData(AttributeDefSerializer.Serialize(attr.ObtainDefination()))));
					if (attr.HasValue)
					{
						attEle.Add(new System.Xml.Linq.XElement("Value",
							new System.Xml.Linq.XCData(attr.CompressValueToSingleString())));
					}
				}
			}
			return itemEle.ToString();
		}

	}
}
