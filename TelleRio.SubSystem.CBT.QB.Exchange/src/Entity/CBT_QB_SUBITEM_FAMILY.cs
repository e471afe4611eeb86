/*
 * Holds one row with CODE, NAME, TEMPLATE_SHELL and DIV_VAL, all strings, and builds instances
 * from an IDataReader. ReadFromDataReader maps the row the reader is on. MakeFromDataReader and
 * MakeAllFromDataReader first advance the reader, so the caller must not consume the row they
 * should map.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 子题型实体类
	/// </summary>
	public class CBT_QB_SUBITEM_FAMILY
	{
public CBT_QB_SUBITEM_FAMILY()
		{}
	    /// <summary>
	    /// Assigns the four arguments to the properties in order, without any checks.
	    /// </summary>
	    public CBT_QB_SUBITEM_FAMILY(string code,string name,string templateShell,string divVal)
		{
            this.CODE = code;
            this.NAME = name;
            this.TEMPLATE_SHELL = templateShell;
            this.DIV_VAL = divVal;
		}

        /// <summary>
        /// The reader must already be on a row, and all four columns must be present by name.
        /// </summary>
        public static CBT_QB_SUBITEM_FAMILY ReadFromDataReader(IDataReader reader)
        {
            return new CBT_QB_SUBITEM_FAMILY()
            {
                CODE = SQLValue.GetString(reader["CODE"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                TEMPLATE_SHELL = SQLValue.GetString(reader["TEMPLATE_SHELL"]),
                DIV_VAL = SQLValue.GetString(reader["DIV_VAL"])
            };
        }

        /// <summary>
        /// Reads a single row. Null signals an empty result, and any further rows remain unread.
        /// </summary>
        public static CBT_QB_SUBITEM_FAMILY MakeFromDataReader(IDataReader reader)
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
        /// Drains the reader into a list. An empty result gives an empty list, not null.
        /// </summary>
        public static List<CBT_QB_SUBITEM_FAMILY> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_SUBITEM_FAMILY> lst = new List<CBT_QB_SUBITEM_FAMILY>();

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

		private string fieldTEMPLATE_SHELL;
		 public virtual string TEMPLATE_SHELL
		{
			get { return this.fieldTEMPLATE_SHELL; }
            set { this.fieldTEMPLATE_SHELL = value; }
		}

		private string fieldDIV_VAL;
		 public virtual string DIV_VAL
		{
			get { return this.fieldDIV_VAL; }
            set { this.fieldDIV_VAL = value; }
		}

	}
}
