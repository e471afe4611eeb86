/*
 * Holds one row of five string columns (CODE, NAME, DESC, TEMPLATE, DIV_VAL) and builds instances
 * from an IDataReader. ReadFromDataReader maps the current row. MakeFromDataReader and
 * MakeAllFromDataReader call Read first and return null or an empty list when no rows remain.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;


namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 页面模板实体类
	/// </summary>
	public class CBT_QB_PAGE_FAMILY
	{
public CBT_QB_PAGE_FAMILY()
		{}
	    /// <summary>
	    /// Each argument is copied straight into the property of the same position, with no
	    /// validation.
	    /// </summary>
	    public CBT_QB_PAGE_FAMILY(string code,string name,string desc,string template,string divVal)
		{
            this.CODE = code;
            this.NAME = name;
            this.DESC = desc;
            this.TEMPLATE = template;
            this.DIV_VAL = divVal;
		}

        /// <summary>
        /// The reader must already be on a row. All five columns are read by name, so the query
        /// that feeds it must return each of them.
        /// </summary>
        public static CBT_QB_PAGE_FAMILY ReadFromDataReader(IDataReader reader)
        {
            return new CBT_QB_PAGE_FAMILY()
            {
                CODE = SQLValue.GetString(reader["CODE"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                DESC = SQLValue.GetString(reader["DESC"]),
                TEMPLATE = SQLValue.GetString(reader["TEMPLATE"]),
                DIV_VAL = SQLValue.GetString(reader["DIV_VAL"])
            };
        }

        /// <summary>
        /// Calls Read once. It returns null on an empty result, and rows after the first are left
        /// for the caller.
        /// </summary>
        public static CBT_QB_PAGE_FAMILY MakeFromDataReader(IDataReader reader)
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
        /// Reads until Read returns false. With no rows it returns an empty list rather than null.
        /// </summary>
        public static List<CBT_QB_PAGE_FAMILY> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_PAGE_FAMILY> lst = new List<CBT_QB_PAGE_FAMILY>();

            while (reader.Read())
            {
                lst.Add(ReadFromDataReader(reader));
            }

            return lst;
        }


		private string fieldCODE;
		 public virtual string CODE
		{
			get { return this.fieldCODE; }
            set { this.fieldCODE = value; }
		}

		private string fieldNAME;
		 public virtual string NAME
		{
			get { return this.fieldNAME; }
            set { this.fieldNAME = value; }
		}

		private string fieldDESC;
		 public virtual string DESC
		{
			get { return this.fieldDESC; }
            set { this.fieldDESC = value; }
		}

		private string fieldTEMPLATE;
		 public virtual string TEMPLATE
		{
			get { return this.fieldTEMPLATE; }
            set { this.fieldTEMPLATE = value; }
		}

		private string fieldDIV_VAL;
		 public virtual string DIV_VAL
		{
			get { return this.fieldDIV_VAL; }
            set { this.fieldDIV_VAL = value; }
		}

	}
}
