/*
 * Holds one assessment row, with its testing, validity window, using state and maximum timing
 * duration, and builds it from an IDataReader. ReadFromDataReader converts the current row through
 * SQLValue. MakeFromDataReader advances the reader once for a single instance, and
 * MakeAllFromDataReader drains it into a list. Each public property is virtual and stores its
 * value in its own private backing field, declared at the end of the class.
 */
using System;
using System.Data;
namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    using TelleRio.SubSystem.CBT.DAL.Util;
    using System.Collections.Generic;


    ///<summary>
    ///CBT_TR_ASSESSMENT
    ///</summary>
    public class CBT_TR_ASSESSMENT
    {        
        /// <summary>
        /// Leaves the strings null, USING_STATE and TIMING_MAX_DURATION zero, and the three
        /// DateTime properties at DateTime.MinValue until they are set.
        /// </summary>
        public CBT_TR_ASSESSMENT()
        {}

        /// <summary>
        /// Assigns each of the ten properties once, in parameter order. Several string parameters
        /// and three DateTime parameters sit side by side, so swapping two of the same type still
        /// compiles.
        /// </summary>
        public CBT_TR_ASSESSMENT(string assessmentSID,
                string testing,
                System.DateTime createTime,
                string name,
                string code,
                string attrVals,
                int usingState,
                System.DateTime effectiveBeginTime,
                System.DateTime effectiveEndTime,
                float timingMaxDuration)
        {
            this.ASSESSMENT_SID = assessmentSID;
            this.TESTING = testing;
            this.CREATE_TIME = createTime;
            this.NAME = name;
            this.CODE = code;
            this.ATTR_VALS = attrVals;
            this.USING_STATE = usingState;
            this.EFFECTIVE_BEGIN_TIME = effectiveBeginTime;
            this.EFFECTIVE_END_TIME = effectiveEndTime;
            this.TIMING_MAX_DURATION = timingMaxDuration;
        }


        /// <summary>
        /// 从IDataReader的数据中实例化此Model；
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns></returns>
        public static CBT_TR_ASSESSMENT ReadFromDataReader(IDataReader reader)
        {
            // Reads the row the reader is already on and never calls Read itself, so callers must
            // advance it first. Every column is looked up by name, so all ten must be in the
            // result. Each value is converted through SQLValue to its property's type; for
            // example, TIMING_MAX_DURATION goes through GetSingle to a float.
            CBT_TR_ASSESSMENT model = new CBT_TR_ASSESSMENT
            {
                                    ASSESSMENT_SID = SQLValue.GetString(reader["ASSESSMENT_SID"]),
                                    TESTING = SQLValue.GetString(reader["TESTING"]),
                                    CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                                    NAME = SQLValue.GetString(reader["NAME"]),
                                    CODE = SQLValue.GetString(reader["CODE"]),
                                    ATTR_VALS = SQLValue.GetString(reader["ATTR_VALS"]),
                                    USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                                    EFFECTIVE_BEGIN_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_BEGIN_TIME"]),
                                    EFFECTIVE_END_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_END_TIME"]),
                                    TIMING_MAX_DURATION = SQLValue.GetSingle(reader["TIMING_MAX_DURATION"]),
                            };
            return model;
        }

        /// <summary>
        /// 由IDataReader中的单笔记录实例化为单个实例类对象;
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns></returns>
        public static CBT_TR_ASSESSMENT MakeFromDataReader(IDataReader reader)
        {
            // Returns the first record only, or null if the reader is empty.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 由IDataReader中的所有记录实例化为List对象;
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns>List《CBT_TR_ASSESSMENT》</returns>
        public static List<CBT_TR_ASSESSMENT> MakeAllFromDataReader(IDataReader reader)
        {
            // A new list on each call, empty when there are no records.
            List<CBT_TR_ASSESSMENT> result = new List<CBT_TR_ASSESSMENT>();
            // Each Read moves to the next row, so a reader holding two assessments yields a list
            // of two in reader order.
            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }
            return result;
        }

        /// <summary>
        /// The properties add no logic: each setter stores the value unchanged in its backing
        /// field, and each getter returns it.
        /// </summary>
        public virtual string ASSESSMENT_SID
        {
            set { this._ASSESSMENT_SID = value; }
            get { return this._ASSESSMENT_SID; }
        }
        public virtual string TESTING
        {
            set { this._TESTING = value; }
            get { return this._TESTING; }
        }
        public virtual System.DateTime CREATE_TIME
        {
            set { this._CREATE_TIME = value; }
            get { return this._CREATE_TIME; }
        }
        public virtual string NAME
        {
            set { this._NAME = value; }
            get { return this._NAME; }
        }
        public virtual string CODE
        {
            set { this._CODE = value; }
            get { return this._CODE; }
        }
        public virtual string ATTR_VALS
        {
            set { this._ATTR_VALS = value; }
            get { return this._ATTR_VALS; }
        }
        public virtual int USING_STATE
        {
            set { this._USING_STATE = value; }
            get { return this._USING_STATE; }
        }
        public virtual System.DateTime EFFECTIVE_BEGIN_TIME
        {
            set { this._EFFECTIVE_BEGIN_TIME = value; }
            get { return this._EFFECTIVE_BEGIN_TIME; }
        }
        public virtual System.DateTime EFFECTIVE_END_TIME
        {
            set { this._EFFECTIVE_END_TIME = value; }
            get { return this._EFFECTIVE_END_TIME; }
        }
        public virtual float TIMING_MAX_DURATION
        {
            set { this._TIMING_MAX_DURATION = value; }
            get { return this._TIMING_MAX_DURATION; }
        }
        
        /// <summary>
        /// These are the backing fields for the properties above. They are private and the class
        /// reads them only through those properties.
        /// </summary>
        private string _ASSESSMENT_SID;
        private string _TESTING;
        private System.DateTime _CREATE_TIME;
        private string _NAME;
        private string _CODE;
        private string _ATTR_VALS;
        private int _USING_STATE;
        private System.DateTime _EFFECTIVE_BEGIN_TIME;
        private System.DateTime _EFFECTIVE_END_TIME;
        private float _TIMING_MAX_DURATION;
    }


}
