/*
 * Wraps an operator's family code and its serialized formatter settings in a small versioned XML
 * envelope, and rebuilds the operator from it. Loading first creates an operator from the family
 * code and then feeds the content to its DeserializeFromString, so the code must be registered
 * before the settings can be applied.
 */
using TelleRio.Support.Functions;
using System;
using System.Xml;

namespace TelleRio.Support.Specification.Operator
{
    /// <summary>
    /// 运算符工厂类。
    /// </summary>
    public class OperatorFactory
    {
        private const string VERSION_CURRENT = "_operator_v1";

        /// <summary>
        /// 保存到有版本号的字符串。
        /// </summary>
        /// <param name="oper">等待保存到字符串的实例。</param>
        /// <returns>返回保持后的字符串。</returns>
        public static string SaveToStringWithVersion(OperatorBase oper)
        {
            if (oper == null)
            {
                // An empty string is what LoadFromStringWithVersion maps back to null.
                return string.Empty;
            }
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Operator");
            doc.AppendChild(root);

            XmlElement tmp = doc.CreateElement("FamilyCode");
            tmp.InnerText = oper.GetFamily().Code;
            root.AppendChild(tmp);

            tmp = doc.CreateElement("Content");
            // Setting InnerText escapes the formatter XML, so it nests as text rather than as
            // child elements.
            tmp.InnerText = oper.SerializeToString();
            root.AppendChild(tmp);

            tmp = doc.CreateElement("Version");
            tmp.InnerText = VERSION_CURRENT;
            root.AppendChild(tmp);

            return doc.InnerXml;
        }

        /// <summary>
        /// 从字符串中加载包含版本号的序列化字符串。
        /// </summary>
        /// <param name="s">表示包含版本序列化的字符串。</param>
        /// <returns>返回对象。</returns>
        public static OperatorBase LoadFromStringWithVersion(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                // The version marker is found by a plain substring search anywhere in s, not by
                // reading the Version element.
                if (s.IndexOf(VERSION_CURRENT) >= 0)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(s);

                    XmlNode root = doc.SelectSingleNode("Operator");
                    XmlNode familyCode = root.SelectSingleNode("FamilyCode");
                    XmlNode content = root.SelectSingleNode("Content");
                    string code = familyCode.InnerText;

                    OperatorBase o = OperatorFamily.MakeOperatorByCode(code);
                    o.DeserializeFromString(content.InnerText);
                    return o;
                }
                else
                {
                    // Any other non-empty string is taken as a bare family code; for example,
                    // "OPER_FAMI_0001" gives a StringEqualMatchOperator with default formatter
                    // settings.
                    return OperatorFamily.MakeOperatorByCode(s); //老版本的内容是family code 
                }
            }

            return null;
        }
    }
}
