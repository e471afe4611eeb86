/*
 * Carries one score row for a candidate and maps result-set rows to it. ReadFromDataReader
 * converts the current row through SQLValue, choosing GetInt for STATE, GetSingle for CJ4 and
 * GetString for the rest. MakeFromDataReader and MakeAllFromDataReader advance the reader and call
 * ReadFromDataReader. The same eleven column names form the table that
 * EntLibOleDbDbfNCREODISjcjkDAO creates and fills.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Reader;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity
{
    public class WELSAVIO_SJCJK
    {
        public WELSAVIO_SJCJK()
        {
        }

        /// <summary>
        /// Arguments are taken in the same order as the score table's column list, ZKZH through
        /// JSSJ.
        /// </summary>
        public WELSAVIO_SJCJK(string zkzh, string xm, string sfzh, string sjkch, string sjpc, int state, string topicno, float cj4, string xf, string dlcs,string jssj)
        {
            ZKZH = zkzh;
            XM = xm;
            SFZH = sfzh;
            SJKCH = sjkch;
            SJPC = sjpc;
            STATE = state;
            TOPICNO = topicno;
            CJ4 = cj4;
            XF = xf;
            DLCS = dlcs;
            JSSJ = jssj;
        }

        /// <summary>
        /// Does not call Read, so the reader must already be on a row. Column names are upper case,
        /// matching the names in the score table's create and insert statements.
        /// </summary>
        public static WELSAVIO_SJCJK ReadFromDataReader(IDataReader reader)
        {
            return new WELSAVIO_SJCJK
            {
                ZKZH = SQLValue.GetString(reader["ZKZH"]),
                XM = SQLValue.GetString(reader["XM"]),
                SFZH = SQLValue.GetString(reader["SFZH"]),
                SJKCH = SQLValue.GetString(reader["SJKCH"]),
                SJPC = SQLValue.GetString(reader["SJPC"]),
                STATE = SQLValue.GetInt(reader["STATE"]),
                TOPICNO = SQLValue.GetString(reader["TOPICNO"]),
                CJ4 = SQLValue.GetSingle(reader["CJ4"]),
                XF = SQLValue.GetString(reader["XF"]),
                DLCS = SQLValue.GetString(reader["DLCS"]),
                JSSJ = SQLValue.GetString(reader["JSSJ"])
            };
        }

        /// <summary>
        /// Returns null when no row is left; otherwise only the first row is consumed.
        /// </summary>
        public static WELSAVIO_SJCJK MakeFromDataReader(IDataReader reader)
        {
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// Reads to the end of the result, and with no rows it returns an empty list. The reader is
        /// left open for the caller.
        /// </summary>
        public static List<WELSAVIO_SJCJK> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_SJCJK> sjcjkList = new List<WELSAVIO_SJCJK>();
            while (reader.Read())
            {
                sjcjkList.Add(WELSAVIO_SJCJK.ReadFromDataReader(reader));
            }
            return sjcjkList;
        }
        private string _ZKZH;
        public virtual string ZKZH
        {
            get { return _ZKZH; }
            set { _ZKZH = value; }
        }
        private string _XM;
        public virtual string XM
        {
            get { return _XM; }
            set { _XM = value; }
        }
        private string _SFZH;
        public virtual string SFZH
        {
            get { return _SFZH; }
            set { _SFZH = value; }
        }
        private string _SJKCH;
        public virtual string SJKCH
        {
            get { return _SJKCH; }
            set { _SJKCH = value; }
        }
        private string _SJPC;
        public virtual string SJPC
        {
            get { return _SJPC; }
            set { _SJPC = value; }
        }
        private int _STATE;
        public virtual int STATE
        {
            get { return _STATE; }
            set { _STATE = value; }
        }
        private string _TOPICNO;
        public virtual string TOPICNO
        {
            get { return _TOPICNO; }
            set { _TOPICNO = value; }
        }
        /// <summary>
        /// CJ4 is a float here, while the score table stores it as Numeric(5,1), keeping one
        /// decimal place.
        /// </summary>
        private float _CJ4;
        public virtual float CJ4
        {
            get { return _CJ4; }
            set { _CJ4 = value; }
        }
        private string _XF;
        public virtual string XF
        {
            get { return _XF; }
            set { _XF = value; }
        }
        private string _DLCS;
        public virtual string DLCS
        {
            get { return _DLCS; }
            set { _DLCS = value; }
        }
        private string _JSSJ;
        public virtual string JSSJ
        {
            get { return _JSSJ; }
            set { _JSSJ = value; }
        }
    }
}
