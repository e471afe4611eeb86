using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace TelleRio.Support.OS.Windows.Host
{
    /// <summary>
    /// 本机信息：主机名与网卡物理地址。
    /// </summary>
    public static class WinHost
    {
        public static string GetHostName()
        {
            return Dns.GetHostName();
        }

        /// <summary>
        /// 第一个已启用的非回环网卡的物理地址（如 00-1A-2B-3C-4D-5E），没有时为空串。
        /// </summary>
        public static string GetMAC()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            if (nic == null)
            {
                return String.Empty;
            }
            return String.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }
    }
}
