/*
 * Maps rows of the paper table to CBT_TR_PAPER objects in two shapes: with the DATA_CONTENT byte
 * array, or without it so queries can skip the blob. Each shape has three methods: a Read method
 * that maps the current row, a Make method that advances one row, and a MakeAll method that drains
 * the reader. The Make methods call the matching Read method, so the columns a query selects must
 * match the shape chosen. Objects built by the WithoutDataContent path, or by the shorter
 * constructor, keep DATA_CONTENT null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// 试卷
    /// </summary>
    public class CBT_TR_PAPER
    {
        #region Constructors

        /// <summary>
        /// Leaves every property at its default, ready for object initializers such as the ones in
        /// the Read methods.
        /// </summary>
        public CBT_TR_PAPER()
        {

        }

        /// <summary>
        /// This overload leaves DATA_CONTENT null, for records loaded without the content blob.
        /// </summary>
        public CBT_TR_PAPER(
            string paperSID,
            string testing,
            DateTime createTime,
            string name,
            string code,
            string attrVals,
            int usingState,
            DateTime effectiveBeginTime,
            DateTime effectiveEndTime,
	        string dataName,
            int dataContentUsingState)
        {
            this.PAPER_SID = paperSID;
            this.TESTING = testing;
            this.CREATE_TIME = createTime;
            this.NAME = name;
            this.CODE = code;
            this.ATTR_VALS = attrVals;
            this.USING_STATE = usingState;
            this.EFFECTIVE_BEGIN_TIME = effectiveBeginTime;
            this.EFFECTIVE_END_TIME = effectiveEndTime;
            this.DATA_NAME = dataName;
            this.DATA_CONTENT_USING_STATE = dataContentUsingState;
        }

        /// <summary>
        /// Same as the eleven-argument overload plus the content blob. The array reference is
        /// stored as given, not copied.
        /// </summary>
        public CBT_TR_PAPER(
            string paperSID,
            string testing,
            DateTime createTime,
            string name,
            string code,
            string attrVals,
            int usingState,
            DateTime effectiveBeginTime,
            DateTime effectiveEndTime,
	        string dataName,
            int dataContentUsingState,
            byte[] dataContent)
        {
            this.PAPER_SID = paperSID;
            this.TESTING = testing;
            this.CREATE_TIME = createTime;
            this.NAME = name;
            this.CODE = code;
            this.ATTR_VALS = attrVals;
            this.USING_STATE = usingState;
            this.EFFECTIVE_BEGIN_TIME = effectiveBeginTime;
            this.EFFECTIVE_END_TIME = effectiveEndTime;
            this.DATA_NAME = dataName;
            this.DATA_CONTENT_USING_STATE = dataContentUsingState;
            this.DATA_CONTENT = dataContent;
        }

        #endregion

        #region ReadFromDataReader()

        /// <summary>
        /// The query must return every column read below, or the indexer throws.
        /// </summary>
        public static CBT_TR_PAPER ReadFromDataReader(IDataReader reader)
        {
            // DATA_CONTENT goes through SQLValue.GetBinary, the only binary conversion in this
            // class. The other eleven columns use the string, DateTime and int converters.
            return new CBT_TR_PAPER()
            {
                PAPER_SID = SQLValue.GetString(reader["PAPER_SID"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                CODE = SQLValue.GetString(reader["CODE"]),
                ATTR_VALS = SQLValue.GetString(reader["ATTR_VALS"]),
                USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                EFFECTIVE_BEGIN_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_BEGIN_TIME"]),
                EFFECTIVE_END_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_END_TIME"]),
                DATA_NAME = SQLValue.GetString(reader["DATA_NAME"]),
                DATA_CONTENT_USING_STATE = SQLValue.GetInt(reader["DATA_CONTENT_USING_STATE"]),
                DATA_CONTENT = SQLValue.GetBinary(reader["DATA_CONTENT"])
            };
        }

        /// <summary>
        /// Skips DATA_CONTENT so queries can leave the blob column out.
        /// </summary>
        public static CBT_TR_PAPER ReadFromDataReaderWithoutDataContent(IDataReader reader)
        {
            // Differs from ReadFromDataReader only by omitting DATA_CONTENT, which stays null on
            // the returned object. When a column is added, the two column lists must be kept in
            // step.
            return new CBT_TR_PAPER()
            {
                PAPER_SID = SQLValue.GetString(reader["PAPER_SID"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                CODE = SQLValue.GetString(reader["CODE"]),
                ATTR_VALS = SQLValue.GetString(reader["ATTR_VALS"]),
                USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                EFFECTIVE_BEGIN_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_BEGIN_TIME"]),
                EFFECTIVE_END_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_END_TIME"]),
                DATA_NAME = SQLValue.GetString(reader["DATA_NAME"]),
                DATA_CONTENT_USING_STATE = SQLValue.GetInt(reader["DATA_CONTENT_USING_STATE"])
            };
        }

        /// <summary>
        /// Advances the reader by one row and returns null when no row remains. The caller still
        /// owns and closes the reader.
        /// </summary>
        public static CBT_TR_PAPER MakeFromDataReader(IDataReader reader)
        {
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// Works like MakeFromDataReader but builds through ReadFromDataReaderWithoutDataContent. A
        /// query that leaves out DATA_CONTENT therefore works here but fails in MakeFromDataReader.
        /// </summary>
        public static CBT_TR_PAPER MakeFromDataReaderWithoutDataContent(IDataReader reader)
        {
            return reader.Read() ? ReadFromDataReaderWithoutDataContent(reader) : null;
        }

        /// <summary>
        /// Consumes the reader to its end. An empty result gives an empty list, never null.
        /// </summary>
        public static List<CBT_TR_PAPER> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_PAPER> eps = new List<CBT_TR_PAPER>();
            while (reader.Read())
            {
                eps.Add(ReadFromDataReader(reader));
            }
            return eps;
        }

        /// <summary>
        /// Drains the reader like MakeAllFromDataReader, but every item's DATA_CONTENT is null. An
        /// empty result gives an empty list.
        /// </summary>
        public static List<CBT_TR_PAPER> MakeAllFromDataReaderWithoutDataContent(IDataReader reader)
        {
            List<CBT_TR_PAPER> eps = new List<CBT_TR_PAPER>();
            while (reader.Read())
            {
                // Each row is mapped as soon as Read returns true, so the list keeps the reader's
                // row order.
                eps.Add(ReadFromDataReaderWithoutDataContent(reader));
            }
            return eps;
        }

        #endregion

        public virtual string PAPER_SID { get; set; }

        public virtual string TESTING { get; set; }

        public virtual DateTime CREATE_TIME { get; set; }

        public virtual string NAME { get; set; }

        public virtual string CODE { get; set; }

        public virtual string ATTR_VALS { get; set; }

        public virtual int USING_STATE { get; set; }

        /// <summary>
        /// EFFECTIVE_BEGIN_TIME and EFFECTIVE_END_TIME are mapped as given, and nothing here checks
        /// that the begin time precedes the end time.
        /// </summary>
        public virtual DateTime EFFECTIVE_BEGIN_TIME { get; set; }

        public virtual DateTime EFFECTIVE_END_TIME { get; set; }

        public virtual string DATA_NAME { get; set; }

        /// <summary>
        /// Read and written independently of DATA_CONTENT, so it is set even when the blob itself
        /// was not loaded.
        /// </summary>
        public virtual int DATA_CONTENT_USING_STATE { get; set; }

        /// <summary>
        /// Null when the object came from a WithoutDataContent method or from the shorter
        /// constructor; otherwise it holds whatever SQLValue.GetBinary returned.
        /// </summary>
        public virtual byte[] DATA_CONTENT { get; set; }
    }
}
