/*
 * Links a candidate to a paper within an assessment and a testing, stored as a row of four string
 * columns. Rows are read from a data reader one at a time or all together. Rows are written into a
 * DataTable for import. In both directions each property matches the column of the same name.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
	/// CBT_TR_CANDIDATE_PAPER_BINDING
    /// </summary>
	public class CBT_TR_CANDIDATE_PAPER_BINDING
	{
		public CBT_TR_CANDIDATE_PAPER_BINDING()
		{
		}

        /// <summary>
        /// Takes the four values in the same order as the columns: candidate, paper, assessment,
        /// testing.
        /// </summary>
        public CBT_TR_CANDIDATE_PAPER_BINDING(string candidate, string paper, string assessment, string testing)
        {
            this.CANDIDATE = candidate;
            this.PAPER = paper;
            this.ASSESSMENT = assessment;
            this.TESTING = testing;
        }

		/// <summary>
		/// Maps the reader's current row only, so the reader must already be positioned by Read.
		/// Each column is converted by SQLValue.GetString, and a missing column throws.
		/// </summary>
		public static CBT_TR_CANDIDATE_PAPER_BINDING ReadFromDataReader(IDataReader reader)
		{       
            return new CBT_TR_CANDIDATE_PAPER_BINDING()
            {
                CANDIDATE = CBT.DAL.Util.SQLValue.GetString(reader["CANDIDATE"]),
                PAPER = CBT.DAL.Util.SQLValue.GetString(reader["PAPER"]),
                ASSESSMENT = CBT.DAL.Util.SQLValue.GetString(reader["ASSESSMENT"]),
                TESTING = CBT.DAL.Util.SQLValue.GetString(reader["TESTING"])
            };
        }
        public static CBT_TR_CANDIDATE_PAPER_BINDING MakeFromDataReader(IDataReader reader)
        {
            // Reads one row at most; null means the result was empty.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }
        public static List<CBT_TR_CANDIDATE_PAPER_BINDING> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_CANDIDATE_PAPER_BINDING> allEntries = new List<CBT_TR_CANDIDATE_PAPER_BINDING>();
            // Keeps calling Read until it returns false, so the reader ends up exhausted and an
            // empty result gives an empty list.
            while (reader.Read())
            {
                allEntries.Add(ReadFromDataReader(reader));
            }
            return allEntries;
        }
        #region 导入
        public static void WriteToDataRow(CBT_TR_CANDIDATE_PAPER_BINDING entity, DataRow row)
        {
            // The row's table must contain CANDIDATE, PAPER, ASSESSMENT and TESTING columns; a
            // missing one throws.
            row["CANDIDATE"] = entity.CANDIDATE;
            row["PAPER"] = entity.PAPER;
            row["ASSESSMENT"] = entity.ASSESSMENT;
            row["TESTING"] = entity.TESTING;
        }
        public static void AddToDataRow(CBT_TR_CANDIDATE_PAPER_BINDING entity, DataTable table)
        {
            // The new row takes the table's schema but joins the table only after it has been
            // filled and passed to Rows.Add.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }
        #endregion
        #region Persistent Properties
		
		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string CANDIDATE { get; set; }

		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string PAPER { get; set; }

		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string ASSESSMENT { get; set; }

		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string TESTING { get; set; }

        #endregion

    }
}
