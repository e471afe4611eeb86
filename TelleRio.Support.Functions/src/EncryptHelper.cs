using System.Text;

namespace TelleRio.Support.Functions
{
    public static class EncryptHelper
    {
        /// <summary>
        /// 将字节数组转换为十六进制字符串（每字节两位大写），例如 {0x41, 0x00} 得到 "4100"。
        /// </summary>
        public static string ByteToHexStr(byte[] bytes)
        {
            if (bytes == null) return null;
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
