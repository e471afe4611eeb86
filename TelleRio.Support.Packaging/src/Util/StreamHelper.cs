/*
 * Copies from the source's current position to its end in 4096-byte chunks; neither stream is
 * rewound, flushed or closed.
 */
using System.IO;

namespace TelleRio.Support.Packaging.Util
{
    public static class StreamHelper
    {
        public static void CopyStream(Stream src, Stream tag)
        {
            byte[] buf = new byte[1024 * 4];
            int c = 0;

            while ((c = src.Read(buf, 0, buf.Length)) > 0)
            {
                tag.Write(buf, 0, c);
            }
        }
    }
}
