/*
 * Holds the extract result of an applied assessment paper as one table row. It moves that row
 * between data readers, DataRows and objects. APPLY_ASSESSMENT_PAPER maps to the SID column in
 * both reading and writing, while PAPER, EXTRACT_RESULT and EXTRACT_RESULT_ITRT_COUNT map to
 * columns of the same name. MakeFromDataReader takes at most one row, MakeAllFromDataReader drains
 * the reader, and AddToDataRow appends a filled row to a DataTable for import.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
	/// CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT
    /// </summary>
	public class CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT
	{
		public CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT()
		{
		}

        /// <summary>
        /// PAPER is not set here and stays null.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT(string applyAssessmentPaper, string extractResult, int extractResultItrtCount)
        {
            this.APPLY_ASSESSMENT_PAPER = applyAssessmentPaper;
            this.EXTRACT_RESULT = extractResult;
            this.EXTRACT_RESULT_ITRT_COUNT = extractResultItrtCount;
        }

		/// <summary>
		/// Maps the reader's current row only, so the caller must already have called Read. Each
		/// value passes through a SQLValue converter, and a missing column throws.
		/// </summary>
		public static CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT ReadFromDataReader(IDataReader reader)
		{
            return new CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT()
            {
                APPLY_ASSESSMENT_PAPER = CBT.DAL.Util.SQLValue.GetString(reader["SID"]),
                PAPER = CBT.DAL.Util.SQLValue.GetString(reader["PAPER"]),
                EXTRACT_RESULT = CBT.DAL.Util.SQLValue.GetString(reader["EXTRACT_RESULT"]),
                EXTRACT_RESULT_ITRT_COUNT = CBT.DAL.Util.SQLValue.GetInt(reader["EXTRACT_RESULT_ITRT_COUNT"])
            };
        }
        public static CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader by one row and returns null when it has none.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }
        public static List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT> allEntries = new List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>();
            // Reads to the end; an empty reader gives an empty list, not null.
            while (reader.Read())
            {
                allEntries.Add(ReadFromDataReader(reader));
            }
            return allEntries;
        }
        #region 导入
        /// <summary>
        /// The row's table must have SID, PAPER, EXTRACT_RESULT and EXTRACT_RESULT_ITRT_COUNT
        /// columns. APPLY_ASSESSMENT_PAPER goes into SID.
        /// </summary>
        public static void WriteToDataRow(CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT entity, DataRow row)
        {
            row["SID"] = entity.APPLY_ASSESSMENT_PAPER;
            row["PAPER"] = entity.PAPER;
            row["EXTRACT_RESULT"] = entity.EXTRACT_RESULT;
            row["EXTRACT_RESULT_ITRT_COUNT"] = entity.EXTRACT_RESULT_ITRT_COUNT;
        }
        public static void AddToDataRow(CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT entity, DataTable table)
        {
            // NewRow only gives a row with the table's schema; the row joins the table once
            // Rows.Add runs.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }
        #endregion
        #region Persistent Properties
		
		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string APPLY_ASSESSMENT_PAPER { get; set; }

		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string PAPER { get; set; }

		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string EXTRACT_RESULT { get; set; }

		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual int EXTRACT_RESULT_ITRT_COUNT { get; set; }

        #endregion
    }
}
