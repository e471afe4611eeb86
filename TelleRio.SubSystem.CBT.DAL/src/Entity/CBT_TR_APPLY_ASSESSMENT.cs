/*
 * Holds one record of the CBT_TR_APPLY_ASSESSMENT table as seven properties backed by private
 * fields, and builds instances from an IDataReader. ReadFromDataReader maps the reader's current
 * record by column name through SQLValue converters. MakeFromDataReader and MakeAllFromDataReader
 * call Read first and then delegate to it, so ReadFromDataReader on its own needs a reader already
 * positioned on a record.
 */
using System;
using System.Data;
namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    using TelleRio.SubSystem.CBT.DAL.Util;
    using System.Collections.Generic;

    ///<summary>
    ///CBT_TR_APPLY_ASSESSMENT
    ///</summary>
    public class CBT_TR_APPLY_ASSESSMENT
    {        
        public CBT_TR_APPLY_ASSESSMENT()
        {}

        /// <summary>
        /// Arguments are assigned in the same order as the properties; the chained this() call runs
        /// the empty constructor first.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT(string sid, 
                string owner, 
                string assessment, 
                DateTime createTime, 
                int usingState, 
                float timingMaxDuration,
                string testing):this()
        {
            SID = sid;
            OWNER = owner;
            ASSESSMENT=  assessment;
            CREATE_TIME=  createTime;
            USING_STATE=  usingState;
            TIMING_MAX_DURATION=  timingMaxDuration;
            TESTING = testing;
        }

        /// <summary>
        /// 从IDataReader的数据中实例化此Model；
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns></returns>
        public static CBT_TR_APPLY_ASSESSMENT ReadFromDataReader(IDataReader reader)
        {
            // Every named column must be present in the reader. How a raw value, including any
            // DBNull, turns into the property type is decided by the SQLValue helpers.
            CBT_TR_APPLY_ASSESSMENT model = new CBT_TR_APPLY_ASSESSMENT
            {
                                    SID = SQLValue.GetString(reader["SID"]),
                                    OWNER = SQLValue.GetString(reader["OWNER"]),
                                    ASSESSMENT = SQLValue.GetString(reader["ASSESSMENT"]),
                                    CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                                    USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                                    TIMING_MAX_DURATION = SQLValue.GetSingle(reader["TIMING_MAX_DURATION"]),
                                    TESTING = SQLValue.GetString(reader["TESTING"]),
                                    
                            };
            return model;
        }

        /// <summary>
        /// 由IDataReader中的单笔记录实例化为单个实例类对象;
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns></returns>
        public static CBT_TR_APPLY_ASSESSMENT MakeFromDataReader(IDataReader reader)
        {
            // Consumes at most one record and returns null when the reader has none; the reader is
            // left open for the caller to dispose.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 由IDataReader中的所有记录实例化为List对象;
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns>List《CBT_TR_APPLY_ASSESSMENT》</returns>
        public static List<CBT_TR_APPLY_ASSESSMENT> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_APPLY_ASSESSMENT> result = new List<CBT_TR_APPLY_ASSESSMENT>();
            // Reads until the reader is exhausted, so an empty reader gives an empty list rather
            // than null.
            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }
            return result;
        }

        public virtual string SID
        {
            set { this._SID = value; }
            get { return this._SID;}
        }
        public virtual string OWNER
        {
            set { this._OWNER = value; }
            get { return this._OWNER;}
        }
        public virtual string ASSESSMENT
        {
            set { this._ASSESSMENT = value; }
            get { return this._ASSESSMENT;}
        }
        public virtual DateTime CREATE_TIME
        {
            set { this._CREATE_TIME = value; }
            get { return this._CREATE_TIME;}
        }
        public virtual int USING_STATE
        {
            set { this._USING_STATE = value; }
            get { return this._USING_STATE;}
        }
        public virtual float TIMING_MAX_DURATION
        {
            set { this._TIMING_MAX_DURATION = value; }
            get { return this._TIMING_MAX_DURATION;}
        }
        public virtual string TESTING
        {
            set { this._TESTING = value; }
            get { return this._TESTING;}
        }

        private string _SID;
        private string _OWNER;
        private string _ASSESSMENT;
        private DateTime _CREATE_TIME;
        private int _USING_STATE;
        private float _TIMING_MAX_DURATION;
        private string _TESTING;
    }


}
