/*
 * Holds one candidate row of a testing: name, test code, ID code, three attribute strings, photo
 * name, photo state and photo bytes. It also builds such rows from an IDataReader. Each reader
 * method comes in two variants: one reads the PHOTO_DATA_CONTENT blob and the other leaves it
 * null, so queries that omit that column can still be mapped. The Read* methods map the reader's
 * current row and expect Read() to have been called already. The Make* methods call Read()
 * themselves and return either the first row or null, or every remaining row as a list. Columns
 * are looked up by name, so each query must return columns with exactly these names.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Transactions;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.Common;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// 考试的考生参考 的数据实体查询类 
    /// </summary>
    public class CBT_TR_CANDIDATE
    {
        /// <summary>
        /// Used by the reader methods, which then fill each property one by one.
        /// </summary>
        public CBT_TR_CANDIDATE()
        {
        }
        /// <summary>
        /// Sets every property, including the photo bytes, in the same order as the columns.
        /// </summary>
        public CBT_TR_CANDIDATE(string candidateSID, string testing, 
            string xm, 
            string testCode,
            string idCode,
            string attrVals,
            string attrValsArrange,
            string attrValsRegion,
            string photoDataName,
            int photoDataContentUsingState,
            byte[] photoDataContent
            
            )
        {
           CANDIDATE_SID = candidateSID;
           TESTING = testing;
           XM = xm;
           TEST_CODE = testCode;
           ID_CODE = idCode;
           ATTR_VALS = attrVals;
           ATTR_VALS_ARRANGE = attrValsArrange;
           ATTR_VALS_REGION = attrValsRegion;
           PHOTO_DATA_NAME = photoDataName;
           PHOTO_DATA_CONTENT_USING_STATE = photoDataContentUsingState;
           PHOTO_DATA_CONTENT = photoDataContent;
        }

        /// <summary>
        /// Same as the full constructor but without photo bytes, so PHOTO_DATA_CONTENT stays null,
        /// as with the WithoutPhotoDataContent readers.
        /// </summary>
        public CBT_TR_CANDIDATE(
            string candidateSID, string testing,
            string xm,
            string testCode,
            string idCode,
            string attrVals,
            string attrValsArrange,
            string attrValsRegion,
            string photoDataName,
            int photoDataContentUsingState
            )
        {
            CANDIDATE_SID = candidateSID;
            TESTING = testing;
            XM = xm;
            TEST_CODE = testCode;
            ID_CODE = idCode;
            ATTR_VALS = attrVals;
            ATTR_VALS_ARRANGE = attrValsArrange;
            ATTR_VALS_REGION = attrValsRegion;
            PHOTO_DATA_NAME = photoDataName;
            PHOTO_DATA_CONTENT_USING_STATE = photoDataContentUsingState;
          
        }
        /// <summary>
        /// Maps the reader's current row. The caller must already have advanced the reader with
        /// Read(), or the column lookups fail. Each raw column value is converted through
        /// SQLValue.GetString, GetInt or GetBinary to match the property's type.
        /// </summary>
        public static CBT_TR_CANDIDATE ReadFromDataReader(IDataReader reader)
        {
            CBT_TR_CANDIDATE model = new CBT_TR_CANDIDATE();
            model.CANDIDATE_SID = SQLValue.GetString(reader["CANDIDATE_SID"]);
                model.TESTING = SQLValue.GetString(reader["TESTING"]);
                model.XM = SQLValue.GetString(reader["XM"]);
                model.TEST_CODE = SQLValue.GetString(reader["TEST_CODE"]);
                model.ID_CODE = SQLValue.GetString(reader["ID_CODE"]);
                model.ATTR_VALS = SQLValue.GetString(reader["ATTR_VALS"]);
                model.ATTR_VALS_ARRANGE = SQLValue.GetString(reader["ATTR_VALS_ARRANGE"]);
                model.ATTR_VALS_REGION = SQLValue.GetString(reader["ATTR_VALS_REGION"]);
                model.PHOTO_DATA_NAME = SQLValue.GetString(reader["PHOTO_DATA_NAME"]);
                model.PHOTO_DATA_CONTENT_USING_STATE = SQLValue.GetInt(reader["PHOTO_DATA_CONTENT_USING_STATE"]);
                // The photo blob is the only column read here that
                // ReadFromDataReaderWithoutPhotoDataContent skips.
                model.PHOTO_DATA_CONTENT = SQLValue.GetBinary(reader["PHOTO_DATA_CONTENT"]);


            return model;
        }

        /// <summary>
        /// Reads the same ten columns as ReadFromDataReader but never touches PHOTO_DATA_CONTENT.
        /// The reader therefore need not contain that column, and the property is left null.
        /// </summary>
        public static CBT_TR_CANDIDATE ReadFromDataReaderWithoutPhotoDataContent(IDataReader reader)
        { CBT_TR_CANDIDATE model = new CBT_TR_CANDIDATE();
            model.CANDIDATE_SID = SQLValue.GetString(reader["CANDIDATE_SID"]);
            model.TESTING = SQLValue.GetString(reader["TESTING"]);
            model.XM = SQLValue.GetString(reader["XM"]);
            model.TEST_CODE = SQLValue.GetString(reader["TEST_CODE"]);
            model.ID_CODE = SQLValue.GetString(reader["ID_CODE"]);
            model.ATTR_VALS = SQLValue.GetString(reader["ATTR_VALS"]);
            model.ATTR_VALS_ARRANGE = SQLValue.GetString(reader["ATTR_VALS_ARRANGE"]);
            model.ATTR_VALS_REGION = SQLValue.GetString(reader["ATTR_VALS_REGION"]);
            model.PHOTO_DATA_NAME = SQLValue.GetString(reader["PHOTO_DATA_NAME"]);
            model.PHOTO_DATA_CONTENT_USING_STATE = SQLValue.GetInt(reader["PHOTO_DATA_CONTENT_USING_STATE"]);


            return model;
        }

        public static CBT_TR_CANDIDATE MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader once: with no row the result is null, otherwise the first row is
            // mapped. Any later rows stay unread in the reader.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static CBT_TR_CANDIDATE MakeFromDataReaderWithoutPhotoDataContent(IDataReader reader)
        {
            // Same single-row behaviour as MakeFromDataReader, mapped without the photo blob.
            return reader.Read() ? ReadFromDataReaderWithoutPhotoDataContent(reader) : null;
        }

        public static List<CBT_TR_CANDIDATE> MakeAllFromDataReader(IDataReader reader)
        {
            // Reads from the reader's current position to its end. An empty result gives an empty
            // list, never null.
            List<CBT_TR_CANDIDATE> result = new List<CBT_TR_CANDIDATE>();

            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }

            return result;
        }

        public static List<CBT_TR_CANDIDATE> MakeAllFromDataReaderWithoutPhotoDataContent(IDataReader reader)
        {
            // Same loop as MakeAllFromDataReader, but each row is mapped without the photo blob.
            List<CBT_TR_CANDIDATE> result = new List<CBT_TR_CANDIDATE>();

            while (reader.Read())
            {
                result.Add(ReadFromDataReaderWithoutPhotoDataContent(reader));
            }

            return result;
        }

        /// <summary>
        /// Backing fields for the virtual properties below. The properties add no checks, so any
        /// value, including null, is stored as given.
        /// </summary>
        private string _candidateSID;
        private string _testing;
        private string _xm;
        private string _testCode;
        private string _idCode;
        private string _attrVals;
        private string _attrValsArrange;
        private string _attrValsRegion;
        private string _photoDataName;
        /// <summary>
        /// Holds 0 on an instance made by the parameterless constructor until it is set.
        /// </summary>
        private int _photoDataContentUsingState;
        private byte[] _photoDataContent;
        /// <summary>
        /// 实体属性 SID字符串 当前考生SID
        /// </summary>
        public virtual string CANDIDATE_SID
        {
            get { return _candidateSID; }
            set { _candidateSID = value; }
        }

        /// <summary>
        /// 实体属性 SID字符串 活动SID
        /// </summary>
        public virtual string TESTING
        {
            get { return _testing; }
            set { _testing = value; }
        }

        /// <summary>
        /// 实体属性 一般属性 考生姓名
        /// </summary>
        public virtual string XM
        {
            get { return _xm; }
            set { _xm = value; }
        }

        /// <summary>
        /// 实体属性 字符串 考试自编码
        /// </summary>
        public virtual string TEST_CODE
        {
            get { return _testCode; }
            set { _testCode = value; }
        }

        /// <summary>
        /// 实体属性 字符串 考试证件号
        /// </summary>
        public virtual string ID_CODE
        {
            get { return _idCode; }
            set { _idCode = value; }
        }

        /// <summary>
        /// 实体属性 字符串 属性字符串 包含一系列的键值对
        /// </summary>
        public virtual string ATTR_VALS
        {
            get { return _attrVals; }
            set { _attrVals = value; }
        }

        /// <summary>
        /// 实体属性 字符串 属性字符串 按秩序归并后 包含一系列的键值对
        /// </summary>
        public virtual string ATTR_VALS_ARRANGE
        {
            get { return _attrValsArrange; }
            set { _attrValsArrange = value; }
        }

        /// <summary>
        /// 实体属性 字符串 属性字符串 按地区归并后 包含一系列的键值对
        /// </summary>
        public virtual string ATTR_VALS_REGION
        {
            get { return _attrValsRegion; }
            set { _attrValsRegion = value; }
        }

        /// <summary>
        /// 实体属性 字符串 照片数据源的文件名字
        /// </summary>
        public virtual string PHOTO_DATA_NAME
        {
            get { return _photoDataName; }
            set { _photoDataName = value; }
        }

        /// <summary>
        /// 实体属性 整型 照片数据内容使用状态
        /// </summary>
        public virtual int PHOTO_DATA_CONTENT_USING_STATE
        {
            get { return _photoDataContentUsingState; }
            set { _photoDataContentUsingState = value; }
        }

        /// <summary>
        /// 实体属性 二进制 照片数据内容
        /// </summary>
        public virtual byte[] PHOTO_DATA_CONTENT
        {
            get { return _photoDataContent; }
            set { _photoDataContent = value; }
        }
    }
}
