/*
 * Holds one testing account role as four string properties and builds these objects from an
 * IDataReader. ReadFromDataReader maps the current row by column name, while MakeFromDataReader
 * and MakeAllFromDataReader advance the reader themselves to produce one object or a list.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    public class WELSAVIO_CBT_TESTING_ACCOUNT_ROLES
    {       
        public WELSAVIO_CBT_TESTING_ACCOUNT_ROLES()
        {
        }                          
        /// <summary>
        /// The parameters come in the order sid, name, code, password_default, which differs from
        /// the order of the assignments below.
        /// </summary>
        public WELSAVIO_CBT_TESTING_ACCOUNT_ROLES(string sid, string name, string code,string password_default)
        {                        
            this.SID = sid;            
            this.CODE = code;
            this.PASSWORD_DEFAULT = password_default;
            this.NAME = name;
        }

        private string _sid;
        public virtual string SID
        {
            get { return _sid; }
            set { _sid = value; }
        }

        private string _name;
        public virtual string NAME
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _passwordDefault;
        public virtual string PASSWORD_DEFAULT
        {
            get { return _passwordDefault; }
            set { _passwordDefault = value; }
        }

        private string _code;
        public virtual string CODE
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Reads the row the reader is already on and does not call Read; the SID, CODE,
        /// PASSWORD_DEFAULT and NAME columns must all be present in the result.
        /// </summary>
        public static WELSAVIO_CBT_TESTING_ACCOUNT_ROLES ReadFromDataReader(IDataReader reader)  
        {
            return new WELSAVIO_CBT_TESTING_ACCOUNT_ROLES()
            {                
                SID = SQLValue.GetString(reader["SID"]),                
                CODE = SQLValue.GetString(reader["CODE"]),
                PASSWORD_DEFAULT = SQLValue.GetString(reader["PASSWORD_DEFAULT"]),
                NAME = SQLValue.GetString(reader["NAME"]),
            };            
        }

        public static WELSAVIO_CBT_TESTING_ACCOUNT_ROLES MakeFromDataReader(IDataReader reader)
        {
            // Consumes only the first row; returns null when the result has no rows.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            else
            {
                return null;
            }
        }

        public static System.Collections.Generic.List<WELSAVIO_CBT_TESTING_ACCOUNT_ROLES> MakeAllFromDataReader(IDataReader reader) 
        {
            System.Collections.Generic.List<WELSAVIO_CBT_TESTING_ACCOUNT_ROLES> result =
                new System.Collections.Generic.List<WELSAVIO_CBT_TESTING_ACCOUNT_ROLES>();
            // Reads from the reader's current position to the end, so rows already consumed are
            // skipped and an empty result yields an empty list.
            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }
            return result;
        }
    }
}
