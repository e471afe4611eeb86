/*
 * Defines what a data segment must offer: its length, a check value, header reading, and streams
 * over either the data area or the whole segment.
 */
using System;
using System.IO;

namespace TelleRio.Support.Packaging.Segment
{
    public abstract class DataSegmentBase
    {
        public abstract long GetLength();
        public abstract string GetCheck();

        public abstract DataSegmentHeader ReadHeaderField();

        public abstract BinaryReader BeginReadDataField();
        public abstract BinaryWriter BeginWriteDataField(DataSegmentHeader header);

        public abstract Stream BeginReadData();
        public abstract Stream BeginWriteData();

        /// <summary>
        /// For example, prefix "pkg" and sequence 3 give "pkg_3".
        /// </summary>
        public static string FormatSegmentName(string segmentPrefix, int segmentSeq)
        {
            return string.Format("{0}_{1}", segmentPrefix, segmentSeq);
        }

        /// <summary>
        /// Returns 32 uppercase hexadecimal characters with no hyphens.
        /// </summary>
        public static string MakeSegmentToken()
        {
            return Guid.NewGuid().ToString("N").ToUpper();
        }
    }
}
