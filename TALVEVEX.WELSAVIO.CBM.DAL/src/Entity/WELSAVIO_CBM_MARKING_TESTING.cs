/*
 * Converts marking testing data between three forms: reader rows, this flat entity, and the
 * NCREMKTesting model. The entity holds the exam only as its SID in MK_EXAM. Turning the entity
 * into the model resolves that SID through an optional exam source, and turning the model back
 * reads the SID again through GetMarkingExamSID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.Biz.Model;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Profile;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
	public class WELSAVIO_CBM_MARKING_TESTING
	{
		public WELSAVIO_CBM_MARKING_TESTING() { }
		/// <summary>
		/// Chains to the parameterless constructor, then copies the arguments in order; callers
		/// pass them by position, so swapping two string arguments still compiles but stores values
		/// in the wrong fields.
		/// </summary>
		public WELSAVIO_CBM_MARKING_TESTING(string sid, string mkExam, string name, string code, string tr_testing_sid)
			: this()
		{
			this.SID = sid;
			this.MK_EXAM = mkExam;
			this.NAME = name;
			this.CODE = code;
			this.TR_TESTING_SID = tr_testing_sid;
		}

        public static WELSAVIO_CBM_MARKING_TESTING ReadFromDataReader(IDataReader reader)
        {
			return new WELSAVIO_CBM_MARKING_TESTING
			{
				SID = SQLValue.GetString(reader["SID"]),
MK_EXAM = SQLValue.GetString(reader["MK_EXAM"]),
NAME = SQLValue.GetString(reader["NAME"]),
CODE = SQLValue.GetString(reader["CODE"]),
TR_TESTING_SID = SQLValue.GetString(reader["TR_TESTING_SID"]),


			};
		}

		public static WELSAVIO_CBM_MARKING_TESTING MakeFromDataReader(IDataReader reader)
		{
			if (reader.Read())
				return ReadFromDataReader(reader);
			else
				return null;
		}

		public static List<WELSAVIO_CBM_MARKING_TESTING> MakeAllFromDataReader(IDataReader reader)
		{
			List<WELSAVIO_CBM_MARKING_TESTING> entitys = new List<WELSAVIO_CBM_MARKING_TESTING>();
			while (reader.Read())
			{
				entitys.Add(ReadFromDataReader(reader));
			}
			return entitys;
		}

		/// <summary>
		/// Returns null for a null entity. Without an exam source, the SID in MK_EXAM is not
		/// resolved and this method leaves MarkingExam unset.
		/// </summary>
		public static NCREMKTesting MakeMarkingTestingFromEntity(WELSAVIO_CBM_MARKING_TESTING entity_mkTesting, INCREMKExamSource mkExamSource = null)
		{
			if (entity_mkTesting == null)
				return null;

			NCREMKTesting mkTesting = new NCREMKTesting(entity_mkTesting.SID, entity_mkTesting.NAME, entity_mkTesting.CODE);
			mkTesting.TRTestingSID = entity_mkTesting.TR_TESTING_SID;
			if (mkExamSource != null)
				mkTesting.MarkingExam = mkExamSource.GetMKExamBySID(entity_mkTesting.MK_EXAM);
			return mkTesting;
		}

		public static List<NCREMKTesting> MakeMarkingTestingsFromEntities(IEnumerable<WELSAVIO_CBM_MARKING_TESTING> entity_mkTestings, INCREMKExamSource mkExamSource = null)
		{      
			List<NCREMKTesting> mkTestings = new List<NCREMKTesting>();
			// Keeps the input order; a null element becomes a null entry in the result, and a null
			// collection throws when it is enumerated.
			foreach (var r in entity_mkTestings)
			{
				mkTestings.Add(MakeMarkingTestingFromEntity(r, mkExamSource));
			}
			return mkTestings;
		}

		public static WELSAVIO_CBM_MARKING_TESTING MakeEntityFromMarkingTesting(NCREMKTesting mkTesting)
		{
			if (mkTesting == null)
				return null;

			// The second argument fills MK_EXAM, so the exam reference survives the round trip
			// only as its SID.
			return new WELSAVIO_CBM_MARKING_TESTING(mkTesting.SID, mkTesting.GetMarkingExamSID(), mkTesting.Name, mkTesting.Code, mkTesting.TRTestingSID);
		}

		public virtual System.String SID { get; set; }
		public virtual System.String MK_EXAM { get; set; }
		public virtual System.String NAME { get; set; }
		public virtual System.String CODE { get; set; }
		public virtual System.String TR_TESTING_SID { get; set; }
	}
}
