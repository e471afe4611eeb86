/*
 * Splits one package into a list of segments and joins segments back into a package. Split reads
 * the package stream once and writes consecutive slices into each segment. Each slice follows a
 * header recording the package name, type and check text, a shared token, and the segment's
 * sequence number and count. Composite appends each segment's data field to the package stream in
 * list order.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Collections.Generic;

using TelleRio.Support.Packaging.Config;
using TelleRio.Support.Packaging.Util;
using TelleRio.Support.Packaging.Package;
using TelleRio.Support.Packaging.Segment;

namespace TelleRio.Support.Packaging.Division
{
    public class DataPackageDivider
    {
        /// <summary>
        /// Read chunk size in bytes for Split.
        /// </summary>
        private const int BUFFER_SIZE = 1024;

        #region 必要机制
        public DataPackageDivider()
        {
        }
        #endregion

        protected void PrintHeader(DataSegmentHeader header)
        {
            // Debug.WriteLine is compiled only when DEBUG is defined, so release builds print
            // nothing.
            Debug.WriteLine(string.Format("{0}  {1}  {2}  {3}  {4}  {5}  {6}  {7}",
                header.PackageNameText,
                header.PackageTypeText,
                header.PackageCheckText,
                header.SegmentPrefixText,
                header.SegmentCheckText,
                header.SegmentTokenText,
                header.SegmentSeq,
                header.SegmentCount));
        }

        /// <summary>
        /// 分割
        /// </summary>
        /// <param name="dataPackage"></param>
        /// <param name="dataSegments"></param>
        public void Split(DataPackageBase dataPackage,
            IList<DataSegmentBase> dataSegments)
        {
            using (Stream stream = dataPackage.ReadData())
            {
                // Computed once before the loop; GetCheck opens its own read of the data rather
                // than using this stream.
                string packageCheck = dataPackage.GetCheck();

                // One token for the whole split, so every segment's header carries the same value.
                string segmentToken = DataSegmentBase.MakeSegmentToken();

                int Seq = 0;
                foreach (DataSegmentBase segment in dataSegments)
                {
                    // Sequence numbers run from 1 to dataSegments.Count.
                    Seq++;

                    DataSegmentHeader h = new DataSegmentHeader();

                    h.PackageNameText = dataPackage.GetName();
                    h.PackageTypeText = dataPackage.GetPackageType();
                    h.PackageCheckText = packageCheck;
                    h.SegmentPrefixText = dataPackage.GetName();
                    h.SegmentTokenText = segmentToken;
                    h.SegmentCount = dataSegments.Count;
                    h.SegmentSeq = Seq;

                    this.PrintHeader(h);

                    using (BinaryWriter bw = segment.BeginWriteDataField(h))
                    {
                        // Each segment takes at most size / count + 1 bytes from the shared
                        // stream, which continues where the previous segment stopped; e.g. 10
                        // bytes over 3 segments gives 4, 4 and 2.
                        long length = stream.Length / dataSegments.Count + 1;
                        long readlen = 0;
                        byte[] buffer = new byte[BUFFER_SIZE];
                        while (true)
                        {
                            // Once readlen reaches length the requested count is 0, Read returns 0
                            // and the loop ends; it also ends at end of stream.
                            int c = stream.Read(buffer, 0, (int)Math.Min(buffer.LongLength, length - readlen));
                            if (c <= 0)
                                break;
                            readlen += c;
                            bw.Write(buffer, 0, c);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 合并
        /// </summary>
        /// <param name="dataPackage"></param>
        /// <param name="dataSegments"></param>
        public void Composite(DataPackageBase dataPackage,
            IList<DataSegmentBase> dataSegments)
        {
            using (Stream stream = dataPackage.WriteData())
            {
                foreach (DataSegmentBase segment in dataSegments)
                {
                    // The header is read before the data field, and data is appended in list order
                    // rather than by SegmentSeq, so the list must already be in sequence.
                    DataSegmentHeader h = segment.ReadHeaderField();

                    using (BinaryReader br = segment.BeginReadDataField())
                    {
                        StreamHelper.CopyStream(br.BaseStream, stream);
                    }
                }
            }
        }
    }
}
