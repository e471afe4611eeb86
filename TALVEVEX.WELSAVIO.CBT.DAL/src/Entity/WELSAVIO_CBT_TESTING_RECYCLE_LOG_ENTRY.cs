/*
 * Holds one recycle-log entry for a computer test as an object with six properties and builds such
 * objects from an open IDataReader. ReadFromDataReader copies the current row. MakeFromDataReader
 * and MakeAllFromDataReader advance the reader and call it for the first row or for every row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    public class WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY
    {
     
        /// <summary>
        /// Left empty so ReadFromDataReader can create the object first and then set each property
        /// from the row.
        /// </summary>
        public WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY()
        {
           
        }
        public WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY(string sid, string testing, DateTime createTime, string dataName, string hashCode, string report)
        {
             SID = sid;
             TESTING = testing; //机试
             CREATE_TIME = createTime; //生成时间
             DATA_NAME = dataName; //数据
             HASHCODE = hashCode; //MD5校验码
             REPORT = report;
        }

        /// <summary>
        /// Reads the row the reader is already on and never calls Read itself, so the caller must
        /// have advanced it first. All six column names must exist in the result, and SQLValue
        /// converts each raw value.
        /// </summary>
        public static WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY ReadFromDataReader(IDataReader reader)
        {
            WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY entity = new WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY();

            entity.SID = SQLValue.GetString(reader["SID"]);
            entity.TESTING = SQLValue.GetString(reader["TESTING"]);
            entity.CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]);
            entity.DATA_NAME = SQLValue.GetString(reader["DATA_NAME"]);
            entity.HASHCODE = SQLValue.GetString(reader["HASHCODE"]);
            entity.REPORT = SQLValue.GetString(reader["REPORT"]);	    
	      
            return entity;
        }

        public static WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY MakeFromDataReader(IDataReader reader)
        {
            // Only the first row is taken. With no rows the method returns null, and any later
            // rows stay unread.
            if(reader.Read())
            {
               return ReadFromDataReader(reader);               
            }

            return null;
        }

        public static List<WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY> list = new List<WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY>();

            // Loops until Read returns false, so a result with no rows gives an empty list, never
            // null.
            while(reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }

            return list;
        }


        //此类中的属性必须是virtual的，否则代理类无法正常工作。

  
        public virtual string SID{ get; set; }//标识
    
        public virtual string TESTING { get; set; } //机试
 
        public virtual DateTime CREATE_TIME { get; set; } //生成时间
   
        public virtual string DATA_NAME { get; set; } //数据
   
        public virtual string HASHCODE { get; set; } //MD5校验码
   
        public virtual string REPORT { get; set; } //上报编号

    }
}
