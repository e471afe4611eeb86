/*
 * Holds one assessment-category-to-paper link with a sequence number, plus static helpers that
 * build it from an IDataReader. ReadFromDataReader maps the current row. MakeFromDataReader reads
 * at most one row, and MakeAllFromDataReader drains the reader into a list. Unlike the
 * page-response entity, it has no DataRow writers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_ASSESSMENT_CATEGORY_PAPER
    {
        private string assessmentCategory;
        private string paper;
        /// <summary>
        /// Position of the paper within its category; it is read with SQLValue.GetInt when loaded
        /// from a reader.
        /// </summary>
        private Int32 paperSeq;

        public CBT_TR_ASSESSMENT_CATEGORY_PAPER()
        {
        }

        /// <summary>
        /// Assigns through the virtual properties, so overridden setters also apply to constructor
        /// input.
        /// </summary>
        public CBT_TR_ASSESSMENT_CATEGORY_PAPER(String assessmentCategory, String paper, Int32 paperSeq)
        {
            this.ASSESSMENT_CATEGORY = assessmentCategory;
            this.PAPER = paper;
            this.PAPER_SEQ = paperSeq;
        }

        /// <summary>
        /// Maps the current row without calling Read; the reader must already sit on a row that has
        /// ASSESSMENT_CATEGORY, PAPER and PAPER_SEQ columns.
        /// </summary>
        public static CBT_TR_ASSESSMENT_CATEGORY_PAPER ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_ASSESSMENT_CATEGORY_PAPER()
            {
                ASSESSMENT_CATEGORY = SQLValue.GetString(reader["ASSESSMENT_CATEGORY"]),
                PAPER = SQLValue.GetString(reader["PAPER"]),
                PAPER_SEQ = SQLValue.GetInt(reader["PAPER_SEQ"])
            };
        }

        /// <summary>
        /// Returns null when the reader has no row; only the first row is consumed and any later
        /// rows are left unread.
        /// </summary>
        public static CBT_TR_ASSESSMENT_CATEGORY_PAPER MakeFromDataReader(IDataReader reader)
        {
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        /// <summary>
        /// An empty result yields an empty list, never null; rows keep the order in which the
        /// reader returns them.
        /// </summary>
        public static List<CBT_TR_ASSESSMENT_CATEGORY_PAPER> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_ASSESSMENT_CATEGORY_PAPER> results = new List<CBT_TR_ASSESSMENT_CATEGORY_PAPER>();
            while (reader.Read())
            {
                results.Add(CBT_TR_ASSESSMENT_CATEGORY_PAPER.ReadFromDataReader(reader));
            }
            return results;
        }

        #region public
        public virtual String ASSESSMENT_CATEGORY
        {
            get
            {
                return this.assessmentCategory;
            }
            set
            {
                this.assessmentCategory = value;
            }
        }

        public virtual String PAPER
        {
            get
            {
                return this.paper;
            }
            set
            {
                this.paper = value;
            }
        }

        public virtual Int32 PAPER_SEQ
        {
            get
            {
                return this.paperSeq;
            }
            set
            {
                this.paperSeq = value;
            }
        }
        #endregion
    }
}
