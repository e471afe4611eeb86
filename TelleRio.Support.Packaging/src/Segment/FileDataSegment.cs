/*
 * Stores one data segment as a file made of a fixed header (six byte blocks and two integers)
 * followed by the data area. BeginWriteDataField writes the header and returns the writer
 * positioned at the data area. ReadHeaderField reads the header back, and BeginReadDataField skips
 * it, so both sides rely on the same field order. The text encoding comes from the static
 * DefaultEncoding when none is given.
 */
using TelleRio.Support.Packaging.Util;
using System.Text;
using System.IO;

namespace TelleRio.Support.Packaging.Segment
{
    public class FileDataSegment : DataSegmentBase
    {
        #region Const Field

        public const string FILE_EXT = ".ds";

        #endregion

        #region Static Field

        /// <summary>
        /// Set to Encoding.Unicode by the static constructor; changing it affects only segments
        /// created afterwards with the one-argument constructor.
        /// </summary>
        private static Encoding mDefaultEncoding;

        public static Encoding DefaultEncoding
        {
            get { return mDefaultEncoding; }
            set { mDefaultEncoding = value; }
        }

        #endregion


        #region Static Method

        /// <summary>
        /// Same as FormatSegmentName plus the .ds extension, so "pkg" and 2 give "pkg_2.ds".
        /// </summary>
        public static string FormatFileName(string segmentPrefix, int segmentSeq)
        {
            return string.Format("{0}_{1}{2}", segmentPrefix, segmentSeq, FILE_EXT);
        }

        #endregion

        static FileDataSegment()
        {
            DefaultEncoding = Encoding.Unicode;
        }

        #region Field

        private string mFilePath;

        public string FilePath
        {
            get { return mFilePath; }
            set { mFilePath = value; }
        }

        private Encoding mEncoding;

        public Encoding Encoding
        {
            get { return mEncoding; }
            set { mEncoding = value; }
        }

        #endregion

        #region Constructors

        public FileDataSegment(string filePath)
            : this(filePath, DefaultEncoding)
        {

        }

        public FileDataSegment(string filePath, Encoding encoding)
        {
            FilePath = filePath;
            Encoding = encoding;
        }

        #endregion

        public override long GetLength()
        {
            return new FileInfo(FilePath).Length;
        }

        /// <summary>
        /// Decodes the whole file, header included, as text using Encoding, then hashes that text
        /// through MD5Helper's string overload. The check value therefore depends on the chosen
        /// encoding as well as on the file bytes.
        /// </summary>
        public override string GetCheck()
        {
            using (var sr = new StreamReader(BeginReadData(), Encoding))
                return MD5Helper.GetMD5(sr.ReadToEnd());
        }

        public override DataSegmentHeader ReadHeaderField()
        {
            // Reads 128, 16, 128, 128, 128 and 128 bytes, then two 4-byte integers (664 bytes in
            // all), in the same order BeginWriteDataField writes them.
            using (var br = new BinaryReader(File.OpenRead(FilePath), Encoding))
            {
                return DataSegmentHeader.Make(
                    br.ReadBytes(DataSegmentHeader.FIELD_MAXLEN_PACKAGE_NAME)
                    , br.ReadBytes(DataSegmentHeader.FIELD_MAXLEN_PACKAGE_TYPE)
                    , br.ReadBytes(DataSegmentHeader.FIELD_MAXLEN_PACKAGE_CHECK)
                    , br.ReadBytes(DataSegmentHeader.FIELD_MAXLEN_SEGMENT_PREFIX)
                    , br.ReadBytes(DataSegmentHeader.FIELD_MAXLEN_SEGMENT_CHECK)
                    , br.ReadBytes(DataSegmentHeader.FIELD_MAXLEN_SEGMENT_TOKEN)
                    , br.ReadInt32()
                    , br.ReadInt32());
            }


        }

        public override BinaryReader BeginReadDataField()
        {
            // The seek uses DataSegmentHeader.GetSize() to land just past the header. The caller
            // owns the returned reader, and disposing it closes the file.
            var dataFile = Stream.Synchronized(File.OpenRead(FilePath));
            dataFile.Seek(DataSegmentHeader.GetSize(), SeekOrigin.Begin);
            return new BinaryReader(dataFile, Encoding);
        }

        public override BinaryWriter BeginWriteDataField(DataSegmentHeader header)
        {
            // File.Create truncates an existing segment; the caller must dispose the returned
            // writer to flush and close the file.
            var dataFile = new BinaryWriter(File.Create(FilePath), Encoding);

            dataFile.Write(header.PackageNameData);
            dataFile.Write(header.PackageTypeData);
            dataFile.Write(header.PackageCheckData);
            dataFile.Write(header.SegmentPrefixData);
            dataFile.Write(header.SegmentCheckData);
            dataFile.Write(header.SegmentTokenData);
            dataFile.Write(header.SegmentSeq);
            dataFile.Write(header.SegmentCount);

            return dataFile;
        }

        public override Stream BeginReadData()
        {
            return File.OpenRead(FilePath);
        }

        public override Stream BeginWriteData()
        {
            return File.Create(FilePath);
        }

    }
}
