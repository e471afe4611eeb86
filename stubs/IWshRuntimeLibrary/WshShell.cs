// Stand-in for IWshRuntimeLibrary (Windows Script Host): WshShell.CreateShortcut and
// IWshShortcut.TargetPath, reading an existing shortcut (.lnk, Shell Link Binary File Format).
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; }
    }

    public class WshShell
    {
        /// <summary>
        /// Opens the shortcut file; an absent or unreadable file gives an empty target.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private const int HasLinkTargetIDList = 0x1, HasLinkInfo = 0x2, HasName = 0x4, HasRelativePath = 0x8, IsUnicode = 0x80;

        public WshShortcut(string fullName)
        {
            FullName = fullName;
            // A file that is not a valid link also gives an empty target here. A link that holds
            // only an ID list or a network path gives an empty target too. A relative path comes
            // back as stored, where WSH resolves these to a full path.
            TargetPath = File.Exists(fullName) ? ReadTarget(File.ReadAllBytes(fullName)) : "";
        }

        public string FullName { get; private set; }

        public string TargetPath { get; private set; }

        /// <summary>
        /// Local base path + common path suffix from LinkInfo; without LinkInfo, the relative path string.
        /// </summary>
        private static string ReadTarget(byte[] b)
        {
            if (b.Length < 0x4C || BitConverter.ToInt32(b, 0) != 0x4C)
                return "";
            int flags = BitConverter.ToInt32(b, 20);
            int pos = 0x4C;
            if ((flags & HasLinkTargetIDList) != 0)
                pos += 2 + BitConverter.ToUInt16(b, pos);
            if ((flags & HasLinkInfo) != 0)
            {
                int linkInfo = pos;
                int size = BitConverter.ToInt32(b, linkInfo);
                bool hasLocalPath = (BitConverter.ToInt32(b, linkInfo + 8) & 1) != 0;
                if (hasLocalPath)
                {
                    return ReadAnsi(b, linkInfo + BitConverter.ToInt32(b, linkInfo + 16))
                        + ReadAnsi(b, linkInfo + BitConverter.ToInt32(b, linkInfo + 24));
                }
                pos += size;
            }
            bool unicode = (flags & IsUnicode) != 0;
            if ((flags & HasName) != 0)
                pos += 2 + BitConverter.ToUInt16(b, pos) * (unicode ? 2 : 1);
            if ((flags & HasRelativePath) != 0)
            {
                int count = BitConverter.ToUInt16(b, pos);
                return unicode ? Encoding.Unicode.GetString(b, pos + 2, count * 2) : Encoding.Default.GetString(b, pos + 2, count);
            }
            return "";
        }

        private static string ReadAnsi(byte[] b, int start)
        {
            int end = Array.IndexOf(b, (byte)0, start);
            return Encoding.Default.GetString(b, start, (end < 0 ? b.Length : end) - start);
        }
    }
}
