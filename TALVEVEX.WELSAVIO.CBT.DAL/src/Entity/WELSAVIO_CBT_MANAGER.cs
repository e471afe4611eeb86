/*
 * Holds one row of manager data: SID, username, password, name, using state and role. The static
 * readers build instances from an IDataReader by column name through SQLValue, taking either the
 * first row or every row. Each property is a virtual wrapper over a private field.
 */
using System.Data;
using System.Collections.Generic;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Interface;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    public class WELSAVIO_CBT_MANAGER
    {
        #region constructor methods

        public WELSAVIO_CBT_MANAGER()
        {
        }

        public WELSAVIO_CBT_MANAGER(string sid, string username, string password, string name, int usingState, string role)
        {
            this.SID = sid;
            this.USERNAME = username;
            this.PASSWORD = password;
            this.NAME = name;
            this.USING_STATE = usingState;
            this.ROLE = role;
        }

        #endregion

        #region read methods

        /// <summary>
        /// Reads only the reader's current row and does not advance it, so Read must already have
        /// returned true; MakeFromDataReader and MakeAllFromDataReader take care of that. All six
        /// columns must be present in the result set.
        /// </summary>
        public static WELSAVIO_CBT_MANAGER ReadFromDataReader(IDataReader reader)
        {
            return new WELSAVIO_CBT_MANAGER
            {
                SID = SQLValue.GetString(reader["SID"]),
                USERNAME = SQLValue.GetString(reader["USERNAME"]),
                PASSWORD = SQLValue.GetString(reader["PASSWORD"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                ROLE = SQLValue.GetString(reader["ROLE"])
            };
        }

        public static WELSAVIO_CBT_MANAGER MakeFromDataReader(IDataReader reader)
        {
            // Returns null when there is no row. Only the first row is consumed, and any further
            // rows are left unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// Returns an empty list when the reader has no rows; otherwise it holds one manager per
        /// row, in reader order.
        /// </summary>
        public static List<WELSAVIO_CBT_MANAGER> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBT_MANAGER> list = new List<WELSAVIO_CBT_MANAGER>();

            while (reader.Read())
                list.Add(ReadFromDataReader(reader));

            return list;
        }



        #endregion

        #region instance properties

        public virtual string SID
        {
            get { return this.sid; }
            set { this.sid = value; }
        }

        public virtual int USING_STATE
        {
            get { return usingState; }
            set { usingState = value; }
        }

        public virtual string USERNAME
        {
            get { return username; }
            set { username = value; }
        }

        public virtual string PASSWORD
        {
            get { return password; }
            set { password = value; }
        }

        public virtual string NAME
        {
            get { return name; }
            set { name = value; }
        }

        public virtual string ROLE
        {
            get { return role; }
            set { role = value; }
        }

        #endregion

        #region instance attribute fields

        private string sid;
        private string username;
        private string password;
        private string name;
        private int usingState;
        private string role;

        #endregion
    }
}
