/*
 * Holds one record with four string values (SID, APPLY_ASSESSMENT, PAPER and TESTING), plus static
 * helpers that map it to and from ADO.NET rows. MakeFromDataReader reads one record and
 * MakeAllFromDataReader reads all of them; both advance the reader and leave the column copying to
 * ReadFromDataReader. Writing goes through AddToDataRow, which builds a row from the target
 * table's schema and fills it through WriteToDataRow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_APPLY_ASSESSMENT_PAPER
    {
        public CBT_TR_APPLY_ASSESSMENT_PAPER ()
            : base()
        {
        }
        
        public CBT_TR_APPLY_ASSESSMENT_PAPER (String sid, String applyAssessment, String paper, String testing)
            : this ()
        {
            this.SID = sid;
            this.APPLY_ASSESSMENT = applyAssessment;
            this.PAPER = paper;
            this.TESTING = testing;
        }
        
        /// <summary>
        /// Reads the reader's current row without advancing it, so Read must already have returned
        /// true; columns are looked up by name and converted by SQLValue.GetString, so all four
        /// must be in the result set.
        /// </summary>
        public static CBT_TR_APPLY_ASSESSMENT_PAPER ReadFromDataReader (IDataReader reader)
        {
            return new CBT_TR_APPLY_ASSESSMENT_PAPER()
            {
                SID = Util.SQLValue.GetString(reader ["SID"]),
                APPLY_ASSESSMENT = Util.SQLValue.GetString(reader ["APPLY_ASSESSMENT"]),
                PAPER = Util.SQLValue.GetString(reader ["PAPER"]),
                TESTING = Util.SQLValue.GetString(reader ["TESTING"]),
               };
        }
        
        public static CBT_TR_APPLY_ASSESSMENT_PAPER MakeFromDataReader (IDataReader reader)
        {
            // Advances once: returns null for an empty result, otherwise the first row, leaving
            // any further rows unread.
            return reader.Read()
            ? ReadFromDataReader(reader)
            : null;
        }
        
        public static List<CBT_TR_APPLY_ASSESSMENT_PAPER> MakeAllFromDataReader (IDataReader reader)
        {
            // An empty result gives an empty list, never null.
            List<CBT_TR_APPLY_ASSESSMENT_PAPER> records = new List<CBT_TR_APPLY_ASSESSMENT_PAPER> ();
            while (reader.Read())
            {
                records.Add(ReadFromDataReader(reader));
            }
            
            return records;
        }

        /// <summary>
        /// Copies SID, APPLY_ASSESSMENT, PAPER and TESTING into the row by column name, so the
        /// row's table needs those columns.
        /// </summary>
        public static void WriteToDataRow (CBT_TR_APPLY_ASSESSMENT_PAPER entity, DataRow row)
        {
            row ["SID"] = entity.SID;
            row ["APPLY_ASSESSMENT"] = entity.APPLY_ASSESSMENT;
            row ["PAPER"] = entity.PAPER;
            row ["TESTING"] = entity.TESTING;
        }
        
        public static void AddToDataRow (CBT_TR_APPLY_ASSESSMENT_PAPER entity, DataTable table)
        {
            // NewRow takes the table's schema; the row is appended only after WriteToDataRow has
            // filled it, so a failed write leaves the table unchanged.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }

        /// <summary>
        /// Backing fields of the virtual properties below, which store and return values exactly as
        /// given, null included.
        /// </summary>
        private String m_SID;

        private String m_ApplyAssessment;

        private String m_Paper;

        private String m_Testing;

        public virtual String SID
        {
            get
            {
                return this.m_SID;
            }
            set
            {
                this.m_SID = value;
            }
         }

        public virtual String APPLY_ASSESSMENT
        {
            get
            {
                return this.m_ApplyAssessment;
            }
            set
            {
                this.m_ApplyAssessment = value;
            }
         }

        public virtual String PAPER
        {
            get
            {
                return this.m_Paper;
            }
            set
            {
                this.m_Paper = value;
            }
         }

        public virtual String TESTING
        {
            get
            {
                return this.m_Testing;
            }
            set
            {
                this.m_Testing = value;
            }
         }
     }
 }
