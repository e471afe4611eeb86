/*
 * Entity for one row of WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY, an answer entry linked
 * to a unit result through CANDIDATE_UNIT_RESULT that carries the item, interaction and answer
 * texts. ReadFromDataReader turns the current reader row into an object, while MakeFromDataReader
 * and MakeAllFromDataReader move the reader and call it for one row or for all remaining rows.
 * Besides the nine columns in the table sketch above, it also carries ANSWER_STATS, which the
 * reader fills but the constructor does not. The view entry class derives from this one and reuses
 * its properties.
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
	public class WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY
	{
		public WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY ()
		{
		}

		/// <summary>
		/// Sets the nine listed columns through the virtual properties. ANSWER_STATS is not a
		/// parameter, so it stays null.
		/// </summary>
		public WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY (string sid, string candidateUnitResult, string pageResponse, string item, string subItem, string interaction, string answerContent, string answerDisplay, string answerParameters)
			: this ()
		{
			SID = sid;
			CANDIDATE_UNIT_RESULT = candidateUnitResult;
			PAGE_RESPONSE = pageResponse;
			ITEM = item;
			SUBITEM = subItem;
			INTERACTION = interaction;
			ANSWER_CONTENT = answerContent;
			ANSWER_DISPLAY = answerDisplay;
			ANSWER_PARAMETERS = answerParameters;
		}

		/// <summary>
		/// The reader must already be on a row, and all ten columns read here, including
		/// ANSWER_STATS, must be present in the result. Every value is read as a string through
		/// SQLValue.GetString.
		/// </summary>
		public static WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY ReadFromDataReader (IDataReader reader)
		{
			return new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY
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

              };
		}

		/// <summary>
		/// Makes one Read call and returns the next row as an object, or null once the reader is
		/// exhausted. It neither skips further rows nor closes the reader.
		/// </summary>
		public static WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY MakeFromDataReader (IDataReader reader)
		{
			return reader.Read ()
					   ? ReadFromDataReader (reader)
					   : null;
		}

		/// <summary>
		/// Calls Read until it returns false, adding one object per row in result order. With no
		/// rows the list is empty rather than null.
		/// </summary>
		public static List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> MakeAllFromDataReader (
			IDataReader reader)
		{
			List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> result =
				new List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY>();
			while (reader.Read ())
			{
				result.Add (ReadFromDataReader (reader));
			}
			return result;
		}

		public virtual string SID
		{
			get { return sid; }
			set { sid = value;}
		}
		
		// 试卷子项（题）成绩实体
		public virtual string CANDIDATE_UNIT_RESULT
		{
			get { return candidateUnitResult; }
			set { candidateUnitResult = value;}
		}
		
		// 页面响应
		public virtual string PAGE_RESPONSE
		{
			get { return pageResponse; }
			set { pageResponse = value;}
		}
		
		// ITEM
		public virtual string ITEM
		{
			get { return item; }
			set { item = value;}
		}
		
		// SUBITEM
		public virtual string SUBITEM
		{
			get { return subItem; }
			set { subItem = value;}
		}
		
		// INTERACTION
		public virtual string INTERACTION
		{
			get { return interaction; }
			set { interaction = value;}
		}
		
		// 答案内容
		public virtual string ANSWER_CONTENT
		{
			get { return answerContent; }
			set { answerContent = value;}
		}
		
		// 答案展现
		public virtual string ANSWER_DISPLAY
		{
			get { return answerDisplay; }
			set { answerDisplay = value;}
		}
		
		// 答题参数
		public virtual string ANSWER_PARAMETERS
		{
			get { return answerParameters; }
			set { answerParameters = value;}
		}

        /// <summary>
        /// Has no column in the sketch above and no constructor parameter. Its value comes only
        /// from ReadFromDataReader or this setter.
        /// </summary>
        public virtual string ANSWER_STATS
		{
			get { return answerStats; }
			set { answerStats = value;}
		}

		
		
		
		/// <summary>
		/// Private storage for the ten properties; each one is null until it is set.
		/// </summary>
		string sid;
		string candidateUnitResult;
		string pageResponse;
		string item;
		string subItem;
		string interaction;
		string answerContent;
		string answerDisplay;
		string answerParameters;
        string answerStats;
	};

}
