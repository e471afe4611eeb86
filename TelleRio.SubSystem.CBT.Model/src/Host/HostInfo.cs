/*
 * Carries a host's name, MAC and IP as plain strings and turns them into a small XML string and
 * back. SaveToStringWithXml and LoadFromStringWithXml must agree on the element names HostInfo,
 * Name, MAC and IP. GetLocalIP asks DNS for the addresses of this machine's own host name.
 * HostBase leaves SID and host info to derived hosts and only supplies SID generation.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Xml;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Host
{
    /// <summary>
    /// 主机信息：名称、MAC地址和IP地址。
    /// </summary>
    public class HostInfo
    {
        public HostInfo() { }

        public HostInfo(string name, string mac, string ip)
        {
            this.Name = name;
            this.MAC = mac;
            this.IP = ip;
        }

        public string Name { get; set; }

        public string MAC { get; set; }

        public string IP { get; set; }

        /// <summary>
        /// 取本机的第一个IPv4地址；没有时返回空值。
        /// </summary>
        public static string GetLocalIP()
        {
            // Addresses are checked in the order DNS returns them, and any that are not IPv4 are
            // skipped, so a host with only IPv6 addresses yields null.
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// 保存为Xml字符串，如 &lt;HostInfo&gt;&lt;Name&gt;..&lt;/Name&gt;&lt;MAC&gt;..&lt;/MAC&gt;&lt;IP&gt;..&lt;/IP&gt;&lt;/HostInfo&gt;。
        /// </summary>
        public static string SaveToStringWithXml(HostInfo hostInfo)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("HostInfo");
            document.AppendChild(root);
            // A null property is written as an empty element, so loading the string back gives an
            // empty string rather than null.
            root.AppendChild(document.CreateElement("Name")).InnerText = hostInfo.Name ?? string.Empty;
            root.AppendChild(document.CreateElement("MAC")).InnerText = hostInfo.MAC ?? string.Empty;
            root.AppendChild(document.CreateElement("IP")).InnerText = hostInfo.IP ?? string.Empty;
            return document.OuterXml;
        }

        /// <summary>
        /// 从SaveToStringWithXml保存的Xml字符串装载。
        /// </summary>
        public static HostInfo LoadFromStringWithXml(string s)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the input
            // refers to.
            document.XmlResolver = null;
            document.LoadXml(s);
            // If the HostInfo root or any of the three child elements is missing, SelectSingleNode
            // returns null and reading InnerText throws NullReferenceException.
            XmlNode root = document.SelectSingleNode("HostInfo");
            return new HostInfo(root.SelectSingleNode("Name").InnerText,
                root.SelectSingleNode("MAC").InnerText, root.SelectSingleNode("IP").InnerText);
        }
    }

    /// <summary>
    /// 主机基类。
    /// </summary>
    public abstract class HostBase
    {
        public abstract string GetSID();

        public abstract HostInfo GetHostInfo();

        /// <summary>
        /// 产生新的主机SID。
        /// </summary>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }
    }
}
