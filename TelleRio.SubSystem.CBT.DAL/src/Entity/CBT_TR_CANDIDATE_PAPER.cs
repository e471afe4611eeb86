/*
 * Maps one candidate-paper record between an IDataReader row and a plain object.
 * ReadFromDataReader copies the current row by column name through SQLValue; MakeFromDataReader
 * advances once and reads one record, and MakeAllFromDataReader advances until the reader is
 * exhausted. Each column is held in a virtual property over a private field, with no validation.
 */
using System;
using System.Data;
namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    using TelleRio.SubSystem.CBT.DAL.Util;
    using System.Collections.Generic;

    ///<summary>
    ///CBT_TR_CANDIDATE_PAPER
    ///</summary>
    public class CBT_TR_CANDIDATE_PAPER
    {        
        /// <summary>
        /// The parameterless constructor is used by the object initialisers below. The virtual
        /// members allow NHibernate proxies.
        /// </summary>
        public CBT_TR_CANDIDATE_PAPER()
        {}

        /// <summary>
        /// Takes all seven values in the same order as the properties are declared, so a caller can
        /// build a complete entity in one call.
        /// </summary>
        public CBT_TR_CANDIDATE_PAPER(string sid,
                string candidate,
                string testing,
                string assessment,
                string paper,
                int usingState,
                System.DateTime createTime)
        {
            // Assignment goes through the virtual setters, so a subclass override of a setter runs
            // during construction.
            this.SID = sid;
            this.CANDIDATE = candidate;
            this.TESTING = testing;
            this.ASSESSMENT = assessment;
            this.PAPER = paper;
            this.USING_STATE = usingState;
            this.CREATE_TIME = createTime;
        }

        /// <summary>
        /// 从IDataReader的数据中实例化此Model；
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns></returns>
        public static CBT_TR_CANDIDATE_PAPER ReadFromDataReader(IDataReader reader)
        {
            // Reads only the current record and never calls Read itself, so the reader must
            // already sit on a row after a successful Read. Column names are fixed strings and
            // must match the reader's columns exactly.
            CBT_TR_CANDIDATE_PAPER model = new CBT_TR_CANDIDATE_PAPER
            {
                                    SID = SQLValue.GetString(reader["SID"]),
                                    CANDIDATE = SQLValue.GetString(reader["CANDIDATE"]),
                                    TESTING = SQLValue.GetString(reader["TESTING"]),
                                    ASSESSMENT = SQLValue.GetString(reader["ASSESSMENT"]),
                                    PAPER = SQLValue.GetString(reader["PAPER"]),
                                    USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                                    CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                            };
            return model;
        }

        /// <summary>
        /// 由IDataReader中的单笔记录实例化为单个实例类对象;
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns></returns>
        public static CBT_TR_CANDIDATE_PAPER MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader once. Returns null when there is no record, and ignores any
            // records after the first.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 由IDataReader中的所有记录实例化为List对象;
        /// </summary>
        /// <param name="reader">IDataReader数据源</param>
        /// <returns>List《CBT_TR_CANDIDATE_PAPER》</returns>
        public static List<CBT_TR_CANDIDATE_PAPER> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_CANDIDATE_PAPER> result = new List<CBT_TR_CANDIDATE_PAPER>();
            // An empty reader yields an empty list, not null. The reader is left open here;
            // closing it stays with the caller.
            while (reader.Read())
            {
                // Each pass reads a new entity, so the list holds one separate object per record,
                // in reader order.
                result.Add (ReadFromDataReader(reader));
            }
            return result;
        }

        /// <summary>
        /// Setters store the value as given, so a null string is kept as null.
        /// </summary>
        public virtual string SID
        {
            set { this._SID = value; }
            get { return this._SID; }
        }
        public virtual string CANDIDATE
        {
            set { this._CANDIDATE = value; }
            get { return this._CANDIDATE; }
        }
        public virtual string TESTING
        {
            set { this._TESTING = value; }
            get { return this._TESTING; }
        }
        public virtual string ASSESSMENT
        {
            set { this._ASSESSMENT = value; }
            get { return this._ASSESSMENT; }
        }
        public virtual string PAPER
        {
            set { this._PAPER = value; }
            get { return this._PAPER; }
        }
        public virtual int USING_STATE
        {
            set { this._USING_STATE = value; }
            get { return this._USING_STATE; }
        }
        public virtual System.DateTime CREATE_TIME
        {
            set { this._CREATE_TIME = value; }
            get { return this._CREATE_TIME; }
        }
        

        
        /// <summary>
        /// When the parameterless constructor is used and nothing is assigned, strings stay null,
        /// _USING_STATE is 0 and _CREATE_TIME is DateTime.MinValue.
        /// </summary>
        private string _SID;
        private string _CANDIDATE;
        private string _TESTING;
        private string _ASSESSMENT;
        private string _PAPER;
        private int _USING_STATE;
        private System.DateTime _CREATE_TIME;
        
    }


}
