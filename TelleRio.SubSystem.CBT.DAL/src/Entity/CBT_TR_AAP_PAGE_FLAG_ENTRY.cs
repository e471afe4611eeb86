/*
 * Maps one row of a page flag result set onto a plain object with seven settable fields.
 * ReadFromDataReader copies the reader's current row by column name and never advances it, so the
 * caller must already have called Read. MakeFromDataReader and MakeAllFromDataReader call Read
 * themselves, taking either the first row or every remaining row, so both consume rows from the
 * reader they are given.
 */
using System.Data;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_AAP_PAGE_FLAG_ENTRY
    {
        #region Entity Properties
        private string _applyAssessmentPaper;
        private string _item;
        private string _subItem;
        private string _interaction;
        private string _page;
        /// <summary>
        /// STATE is the only integer column; the other six fields are strings.
        /// </summary>
        private int _state;
        private string _parameters;

        public virtual string APPLY_ASSESSMENT_PAPER
        {
            get { return _applyAssessmentPaper; }
            set { _applyAssessmentPaper = value; }
        }
        public virtual string ITEM
        {
            get { return _item; }
            set { _item = value; }
        }
        public virtual string SUBITEM
        {
            get { return _subItem; }
            set { _subItem = value; }
        }
        public virtual string INTERACTION
        {
            get { return _interaction; }
            set { _interaction = value; }
        }
        public virtual string PAGE
        {
            get { return _page; }
            set { _page = value; }
        }
        public virtual int STATE
        {
            get { return _state; }
            set { _state = value; }
        }
        public virtual string PARAMETERS
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        #endregion

        #region Entity Constructor
        public CBT_TR_AAP_PAGE_FLAG_ENTRY()//default
        {
        }
        /// <summary>
        /// Values go through the virtual property setters rather than straight into the fields, so
        /// a subclass that overrides a setter also sees them here.
        /// </summary>
        public CBT_TR_AAP_PAGE_FLAG_ENTRY(
            string applyAssessmentPaper,
            string item,
            string subItem,
            string interaction,
            string page,
            int state,
            string parameters
        )
        {
            APPLY_ASSESSMENT_PAPER = applyAssessmentPaper;
            ITEM = item;
            SUBITEM = subItem;
            INTERACTION = interaction;
            PAGE = page;
            STATE = state;
            PARAMETERS = parameters;
        }
        #endregion

        #region Static methods for reading DataReader

        /// <summary>
        /// Looks up each column by name in the current row; every one of these seven names must be
        /// in the query's column list.
        /// </summary>
        public static CBT_TR_AAP_PAGE_FLAG_ENTRY ReadFromDataReader(IDataReader reader)
        {
            var entity = new CBT_TR_AAP_PAGE_FLAG_ENTRY
            {
                APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["APPLY_ASSESSMENT_PAPER"]),
                ITEM = SQLValue.GetString(reader["ITEM"]),
                SUBITEM = SQLValue.GetString(reader["SUBITEM"]),
                INTERACTION = SQLValue.GetString(reader["INTERACTION"]),
                PAGE = SQLValue.GetString(reader["PAGE"]),
                STATE = SQLValue.GetInt(reader["STATE"]),
                PARAMETERS = SQLValue.GetString(reader["PARAMETERS"]),
            };

            return entity;
        }

        public static CBT_TR_AAP_PAGE_FLAG_ENTRY MakeFromDataReader(IDataReader reader)
        {
            // An empty result gives null rather than an empty entity; after a hit only the first
            // row is consumed and any later rows stay unread.
            return !reader.Read() ? null : ReadFromDataReader(reader);
        }

        public static List<CBT_TR_AAP_PAGE_FLAG_ENTRY> MakeAllFromDataReader(IDataReader reader)
        {
            var list = new List<CBT_TR_AAP_PAGE_FLAG_ENTRY>();
            // Each Read moves to the next row until the reader is exhausted; an empty result gives
            // an empty list, never null.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;
        }

        #endregion
    }
}
