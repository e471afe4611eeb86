/*
 * Maps a session-progress row, which holds a session key plus the current assessment and applied
 * assessment, between ADO.NET data and a three-property object. The read and write helpers mirror
 * each other. ReadFromDataReader maps the reader's current row, the Make methods call Read before
 * mapping, and AddToDataRow builds a row from the table and fills it through WriteToDataRow.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_SESSION_PROCESS
    {
        private string m_SESSION;
        private string m_CURRENT_ASSESSMENT;
        private string m_CURRENT_APPLY_ASSESSMENT;

        public CBT_TR_SESSION_PROCESS()
        {
        }

        public CBT_TR_SESSION_PROCESS(string session, string currentAssessment, string currentApplyAssessment)
        {
            this.SESSION= session;
            this.CURRENT_ASSESSMENT= currentAssessment;
            this.CURRENT_APPLY_ASSESSMENT= currentApplyAssessment;
        }

        /// <summary>
        /// Expects the reader to be positioned on a row already. SESSION is read from the column
        /// named SID, not SESSION, so the query must return a SID column.
        /// </summary>
        public static CBT_TR_SESSION_PROCESS ReadFromDataReader(IDataReader reader)
        {
            CBT_TR_SESSION_PROCESS entity = new CBT_TR_SESSION_PROCESS();
            
            entity.SESSION = SQLValue.GetString(reader["SID"]);
            entity.CURRENT_ASSESSMENT = SQLValue.GetString(reader["CURRENT_ASSESSMENT"]);
            entity.CURRENT_APPLY_ASSESSMENT = SQLValue.GetString(reader["CURRENT_APPLY_ASSESSMENT"]);
            
            return entity;
        }

        public static CBT_TR_SESSION_PROCESS MakeFromDataReader(IDataReader reader)
        {
            // Returns null when there is no row, and only the first row is mapped.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_SESSION_PROCESS> MakeAllFromDataReader(IDataReader reader)
        {
            List <CBT_TR_SESSION_PROCESS> list = new List<CBT_TR_SESSION_PROCESS>();

            // Reads every remaining row, so an empty result gives an empty list.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;
        }

        public static void WriteToDataRow(CBT_TR_SESSION_PROCESS entity, DataRow row)
        {
            // Uses the same SID column name as the read side, so a row written here reads back
            // into SESSION.
            row["SID"] = entity.SESSION;
            row["CURRENT_ASSESSMENT"] = entity.CURRENT_ASSESSMENT;
            row["CURRENT_APPLY_ASSESSMENT"] = entity.CURRENT_APPLY_ASSESSMENT;
        }

        public static void AddToDataRow(CBT_TR_SESSION_PROCESS entity, DataTable table)
        {
            // The row is filled before Rows.Add attaches it to the table.
            DataRow row = table.NewRow();

            WriteToDataRow(entity, row);

            table.Rows.Add(row);
        }
        public virtual string SESSION
        {
            get { return m_SESSION; }
            set { m_SESSION = value; }
        }

        public virtual string CURRENT_ASSESSMENT
        {
            get { return m_CURRENT_ASSESSMENT; }
            set { m_CURRENT_ASSESSMENT = value; }
        }

        public virtual string CURRENT_APPLY_ASSESSMENT
        {
            get { return m_CURRENT_APPLY_ASSESSMENT; }
            set { m_CURRENT_APPLY_ASSESSMENT = value; }
        }

    }
}
