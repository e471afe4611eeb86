/*
 * Entity for WELSAVIO_CBM_MARKING_EXAM rows, holding SID, NAME, CODE and TR_EXAM_SID, with
 * converters to and from the NCREMKExam model. ReadFromDataReader copies the reader's current row,
 * and MakeFromDataReader and MakeAllFromDataReader advance the reader for one row or for all
 * remaining rows. The two static mappers translate between entity and model and return null for a
 * null input.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
	// (@范例):
	// table : WELSAVIO_CBM_MARKING_EXAM
	//	WELSAVIO_CBM_MARKING_EXAM (
	//		SID                            VARCHAR2 (40 BYTE)             NOT NULL,
	//		NAME                           VARCHAR2 (40 BYTE),
	//		CODE                           VARCHAR2 (40 BYTE),
	//		TR_EXAM_SID                    VARCHAR2 (40 BYTE),
	//		CONSTRAINT XPK_EXAM_DEFINE PRIMARY KEY ( SID )
	//		ENABLE VALIDATE
	//	)
	// 
	public class WELSAVIO_CBM_MARKING_EXAM
	{
		public WELSAVIO_CBM_MARKING_EXAM ()
		{
		}

		public WELSAVIO_CBM_MARKING_EXAM (string sid, string name, string code, string tr_exam_sid)
			: this ()
		{
			SID = sid;
			NAME = name;
			CODE = code;
			TR_EXAM_SID = tr_exam_sid;
		}

		/// <summary>
		/// The reader must already be on a row that contains all four columns. Each value is read
		/// as a string.
		/// </summary>
		public static WELSAVIO_CBM_MARKING_EXAM ReadFromDataReader (IDataReader reader)
		{
			return new WELSAVIO_CBM_MARKING_EXAM
			  {
				  SID = SQLValue.GetString (reader["SID"]),
				  NAME = SQLValue.GetString (reader["NAME"]),
				  CODE = SQLValue.GetString (reader["CODE"]),

				  TR_EXAM_SID = SQLValue.GetString(reader["TR_EXAM_SID"])

			  };
		}

		/// <summary>
		/// Reads the next row, or returns null at the end of the result.
		/// </summary>
		public static WELSAVIO_CBM_MARKING_EXAM MakeFromDataReader (IDataReader reader)
		{
			return reader.Read ()
					   ? ReadFromDataReader (reader)
					   : null;
		}

		/// <summary>
		/// Gathers every remaining row; no rows yields an empty list.
		/// </summary>
		public static List<WELSAVIO_CBM_MARKING_EXAM> MakeAllFromDataReader (
			IDataReader reader)
		{
			List<WELSAVIO_CBM_MARKING_EXAM> result =
				new List<WELSAVIO_CBM_MARKING_EXAM>();
			while (reader.Read ())
			{
				result.Add (ReadFromDataReader (reader));
			}
			return result;
		}


		public virtual string SID
		{
			get { return sid; }
			set { sid = value; }
		}

		public virtual string NAME
		{
			get { return name; }
			set { name = value; }
		}

		public virtual string CODE
		{
			get { return code; }
			set { code = value; }
		}

		public virtual string TR_EXAM_SID
		{
			get { return tR_EXAM_SID; }
			set { tR_EXAM_SID = value; }
		}




		string sid;
		string name;
		string code;
		string tR_EXAM_SID;

        /// <summary>
        /// A null entity yields null. SID, NAME and CODE go to the NCREMKExam constructor, and
        /// TR_EXAM_SID is set afterwards through the TRExamSID property.
        /// </summary>
        public static NCREMKExam MakeMarkingExamFromEntity(Entity.WELSAVIO_CBM_MARKING_EXAM entity_mkExam)
        {
            if (entity_mkExam == null) return null;
            return new NCREMKExam(entity_mkExam.SID, entity_mkExam.NAME, entity_mkExam.CODE)
            {
                TRExamSID = entity_mkExam.TR_EXAM_SID
            };
        }
        /// <summary>
        /// A null model yields null. Otherwise the model's SID, Name, Code and TRExamSID are passed
        /// in that order as sid, name, code and tr_exam_sid.
        /// </summary>
        public static WELSAVIO_CBM_MARKING_EXAM MakeEntityFromMarkingExam(NCREMKExam mkExam)
        {
            if (mkExam == null) return null;
            return new WELSAVIO_CBM_MARKING_EXAM(mkExam.SID, mkExam.Name, mkExam.Code, mkExam.TRExamSID);
        }


	};

}
