/*
 * Holds one testing-open row (name, batch, begin and end times, room, testing, and two usage
 * counters) and builds such objects from a data reader. The three static factories share one
 * mapping: ReadFromDataReader copies the current row, MakeFromDataReader reads at most one row or
 * returns null, and MakeAllFromDataReader collects every remaining row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
	
	public class WELSAVIO_CBT_TESTING_OPEN
	{
		public WELSAVIO_CBT_TESTING_OPEN() { }
		/// <summary>
		/// USING_STATE and USING_STATE_ENABLED_COUNT are not set here, so they stay 0 until
		/// assigned or read from a row.
		/// </summary>
		public WELSAVIO_CBT_TESTING_OPEN(string sid, string name, int batch, DateTime beginTime, DateTime endTime, string testRoom, string testing)
		{
			this.SID = sid;
			this.NAME = name;
			this.BATCH = batch;
			this.BEGIN_TIME = beginTime;
			this.END_TIME = endTime;
			this.TEST_ROOM = testRoom;
			this.TESTING = testing;
		}

		/// <summary>
		/// Needs the reader on a row. Unlike the constructor, this also requires the USING_STATE
		/// and USING_STATE_ENABLED_COUNT columns, so any query whose rows feed it must select them.
		/// </summary>
		public static WELSAVIO_CBT_TESTING_OPEN ReadFromDataReader(IDataReader reader)
        {
            WELSAVIO_CBT_TESTING_OPEN ety = new WELSAVIO_CBT_TESTING_OPEN();
			ety.SID                                = SQLValue.GetString(reader["SID"]);                                
			ety.NAME                               = SQLValue.GetString(reader["NAME"]);                               
			ety.BATCH                              = SQLValue.GetInt(reader["BATCH"]);                              
			// BEGIN_TIME and END_TIME are converted by SQLValue.GetDateTime. This code does not
			// check that the begin time precedes the end time.
			ety.BEGIN_TIME                         = SQLValue.GetDateTime(reader["BEGIN_TIME"]);                         
			ety.END_TIME                           = SQLValue.GetDateTime(reader["END_TIME"]);                           
			ety.TEST_ROOM                          = SQLValue.GetString(reader["TEST_ROOM"]);                          
			ety.TESTING                            = SQLValue.GetString(reader["TESTING"]);                            

			ety.USING_STATE                        = SQLValue.GetInt(reader["USING_STATE"]);
			ety.USING_STATE_ENABLED_COUNT          = SQLValue.GetInt(reader["USING_STATE_ENABLED_COUNT"]);

			return ety;
		}

		public static WELSAVIO_CBT_TESTING_OPEN MakeFromDataReader(IDataReader reader)
		{
			// A reader with no rows gives null, not an empty object.
			if (reader.Read())
			{
				return ReadFromDataReader(reader);
			}

			return null;
		}

		public static List<WELSAVIO_CBT_TESTING_OPEN> MakeAllFromDataReader(IDataReader reader)
		{
			List<WELSAVIO_CBT_TESTING_OPEN> ret = new List<WELSAVIO_CBT_TESTING_OPEN>();

			// Each Read advances one row. A reader already partly consumed yields only its
			// remaining rows.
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

		private string _NAME;
		public virtual string NAME
		{
			set { this._NAME = value; }
			get { return this._NAME; }
		}

		private int _BATCH;
		public virtual int BATCH
		{
			set { this._BATCH = value; }
			get { return this._BATCH; }
		}


		private int _USING_STATE;
		public virtual int USING_STATE
		{
			set { this._USING_STATE = value; }
			get { return this._USING_STATE; }
		}

		private DateTime _BEGIN_TIME;
		public virtual DateTime BEGIN_TIME
		{
			set { this._BEGIN_TIME = value; }
			get { return this._BEGIN_TIME; }
		}

		private DateTime _END_TIME;
		public virtual DateTime END_TIME
		{
			set { this._END_TIME = value; }
			get { return this._END_TIME; }
		}

		private string _TEST_ROOM;
		public virtual string TEST_ROOM
		{
			set { this._TEST_ROOM = value; }
			get { return this._TEST_ROOM; }
		}

		private string _TESTING;
		public virtual string TESTING
		{
			set { this._TESTING = value; }
			get { return this._TESTING; }
		}

		private int _USING_STATE_ENABLED_COUNT;
		public virtual int USING_STATE_ENABLED_COUNT
		{
			set { this._USING_STATE_ENABLED_COUNT = value; }
			get { return this._USING_STATE_ENABLED_COUNT; }
		}

	}


}
