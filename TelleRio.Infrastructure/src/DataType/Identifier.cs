/*
 * Formats, compares and hashes string identifiers. New SIDs are GUIDs written as 32 hex digits
 * with no hyphens. Equality ignores letter case and treats null and "" as the same empty SID. The
 * digest formatter is a single shared instance that turns a SID into its MD5 hex text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 标识符（SID）的格式化与比较
    /// </summary>
    public static class Identifier
    {
        /// <summary>
        /// 将 Guid 格式化为 SID（32 位小写十六进制，无连字符）
        /// </summary>
        public static string Format(Guid guid)
        {
            // The "N" format writes 32 lowercase hex digits with no hyphens or braces.
            return guid.ToString("N");
        }

        /// <summary>
        /// SID 是否为空（null 或空串）
        /// </summary>
        public static bool IsNull(string sid)
        {
            return string.IsNullOrEmpty(sid);
        }

        public static bool IsEmpty(string sid)
        {
            return IsNull(sid);
        }

        /// <summary>
        /// 比较两个 SID：不区分大小写，两个空 SID 视为相等
        /// </summary>
        public static bool EqualSID(string sid1, string sid2)
        {
            // If either SID is empty, the two are equal only when both are empty, so null and ""
            // count as equal.
            if (IsNull(sid1) || IsNull(sid2))
            {
                return IsNull(sid1) && IsNull(sid2);
            }
            // Otherwise the comparison is ordinal and ignores case, so "AB12" equals "ab12".
            return string.Equals(sid1, sid2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// SID 的摘要（UTF-8 字节的 MD5，32 位小写十六进制），用作目录名等
        /// </summary>
        public static string GetDigest(string sid)
        {
            using (MD5 md5 = MD5.Create())
            {
                // A null SID is hashed as the empty string, so null and "" give the same digest.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sid ?? string.Empty));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    // Each of the 16 hash bytes becomes two lowercase hex digits, 32 characters in
                    // all.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// 新 SID 的生成
    /// </summary>
    public static class SIDObject
    {
        public static string NewSID()
        {
            return Identifier.Format(Guid.NewGuid());
        }
    }

    /// <summary>
    /// SID 格式化器（如用 SID 命名目录）
    /// </summary>
    public interface IIdentifierFormatter
    {
        string FormatSID(string sid);
    }

    /// <summary>
    /// 以 SID 摘要格式化的格式化器
    /// </summary>
    public sealed class IdentifierFormatterDigest : IIdentifierFormatter
    {
        /// <summary>
        /// Created eagerly in a static field. The private constructor means GetInstance always
        /// returns this one object.
        /// </summary>
        private static readonly IdentifierFormatterDigest instance = new IdentifierFormatterDigest();

        private IdentifierFormatterDigest() { }

        public static IdentifierFormatterDigest GetInstance()
        {
            return instance;
        }

        public string FormatSID(string sid)
        {
            return Identifier.GetDigest(sid);
        }
    }
}
