/*
 * Holds one row of three string columns (SID, PAPER_SID, DIV_VAL) and maps it from an IDataReader.
 * ReadFromDataReader reads the current row. MakeFromDataReader reads at most one row, and
 * MakeAllFromDataReader reads them all, each advancing the reader itself.
 */
using System.Collections.Generic;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 计时线实体类
	/// </summary>
	public class CBT_QB_TIMING_LINE
	{
public CBT_QB_TIMING_LINE()
		{}
	    /// <summary>
	    /// Stores the arguments as they are given; null values are accepted.
	    /// </summary>
	    public CBT_QB_TIMING_LINE(string sid,string paperSID,string divVal)
		{
            this.SID = sid;
            this.PAPER_SID = paperSID;
            this.DIV_VAL = divVal;
		}

        /// <summary>
        /// Requires the reader to be on a row that has all three columns by name.
        /// </summary>
        public static CBT_QB_TIMING_LINE ReadFromDataReader(IDataReader reader)
        {
            return new CBT_QB_TIMING_LINE()
            {
                SID = SQLValue.GetString(reader["SID"]),
                PAPER_SID = SQLValue.GetString(reader["PAPER_SID"]),
                DIV_VAL = SQLValue.GetString(reader["DIV_VAL"])
            };
        }

        /// <summary>
        /// Returns null when Read finds no row, and leaves any later rows unread.
        /// </summary>
        public static CBT_QB_TIMING_LINE MakeFromDataReader(IDataReader reader)
        {
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Consumes all remaining rows. It returns an empty list when there are none.
        /// </summary>
        public static List<CBT_QB_TIMING_LINE> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_TIMING_LINE> lst = new List<CBT_QB_TIMING_LINE>();

            while (reader.Read())
            {
                lst.Add(ReadFromDataReader(reader));
            }

            return lst;
        }


		private string fieldSID;
		 public virtual string SID
		{
			get { return this.fieldSID; }
            set { this.fieldSID = value; }
		}

		private string fieldPAPER_SID;
		 public virtual string PAPER_SID
		{
			get { return this.fieldPAPER_SID; }
            set { this.fieldPAPER_SID = value; }
		}

		private string fieldDIV_VAL;
		 public virtual string DIV_VAL
		{
			get { return this.fieldDIV_VAL; }
            set { this.fieldDIV_VAL = value; }
		}

	}
}
