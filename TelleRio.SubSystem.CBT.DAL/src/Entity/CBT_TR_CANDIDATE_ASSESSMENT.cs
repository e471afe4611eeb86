/*
 * Maps one row of a candidate assessment table to and from .NET objects. Its five properties line
 * up with the columns CANDIDATE, ASSESSMENT, TESTING, CREATE_TIME and USING_STATE. Static helpers
 * build instances from an IDataReader, either one row or every remaining row, and copy an instance
 * into a DataRow or a fresh row of a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_CANDIDATE_ASSESSMENT
    {
        public CBT_TR_CANDIDATE_ASSESSMENT() { }
        public CBT_TR_CANDIDATE_ASSESSMENT(string candidate, string assessment, string testing, DateTime createTime, int usingState)
        {
            this.CANDIDATE = candidate;
            this.ASSESSMENT = assessment;
            this.TESTING = testing;

            this.CREATE_TIME = createTime;
            this.USING_STATE = usingState;
        }
        #region method
        /// <summary>
        /// Reads the reader's current row without advancing it, so the caller must already have
        /// called Read and got true. Each column goes through SQLValue for conversion.
        /// </summary>
        public static CBT_TR_CANDIDATE_ASSESSMENT ReadFromDataReader(IDataReader reader)
        {

            return new CBT_TR_CANDIDATE_ASSESSMENT
            {
                CANDIDATE = SQLValue.GetString(reader["CANDIDATE"]),
                ASSESSMENT = SQLValue.GetString(reader["ASSESSMENT"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),

                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                USING_STATE = SQLValue.GetInt(reader["USING_STATE"])
            };

        }

        public static CBT_TR_CANDIDATE_ASSESSMENT MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader once and returns null when there is no row. Only the first row
            // is consumed, and any later rows stay unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_CANDIDATE_ASSESSMENT> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_CANDIDATE_ASSESSMENT> result = new List<CBT_TR_CANDIDATE_ASSESSMENT>();

            // Reads until the reader is exhausted, so an empty result gives an empty list rather
            // than null.
            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }
            return result;
        }

        /// <summary>
        /// The row's table must have all five column names, because the DataRow indexer throws on
        /// an unknown column.
        /// </summary>
        public static void WriteToDataRow(CBT_TR_CANDIDATE_ASSESSMENT entity, DataRow row)
        {
            row["CANDIDATE"] = entity.CANDIDATE;
            row["ASSESSMENT"] = entity.ASSESSMENT;
            row["TESTING"] = entity.TESTING;

            row["CREATE_TIME"] = entity.CREATE_TIME;
            row["USING_STATE"] = entity.USING_STATE;
        }

        public static void AddToDataRow(CBT_TR_CANDIDATE_ASSESSMENT entity, DataTable table)
        {
            // NewRow creates a row with the table's schema, and that row is only added to Rows
            // after all of its fields have been filled.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }
        #endregion method
        public virtual string CANDIDATE { get; set; }
        public virtual string ASSESSMENT { get; set; }


        public virtual string TESTING { get; set; }


        public virtual DateTime CREATE_TIME { get; set; }


        public virtual int USING_STATE { get; set; }

    }
}
