/*
 * Holds one testing-assessment row in memory and builds instances from an IDataReader.
 * ReadFromDataReader maps the current row's eight columns by name through SQLValue getters.
 * MakeFromDataReader moves to the first row and returns null if there is none, while
 * MakeAllFromDataReader drains the reader into a list. ReadFromDataReader never calls Read itself,
 * so its callers must have the reader positioned on a row.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TelleRio.Biz.Model.Common;

using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.Model.Common;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    /// <summary>
    /// 用于临时数据存储的考试编排的相关信息
    /// </summary>
    public class WELSAVIO_CBT_TESTING_ASSESSMENT
    {
        /// <summary>
        /// Used by ReadFromDataReader's object initializer; until set, strings are null, GRADE and
        /// TIMING_DURATION are 0, and both times are DateTime.MinValue.
        /// </summary>
        public WELSAVIO_CBT_TESTING_ASSESSMENT()
        {
        }

        /// <summary>
        /// Copies each argument to its property one to one with no checks, so an END_TIME earlier
        /// than BEGIN_TIME is stored as given.
        /// </summary>
        public WELSAVIO_CBT_TESTING_ASSESSMENT(
            string sid, string name, string code, 
            int grade, float timingDuration, DateTime beginTime, DateTime endTime, 
            string testing)
        {
            this.SID = sid;
            this.NAME = name;
            this.CODE = code;

            this.GRADE = grade;

            this.TIMING_DURATION = timingDuration;
            this.BEGIN_TIME = beginTime;
            this.END_TIME = endTime;

            this.TESTING = testing;
        }

        /// <summary>
        /// Reads the row the reader is on, so Read must already have returned true; columns are
        /// looked up by name, so their order in the select does not matter, but each of the eight
        /// names must be in the result.
        /// </summary>
        public static WELSAVIO_CBT_TESTING_ASSESSMENT ReadFromDataReader(IDataReader reader)
        {
           return new WELSAVIO_CBT_TESTING_ASSESSMENT()
           {
               SID = SQLValue.GetString(reader["SID"]),
               NAME = SQLValue.GetString(reader["NAME"]),
               CODE = SQLValue.GetString(reader["CODE"]),
               GRADE = SQLValue.GetInt(reader["GRADE"]),
               TIMING_DURATION = SQLValue.GetSingle(reader["TIMING_DURATION"]),
               BEGIN_TIME = SQLValue.GetDateTime(reader["BEGIN_TIME"]),
               END_TIME = SQLValue.GetDateTime(reader["END_TIME"]),
               TESTING = SQLValue.GetString(reader["TESTING"])
           };
        }
        /// <summary>
        /// For a reader with three rows this returns the first and leaves the reader on it, with
        /// the other two unread; an empty result gives null.
        /// </summary>
        public static WELSAVIO_CBT_TESTING_ASSESSMENT MakeFromDataReader(IDataReader reader)
        {
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        /// <summary>
        /// Never returns null: an empty result gives an empty list, and two rows give a list of two
        /// in reader order.
        /// </summary>
        public static List<WELSAVIO_CBT_TESTING_ASSESSMENT> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBT_TESTING_ASSESSMENT> entityList = new List<WELSAVIO_CBT_TESTING_ASSESSMENT>();
            // The loop ends when Read returns false, so the reader is exhausted afterwards.
            while (reader.Read())
            {
                entityList.Add(ReadFromDataReader(reader));
            }
            return entityList;
        }

        #region WELSAVIO_CBT_TESTING_ASSESSMENT_MEM_SID

        private string _SID;
        /// <summary>
        /// Gets or sets the sID.
        /// </summary>
        /// <value>The sID.</value>
        public virtual string SID
        {
            get
            {
                return this._SID;
            }
            set
            {
                this._SID = value;
            }
        }
        #endregion

        #region WELSAVIO_CBT_TESTING_ASSESSMENT_MEM_NAME

        private string _NAME;
        /// <summary>
        /// Gets or sets the nAME.
        /// </summary>
        /// <value>The nAME.</value>
        public virtual string NAME
        {
            get
            {
                return this._NAME;
            }
            set
            {
                this._NAME = value;
            }
        }
        #endregion

        #region WELSAVIO_CBT_TESTING_ASSESSMENT_MEM_CODE

        private string _CODE;
        /// <summary>
        /// Gets or sets the cODE.
        /// </summary>
        /// <value>The cODE.</value>
        public virtual string CODE
        {
            get
            {
                return this._CODE;
            }
            set
            {
                this._CODE = value;
            }
        }
        #endregion

        #region WELSAVIO_CBT_TESTING_ASSESSMENT_MEM_GRADE

        private int _GRADE;
        public virtual int GRADE
        {
            get
            {
                return this._GRADE;
            }
            set
            {
                this._GRADE = value;
            }
        }
        #endregion

        #region WELSAVIO_CBT_TESTING_ASSESSMENT_MEM_TIMING_DURATION

        /// <summary>
        /// Stored as float, so a duration such as 1.5 keeps its fraction; ReadFromDataReader fills
        /// it through SQLValue.GetSingle.
        /// </summary>
        private float _TIMING_DURATION;
        /// <summary>
        /// 计时时长
        /// </summary>
        public virtual float TIMING_DURATION
        {
            get
            {
                return this._TIMING_DURATION;
            }
            set
            {
                this._TIMING_DURATION = value;
            }
        }
        #endregion

        #region WELSAVIO_CBT_TESTING_ASSESSMENT_MEM_BEGIN_TIME

        /// <summary>
        /// BEGIN_TIME and END_TIME are value types, so an instance that was never filled holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _BEGIN_TIME;
        public virtual DateTime BEGIN_TIME
        {
            get
            {
                return this._BEGIN_TIME;
            }
            set
            {
                this._BEGIN_TIME = value;
            }
        }
        #endregion

        #region WELSAVIO_CBT_TESTING_ASSESSMENT_MEM_END_TIME

        private DateTime _END_TIME;
        public virtual DateTime END_TIME
        {
            get
            {
                return this._END_TIME;
            }
            set
            {
                this._END_TIME = value;
            }
        }
        #endregion

        #region WELSAVIO_CBT_TESTING_ASSESSMENT_MEM_TESTING

        private string _TESTING;
        /// <summary>
        /// Gets or sets the tESTING.
        /// </summary>
        /// <value>The tESTING.</value>
        public virtual string TESTING
        {
            get
            {
                return this._TESTING;
            }
            set
            {
                this._TESTING = value;
            }
		}
        #endregion

    }
}
