/*
 * Holds the fixed-size header placed ahead of each data segment: six text fields stored as
 * zero-padded byte arrays, plus two integers for sequence number and count. Text properties encode
 * and decode UTF-16 through StringHelper, while Data properties expose or overwrite the raw
 * arrays. Both kinds of setter copy into the existing array, so every field keeps its fixed
 * length. GetSize gives the byte total of all fields.
 */
using System;

using TelleRio.Support.Packaging.Util;

namespace TelleRio.Support.Packaging.Segment
{
    public class DataSegmentHeader
    {
        #region 类型与大小
        /// <summary>
        /// Field sizes are in bytes; with UTF-16 text two bytes hold one character, so a 128-byte
        /// field holds up to 64 characters and the 16-byte type field up to 8.
        /// </summary>
        public const int FIELD_MAXLEN_PACKAGE_NAME = 128;
        public const int FIELD_MAXLEN_PACKAGE_TYPE = 16;
        public const int FIELD_MAXLEN_PACKAGE_CHECK = 128;
        public const int FIELD_MAXLEN_SEGMENT_PREFIX = 128;
        public const int FIELD_MAXLEN_SEGMENT_CHECK = 128;
        public const int FIELD_MAXLEN_SEGMENT_TOKEN = 128;

        public static int GetSize()
        {
            // Five 128-byte fields, one 16-byte field and two 4-byte integers: 640 + 16 + 8 = 664.
            return FIELD_MAXLEN_PACKAGE_NAME + FIELD_MAXLEN_PACKAGE_TYPE + FIELD_MAXLEN_PACKAGE_CHECK +
                FIELD_MAXLEN_SEGMENT_PREFIX + FIELD_MAXLEN_SEGMENT_CHECK + FIELD_MAXLEN_SEGMENT_TOKEN +
                sizeof(int) + sizeof(int);
        } 
        #endregion

        #region 创建
        /// <summary>
        /// Each array is copied into a freshly sized field. An array longer than its field throws
        /// ArgumentOutOfRangeException, a shorter one is zero-padded, and the caller's arrays are
        /// not kept.
        /// </summary>
        public static DataSegmentHeader Make(byte[] packageNameData, byte[] packageTypeData, byte[] packageCheckData,
            byte[] segmentPrefixData, byte[] segmentCheckData, byte[] segmentTokenData, int segmentSeq, int segmentCount)
        {
            DataSegmentHeader dsh = new DataSegmentHeader();

            dsh.PackageNameData = packageNameData;
            dsh.PackageTypeData = packageTypeData;
            dsh.PackageCheckData = packageCheckData;

            dsh.SegmentPrefixData = segmentPrefixData;
            dsh.SegmentCheckData = segmentCheckData;
            dsh.SegmentTokenData = segmentTokenData;

            dsh.SegmentSeq = segmentSeq;
            dsh.SegmentCount = segmentCount;

            return dsh;
        }
        #endregion

        #region
        #region Text
        /// <summary>
        /// The getter decodes the whole field, so the string includes trailing '\0' characters:
        /// 'abc' in the 128-byte name field comes back as 64 characters, the last 61 being '\0'.
        /// </summary>
        public string PackageNameText
        {
            get
            {
                return StringHelper.BytesToString(this.packageName);
            }
            set
            {
                // Encodes as UTF-16 and pads with zero bytes; more than 64 characters throws
                // ArgumentOutOfRangeException.
                StringHelper.SetBytes(this.packageName, value);
            }
        }

        public string PackageTypeText
        {
            get
            {
                return StringHelper.BytesToString(this.packageType);
            }
            set
            {
                // Type text is limited to 8 characters by its 16-byte field.
                StringHelper.SetBytes(this.packageType, value);
            }
        }

        public string PackageCheckText
        {
            get
            {
                return StringHelper.BytesToString(this.packageCheck);
            }
            set
            {
                StringHelper.SetBytes(this.packageCheck, value);
            }
        }

        public string SegmentPrefixText
        {
            get
            {
                return StringHelper.BytesToString(this.segmentPrefix);
            }
            set
            {
                StringHelper.SetBytes(this.segmentPrefix, value);
            }
        }

