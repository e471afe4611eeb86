/*
 * Maps marking unit rows from a data reader into entities and collects their SIDs.
 * ReadFromDataReader maps only the current row, while MakeFromDataReader and MakeAllFromDataReader
 * call Read themselves and return null or an empty list when no row is left.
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

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
	public partial class WELSAVIO_CBM_MARKING_UNIT
	{
		public WELSAVIO_CBM_MARKING_UNIT() { }
		/// <summary>
		/// The markCode argument is stored in MARK_MODE; every other argument goes to the property
		/// with the matching name.
		/// </summary>
		public WELSAVIO_CBM_MARKING_UNIT(string sid, string mkPaper, string name, int seq, int markCode, string sn, string intfCode, string intfParams, string zgtParams)
			: this()
		{
			this.SID = sid;
			this.MK_PAPER = mkPaper;
			this.NAME = name;
			this.SEQ = seq;
			this.MARK_MODE = markCode;
			this.SN = sn;
			this.INTF_CODE = intfCode;
			this.INTF_PARAMS = intfParams;
			this.ZGT_PARAMS = zgtParams;
		}

        public static WELSAVIO_CBM_MARKING_UNIT ReadFromDataReader(IDataReader reader)
        {
			// Uses the parameterless constructor and sets each of the nine properties from the
			// column of the same name.
			return new WELSAVIO_CBM_MARKING_UNIT
			{
				SID = SQLValue.GetString(reader["SID"]),
MK_PAPER = SQLValue.GetString(reader["MK_PAPER"]),
NAME = SQLValue.GetString(reader["NAME"]),
SEQ = SQLValue.GetInt(reader["SEQ"]),
MARK_MODE = SQLValue.GetInt(reader["MARK_MODE"]),
SN = SQLValue.GetString(reader["SN"]),
INTF_CODE = SQLValue.GetString(reader["INTF_CODE"]),
INTF_PARAMS = SQLValue.GetString(reader["INTF_PARAMS"]),
ZGT_PARAMS = SQLValue.GetString(reader["ZGT_PARAMS"]),


			};
		}

		public static WELSAVIO_CBM_MARKING_UNIT MakeFromDataReader(IDataReader reader)
		{
			if (reader.Read())
				return ReadFromDataReader(reader);
			else
				return null;
		}

		public static List<WELSAVIO_CBM_MARKING_UNIT> MakeAllFromDataReader(IDataReader reader)
		{
			List<WELSAVIO_CBM_MARKING_UNIT> entitys = new List<WELSAVIO_CBM_MARKING_UNIT>();
			// Reads to the end of the reader, so no rows remain for later use.
			while (reader.Read())
			{
				entitys.Add(ReadFromDataReader(reader));
			}
			return entitys;
		}


		/// <summary>
		/// Returns the SIDs in input order and keeps duplicates and null SIDs; a null element in
		/// the input throws NullReferenceException when its SID is read.
		/// </summary>
		public static List<string> GetMarkingUnitSIDs(IEnumerable<WELSAVIO_CBM_MARKING_UNIT> entity_markingUnits)
		{
			List<string> UnitSIDs = new List<string>();
			foreach (var r in entity_markingUnits)
			{
				UnitSIDs.Add(r.SID);
			}
			return UnitSIDs;
		}

		public virtual System.String SID { get; set; }
		public virtual System.String MK_PAPER { get; set; }
		public virtual System.String NAME { get; set; }
		public virtual System.Int32 SEQ { get; set; }
		public virtual System.Int32 MARK_MODE { get; set; }
		public virtual System.String SN { get; set; }
		public virtual System.String INTF_CODE { get; set; }
		public virtual System.String INTF_PARAMS { get; set; }
		public virtual System.String ZGT_PARAMS { get; set; }

	}
}
