/*
 * Maps one row of a joined result into an answer-entry object that extends the plain entry with
 * four more columns: CANDIDATE_PAPER_RESULT, TESTING, ASSESSMENT and PROVINCE_CODE.
 * ReadFromDataReader copies the current row, while MakeFromDataReader and MakeAllFromDataReader
 * advance the reader and call it for one row or for every remaining row. The four extra values
 * live in this class's own fields, and the inherited values go through the base class properties.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
	// (@范例):
	// table : WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY
	//	WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY (
	//		SID                            VARCHAR2 (40 BYTE)             NOT NULL,
	//		CANDIDATE_UNIT_RESULT          VARCHAR2 (40 BYTE)             NOT NULL,
	//		PAGE_RESPONSE                  VARCHAR2 (40 BYTE),
	//		ITEM                           VARCHAR2 (40 BYTE),
	//		SUBITEM                        VARCHAR2 (40 BYTE),
	//		INTERACTION                    VARCHAR2 (40 BYTE),
	//		ANSWER_CONTENT                 VARCHAR2 (2000 BYTE),
	//		ANSWER_DISPLAY                 VARCHAR2 (2000 BYTE),
	//		ANSWER_PARAMETERS              VARCHAR2 (2000 BYTE),
	//		CONSTRAINT PK_WELSAVIO_CBM_MKCUR_ENTRY PRIMARY KEY ( SID )
	//		ENABLE VALIDATE
	//	)
	// 
	public class VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY : WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY
	{
        /// <summary>
        /// Backing fields for the four columns that the base entry lacks. They start null and are
        /// filled only by ReadFromDataReader or the setters.
        /// </summary>
        string candidatePaperResult;
        string testing;
        string assessment;
        string provinceCode;

		public VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY ()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned on a row already, since it does not call Read. Every
		/// column named here must be in the result set: the nine entry columns, ANSWER_STATS and
		/// the four joined ones. A plain entry query without the joined columns therefore cannot be
		/// read with this method. Each value goes through SQLValue.GetString.
		/// </summary>
		public static VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY ReadFromDataReader (IDataReader reader)
		{
			return new VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY
			  {
				  SID = SQLValue.GetString (reader["SID"]),
				  
				  CANDIDATE_UNIT_RESULT = SQLValue.GetString (reader["CANDIDATE_UNIT_RESULT"]),
				  
				  PAGE_RESPONSE = SQLValue.GetString (reader["PAGE_RESPONSE"]),
				  
				  ITEM = SQLValue.GetString (reader["ITEM"]),
				  
				  SUBITEM = SQLValue.GetString (reader["SUBITEM"]),
				  
				  INTERACTION = SQLValue.GetString (reader["INTERACTION"]),
				  
				  ANSWER_CONTENT = SQLValue.GetString (reader["ANSWER_CONTENT"]),
				  
				  ANSWER_DISPLAY = SQLValue.GetString (reader["ANSWER_DISPLAY"]),

                  ANSWER_PARAMETERS = SQLValue.GetString(reader["ANSWER_PARAMETERS"]),

                ANSWER_STATS = SQLValue.GetString(reader["ANSWER_STATS"]),
                  CANDIDATE_PAPER_RESULT = SQLValue.GetString(reader["CANDIDATE_PAPER_RESULT"]),
                  PROVINCE_CODE = SQLValue.GetString(reader["PROVINCE_CODE"]),
                  ASSESSMENT = SQLValue.GetString(reader["ASSESSMENT"]),
                  TESTING = SQLValue.GetString(reader["TESTING"]),

			  };
		}

		/// <summary>
		/// Advances the reader once and returns the first unread row as an object, or null when no
		/// row is left. Later rows stay unread, and the reader is not closed.
		/// </summary>
		public static VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY MakeFromDataReader (IDataReader reader)
		{
			return reader.Read ()
					   ? ReadFromDataReader (reader)
					   : null;
		}

		/// <summary>
		/// Reads from the reader's current position to the end, so rows already consumed are
		/// skipped. No rows gives an empty list, never null, and closing the reader is left to the
		/// caller.
		/// </summary>
		public static List<VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> MakeAllFromDataReader (
			IDataReader reader)
		{
			List<VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> result =
				new List<VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY>();
			while (reader.Read ())
			{
				result.Add (ReadFromDataReader (reader));
			}
			return result;
		}

        /// <summary>
        /// This property and the three below are virtual wrappers over the fields above, with no
        /// checks or conversion.
        /// </summary>
        public virtual string CANDIDATE_PAPER_RESULT
        {
            get { return candidatePaperResult; }
            set { candidatePaperResult = value; }
        }

        public virtual string TESTING
        {
            get { return testing; }
            set { testing = value; }
        }

        public virtual string ASSESSMENT
        {
            get { return assessment; }
            set { assessment = value; }
        }

        public virtual string PROVINCE_CODE
        {
            get { return provinceCode; }
            set { provinceCode = value; }
        }

	};

}
