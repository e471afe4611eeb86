/*
 * Holds one exam row (sid, code, name, nameEN) and builds instances from a data reader.
 * ReadFromDataReader maps the reader's current row and does not advance it. MakeFromDataReader
 * advances once and returns null when no row remains. MakeAllFromDataReader reads to the end and
 * returns an empty list for an empty result.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity
{
    public class WELSAVIO_EMS_EXAM
    {
	    public WELSAVIO_EMS_EXAM() {}

	    public WELSAVIO_EMS_EXAM(string sid, string code, string name, string nameEN)
	    {
		    SID = sid;
		    CODE = code;
		    NAME = name;
		    NAME_EN = nameEN;
	    }

	    public static WELSAVIO_EMS_EXAM ReadFromDataReader(IDataReader reader)
	    {
		    return new WELSAVIO_EMS_EXAM
		    {
			    SID = SQLValue.GetString(reader["sid"]),
			    CODE = SQLValue.GetString(reader["code"]),
			    NAME = SQLValue.GetString(reader["name"]),
			    NAME_EN = SQLValue.GetString(reader["nameEN"])
		    };
	    }

        public static WELSAVIO_EMS_EXAM MakeFromDataReader(IDataReader reader)
	    {
		    return reader.Read() ? ReadFromDataReader(reader) : null;
	    }

        public static List<WELSAVIO_EMS_EXAM> MakeAllFromDataReader(IDataReader reader)
	    {
		    var list = new List<WELSAVIO_EMS_EXAM>();
		    while (reader.Read())
		    {
			    list.Add(ReadFromDataReader(reader));
		    }
		    return list;
	    }
 

        public virtual string SID { get; set; }
        public virtual string CODE { get; set; }
        public virtual string NAME { get; set; }
        public virtual string NAME_EN { get; set; }
    }
}
