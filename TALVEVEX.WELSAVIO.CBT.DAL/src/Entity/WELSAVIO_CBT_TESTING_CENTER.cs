/*
 * Holds one testing-center row, with SID, CODE, NAME and TESTING as strings, and turns data-reader
 * rows into such objects. ReadFromDataReader copies the reader's current row. MakeFromDataReader
 * advances one row and returns null when there is none. MakeAllFromDataReader reads until the end
 * and returns an empty list for no rows.
 */
using System.Data;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
	public class WELSAVIO_CBT_TESTING_CENTER
	{
		public WELSAVIO_CBT_TESTING_CENTER() { }
        public WELSAVIO_CBT_TESTING_CENTER(string sid, string code, string name, string testing)
        {
            this.SID = sid;
            this.CODE = code;
            this.NAME = name;
            this.TESTING = testing;
        }

		/// <summary>
		/// This does not call Read itself, so the reader must already be on a row. The result set
		/// must contain all four columns by these names.
		/// </summary>
		public static WELSAVIO_CBT_TESTING_CENTER ReadFromDataReader(IDataReader reader)
        {
			WELSAVIO_CBT_TESTING_CENTER ety = new WELSAVIO_CBT_TESTING_CENTER();
			ety.SID                                = SQLValue.GetString(reader["SID"]);                                
			ety.CODE                               = SQLValue.GetString(reader["CODE"]);                               
			ety.NAME                               = SQLValue.GetString(reader["NAME"]);                               
			ety.TESTING                            = SQLValue.GetString(reader["TESTING"]);                            

			return ety;
		}

		public static WELSAVIO_CBT_TESTING_CENTER MakeFromDataReader(IDataReader reader)
		{
			// Only the first row is consumed; any further rows stay unread in the reader.
			if (reader.Read())
			{
				return ReadFromDataReader(reader);
			}

			return null;
		}

        public static List<WELSAVIO_CBT_TESTING_CENTER> MakeAllFromDataReader(IDataReader reader)
		{
            List<WELSAVIO_CBT_TESTING_CENTER> ret = new List<WELSAVIO_CBT_TESTING_CENTER>();

            while (reader.Read())
			{
				ret.Add(ReadFromDataReader(reader));
			}
			return ret;
		}
	
		private string _SID ;
		public virtual string SID
		{
			set { this._SID = value; }
			get { return this._SID; }
		}

		private string _CODE;
		public virtual string CODE
		{
			set { this._CODE = value; }
			get { return this._CODE; }
		}

		private string _NAME;
		public virtual string NAME
		{
			set { this._NAME = value; }
			get { return this._NAME; }
		}

		private string _TESTING;
		public virtual string TESTING
		{
			set { this._TESTING = value; }
			get { return this._TESTING; }
		}

	}


}
