/*
 * Maps manual mark data rows from a data reader into plain entities, one property per column, with
 * two columns read as single-precision floats and one as an int.
 */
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
	public class WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY
	{
		public WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY() { }

        public static WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY ReadFromDataReader(IDataReader reader)
        {
			// Maps the current row without moving the reader, so the column names here must match
			// the query's column aliases exactly.
			return new WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY
			{
				ZKZH = SQLValue.GetString(reader["ZKZH"]),
KMH = SQLValue.GetString(reader["KMH"]),
INCODE = SQLValue.GetString(reader["INCODE"]),
TIH = SQLValue.GetString(reader["TIH"]),
TAOH = SQLValue.GetString(reader["TAOH"]),
EMFS = SQLValue.GetSingle(reader["EMFS"]),
ZDZT = SQLValue.GetInt(reader["ZDZT"]),
FS = SQLValue.GetSingle(reader["FS"]),


			};
		}

		public static WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY MakeFromDataReader(IDataReader reader)
		{
			// Advances one row and returns null when the result is empty.
			if (reader.Read())
				return ReadFromDataReader(reader);
			else
				return null;
		}

		public static List<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY> MakeAllFromDataReader(IDataReader reader)
		{
			List<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY> entitys = new List<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY>();
			// Reads to the end of the reader; an empty result gives an empty list.
			while (reader.Read())
			{
				entitys.Add(ReadFromDataReader(reader));
			}
			return entitys;
		}

		public string ZKZH { get; set; }
		public string KMH { get; set; }
		public string INCODE { get; set; }
		public string TIH { get; set; }
		public string TAOH { get; set; }
		public float EMFS { get; set; }
		public int ZDZT { get; set; }
		public float FS { get; set; }
	}
}
