/*
 * Holds the remaining-time tip setting of an assessment within a testing and builds it from data
 * reader rows. Each property maps to the column of the same name, and SETTING_TIP_TIMING_REMAIN is
 * read as a float through SQLValue.GetSingle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
         
    /// <summary>
	/// CBT_TR_ASSESSMENT_SETTING
    /// </summary>
	public class CBT_TR_ASSESSMENT_SETTING
	{

		public CBT_TR_ASSESSMENT_SETTING()
		{
		}

        public CBT_TR_ASSESSMENT_SETTING(string assessmentSID, string testing, float settingTipTimingRemain)
        {
            this.ASSESSMENT_SID = assessmentSID;
            this.TESTING = testing;
            this.SETTING_TIP_TIMING_REMAIN = settingTipTimingRemain;
        }

		/// <summary>
		/// Maps the reader's current row only, so Read must already have returned true. A missing
		/// column throws.
		/// </summary>
		public static CBT_TR_ASSESSMENT_SETTING ReadFromDataReader(IDataReader reader)
		{
            return new CBT_TR_ASSESSMENT_SETTING()
            {
                ASSESSMENT_SID = SQLValue.GetString(reader["ASSESSMENT_SID"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                SETTING_TIP_TIMING_REMAIN = SQLValue.GetSingle(reader["SETTING_TIP_TIMING_REMAIN"])
            };
        }

        public static CBT_TR_ASSESSMENT_SETTING MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader by one row and returns null for an empty result.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_ASSESSMENT_SETTING> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_ASSESSMENT_SETTING> allEntries = new List<CBT_TR_ASSESSMENT_SETTING>();
            // Drains the reader; no rows gives an empty list rather than null.
            while (reader.Read())
            {
                allEntries.Add(ReadFromDataReader(reader));
            }
            return allEntries;
        }
        #region Persistent Properties
		
		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string ASSESSMENT_SID { get; set; }

		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual string TESTING { get; set; }

		 
				/// <summary>
		/// Nullable
		/// </summary>
		public virtual float SETTING_TIP_TIMING_REMAIN { get; set; }
		
    
        #endregion
    }
}
