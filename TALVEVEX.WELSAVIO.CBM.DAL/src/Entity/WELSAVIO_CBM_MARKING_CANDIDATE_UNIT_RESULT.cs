/*
 * Entity for one row of WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT, holding a unit's SCORE,
 * DETAILS, PARAMETERS and the integer state columns for a candidate paper result. Objects come
 * from the full constructor or from ReadFromDataReader, which copies the current reader row column
 * by column using SQLValue conversions. MakeFromDataReader and MakeAllFromDataReader advance the
 * reader and build one object or a list. The class is partial, so other declarations of it can add
 * members.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
	// table : WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT
	//	WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT (
	//		SID                            VARCHAR2 (40 BYTE)             NOT NULL,
	//		CANDIDATE_PAPER_RESULT         VARCHAR2 (40 BYTE)             NOT NULL,
	//		UNIT                           VARCHAR2 (40 BYTE)             NOT NULL,
	//		CANDIDATE_UNIT_SEQ             INTEGER                        NOT NULL,
	//		SCORE                          FLOAT (126),
	//		DETAILS                        VARCHAR2 (2000 BYTE),
	//		PARAMETERS                     VARCHAR2 (2000 BYTE),
	//		XF_BUNDLE                      INTEGER,
	//		ANSWER_STATE                   INTEGER,
	//		ERROR_CODE                     INTEGER,
	//		CONSTRAINT PK_WELSAVIO_CBM_MKCUR PRIMARY KEY ( SID )
	//		ENABLE VALIDATE
	//	)
	// 
	public partial class WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT
	{
		/// <summary>
		/// Leaves every field at its default, which is null for strings and zero for numbers.
		/// ReadFromDataReader relies on it through its object initializer.
		/// </summary>
		public WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT ()
		{
		}

		/// <summary>
		/// Sets all ten columns through the virtual properties rather than the fields, so a
		/// subclass that overrides a setter sees these values.
		/// </summary>
		public WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT (string sid, string candidatePaperResult, string unit, int candidateUnitSeq, float score, string details, string parameters, int xfBundle, int answerState, int errorCode)
			: this ()
		{
			SID = sid;
			CANDIDATE_PAPER_RESULT = candidatePaperResult;
			UNIT = unit;
			CANDIDATE_UNIT_SEQ = candidateUnitSeq;
			SCORE = score;
			DETAILS = details;
			PARAMETERS = parameters;
			XF_BUNDLE = xfBundle;
			ANSWER_STATE = answerState;
			ERROR_CODE = errorCode;
		}

		/// <summary>
		/// Needs the reader to be on a row already, with all ten columns present in the result.
		/// Strings go through GetString, the integer columns through GetInt and SCORE through
		/// GetSingle. How each of these treats a database null is decided inside SQLValue.
		/// </summary>
		public static WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT ReadFromDataReader (IDataReader reader)
		{
			return new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT
			  {
				  SID = SQLValue.GetString (reader["SID"]),
				  
				  CANDIDATE_PAPER_RESULT = SQLValue.GetString (reader["CANDIDATE_PAPER_RESULT"]),
				  
				  UNIT = SQLValue.GetString (reader["UNIT"]),
				  
				  CANDIDATE_UNIT_SEQ = SQLValue.GetInt (reader["CANDIDATE_UNIT_SEQ"]),
				  
				  SCORE = SQLValue.GetSingle (reader["SCORE"]),
				  
				  DETAILS = SQLValue.GetString (reader["DETAILS"]),
				  
				  PARAMETERS = SQLValue.GetString (reader["PARAMETERS"]),
				  
				  XF_BUNDLE = SQLValue.GetInt (reader["XF_BUNDLE"]),
				  
				  ANSWER_STATE = SQLValue.GetInt (reader["ANSWER_STATE"]),

				  ERROR_CODE = SQLValue.GetInt(reader["ERROR_CODE"]),

			  };
		}

		/// <summary>
		/// Calls Read once and turns the next row into an object, or returns null when the reader
		/// is at its end. The reader is left open.
		/// </summary>
		public static WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT MakeFromDataReader (IDataReader reader)
		{
			return reader.Read ()
					   ? ReadFromDataReader (reader)
					   : null;
		}

		/// <summary>
		/// Collects every remaining row in result order. An empty result gives an empty list, not
		/// null.
		/// </summary>
		public static List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> MakeAllFromDataReader (
			IDataReader reader)
		{
			List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> result =
				new List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>();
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
		
		// 试卷成绩
		public virtual string CANDIDATE_PAPER_RESULT
		{
			get { return candidatePaperResult; }
			set { candidatePaperResult = value;}
		}
		
		// UNIT
		public virtual string UNIT
		{
			get { return unit; }
			set { unit = value;}
		}
		
		// 试卷结构的子项序号
		public virtual int CANDIDATE_UNIT_SEQ
		{
			get { return candidateUnitSeq; }
			set { candidateUnitSeq = value;}
		}
		
		// 得分
		public virtual float SCORE
		{
			get { return score; }
			set { score = value;}
		}
		
		// 响应明细
		public virtual string DETAILS
		{
			get { return details; }
			set { details = value;}
		}
		
		// PARAMETERS
		public virtual string PARAMETERS
		{
			get { return parameters; }
			set { parameters = value;}
		}
		
		// 小分包号
		public virtual int XF_BUNDLE
		{
			get { return xfBundle; }
			set { xfBundle = value;}
		}
		
		// 答卷类状态
		public virtual int ANSWER_STATE
		{
			get { return answerState; }
			set { answerState = value;}
		}

        /// <summary>
        /// Backed by the detailsErrorCode field rather than a field named after the column.
        /// ReadFromDataReader fills it from the ERROR_CODE column.
        /// </summary>
        public virtual int ERROR_CODE
		{
			get { return detailsErrorCode; }
			set { detailsErrorCode = value;}
		}

		/// <summary>
		/// Private backing fields for the ten properties above, one for each column the reader
		/// copies.
		/// </summary>
		string sid;
		string candidatePaperResult;
		string unit;
		int candidateUnitSeq;
		float score;
		string details;
		string parameters;
		int xfBundle;
		int answerState;
        int detailsErrorCode;
	};

}
