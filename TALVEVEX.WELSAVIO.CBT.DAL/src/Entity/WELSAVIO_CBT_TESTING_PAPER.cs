/*
 * Holds one row of a testing-paper table, including an optional binary DATA_CONTENT, and builds it
 * from a PaperSummary or from an IDataReader. Both reader methods share ReadFromDataReader. That
 * method first collects the reader's column names, so queries that leave out the content column
 * still map. A paper built from a summary starts with its content disabled and empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Model.Paper.Content;
using TelleRio.Biz.Model.Paper.Summary;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    public class WELSAVIO_CBT_TESTING_PAPER
    {
        public WELSAVIO_CBT_TESTING_PAPER()
        {
        }

        public WELSAVIO_CBT_TESTING_PAPER(string sid, string testing, string name, string code, DateTime effectiveBeginTime, DateTime effectiveEndTime, string dataName, int dataContentUsingState, byte[] dataContent)
        {
            this.SID = sid;
            this.TESTING = testing;
            this.NAME = name;
            this.CODE = code;
            this.EFFECTIVE_BEGIN_TIME = effectiveBeginTime;
            this.EFFECTIVE_END_TIME = effectiveEndTime;
            this.DATA_NAME = dataName;
            this.DATA_CONTENT_USING_STATE = dataContentUsingState;
            this.DATA_CONTENT = dataContent;
        }

        /// <summary>
        /// A null paperSummary throws here. The testing SID defaults to null,
        /// DATA_CONTENT_USING_STATE is set to UsingState.DisableIntValue and the content is null,
        /// so the content has to be stored separately.
        /// </summary>
        public static WELSAVIO_CBT_TESTING_PAPER MakeFromPaperSummary(PaperSummary paperSummary, string testingSID = null)
        {
            return new WELSAVIO_CBT_TESTING_PAPER(paperSummary.SID, testingSID, paperSummary.Name, paperSummary.Code, paperSummary.EffectiveBeginTime, paperSummary.EffectiveEndTime, paperSummary.DataName, UsingState.DisableIntValue, null);
        }

        #region 静态工场方法

        public static WELSAVIO_CBT_TESTING_PAPER ReadFromDataReader(IDataReader reader)
        {
            // The column names are gathered again on every call. The result is used only to decide
            // whether DATA_CONTENT is present.
            List<string> fieldNames = new List<string>();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                fieldNames.Add(reader.GetName(i));
            }

            WELSAVIO_CBT_TESTING_PAPER entity = new WELSAVIO_CBT_TESTING_PAPER();
            // Every column except DATA_CONTENT is required; leaving any of them out of the select
            // makes the name indexer throw.
            entity.SID = SQLValue.GetString(reader["SID"]);
            entity.TESTING = SQLValue.GetString(reader["TESTING"]);
            entity.NAME = SQLValue.GetString(reader["NAME"]);
            entity.CODE = SQLValue.GetString(reader["CODE"]);
            entity.EFFECTIVE_BEGIN_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_BEGIN_TIME"]);
            entity.EFFECTIVE_END_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_END_TIME"]);
            entity.DATA_NAME = SQLValue.GetString(reader["DATA_NAME"]);
            entity.DATA_CONTENT_USING_STATE = SQLValue.GetInt(reader["DATA_CONTENT_USING_STATE"]);

            // List.Contains is case-sensitive, so a column named data_content would be skipped.
            // When the column is absent, DATA_CONTENT stays null.
            if (fieldNames.Contains("DATA_CONTENT"))
            {
                entity.DATA_CONTENT = SQLValue.GetBinary(reader["DATA_CONTENT"]);
            }

            return entity;
        }

        public static WELSAVIO_CBT_TESTING_PAPER MakeFromDataReader(IDataReader reader)
        {
            // Maps only the first remaining row; with no rows left it returns null.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            else
            {
                return null;
            }
        }

        public static List<WELSAVIO_CBT_TESTING_PAPER> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBT_TESTING_PAPER> testingPapers = new List<WELSAVIO_CBT_TESTING_PAPER>();

            // Each row is mapped in reader order. An empty reader gives an empty list.
            while (reader.Read())
            {
                testingPapers.Add(ReadFromDataReader(reader));
            }

            return testingPapers;
        }
        #endregion

        public virtual string SID { get; set; }
        public virtual string TESTING { get; set; }
        public virtual string NAME { get; set; }
        public virtual string CODE { get; set; }
        public virtual DateTime EFFECTIVE_BEGIN_TIME { get; set; }
        public virtual DateTime EFFECTIVE_END_TIME { get; set; }

        public virtual string DATA_NAME { get; set; }
        /// <summary>
        /// Stored as an int; a paper made from a summary gets UsingState.DisableIntValue here.
        /// </summary>
        public virtual int DATA_CONTENT_USING_STATE { get; set; }
        /// <summary>
        /// Null when the query did not select the column or when the paper was made from a summary.
        /// </summary>
        public virtual byte[] DATA_CONTENT { get; set; }
    }
}
