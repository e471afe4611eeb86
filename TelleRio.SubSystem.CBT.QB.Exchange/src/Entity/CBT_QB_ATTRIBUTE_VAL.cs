/*
 * Holds one attribute-value row: its SID, the RELATE_SID and ATTRIBUTE_SID keys, four typed value
 * slots (string, float, binary, date-time) and DIV_VAL. ReadFromDataReader maps the reader's
 * current row by column name. MakeFromDataReader reads once and maps that row, and
 * MakeAllFromDataReader reads to the end. Both Make methods call Read themselves, so a row the
 * caller has already read is passed over and never mapped.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 启用试题库属性值实体类
	/// </summary>
	public class CBT_QB_ATTRIBUTE_VAL
	{
public CBT_QB_ATTRIBUTE_VAL()
		{}
	    /// <summary>
	    /// Each argument is assigned to the matching property, with no checks. A null numeralVal or
	    /// dateTimeVal is allowed because those properties are nullable.
	    /// </summary>
	    public CBT_QB_ATTRIBUTE_VAL(string sid,string relateSID,string attributeSID,string stringVal,float? numeralVal,byte[] binaryVal,DateTime? dateTimeVal,string divVal)
		{
            this.SID = sid;
            this.RELATE_SID = relateSID;
            this.ATTRIBUTE_SID = attributeSID;
            this.STRING_VAL = stringVal;
            this.NUMERAL_VAL = numeralVal;
            this.BINARY_VAL = binaryVal;
            this.DATETIME_VAL = dateTimeVal;
            this.DIV_VAL = divVal;
		}

        /// <summary>
        /// The reader must already be on a row, that is, Read has returned true. Each of the eight
        /// columns is looked up by name, so a result set that lacks any of them fails at the
        /// indexer. Handling of database nulls is left to SQLValue.
        /// </summary>
        public static CBT_QB_ATTRIBUTE_VAL ReadFromDataReader(IDataReader reader)
        {
            return new CBT_QB_ATTRIBUTE_VAL()
            {
                SID = SQLValue.GetString(reader["SID"]),
                RELATE_SID = SQLValue.GetString(reader["RELATE_SID"]),
                ATTRIBUTE_SID = SQLValue.GetString(reader["ATTRIBUTE_SID"]),
                STRING_VAL = SQLValue.GetString(reader["STRING_VAL"]),
                NUMERAL_VAL = SQLValue.GetSingle(reader["NUMERAL_VAL"]),                
                BINARY_VAL = SQLValue.GetBinary(reader["BINARY_VAL"]),
                DATETIME_VAL = SQLValue.GetDateTimeWithNull(reader["DATETIME_VAL"]),
                DIV_VAL = SQLValue.GetString(reader["DIV_VAL"])
            };
        }

        /// <summary>
        /// Advances the reader by exactly one row. Null means the result set had no rows left, and
        /// any rows after the first stay unread for the caller.
        /// </summary>
        public static CBT_QB_ATTRIBUTE_VAL MakeFromDataReader(IDataReader reader)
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
        /// Consumes every remaining row. An empty result gives an empty list, never null.
        /// </summary>
        public static List<CBT_QB_ATTRIBUTE_VAL> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_ATTRIBUTE_VAL> lst = new List<CBT_QB_ATTRIBUTE_VAL>();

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

		private string fieldRELATE_SID;
		 public virtual string RELATE_SID
		{
			get { return this.fieldRELATE_SID; }
            set { this.fieldRELATE_SID = value; }
		}

		private string fieldATTRIBUTE_SID;
		 public virtual string ATTRIBUTE_SID
		{
			get { return this.fieldATTRIBUTE_SID; }
            set { this.fieldATTRIBUTE_SID = value; }
		}

		private string fieldSTRING_VAL;
		 public virtual string STRING_VAL
		{
			get { return this.fieldSTRING_VAL; }
            set { this.fieldSTRING_VAL = value; }
		}

		private float? fieldNUMERAL_VAL;
		 public virtual float? NUMERAL_VAL
		{
			get { return this.fieldNUMERAL_VAL; }
            set { this.fieldNUMERAL_VAL = value; }
		}

		/// <summary>
		/// The setter keeps the given array reference as it is, so later changes to that array show
		/// through this property.
		/// </summary>
		private byte[] fieldBINARY_VAL;
		 public virtual byte[] BINARY_VAL
		{
			get { return this.fieldBINARY_VAL; }
            set { this.fieldBINARY_VAL = value; }
		}

		private DateTime? fieldDATETIME_VAL;
		 public virtual DateTime? DATETIME_VAL
		{
			get { return this.fieldDATETIME_VAL; }
            set { this.fieldDATETIME_VAL = value; }
		}

		private string fieldDIV_VAL;
		 public virtual string DIV_VAL
		{
			get { return this.fieldDIV_VAL; }
            set { this.fieldDIV_VAL = value; }
		}

	}
}