        public string SegmentCheckText
        {
            get
            {
                return StringHelper.BytesToString(this.segmentCheck);
            }
            set
            {
                StringHelper.SetBytes(this.segmentCheck, value);
            }
        }

        public string SegmentTokenText
        {
            get
            {
                return StringHelper.BytesToString(this.segmentToken);
            }
            set
            {
                StringHelper.SetBytes(this.segmentToken, value);
            }
        }
        #endregion

        #region Data
        /// <summary>
        /// The getter returns the live field array, so writing into it changes the header; the
        /// setter copies instead of replacing the array.
        /// </summary>
        public byte[] PackageNameData
        {
            get
            {
                return this.packageName;
            }
            set
            {
                StringHelper.SetBytes(this.packageName, value);
            }
        }
        public byte[] PackageTypeData
        {
            get
            {
                return this.packageType;
            }
            set
            {
                StringHelper.SetBytes(this.packageType, value);
            }
        }
        public byte[] PackageCheckData
        {
            get
            {
                return this.packageCheck;
            }
            set
            {
                StringHelper.SetBytes(this.packageCheck, value);
            }
        }
        public byte[] SegmentPrefixData
        {
            get
            {
                return this.segmentPrefix;
            }
            set
            {
                StringHelper.SetBytes(this.segmentPrefix, value);
            }
        }
        public byte[] SegmentCheckData
        {
            get
            {
                return this.segmentCheck;
            }
            set
            {
                StringHelper.SetBytes(this.segmentCheck, value);
            }
        }
        public byte[] SegmentTokenData
        {
            get
            {
                return this.segmentToken;
            }
            set
            {
                StringHelper.SetBytes(this.segmentToken, value);
            }
        }
        #endregion

        #region Int
        private int segmentSeq;
        private int segmentCount;

        /// <summary>
        /// Split assigns values from 1 to SegmentCount.
        /// </summary>
        public int SegmentSeq
        {
            get
            {
                return this.segmentSeq;
            }
            set
            {
                this.segmentSeq = value;
            }
        }
        public int SegmentCount
        {
            get
            {
                return this.segmentCount;
            }
            set
            {
                this.segmentCount = value;
            }
        }
        #endregion
        #endregion

        #region 字段

        #region Char
        #region 包名称
        /// <summary>
        /// Fields are allocated once in the constructor and never replaced, which keeps each at its
        /// declared length.
        /// </summary>
        private byte[] packageName;
        #endregion

        #region 包类型
        private byte[] packageType;
        #endregion

        #region 包校验码
        private byte[] packageCheck;
        #endregion

        #region 数据段前缀表名
        /// <summary>
        /// Split fills this with the package name, the same text as PackageNameText.
        /// </summary>
        private byte[] segmentPrefix;   //数据段前缀，公共名称
        #endregion

        #region 数据段校验码
        private byte[] segmentCheck;    //每段数据的校验码
        #endregion

        #region 数据段标标记
        /// <summary>
        /// Split sets the same freshly made token on every segment of one split.
        /// </summary>
        private byte[] segmentToken;    //段标记唯一值
        #endregion
        #endregion

        #endregion

        public DataSegmentHeader()
        {
            this.packageName = new byte[DataSegmentHeader.FIELD_MAXLEN_PACKAGE_NAME];
            this.packageType = new byte[DataSegmentHeader.FIELD_MAXLEN_PACKAGE_TYPE];
            this.packageCheck = new byte[DataSegmentHeader.FIELD_MAXLEN_PACKAGE_CHECK];

            this.segmentPrefix = new byte[DataSegmentHeader.FIELD_MAXLEN_SEGMENT_PREFIX];
            this.segmentCheck = new byte[DataSegmentHeader.FIELD_MAXLEN_SEGMENT_CHECK];
            this.segmentToken = new byte[DataSegmentHeader.FIELD_MAXLEN_SEGMENT_TOKEN];

            // Both integers start at Int32.MinValue rather than 0 until a caller assigns them.
            this.segmentSeq = Int32.MinValue;
            this.segmentCount = Int32.MinValue;
        }
    }
}
