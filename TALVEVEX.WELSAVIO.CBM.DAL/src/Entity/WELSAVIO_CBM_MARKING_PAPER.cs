/*
 * Entity for WELSAVIO_CBM_MARKING_PAPER rows, each naming a paper under a marking testing together
 * with its name, code and data name, plus converters to and from the NCREMKPaper model. Rows come
 * in through ReadFromDataReader, which is called by MakeFromDataReader for one row or by
 * MakeAllFromDataReader for all remaining rows. MakeMarkingPaperFromEntity and
 * MakeMarkingPapersFromEntities turn entities into models, and MakeEntityFromMarkingPaper turns a
 * model back into an entity. Each of these converters returns null for a null input.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

using TALVEVEX.WELSAVIO.CBM.Model.Marking;
namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
	// (@范例):
	// table : WELSAVIO_CBM_MARKING_PAPER
	//	WELSAVIO_CBM_MARKING_PAPER (
	//		SID                            VARCHAR2 (40 BYTE)             NOT NULL,
	//		MK_TESTING                     VARCHAR2 (40 BYTE),
	//		PAPER                          VARCHAR2 (40 BYTE),
	//		PAPER_NAME                     VARCHAR2 (800 BYTE),
	//		PAPER_CODE                     VARCHAR2 (20 BYTE),
	//		PAPER_DATA_NAME                VARCHAR2 (512 BYTE),
	//		CONSTRAINT PK_WELSAVIO_CBM_MKPAPER PRIMARY KEY ( SID )
	//		ENABLE VALIDATE
	//	)
	// 
	public class WELSAVIO_CBM_MARKING_PAPER
	{
		public WELSAVIO_CBM_MARKING_PAPER ()
		{
		}

		public WELSAVIO_CBM_MARKING_PAPER (string sid, string mkTesting, string paper, string paperName, string paperCode, string paperDataName)
			: this ()
		{
			SID = sid;
			MK_TESTING = mkTesting;
			PAPER = paper;
			PAPER_NAME = paperName;
			PAPER_CODE = paperCode;
			PAPER_DATA_NAME = paperDataName;
		}

		/// <summary>
		/// Needs the reader to be on a row that has all six columns. Every value is read as a
		/// string through SQLValue.GetString.
		/// </summary>
		public static WELSAVIO_CBM_MARKING_PAPER ReadFromDataReader (IDataReader reader)
		{
			return new WELSAVIO_CBM_MARKING_PAPER
			  {
				  SID = SQLValue.GetString (reader["SID"]),
				  
				  MK_TESTING = SQLValue.GetString (reader["MK_TESTING"]),
				  
				  PAPER = SQLValue.GetString (reader["PAPER"]),
				  
				  PAPER_NAME = SQLValue.GetString (reader["PAPER_NAME"]),
				  
				  PAPER_CODE = SQLValue.GetString (reader["PAPER_CODE"]),

				  PAPER_DATA_NAME = SQLValue.GetString(reader["PAPER_DATA_NAME"]),

			  };
		}

		/// <summary>
		/// Advances once and returns that row, or null when nothing is left to read.
		/// </summary>
		public static WELSAVIO_CBM_MARKING_PAPER MakeFromDataReader (IDataReader reader)
		{
			return reader.Read ()
					   ? ReadFromDataReader (reader)
					   : null;
		}

		/// <summary>
		/// Reads to the end of the result; with no rows the list is empty, not null.
		/// </summary>
		public static List<WELSAVIO_CBM_MARKING_PAPER> MakeAllFromDataReader (
			IDataReader reader)
		{
			List<WELSAVIO_CBM_MARKING_PAPER> result =
				new List<WELSAVIO_CBM_MARKING_PAPER>();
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
		
		// 考试任务
		public virtual string MK_TESTING
		{
			get { return mK_TESTING; }
			set { mK_TESTING = value;}
		}
		
		// PAPER
		public virtual string PAPER
		{
			get { return paper; }
			set { paper = value;}
		}
		
		// 试卷名称
		public virtual string PAPER_NAME
		{
			get { return paperName; }
			set { paperName = value;}
		}
		
		// 试卷编号
		public virtual string PAPER_CODE
		{
			get { return paperCode; }
			set { paperCode = value;}
		}
		
		// 试卷数据
		public virtual string PAPER_DATA_NAME
		{
			get { return paperDataName; }
			set { paperDataName = value;}
		}
		
		
		
		/// <summary>
		/// Backing fields for the six column properties.
		/// </summary>
		string sid;
		string mK_TESTING;
		string paper;
		string paperName;
		string paperCode;
		string paperDataName;


        /// <summary>
        /// Passes the six columns to the NCREMKPaper constructor in table order: SID, MK_TESTING,
        /// PAPER, PAPER_NAME, PAPER_CODE and PAPER_DATA_NAME.
        /// </summary>
        public static NCREMKPaper MakeMarkingPaperFromEntity(WELSAVIO_CBM_MARKING_PAPER entity_MarkingPaper)
        {
            if (entity_MarkingPaper == null) return null;
            NCREMKPaper paper = new NCREMKPaper(entity_MarkingPaper.SID, entity_MarkingPaper.MK_TESTING,
                entity_MarkingPaper.PAPER, entity_MarkingPaper.PAPER_NAME,
                entity_MarkingPaper.PAPER_CODE, entity_MarkingPaper.PAPER_DATA_NAME);
            return paper;
        }

        /// <summary>
        /// A null sequence returns null, and an empty one returns an empty list. A null element is
        /// not skipped: MakeMarkingPaperFromEntity returns null for it, so the list holds a null at
        /// that position. For example, three inputs with the second one null give a three-item list
        /// whose second item is null.
        /// </summary>
        public static List<NCREMKPaper> MakeMarkingPapersFromEntities(IEnumerable<WELSAVIO_CBM_MARKING_PAPER> entity_MarkingPapers)
        {
            if (entity_MarkingPapers == null) return null;
            List<NCREMKPaper> result = new List<NCREMKPaper>();

            foreach (WELSAVIO_CBM_MARKING_PAPER entity_MarkingPaper in entity_MarkingPapers)
            {
                result.Add(MakeMarkingPaperFromEntity(entity_MarkingPaper));
            }
            return result;
        }
        /// <summary>
        /// Assigns by property name rather than by constructor order. MK_TESTING takes
        /// TRTestingSID, and both PAPER and PAPER_CODE are filled from PaperCode, so the entity's
        /// PAPER always equals its PAPER_CODE.
        /// </summary>
        public static WELSAVIO_CBM_MARKING_PAPER MakeEntityFromMarkingPaper(NCREMKPaper markingPaper)
        {
            if (markingPaper == null) return null;
            WELSAVIO_CBM_MARKING_PAPER paper = new WELSAVIO_CBM_MARKING_PAPER
            {
                SID=markingPaper.SID,
                MK_TESTING = markingPaper.TRTestingSID,
                PAPER = markingPaper.PaperCode,
                PAPER_NAME = markingPaper.PaperName,
                PAPER_CODE = markingPaper.PaperCode,
                PAPER_DATA_NAME = markingPaper.PaperDataName
            };
            return paper;
        }

	};

}
